/*
 * Reads a MySQL schema into a list of Tabla objects and turns two such schemas into SQL text that
 * moves one toward the other. The cargaDB overloads list base tables with SHOW FULL TABLES, run
 * DESC on each table, build a Campo for each column row and wrap the columns in a Tabla. The
 * MySqlClient path and the ODBC path through Ejecuta use the same mapping. compara and getAlter
 * treat this instance as the current schema and the argument as the target, pair tables by exact
 * name, and hand the work for each table to Tabla. Both read the static ReporteError log, so
 * errors logged by Campo.Alter during the call, or left over from earlier calls, change their
 * result.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using MySql.Data.MySqlClient;
using System.Data.Odbc;

namespace Librerias
{
    public class BaseDeDatos
    {
        /// <summary>
        /// Holds Tabla objects. ArrayList is untyped, so the setter and the constructor check
        /// element types at run time.
        /// </summary>
        private ArrayList tablas;

        private string nombre;
        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }
        public ArrayList Tablas
        {
            set 
            {
                // Only the first element's type is checked; an empty list is accepted.
                if (value != null && value.Count > 0 && value[0].GetType() != typeof(Tabla))
                    throw new Exception("[" + nombre + "] No se ha insertado una lista con datos del tipo Tabla");
                this.tablas = value; 
            }
            get { return tablas; }
        }

        private static readonly string comando_obtener_tablas = "SHOW FULL TABLES WHERE TABLE_TYPE LIKE 'BASE TABLE';";

        public BaseDeDatos()
        {
            tablas = new ArrayList();
            this.nombre = "";
        }

        /// <summary>
        /// Deep copy: each Tabla is cloned through its copy constructor, so later Remove calls or
        /// edits on the copy leave db untouched.
        /// </summary>
        public BaseDeDatos(BaseDeDatos db)
        {
            this.nombre = db.nombre;
            tablas = new ArrayList(db.tablas.Count);
            foreach (Tabla t in db.Tablas)
            {
                tablas.Add(new Tabla(t));
            }
        }

        /// <summary>
        /// Stores clones rather than the caller's Tabla objects, so the caller's list and tables
        /// are not shared with this instance.
        /// </summary>
        public BaseDeDatos(string nombre, ArrayList tablas)
        {
            if (tablas != null && tablas.Count > 0 && tablas[0].GetType() != typeof(Tabla))
                throw new Exception("[" + nombre + "] No se ha insertado una lista con datos del tipo Tabla");
            this.nombre = nombre;
            this.tablas = new ArrayList(tablas.Count);
            foreach (Tabla t in tablas)
            {
                this.tablas.Add(new Tabla(t));
            }
        }

        /// <summary>
        /// Unlike the constructors, this stores the given Tabla itself rather than a copy. Null is
        /// refused with false.
        /// </summary>
        public bool anyadeTabla(Tabla tabla)
        {
            if (tabla == null)
                return false;

            this.tablas.Add(tabla);
            return true;
        }


        public static BaseDeDatos cargaDB(string cadenaDeConexion)
        {
            return cargaDB(new MySqlConnection(cadenaDeConexion));
        }

        /// <summary>
        /// A second connection is opened with the same connection string because the table-list
        /// reader keeps conn0 busy while DESC runs for each table. MySqlClient allows only one open
        /// reader per connection.
        /// </summary>
        public static BaseDeDatos cargaDB(MySqlConnection conExt)
        {
            MySqlConnection conn0 = conExt;
            MySqlConnection conn1 = new MySqlConnection(conn0.ConnectionString);

            try
            {
                // If either Open throws, the connection string is logged and the exception is
                // rethrown. conn1 is closed in case it had already opened.
                conn1.Open();
                conn0.Open();
            }
            catch (Exception e)
            {
                ReporteError.Anyade("-- Error al conectar a la base de datos con los parámetros: " + conn0.ConnectionString);
                conn1.Close();
                throw e;
            }


            string query = comando_obtener_tablas;
            MySqlCommand comm0 = new MySqlCommand();


            ArrayList tablas;
            MySqlDataReader reader0;
            MySqlDataReader reader1;

            try
            {
                comm0.Connection = conn0;

                comm0.CommandText = query;
                comm0.Prepare();

                reader0 = comm0.ExecuteReader();

                MySqlCommand comm1 = new MySqlCommand();
                comm1.Connection = conn1;

                ArrayList campos;
                Tabla tabla;
                Campo campo;

                tablas = new ArrayList();
                while (reader0.Read())
                {

                    // Backticks in the table name are doubled so the quoted identifier stays
                    // intact. For example, a`b becomes `a``b`.
                    query = "DESC `" + reader0.GetString(0).Replace("`", "``") + "`;";

                    comm1.CommandText = query;
                    comm1.Prepare();
                    reader1 = comm1.ExecuteReader();

                    campos = new ArrayList();

                    while (reader1.Read())
                    {

                        string defecto, extra;
                        bool nulo, pk;
                        // DESC columns are: 0 Field, 1 Type, 2 Null (YES/NO), 3 Key (PRI for a
                        // primary key), 4 Default and 5 Extra.
                        if (reader1.GetString(2) == "YES")
                            nulo = true;
                        else
                            nulo = false;

                        if (reader1.GetString(3) == "PRI")
                            pk = true;
                        else
                            pk = false;


                        // A NULL default from the server maps to a null defecto, which Campo
                        // renders with no DEFAULT clause.
                        if (reader1.IsDBNull(4))
                            defecto = null;
                        else
                            defecto = reader1.GetString(4);

                        if (reader1.IsDBNull(5))
                            extra = null;
                        else
                            extra = reader1.GetString(5);

                        string tipo = reader1.GetString(1);
                        // Campo parses tipo here and throws for types its patterns do not know.
                        // That ends the load, and the finally block still runs.
                        campo = new Campo(reader1.GetString(0), tipo, defecto, extra, nulo, pk);

                        campos.Add(campo);

                    }
                    tabla = new Tabla(reader0.GetString(0), campos);
                    tablas.Add(tabla);
                    // reader1 must be closed before the next DESC runs on conn1.
                    reader1.Close();
                }
                reader0.Close();
            }
            finally
            {
                // Both connections are closed even when a query or a Campo constructor throws, and
                // this includes the connection the caller passed in. The exception still reaches
                // the caller.
                conn0.Close();
                conn1.Close();
            }


            // The name comes from the connection string, not from the server. For example,
            // "server=h;database=tienda;port=3306;" gives tienda.
            string nombre = nombreDataBase(conn0.ConnectionString);
            if (nombre == "")
                nombre = "BD";

            return new BaseDeDatos(nombre, tablas);
        }

        /// <summary>
        /// For example, "Database=ventas;uid=u" yields ventas, while "uid=u;database=ventas" yields
        /// "" and the caller then falls back to "BD".
        /// </summary>
        private static string nombreDataBase(string cadena)
        {

            // Needs a trailing ';' after the name; the key is matched in any case.
            System.Text.RegularExpressions.Regex expr = new System.Text.RegularExpressions.Regex("database=([^;]*);", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            System.Text.RegularExpressions.Match match = expr.Match(cadena);

            if (match.Success)
                return Convert.ToString(match.Groups[1].Value);
            else
                return "";

        }

        public static BaseDeDatos cargaDB(string host, string usuario, string pass, string nombreDB, string puerto)
        {
            string conexion;



            // For example, host h, user u, an empty pass, db d and port 3306 give
            // "server=h;uid=u;database=d;port=3306;". A non-empty pass adds "pwd=...;" after uid.
            // The ';' written after the database name lets nombreDataBase find it.
            conexion = "server=" + host + ";uid=" + usuario + ";";
            if (pass != "")
                conexion = conexion + "pwd=" + pass + ";";
            conexion = conexion + "database=" + nombreDB + ";port=" + puerto + ";";

            return cargaDB(new MySqlConnection(conexion));
        }


        /// <summary>
        /// ODBC counterpart of the MySqlClient loader, with the same SHOW FULL TABLES and DESC
        /// queries and the same column mapping. It runs through Ejecuta on the given Conexion and
        /// does not close it.
        /// </summary>
        public static BaseDeDatos cargaDB(Conexion con)
        {
            ArrayList tablas = new ArrayList();
            Ejecuta ejec = new Ejecuta(con);

            OdbcDataReader lector = ejec.rQuery(comando_obtener_tablas);

            // With no tables, the result is an empty database that still gets its name.
            if (lector.HasRows)
            {

                OdbcDataReader lector2;
                ArrayList campos;

                bool nulo;
                bool pk;
                string defecto, extra;
                while (lector.Read())
                {

                    lector2 = ejec.rQuery("DESC `" + lector.GetString(0).Replace("`", "``") + "`;");
                    campos = new ArrayList();


                    while (lector2.Read())
                    {
                        if (lector2.GetString(2) == "YES")
                            nulo = true;
                        else
                            nulo = false;

                        if (lector2.GetString(3) == "PRI")
                            pk = true;
                        else
                            pk = false;

                        if (lector2.IsDBNull(4))
                            defecto = null;
                        else
                            defecto = lector2.GetString(4);

                        if (lector2.IsDBNull(5))
                            extra = null;
                        else
                            extra = lector2.GetString(5);

                        Campo campo = new Campo(lector2.GetString(0), lector2.GetString(1), defecto, extra, nulo, pk);
                        campos.Add(campo);
                    }

                    Tabla tabla = new Tabla(lector.GetString(0), campos);
                    tablas.Add(tabla);

                }
            }
            // SELECT DATABASE() returns NULL when no database is selected. ExecuteScalar then
            // gives DBNull, which 'as string' turns into null, hence the fallback name.
            string nombre = ejec.sQuery("select DATABASE() as nombre;") as string;
            if (nombre == null)
                nombre = "Sin nombre";

            return new BaseDeDatos(nombre, tablas);
        }


        /// <summary>
        /// Returns one CREATE TABLE string per table, in list order. getAlter uses this when there
        /// is nothing to compare against.
        /// </summary>
        public ArrayList getComandosDef()
        {
            ArrayList definiciones = new ArrayList();

            foreach (Tabla t in tablas)
            {
                definiciones.Add(t.Definicion);
            }

            return definiciones;
        }

        /// <summary>
        /// Joins the same statements into one text, each followed by a newline.
        /// </summary>
        public string getDefinicion()
        {
            string defs = "";
            foreach (Tabla t in tablas)
            {
                defs = defs + t.Definicion;
                defs = defs + Environment.NewLine;
            }

            return defs;
        }

        /// <summary>
        /// this is the current schema and db is the target. Tables in both get the ALTER statements
        /// from Tabla.compara when they differ, tables only in db get their full CREATE TABLE, and
        /// tables only in this produce nothing. A null or empty db returns this schema's own CREATE
        /// script.
        /// </summary>
        public string compara(BaseDeDatos db)
        {
            if (db == null || db.tablas == null || db.tablas.Count == 0)
                return getDefinicion();
            // Copy, as in getAlter, so the Remove calls below leave the caller's db untouched.
            db = new BaseDeDatos(db);
            string diferencias = "";
            {
                diferencias = diferencias + "-- Diferencia entre tablas:" + Environment.NewLine;
                diferencias = diferencias + Environment.NewLine;
                // Pairing is by exact, case-sensitive name. Each db table is matched at most once
                // because it is removed as soon as it is paired.
                foreach (Tabla tabla0 in tablas)
                {
                    foreach (Tabla tabla1 in db.tablas)
                    {
                        if (tabla0.Nombre == tabla1.Nombre)
                        {
                            if (!(tabla0.Equals(tabla1)))
                            {
                                diferencias = diferencias + "-- Diferencias en la tabla " + tabla0.Nombre + Environment.NewLine;
                                diferencias = diferencias + tabla0.compara(tabla1);
                                diferencias = diferencias + Environment.NewLine;
                            }
                            // Removing right before break keeps the foreach from continuing over
                            // the changed list.
                            db.tablas.Remove(tabla1);
                            break;
                        }
                    }
                    // Stops early once every db table has been paired, since nothing is left to
                    // match.
                    if (db.tablas.Count == 0)
                        break;
                }

                //Nuevas tablas
                diferencias = diferencias + "-- Nuevas tablas:" + Environment.NewLine;
                // What remains in the copy are the tables that exist only in db.
                foreach (Tabla tabla in db.tablas)
                {

                    diferencias = diferencias + Environment.NewLine;
                    diferencias = diferencias + "-- Definicion de la tabla " + tabla.Nombre + ":" + Environment.NewLine;
                    diferencias = diferencias + tabla.Definicion;
                    diferencias = diferencias + Environment.NewLine;
                }
            }


            // Any error in the shared log, including ones Campo.Alter logged during this call,
            // replaces the whole result with the error text.
            if (ReporteError.existeError())
            {
                diferencias = "-- Se han detectado los siguientes errores:";
                diferencias = diferencias + Environment.NewLine;
                diferencias = diferencias + ReporteError.muestraErrores();
            }

            return diferencias;
        }

        /// <summary>
        /// Statement-list form of compara: ALTER statements for tables that differ, then CREATE
        /// TABLE for tables only in db. When ReporteError holds any error, the result is null. An
        /// exception thrown inside the loops is caught here, and the statements built up to that
        /// point are returned.
        /// </summary>
        public ArrayList getAlter(BaseDeDatos db)
        {

            if (db == null || db.tablas == null || db.tablas.Count == 0)
                return getComandosDef();

            ArrayList scriptBD = new ArrayList();
            // Works on a copy so matched tables can be removed without touching db.
            BaseDeDatos baseMod = new BaseDeDatos(db);
            Tabla tablaModificada = null;
            try
            {
                foreach (Tabla tabla0 in this.tablas)
                {
                    foreach (Tabla tabla1 in baseMod.tablas)
                    {
                        if (tabla0.Nombre == tabla1.Nombre)
                        {
                            if (!tabla0.Equals(tabla1))
                            {
                                foreach (string c in tabla0.Alter(tabla1))
                                {
                                    scriptBD.Add(c);
                                }
                            }
                            // Removal waits until the inner loop has ended, so the list is not
                            // changed while it is being enumerated.
                            tablaModificada = tabla1;
                            break;
                        }
                    }
                    if (tablaModificada != null)
                    {
                        baseMod.tablas.Remove(tablaModificada);
                        tablaModificada = null;
                    }
                    if (baseMod.tablas.Count == 0)
                        break;
                }
                foreach (Tabla tabla1 in baseMod.tablas)
                {
                    scriptBD.Add(tabla1.Definicion);
                }

                // Errors come from the shared log, for example a type mismatch that Campo.Alter
                // logged earlier in this call. The throw jumps to the catch, so null is returned.
                if (ReporteError.existeError())
                {
                    scriptBD = null;
                    throw new Exception();
                }
            }
            catch (Exception)
            {
            }

            return scriptBD;
        }
    }
}
