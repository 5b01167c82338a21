using System;
using System.Data.Odbc;

namespace Librerias
{
    /// <summary>
    /// Wraps an ODBC connection opened from a DSN name. The constructor throws if it cannot open;
    /// Dispose closes the connection.
    /// </summary>
    public class Conexion : IDisposable
    {

        private OdbcConnection conexionDB;

        public OdbcConnection Conex
        {
            get { return conexionDB; }
        }

        public Conexion(string nombreDSN)
        {
            conexionDB = new OdbcConnection("dsn=" + nombreDSN);

            try
            {
                conexionDB.Open();

            }
            catch
            {
                conexionDB = null;
                System.GC.Collect();
                throw new Exception("No se ha podido establecer la conexion con " + nombreDSN);

            }
        }
        public void Dispose()
        {
            if (conexionDB != null)
            {
                conexionDB.Close();
                conexionDB = null;
            }
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer closes the connection when Dispose was not called.
        /// </summary>
        ~Conexion()
        {
            if (conexionDB != null)
            {
                conexionDB.Close();
                conexionDB = null;
            }
            System.GC.Collect();
        }
    }
}
