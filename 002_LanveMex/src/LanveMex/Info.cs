/*
 * Holds the program's settings and its helpers for the local MySQL databases and the licence web
 * service. Almost every property reads or writes a key in lanvemex.ini, kept beside the
 * executable, through LeeValorIni and GuardaValorIni, so each get goes back to the ini file. The
 * database helpers build a connection string from HostLocal, UsuarioLocal, PasswordLocal and
 * PuertoLocal plus the database name passed in, and open and close their own connection on each
 * call. The web service proxy is cached in servicioweb and checked again on every Servicio access.
 * The list of applications lives in dsApli and is loaded from and saved to aplicaciones.xml, and
 * ImportaConfiguraciónObsoleta moves the older single-application ini keys into that list.
 */
using RenlaNor;
using LanveMex.DataSets;
using LanveMex.Librerias;
using LanveMex.Properties;
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Net;
using System.Windows.Forms;
using EllaRo.Funciones;
using System.IO;

namespace LanveMex
{
    /// <summary>
    /// Every member is static, so all callers share one set of cached objects (the ini reader, the
    /// service proxy, the datasets and the log).
    /// </summary>
    class Info
    {
        private static string rutadump;
        private static string rutabackup;
        private static int frecuencia;
        private static int maxcopias;
        private static string hostlocal;
        private static int puertolocal;
        private static string usuariolocal;
        private static string passwordlocal;
        private static string nombredblocal;
        private static string dirapp;
        private static string diract;

        private static string urlservicio = "http://localhost:4442/";
        /// <summary>
        /// Backing fields for UsuarioFTP, PasswordFTP and HostFTP. Unlike most settings here they
        /// are kept only in memory, so a value set at run time is not written to the ini file and
        /// the initial values apply again on the next start.
        /// </summary>
        private static string user = "actualizador";
        private static string pass = "FTP_PASSWORD";
        private static string ftp = "ftp.updates.example";
        /// <summary>
        /// File names that RutaInfo, RutaRepo and ArchivoRepo combine with the application or temp
        /// folder.
        /// </summary>
        private static string nombre_archivo_info_local = "info.xml";
        private static string nombre_archivo_info_repo = "repo.xml";
        /// <summary>
        /// Exposed through ModoParanoico, which has no setter, and nothing in the class assigns it
        /// again, so it keeps its initial value.
        /// </summary>
        private static bool modo_paranoico = true;
        /// <summary>
        /// Returned by RepositorioLocal and RepositorioRemoto, which hand out the same instance
        /// every time, so every caller reads and changes one shared object.
        /// </summary>
        private static Aplicaciones dsAplicaciones = new Aplicaciones();
        private static Aplicaciones dsAplicacionesDisponibles = new Aplicaciones();
        private static bool actualizar = false;
        private static string servidor = "office.example";
        private static Logs log = new Logs();


        /// <summary>
        /// Application list filled by CargaAplicaciones, written by GuardaAplicaciones and exposed
        /// as DSApli; ImportaConfiguraciónObsoleta adds rows to it.
        /// </summary>
        private static dsAplicaciones dsApli = new dsAplicaciones();

