/*
 * Session user. ToSerUsuario copies the name and password into a new SerUsuario, leaving the ID
 * out.
 */
using PPCSiniestros1.InterfazSiniestros;

namespace PPCSiniestros1.Core
{
    /// <summary>
    /// Técnico que usa la PDA.
    /// </summary>
    internal class Usuario : SerBase
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Password { get; set; }

        public SerUsuario ToSerUsuario()
        {
            return new SerUsuario { Usuario = Nombre, Password = Password };
        }
    }
}
