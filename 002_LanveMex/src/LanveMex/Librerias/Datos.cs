/*
 * Reads company data from a MySQL database named after the product given to the constructor. Each
 * property read opens a new connection, runs one query on the empresa table, closes the
 * connection, and throws if nothing usable came back.
 */
using System;
using System.Text;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
namespace LanveMex.Librerias
{
    public class Datos
    {
        private string producto;
        private string cadenaConexion;

        public String Nombre
        {
            // Each read runs the query again, so repeated reads hit the database every time.
            get { return getNombreEmpresa(); }
        }
        public String Licencia
        {
            get { return getNumeroLicencia(); }
        }

        public Datos(string producto)
        {
            this.producto = producto;

            // The product string becomes the database name, so each instance targets one schema on
            // the same server.
            cadenaConexion = "Server = db.server.example; Uid = root; Database = " + this.producto + ";Password=YOUR_PASSWORD; Port = 3306; Pooling = true";
        }
        private string getNombreEmpresa()
        {

            MySqlConnection conexion = new MySqlConnection(cadenaConexion);
            conexion.Open();
            String text = "";
            try
            {
                MySqlCommand cmd = conexion.CreateCommand();
                cmd.CommandText = "SELECT nombre FROM empresa;";
                MySqlDataReader Reader = cmd.ExecuteReader();
                try
                {
                    while (Reader.Read())
                    {
                        // Rows are joined with a trailing space after each, e.g. names "A" and "B"
                        // give "A B ".
                        text = text + Reader.GetString("nombre") + " ";
                    }
                }
                finally
                {
                    Reader.Close();
                }
            }
            finally
            {
                conexion.Close();
            }
            // The text stays empty only when the table has no rows, since every row adds at least
            // a space.
            if(text == "")
            {
                throw new Exception("No se ha encontrado ninguna empresa");
            }
            return text;
        }
        private string getNumeroLicencia()
        {
            MySqlConnection conexion = new MySqlConnection();
            conexion.ConnectionString = this.cadenaConexion;
            conexion.Open();

            string text = "";
            try
            {
                MySqlCommand cmd = conexion.CreateCommand();
                cmd.CommandText = "SELECT licencia FROM empresa LIMIT 1;";
                MySqlDataReader Reader = cmd.ExecuteReader();
                text = "";
                // Only the first row is read, matching the LIMIT 1 in the query.
                if (Reader.Read())
                {
                    text = Reader.GetString("licencia");
                }

            }
            finally
            {
                conexion.Close();
            }
            // This throws both when there is no row and when the stored license is an empty
            // string.
            if(text == "")
            {
                throw new Exception("No existe número de licencia");
            }
            return text;
        }
    }
}