        private static string urlrelativaservicio = "/InterfazLicencias/Service.asmx";
        /// <summary>
        /// Cached proxy; null means no verified connection, and ConexionServicioWeb rebuilds it on
        /// the next access.
        /// </summary>
        private static LanveMex.InterfazLicencias.Service servicioweb = null;
        /// <summary>
        /// Each get runs ConexionServicioWeb, which can cost a HelloWorld round trip and may return
        /// null, so callers must check the result and each repeated access checks again.
        /// </summary>
        public static LanveMex.InterfazLicencias.Service Servicio
        {
            get
            {
                return ConexionServicioWeb();
            }
        }
        /// <summary>
        /// Returns an already opened connection, or null if Open fails. The caller owns the
        /// returned connection and has to close it.
        /// </summary>
        private static MySqlConnection getConexion(string db)
        {
            MySqlConnection myConn = new MySqlConnection("Server=" + HostLocal + ";" +
                                             "Uid=" + UsuarioLocal + ";" +
                                             "Password=" + PasswordLocal + ";" +
                                             "Database=" + db + ";" +
                                             "Port=" + Convert.ToString(PuertoLocal) + ";" +
                                             "Pooling=True;");
            try
            {
                myConn.Open();
                return myConn;
            }
            catch
            {
                myConn.Dispose();
                myConn = null;
            }

            return null;

        }
        /// <summary>
        /// Three stages. A cached proxy whose Url no longer matches URLServicio is disposed and
        /// dropped. A matching one is pinged with HelloWorld and dropped if the ping throws. Then,
        /// if nothing is cached, a new proxy is built and pinged. Any failure while building logs
        /// the URL and leaves the cache null, so the method returns either a proxy that has just
        /// answered or null.
        /// </summary>
        private static LanveMex.InterfazLicencias.Service ConexionServicioWeb()
        {


            if (servicioweb != null)
            {
                if (servicioweb.Url != URLServicio)
                {
                    InsertaLog("La URL del servicio " + servicioweb.Url + " ha cambiado, cerrando la conexión con el actual.");
                    servicioweb.Dispose();
                    servicioweb = null;
                }
                else
                {
                    try
                    {
                        servicioweb.HelloWorld();
                    }
                    catch
                    {
                        InsertaLog("No se ha conseguido conectar con " + servicioweb.Url + " se procederá a reiniciar la conexión.");
                        servicioweb = null;
                    }

                }
            }

            try
            {


                if (servicioweb == null)
                {
                    LanveMex.InterfazLicencias.Service tp = new LanveMex.InterfazLicencias.Service();
                    tp.Dispose();
                    // Overwrites both the serialized and the live value of the application setting
                    // named after the proxy with the current URLServicio before the new proxy is
                    // built.
                    Settings.Default.PropertyValues["LanveMex_InterfazLicencias_Service"].SerializedValue = URLServicio;
                    Settings.Default.PropertyValues["LanveMex_InterfazLicencias_Service"].PropertyValue = URLServicio;
                    servicioweb = new LanveMex.InterfazLicencias.Service();
                    servicioweb.Url = URLServicio;
                    // Uses the system's default proxy settings; BypassProxyOnLocal set to false
                    // sends local addresses through that proxy too.
                    WebProxy myProxy = WebProxy.GetDefaultProxy();
                    myProxy.BypassProxyOnLocal = false;
                    servicioweb.Proxy = myProxy;
                    // The ping confirms the new proxy works; if it throws, the catch below clears
                    // servicioweb, so a proxy that didn't answer is never cached.
                    servicioweb.HelloWorld();
                }
            }
            catch (Exception)
            {
                InsertaLog("No se ha podido establecer conexión con el servicio web en " + URLServicio + ".");
                servicioweb = null;
            }
            return servicioweb;

        }
        public static string Version { get { return "v1.3"; } }
        /// <summary>
        /// Returns dtoDatosLicencia.Vacio, not null, when the service can't be reached or anything
        /// in the reply can't be parsed, so callers compare against Vacio.
        /// </summary>
        public static dtoDatosLicencia getDatosLicenciaDe(string numserie)
        {
            LanveMex.InterfazLicencias.Service ws = Servicio;

            if (ws == null)
                return dtoDatosLicencia.Vacio;

            try
            {
                string[][] res;
                dtoDatosLicencia dl = new dtoDatosLicencia();
                res = ws.DatosFTP(numserie);

                dl.HostFTP = res[0][0];
                int arroba = dl.HostFTP.IndexOf("@");
                dl.UsuarioFTP = dl.HostFTP.Substring(0, arroba);
                dl.HostFTP = dl.HostFTP.Substring(arroba + 1);
                dl.HoraActualizacion = res[0][1];
                dl.CodigoLicencia = Licencia.obtenerCodigoEmpresa(numserie);
                dl.NumeroDeSerie = numserie;
                return dl;
            }
            catch
            {
                return dtoDatosLicencia.Vacio;
            }

        }
        /// <summary>
        /// Runs only while the old dirapp key is set. It adds one row named "PGA-Siniestros" built
        /// from the old keys, with a "listados" subfolder of that directory, and saves the list.
        /// The old keys are cleared only when the save succeeds, so a failed save leaves them in
        /// place for a later call.
        /// </summary>
        public static void ImportaConfiguraciónObsoleta()
        {
            if (ObsoletoDirectorioAplicacionActualizable != "")
            {
                // Arguments are positional and follow the column order of the typed tAplicacion
                // row; the version is cast to decimal to match that column.
                dsApli.tAplicacion.AddtAplicacionRow(
                    "PGA-Siniestros",
                    ObsoletoDirectorioAplicacionActualizable,
                    ObsoletoNombreDBLocal,
                    ObsoletoRutaDepositoActualizacion,
                    ObsoletoDirectorioAplicacionActualizable+ "\\listados",
                    ObsoletoModo,
                    ObsoletoUsuarioReplicaFTP,
                    ObsoletoDirectorioReplicaFTP,
                    ObsoletoPasswordReplicaFTP,
                    ObsoletoHostReplicaFTP,
                    ObsoletoNombreEmpresa,
                    false,
                    (decimal)ObsoletoVersionLocal,"");

                if(GuardaAplicaciones())
                {
                    ObsoletoDirectorioAplicacionActualizable = "";
                    // After this the getter still returns "." rather than "", because
                    // ObsoletoDirectorioReplicaFTP substitutes "." for an empty value.
                    ObsoletoDirectorioReplicaFTP = "";
                    ObsoletoHostReplicaFTP = "";
                    ObsoletoModo = "";
                    ObsoletoNombreDBLocal = "";
                    ObsoletoNombreEmpresa = "";
                    ObsoletoPasswordReplicaFTP = "";
                    ObsoletoRutaDepositoActualizacion = "";
                    ObsoletoUsuarioReplicaFTP = "";

                }
            }
        }
        /// <summary>
        /// Stores the schema version in table version of the given database. It first tries an
        /// UPDATE. If that affects no row, or throws because the table is missing, the fallback
        /// creates the table when it doesn't exist and inserts the value. Returns true when either
        /// step wrote a row. A failure in the fallback is rethrown with a message naming the
        /// version table.
        /// </summary>
        public static bool SetNumeroVersionDBDe(string db, int numero)
        {
            MySqlConnection myConn = new MySqlConnection("Server=" + HostLocal + ";" +
                                              "Uid=" + UsuarioLocal + ";" +
                                              "Password=" + PasswordLocal + ";" +
                                              "Database=" + db + ";" +
                                              "Port=" + Convert.ToString(PuertoLocal) + ";" +
                                              "Pooling=True;");
            MySqlCommand comm = myConn.CreateCommand();
            bool res = false;
            // Opened before the try, so a connection failure throws straight to the caller and
            // never reaches the fallback insert.
            myConn.Open();
            try
            {
                comm.CommandText = "UPDATE version SET numero = @num;";
                comm.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                if (comm.ExecuteNonQuery() > 0)
                {
                    res = true;
                }
                else
                {
                    // An empty table: the catch below inserts the first row.
                    throw new Exception("La tabla version está vacía");
                }
            }
            catch
            {
                try
                {
                    // The same command object is reused, so the old @num parameter has to be
                    // removed before it is added again.
                    comm.Parameters.Clear();
                    // IF NOT EXISTS makes this step harmless when the table exists but is only
                    // empty.
                    comm.CommandText = "CREATE TABLE IF NOT EXISTS `version` (numero int NOT NULL) ENGINE=MyISAM;";
                    comm.ExecuteNonQuery();
                    comm.CommandText = "INSERT INTO version (numero) VALUES (@num);";
                    comm.Parameters.Add("@num", MySqlDbType.Int32).Value = numero;
                    if (comm.ExecuteNonQuery() == 1)
                    {
                        res = true;
                    }
                }
                catch(Exception e)
                {
                    throw new Exception("Error al crear la tabla version: " + e.Message);
                }
            }
            finally
            {
                if (comm != null)
                {
                    comm.Dispose();
                    comm = null;

                }
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }

            }

