/*
 * Runs SQL over one shared connection to DSN "odbcpgasin", which is opened when the class is first
 * used.
 */
using System;
using System.Data.Odbc;


namespace LanveMex
{
    public class Ejecuta
    {
        private static Conexion con = new Conexion("odbcpgasin");
        public static bool Query(String query)
        {
            OdbcCommand comando = new OdbcCommand(query, con.Conex);
            // Returns true only when at least one row was affected.
            if (comando.ExecuteNonQuery() > 0){
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
