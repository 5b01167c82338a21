/*
 * Wraps one open connection, to MySQL or SQL Server CE, chosen in the constructor. Parameters
 * queue up in a list, and Comando moves all of them onto the next command and empties the list, so
 * they must be added right before their statement. Queries copy every row into a Datos before the
 * reader closes. Provider errors become ExSQL, and failures to connect become ExConexionDB. After
 * Dispose, any further statement throws ExConexionDB.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace RenlaNor
{
    /// <summary>
    /// Conexión abierta a la base de datos por la que se ejecutan sentencias SQL. Los parámetros
    /// añadidos valen sólo para la siguiente sentencia que se ejecute.
    /// </summary>
    public class Sentencia : IDisposable
    {
        private DbConnection con;
        private readonly List<DbParameter> parametros = new List<DbParameter>();

        public Sentencia(string cadena_conexion, SGBDTipo tipo)
        {
            try
            {
                if (tipo == SGBDTipo.MySQL)
                    con = new MySql.Data.MySqlClient.MySqlConnection(cadena_conexion);
                else if (tipo == SGBDTipo.SQLServerCe)
                    con = new System.Data.SqlServerCe.SqlCeConnection(cadena_conexion);
                else
                    throw new ExConexionDB("No se ha especificado el tipo de base de datos");
                con.Open();
            }
            catch (ExConexionDB)
            {
                // The ExConexionDB thrown by the type check is rethrown unchanged; any other
                // failure while opening is wrapped below.
                throw;
            }
            catch (Exception e)
            {
                con = null;
                // Only the provider's message is kept, not the original exception type.
                throw new ExConexionDB(e.Message);
            }
        }

        public void AnyadirParametro(string nombre, TipoParametro tipo, object valor)
        {
            DbParameter p;
            // A throwaway command serves only as a factory for a provider-specific parameter
            // object.
            using (DbCommand cmd = con.CreateCommand())
                p = cmd.CreateParameter();
            p.ParameterName = nombre;
            p.DbType = TipoDb(tipo);
            // A null value is sent as DBNull.
            p.Value = valor ?? DBNull.Value;
            parametros.Add(p);
        }

        public void ClearParametros()
        {
            parametros.Clear();
        }

        /// <summary>
        /// Ejecuta una consulta y devuelve sus filas ya leídas.
        /// </summary>
        public Datos EjecutarSentencia(string sql)
        {
            using (DbCommand cmd = Comando(sql))
            {
                try
                {
                    // Rows are copied before the reader is disposed, so the returned Datos stays
                    // usable after this command is gone.
                    using (DbDataReader r = cmd.ExecuteReader())
                        return new Datos(r);
                }
                catch (Exception e)
                {
                    throw new ExSQL(e.Message);
                }
            }
        }

        /// <summary>
        /// Ejecuta una sentencia y devuelve el número de filas afectadas.
        /// </summary>
        public int Ejecuta(string sql)
        {
            using (DbCommand cmd = Comando(sql))
            {
                try
                {
                    // Returns the provider's count of affected rows.
                    return cmd.ExecuteNonQuery();
                }
                catch (Exception e)
                {
                    throw new ExSQL(e.Message);
                }
            }
        }

        private DbCommand Comando(string sql)
        {
            // Reached after Dispose, or when con was never set.
            if (con == null)
                throw new ExConexionDB("La conexión con la base de datos está cerrada");
            DbCommand cmd = con.CreateCommand();
            cmd.CommandText = sql;
            foreach (DbParameter p in parametros)
                cmd.Parameters.Add(p);
            // Clearing here makes each queued parameter apply to exactly one statement.
            parametros.Clear();
            return cmd;
        }

        private static DbType TipoDb(TipoParametro tipo)
        {
            switch (tipo)
            {
                case TipoParametro.Decimal: return DbType.Decimal;
                case TipoParametro.Int16: return DbType.Int16;
                case TipoParametro.Int32: return DbType.Int32;
                case TipoParametro.Int64: return DbType.Int64;
                case TipoParametro.Boolean: return DbType.Boolean;
                case TipoParametro.DateTime: return DbType.DateTime;
                case TipoParametro.ByteArray: return DbType.Binary;
                // Any other TipoParametro value maps to DbType.String.
                default: return DbType.String;
            }
        }

        public void Dispose()
        {
            if (con != null)
            {
                con.Dispose();
                // Setting con to null makes a second Dispose do nothing and makes Comando throw.
                con = null;
            }
        }
    }
}
