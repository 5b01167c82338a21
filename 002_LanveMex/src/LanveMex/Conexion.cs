/*
 * Opens an ODBC connection to the DSN given at construction and exposes it through Conex, and the
 * finalizer closes it if it is still set.
 */
using System;
using System.Data.Odbc;

namespace LanveMex
{
    public class Conexion
    {
        private OdbcConnection conexionDB;
        public OdbcConnection Conex
        {
            get { return conexionDB; }
        }
        public Conexion(String nombreDSN)
        {
            conexionDB = new OdbcConnection("dsn=" + nombreDSN);
            try
            {
                conexionDB.Open();
            }
            catch
            {
                // If Open fails, the field is cleared and a new exception naming the DSN replaces
                // the original error.
                conexionDB = null;
                GC.Collect();
                throw new Exception ("No se ha podido establecer la conexion con " + nombreDSN);
            }
        }
        ~Conexion()
        {
            if (conexionDB != null)
            {
                conexionDB.Close();
                conexionDB = null;
            }
            GC.Collect();
        }
    }
}