            return res;
        }
        /// <summary>
        /// Asks the service for pending SQL scripts for the licence code and runs them one by one
        /// on the given database. Each row is an id followed by the statement. Returns false when
        /// lic is null, the service can't be reached, the connection fails or the fetch throws;
        /// otherwise it returns true even if single statements failed.
        /// </summary>
        public static bool EjecutaComandosSQL(string db,dtoDatosLicencia lic)
        {
            if (lic == null)
            {
                return false;
            }

            if (Servicio == null)
            {
                return false;
            }
            MySqlConnection myConn = null;
            MySqlCommand comm = null;
            string[][] scripts;
            int id_script;
            try
            {
                myConn = new MySqlConnection("Server=" + HostLocal + ";" +
                                              "Uid=" + UsuarioLocal + ";" +
                                              "Password=" + PasswordLocal + ";" +
                                              "Database=" + db + ";" +
                                              "Port=" + Convert.ToString(PuertoLocal) + ";" +
                                              "Pooling=True;");
                myConn.Open();
                comm = myConn.CreateCommand();
                scripts = Servicio.getNuevosScripts(lic.CodigoLicencia);

                if (scripts != null)
                {
                    InsertaLog("Se han encontrado nuevas sentencias SQL a realizar sobre la base de datos.");
                    foreach (string[] script in scripts)
                    {
                        // Parsed outside the inner try, so a non-numeric id goes to the outer
                        // catch, skips the remaining scripts and makes the method return false.
                        id_script = Convert.ToInt32(script[0]);
                        comm.CommandText = script[1];
                        InsertaLog("Ejecutando: " + comm.CommandText + ".");
                        try
                        {
                            comm.ExecuteNonQuery();
                            // A script is reported as done only after it ran without error. If
                            // this call itself throws, the error is logged like a failed statement
                            // even though the SQL already ran.
                            Servicio.MarcaScriptComoRealizado(id_script, lic.CodigoLicencia);
                            InsertaLog("OK!");
                        }
                        catch (Exception e)
                        {
                            InsertaLog("Error: " + e.Message);
                        }


                    }
                }






                return true;

            }
            catch
            {
                return false;
            }
            finally
            {
                if (comm != null)
                {
                    comm.Dispose();
                    comm = null;

                }
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }

            }




        }
        /// <summary>
        /// Returns the first numero in table version. An empty table, a missing table and a
        /// connection failure all give 0, so callers can't tell those cases apart from a stored 0.
        /// </summary>
        public static int GetNumeroVersionDBDe(string db)
        {
            string cadena2 = "Server=" + HostLocal + ";";
            cadena2 += "Uid=" + UsuarioLocal + ";";
            cadena2 += "Password=" + PasswordLocal + ";";
            cadena2 += "Database=" + db + ";";
            cadena2 += "Port=" + System.Convert.ToString(PuertoLocal) + ";";
            cadena2 += "Pooling=True;";


            MySqlConnection myConn = null;
            MySqlCommand comm = null;
            MySqlDataReader rdr = null;

            int res;


            try
            {
                myConn = new MySqlConnection(cadena2);
                myConn.Open();
                comm = myConn.CreateCommand();
                comm.CommandText = "SELECT numero FROM version LIMIT 1;";
                rdr = comm.ExecuteReader();
                if (rdr.Read())
                {
                    res = rdr.GetInt32("numero");
                }
                else
                {
                    res = 0;
                }
            }
            catch
            {
                res = 0;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                    rdr.Dispose();
                    rdr = null;
                }
                if (comm != null)
                {
                    comm.Dispose();
                    comm = null;

                }
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }

            }


            return res;
        }
        
        /// <summary>
        /// Reads the licence from table empresa and, on any error, retries with table empresas.
        /// Returns "" when neither yields a row.
        /// </summary>
        public static string GetLicenciaDe(string db)
        {
            string cadena2 = "Server=" + HostLocal + ";";
            cadena2 += "Uid=" + UsuarioLocal + ";";
            cadena2 += "Password=" + PasswordLocal + ";";
            cadena2 += "Database=" + db + ";";
            cadena2 += "Port=" + System.Convert.ToString(PuertoLocal) + ";";
            cadena2 += "Pooling=True;";


            MySqlConnection myConn = null;
            MySqlCommand comm = null;
            MySqlDataReader rdr = null;

            string res;


            try
            {
                myConn = new MySqlConnection(cadena2);
                myConn.Open();
                comm = myConn.CreateCommand();
                comm.CommandText = "SELECT licencia FROM empresa LIMIT 1;";
                rdr = comm.ExecuteReader();
                if (rdr.Read())
                {
                    res = rdr.GetString("licencia");
                }
                else
                {
                    res = "";
                }
            }
            catch
            {
                // Reuses the command from the first attempt. If the first failure came from Open,
                // comm is still null, this throws NullReferenceException, and the inner catch
                // returns "".
                try
                {
                    comm.CommandText = "SELECT licencia FROM empresas LIMIT 1;";
                    rdr = comm.ExecuteReader();
                    if (rdr.Read())
                    {
                        res = rdr.GetString("licencia");
                    }
                    else
                    {
                        res = "";
                    }
                }
                catch (Exception)
                {
                    res = "";
                }
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                    rdr.Dispose();
                    rdr = null;
                }
                if (comm != null)
                {
                    comm.Dispose();
                    comm = null;

                }
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }

            }


            return res;
        }
        /// <summary>
        /// Writes the whole application list as XML beside the executable and turns any exception
        /// into false.
        /// </summary>
        public static bool GuardaAplicaciones()
        {
            try
            {
                dsApli.WriteXml(RutaAplicacion + "\\aplicaciones.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Returns false when the file is missing or can't be read, and dsApli keeps whatever rows
        /// it already had.
        /// </summary>
        public static bool CargaAplicaciones()
        {
            try
            {
                dsApli.ReadXml(RutaAplicacion + "\\aplicaciones.xml");
                return true;
            }
            catch
            {
                return false;
            }
        }
        public static dsAplicaciones DSApli
        {
            get { return dsApli; }
        }

        public static void InsertaLog(string texto)
        {
            log.Anyade(texto);
        }
        /// <summary>
        /// Host part of the service address, optionally with a port. URLServicio uses it, and
        /// CadenaConexionTalsaro falls back to it.
        /// </summary>
        public static string ServidorServicio
        {
            get { return LeeValorIni("lanvemex", "urlservicio"); }
            set {  GuardaValorIni("lanvemex", "urlservicio", value);}


        }
        /// <summary>
        /// Only the exact text "si" counts as true, so a missing key means false.
        /// </summary>
        public static bool Actualizar
        {
            get
            {
                if (LeeValorIni("lanvemex", "actualizable") == "si")
                    return true;

                return false;
            }
            set
            {
                if (value)
                {
                    GuardaValorIni("lanvemex", "actualizable", "si");
                }
                else
                {
                    GuardaValorIni("lanvemex", "actualizable", "no");
                }
            }
        }
        /// <summary>
        /// A value that fails to parse as an integer falls back to 60.
        /// </summary>
        public static int MaxCopias
        {
            get
            {
                try
                {
                    return Convert.ToInt32(LeeValorIni("lanvemex", "backupantiguedadmaxima"));
                }
                catch
                {
                    return 60;
                }
            }
            set { GuardaValorIni("lanvemex", "backupantiguedadmaxima", Convert.ToString(value)); }
        }


        /// <summary>
        /// Uses the old single-database key from [mysql], not a database passed in by the caller.
        /// </summary>
        public static string CadenaConexionLocal
        {
            get
            {
                return "Server=" + HostLocal + ";" +
                                                      "Uid=" + UsuarioLocal + ";" +
                                                      "Password=" + PasswordLocal + ";" +
                                                      "Database=" + ObsoletoNombreDBLocal + ";" +
                                                      "Port=" + Convert.ToString(PuertoLocal) + ";" +
                                                      "Pooling=True;";

            }
        }
        /// <summary>
        /// The server comes from [mysql_serverlic] host when that key is set, otherwise from
        /// ServidorServicio. Port and user are fixed, and no database is named, so queries must
        /// qualify their tables.
        /// </summary>
        public static string CadenaConexionTalsaro
        {
            get
            {
                string res;
                string mysql_vendor = LeeValorIni("mysql_serverlic", "host");
                

                    res = "Server=";
                if (string.IsNullOrEmpty(mysql_vendor))
                {
                    res += ServidorServicio + ";";
                }

                else
                {
                    res += mysql_vendor + ";";
                }
                    res += "Uid=root;";
                    res += "Password=DB_PASSWORD;";
                    res += "Port=3306;";
                    res += "Pooling=True;";


                

                return res;
            }
        }
        /// <summary>
        /// An empty key gives "localhost".
        /// </summary>
        public static string HostLocal
        {
            get
            {
                string hostaux = LeeValorIni("mysql", "host");

                if (hostaux == "")
                    return "localhost";

                return hostaux;


            }
            set { GuardaValorIni("mysql", "host", value); }
        }
        /// <summary>
        /// An empty or non-numeric value gives 3306; "33o6", for example, fails Convert.ToInt32 and
        /// returns 3306.
        /// </summary>
        public static int PuertoLocal
        {
            get
            {

                string puertoaux = LeeValorIni("mysql", "puerto");

                if (puertoaux == "")
                    return 3306;
                try
                {
                    return Convert.ToInt32(puertoaux);
                }
                catch
                {
                    return 3306;
                }

            }
            set { GuardaValorIni("mysql", "puerto", Convert.ToString(value)); }
        }
        /// <summary>
        /// An empty key gives "root".
        /// </summary>
        public static string UsuarioLocal
        {
            get
            {
                string usuarioaux = LeeValorIni("mysql", "usuario");

                if (usuarioaux == "")
                    return "root";

                return usuarioaux;
            }
            set { GuardaValorIni("mysql", "usuario", value); }
        }
        /// <summary>
        /// On by default: an empty key or "si" is true, and only another stored value turns it off,
        /// the opposite default from Actualizar.
        /// </summary>
        public static bool GuardarLogSentenciasGeneradas
        {
            get
            {
                string loggenerar = LeeValorIni("logs", "logsql");
                if (loggenerar == "" || loggenerar == "si")
                    return true;

                return false;
            }
            set { if (value) { GuardaValorIni("logs", "logsql", "si"); } else { GuardaValorIni("logs", "logsql", "no"); } }
        }
        public static string PasswordLocal
        {
            get
            {
                string passwordaux = LeeValorIni("mysql", "password");

                if (passwordaux == "")
                    return "";

                return passwordaux;
            }
            set { GuardaValorIni("mysql", "password", value); }
        }
        /// <summary>
        /// The Obsoleto properties hold the old single-application keys that
        /// ImportaConfiguraciónObsoleta reads and then clears.
        /// </summary>
        public static string ObsoletoNombreDBLocal
        {
            get { return LeeValorIni("mysql", "db"); }
            set { GuardaValorIni("mysql", "db", value); }
        }
        public static string ObsoletoDirectorioAplicacionActualizable
        {
            get { return LeeValorIni("lanvemex", "dirapp"); }
            set { GuardaValorIni("lanvemex", "dirapp", value); }
        }
        public static string ObsoletoRutaDepositoActualizacion
        {
            get { return LeeValorIni("lanvemex", "diract"); }
            set { GuardaValorIni("lanvemex", "diract", value); }
        }
        public static string RutaMySQLDump
        {
            get { return LeeValorIni("lanvemex", "dirdump"); }
            set { GuardaValorIni("lanvemex", "dirdump", value); }
        }
        public static string RutaBackup
        {
            get { return LeeValorIni("lanvemex", "dirbackup"); }
            set { GuardaValorIni("lanvemex", "dirbackup", value); }
        }
        /// <summary>
        /// Built again on every call, which lets ConexionServicioWeb notice a changed server by
        /// comparing it with the cached proxy's Url.
        /// </summary>
        public static string URLServicio
        {
            get { return "http://"+ServidorServicio + urlrelativaservicio; }
        }
        public static Aplicaciones RepositorioRemoto
        {
            get {return dsAplicacionesDisponibles;}
        }
        public static Aplicaciones RepositorioLocal
        {
            get {return dsAplicaciones;}
        }
        public static bool ModoParanoico
        {
            get { return modo_paranoico; }
        }
        public static string ArchivoRepo
        {
            get { return nombre_archivo_info_repo; }
        }
        public static string RutaRepo
        {
            // The repo file sits in the temp subfolder, while the local info file sits directly in
            // the application folder.
            get { return RutaTemporal + "\\" + nombre_archivo_info_repo; }
        }
        public static string RutaInfo
        {
            get { return RutaAplicacion + "\\" + nombre_archivo_info_local; }
        }
        /// <summary>
        /// Folder of the running executable; the ini file, aplicaciones.xml and the temp folder are
        /// all found from here.
        /// </summary>
        public static string RutaAplicacion
        {
            get
            {

                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }
        public static string RutaTemporal
        {
            get { return RutaAplicacion + "\\temp"; }
        }
        public static string UsuarioFTP
        {
            get { return user; }
            set { user = value; }
        }
        public static string PasswordFTP
        {
            get { return pass; }
            set { pass = value; }
        }
        public static string HostFTP
        {
            get { return ftp; }
            set { ftp = value; }
        }

        /// <summary>
        /// Created on the first read or write and reused afterwards; both helpers create it the
        /// same way, so either may come first.
        /// </summary>
        private static IniFile inific;
        private static string LeeValorIni(string seccion, string key)
        {

            if (inific == null)
            {
                inific = new IniFile(RutaAplicacion + "\\lanvemex.ini");
            }
            return inific.IniReadValue(seccion, key);

        }
        /// <summary>
        /// Returns false for an empty section or key and when the write throws. The property
        /// setters ignore this result.
        /// </summary>
        private static bool GuardaValorIni(string seccion, string key, string valor)
        {
            if (seccion == "" || key == "")
                return false;

            bool guardado = true;
            if (inific == null)
            {
                inific = new IniFile(RutaAplicacion + "\\lanvemex.ini");
            }

            try
            {
                inific.IniWriteValue(seccion, key, valor);
            }
            catch
            {
                guardado = false;
            }
            return guardado;

        }


        /// <summary>
        /// An empty value reads back as ".".
        /// </summary>
        public static string ObsoletoDirectorioReplicaFTP
        {
            get
            {

                string auxiliar = LeeValorIni("replicaftp", "directorio");

                if (auxiliar == "")
                    auxiliar = ".";

                return auxiliar;

            }
            set { GuardaValorIni("replicaftp", "directorio", value); }
        }
        public static string ObsoletoUsuarioReplicaFTP
        {
            get { return LeeValorIni("replicaftp", "usuario"); }
            set { GuardaValorIni("replicaftp", "usuario", value); }
        }
        public static string ObsoletoHostReplicaFTP
        {
            get { return LeeValorIni("replicaftp", "host"); }
            set { GuardaValorIni("replicaftp", "host", value); }
        }
        public static string ObsoletoPasswordReplicaFTP
        {
            get { return LeeValorIni("replicaftp", "password"); }
            set { GuardaValorIni("replicaftp", "password", value); }
        }
        public static string ObsoletoNombreEmpresa
        {
            get { return LeeValorIni("lanvemex", "empresa"); }
            set { GuardaValorIni("lanvemex", "empresa", value); }
        }
       

        /// <summary>
        /// A value that doesn't parse gives 0.
        /// </summary>
        public static int ObsoletoVersionLocal
        {
            get
            {
                
                string version = LeeValorIni("lanvemex", "version");
                try
                {
                    return Convert.ToInt32(version);

                }
                catch
                {
                    return 0;
                }
            }
            set { GuardaValorIni("lanvemex", "version", Convert.ToString(value)); }
        }

        public static string ObsoletoModo
        {
            get { return LeeValorIni("lanvemex", "modo"); }
            // Only "normalconreplica" and "esclavo" are stored as given; any other value, null
            // included, is stored as "normal".
            set
            {
                if (value == "normalconreplica")
                {
                    GuardaValorIni("lanvemex", "modo", value);
                }
                else if (value == "esclavo")
                {
                    GuardaValorIni("lanvemex", "modo", value);
                }
                else
                {
                    GuardaValorIni("lanvemex", "modo", "normal");
                }
            }
        }
        /// <summary>
        /// Any exception from getNumeroVersionDB, including a failed connection, becomes 0.
        /// </summary>
        public static int ObsoletoVersionServidor
        {
            get
            {
                try
                {
                    return getNumeroVersionDB();
                }
                catch
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Same query as GetNumeroVersionDBDe, but against the database named by the old [mysql] db
        /// key through CadenaConexionLocal.
        /// </summary>
        private static int getNumeroVersionDB()
        {

            MySqlConnection myConn = new MySqlConnection(CadenaConexionLocal);
            MySqlCommand comm = myConn.CreateCommand();
            MySqlDataReader rdr = null;

            int res = 0;

            // Opened outside the try, so a connection failure reaches ObsoletoVersionServidor,
            // which turns it into 0.
            myConn.Open();
            try
            {

                comm.CommandText = "SELECT numero FROM version LIMIT 1;";
                rdr = comm.ExecuteReader();
                if (rdr.Read())
                {
                    res = rdr.GetInt32("numero");
                }

            }
            catch (Exception)
            {
                res = 0;
            }
            finally
            {
                if (rdr != null)
                {
                    rdr.Close();
                    rdr.Dispose();
                    rdr = null;
                }
                if (comm != null)
                {
                    comm.Dispose();
                    comm = null;

                }
                if (myConn != null)
                {
                    myConn.Close();
                    myConn.Dispose();
                    myConn = null;
                }

            }


            return res;

        }

        /// <summary>
        /// On by default: anything other than "no", a missing key included, is true.
        /// </summary>
        public static bool HacerCopiaDB
        {
            get
            {
                if (LeeValorIni("mysql", "hacercopiadb") != "no")
                    return true;

                return false;
            }
            set
            {
                if (value)
                {
                    GuardaValorIni("mysql", "hacercopiadb", "si");
                }
                else
                {
                    GuardaValorIni("mysql", "hacercopiadb", "no");
                }
            }
        }
        /// <summary>
        /// Off by default: only "si" enables it.
        /// </summary>
        public static bool PermitirBorrarDB
        {
            get
            {
                if (LeeValorIni("mysql", "permitirborrardbaux") == "si")
                    return true;

                return false;
            }
            set
            {
                if (value)
                {
                    GuardaValorIni("mysql", "permitirborrardbaux", "si");
                }
                else
                {
                    GuardaValorIni("mysql", "permitirborrardbaux", "no");
                }
            }
        }
        /// <summary>
        /// First removes a startup entry named "Carga" when one is found, then registers this
        /// executable under the product name. Returns true when that registration succeeds and
        /// false when ponerEnInicio fails. A failed removal of "Carga" is only logged and doesn't
        /// change the result.
        /// </summary>
        public static bool InstalaApliAlInicio()
        {
            bool error = true;
            InsertaLog("Comprobando si existe un Carga.exe en la lista de aplicaciones a cargar en el inicio del sistema.");

            // A non-empty result is taken to mean the "Carga" entry exists.
            if (Registro.comprobarEnInicio("Carga") != "")
            {


                //comprobamos si tenemos carga.exe en inicio, si es asi lo quitamos que sera volvermos
                // a instalar la que aplicacion a instalar
                if (!Registro.quitarDeInicio("Carga"))
                {
                    InsertaLog("No se ha podido borrar Carga.exe de la lista de inicio.");
                }
                else
                {
                    InsertaLog("Borrado Carga.exe de la lista de inicio.");
                }
            }

            InsertaLog("Configurando/Actualizando " + Application.ProductName + " en la lista de aplicaciones cargada al inicio en la ruta " + Application.ExecutablePath + ".");
            if (!Registro.ponerEnInicio(Application.ProductName, Application.ExecutablePath))
            {
                InsertaLog("No se ha podido añadir " + Application.ProductName + " ");
                error = false;

            }
            return error;
        }
    }
}
