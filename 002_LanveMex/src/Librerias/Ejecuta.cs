/*
 * Runs SQL text on the ODBC connection held by a Conexion. Query executes a non-query and returns
 * true when it reports more than zero affected rows, rQuery returns an open data reader, and
 * sQuery returns the first column of the first row.
 */
using System;
using System.Data.Odbc;

namespace Librerias
{
    public class Ejecuta
    {
        private Conexion con;

        public Ejecuta(string nombreDSN)
        {
            this.con = new Conexion(nombreDSN);
        }

        public Ejecuta(Conexion conex)
        {
            if (conex == null)
                 throw new Exception("No existe conexion a ninguna Base de Datos");

            this.con = conex;
        }
        public bool Query(string query)
        {

            OdbcCommand comm = new OdbcCommand(query, con.Conex);
            if (comm.ExecuteNonQuery() > 0)
                return true;
            return false;

        }


        public OdbcDataReader rQuery(string query)
        {
            OdbcCommand comm = new OdbcCommand(query, con.Conex);
            return comm.ExecuteReader();
        }

        public object sQuery(string query)
        {
            OdbcCommand comm = new OdbcCommand(query, con.Conex);
            return comm.ExecuteScalar();
        }

    }
}
