namespace LanveMex.Librerias
{
    /// <summary>
    /// Valor con nombre de un origen de datos ODBC (Registro.anyadirDSNODBC).
    /// </summary>
    public class Parametro
    {
        public string Nombre { get; set; }
        public string Valor { get; set; }

        public Parametro(string nombre, string valor)
        {
            Nombre = nombre;
            Valor = valor;
        }
    }
}
