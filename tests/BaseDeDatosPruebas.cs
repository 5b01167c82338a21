using MySql.Data.MySqlClient;

namespace Siniestros.Tests
{
    /// <summary>
    /// MariaDB of this machine (started by .ci/servicios); each test class works in its own database.
    /// </summary>
    internal static class BaseDeDatosPruebas
    {
        public const string Servidor = "Server=127.0.0.1;Port=3306;Uid=siniestros;Pwd=siniestros;SslMode=None;";

        /// <summary>
        /// The database of the web service of 001.
        /// </summary>
        public const string Siniestros = Servidor + "Database=siniestros;";

        public static string Nueva(string nombre, string sql = null)
        {
            using (var con = new MySqlConnection(Servidor))
            {
                con.Open();
                new MySqlCommand("DROP DATABASE IF EXISTS " + nombre + "; CREATE DATABASE " + nombre + ";", con).ExecuteNonQuery();
            }
            string cadena = Servidor + "Database=" + nombre + ";";
            if (sql != null)
                using (var con = new MySqlConnection(cadena + "AllowUserVariables=true;"))
                {
                    con.Open();
                    new MySqlCommand(sql, con).ExecuteNonQuery();
                }
            return cadena;
        }
    }
}
