/*
 * Holds an index's name together with a Campo from the global Librerias namespace, through plain
 * get and set properties that do no checks.
 */
namespace LanveMex.Librerias
{
    class Indice
    {
        private global::Librerias.Campo campo;
        private string nombre;

        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public global::Librerias.Campo Campo
        {
            get { return campo; }
            set { campo = value; }
        }


        public Indice() { }
    }
}
