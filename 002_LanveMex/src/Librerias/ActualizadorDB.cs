/*
 * Brings a local MySQL database up to a new schema version. actualiza can first dump the current
 * database with mysqldump. It then rebuilds two scratch databases named after db with NEW and TMP
 * suffixes: NEW receives the statements produced from the schema behind the external connection
 * string, and TMP receives statements produced from the current local schema. The statements that
 * turn TMP into NEW are run on TMP first, and only if that succeeds is a fresh set, computed
 * against the live database, run on it. Local connections are built from the Info settings, and
 * progress goes to an optional ProgressBar and Label through Invoke-aware setters.
 */
using System;
using System.IO;
using System.Collections;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LanveMex;

namespace Librerias {

    /// <summary>
    /// Each instance serves one database name; host, user, password, port and backup paths are read
    /// from Info each time a connection or file is made.
    /// </summary>
    public class ActualizadorDB {
        /// <summary>
        /// Delegate types that let the string and int setters be handed to Control.Invoke.
        /// </summary>
        delegate void funcionstring(string a);
        delegate void funcionint(int a);
        /// <summary>
        /// Base name of the database being updated; the NEW and TMP scratch databases, the dump
        /// file and the statement log file are all named from it.
        /// </summary>
        private string db;
        /// <summary>
        /// Own copy of the addresses given to the constructor, extended by anyadeCorreo.
        /// </summary>
        private ArrayList ListaCorreos;
        private string CadenaConexionExterna;
        private string NombreEmpresa;
        /// <summary>
        /// Either control may be null; every setter then returns without doing anything.
        /// </summary>
        private ProgressBar BarraDeProgreso;
        private Label EtiquetaEstado;

        // Las funciones "hSetX" permiten operaciones con el control desde hilos ajenos a su creación.
        void hSetEstado(string nuevoestado){
            this.EtiquetaEstado.Text = nuevoestado;
        }

        /// <summary>
        /// Control.Invoke runs hSetEstado on the thread that created the label and blocks the
        /// caller until it has run, so a background caller waits for each status change.
        /// </summary>
        void SetEstado(string nuevo) {
            if (this.EtiquetaEstado == null) return;
            if (this.EtiquetaEstado.InvokeRequired){
                this.EtiquetaEstado.Invoke(new funcionstring(hSetEstado),new object[]{nuevo});
            }
            else
                hSetEstado(nuevo);
        }

        void hSetPosicionBarra(int pos){
            this.BarraDeProgreso.Value = pos;
        }
        void hSetTamañoBarra(int tam){
            this.BarraDeProgreso.Maximum = tam;
        }

        /// <summary>
        /// Same pattern as SetEstado. The value must lie between the bar's Minimum and Maximum or
        /// the ProgressBar throws, which is why actualiza sets the Maximum before moving the bar.
        /// </summary>
        void SetPosicionBarra(int pos){
            if (this.BarraDeProgreso == null) return;
            if (this.BarraDeProgreso.InvokeRequired) {
                this.BarraDeProgreso.Invoke(new funcionint (hSetPosicionBarra), new object[]{pos});
            }else
                hSetPosicionBarra(pos);
        }

        void SetTamañoBarra(int tam){
            if (this.BarraDeProgreso == null) return;
            if (this.BarraDeProgreso.InvokeRequired)
                this.BarraDeProgreso.Invoke(new funcionint (hSetTamañoBarra), new object[]{tam});
            else
                hSetTamañoBarra(tam);
        }

        /// <summary>
        /// Copies the address list into a new ArrayList, so later changes to the caller's list are
        /// not seen; a null list makes the ArrayList constructor throw. No progress bar or label is
        /// attached.
        /// </summary>
        public ActualizadorDB(string productodb, string CadenaConexionExterna, string NombreEmpresa, ArrayList ListaCorreoError) {
            this.db = productodb;
            this.ListaCorreos = new ArrayList(ListaCorreoError);
            this.CadenaConexionExterna = CadenaConexionExterna;
            this.NombreEmpresa = NombreEmpresa;
            this.BarraDeProgreso = null;
            this.EtiquetaEstado = null;
        }

        // El parámetro "nombredb" es el nombre con el que se lee la base de datos desde BELLATIX (sin terminaciones)
        public ActualizadorDB(string nombredb, string host, string usuario, string password, int puerto, string CadenaConexionExterna, ProgressBar bp, Label estado) {
            this.db = nombredb;
            this.ListaCorreos = new ArrayList();
            this.BarraDeProgreso = bp;
            this.SetPosicionBarra(0);
            this.EtiquetaEstado = estado;
            this.CadenaConexionExterna = CadenaConexionExterna;
        }

        /// <summary>
        /// Like the first constructor, plus a progress bar that is reset to zero straight away.
        /// </summary>
        public ActualizadorDB(string productodb, string CadenaConexionExterna, string NombreEmpresa, ArrayList ListaCorreoError, ProgressBar BP) {
            this.db = productodb;
            this.ListaCorreos = new ArrayList(ListaCorreoError);
            this.CadenaConexionExterna = CadenaConexionExterna;
            this.NombreEmpresa = NombreEmpresa;
            this.BarraDeProgreso = BP;
            this.SetPosicionBarra(0);
            this.EtiquetaEstado = null;
        }

        /// <summary>
        /// Full form with both controls; the bar is reset to zero as soon as it is stored.
        /// </summary>
        public ActualizadorDB(string productodb, string CadenaConexionExterna, string NombreEmpresa, ArrayList ListaCorreoError, ProgressBar BP, Label Estado) {
            this.db = productodb;
            this.ListaCorreos = new ArrayList(ListaCorreoError);
            this.CadenaConexionExterna = CadenaConexionExterna;
            this.NombreEmpresa = NombreEmpresa;
            this.BarraDeProgreso = BP;
            this.SetPosicionBarra(0);
            this.EtiquetaEstado = Estado;
        }

        /// <summary>
        /// Appends without checking for duplicates or null.
        /// </summary>
        public void anyadeCorreo(string correo) {
            this.ListaCorreos.Add(correo);
        }

        /// <summary>
        /// Writes the generated statements to a .sql file in Info.RutaBackup and also logs each one
        /// through Info.InsertaLog. A null list produces no file, and an empty one produces a file
        /// holding a single SQL comment line. The folder must already exist; only CreaCopiaEnDisco
        /// creates it.
        /// </summary>
        private void VolcarComandosAFichero(ArrayList comandos){
            FileStream f=null;
            TextWriter tw=null;

            if (comandos == null) return;

            try{
                DateTime ahora = DateTime.Now;
                // Name is ultimas_sentencias_<db>_Year;Month;Day_Hour;Minute.sql with no zero
                // padding, so hour 9 and minute 5 give 9;5. FileMode.Create overwrites a file left
                // by an earlier run in the same minute.
                f = new FileStream(Info.RutaBackup+"\\ultimas_sentencias_"+this.db+
                    "_"+ Convert.ToString(ahora.Year)+ ";"+ Convert.ToString(ahora.Month)+";"+Convert.ToString(ahora.Day)
                                    +"_"+ Convert.ToString(ahora.Hour) + ";"+ Convert.ToString(ahora.Minute)+".sql",
                                    FileMode.Create);
                tw = new StreamWriter(f);
                if (comandos.Count == 0) {
                    tw.WriteLine("--No se ha ejecutado ningún comando");
                    // The return still passes through finally, which flushes and closes the
                    // writer.
                    return;
                }
                Info.InsertaLog("Ejecutando comandos SQL sobre "+this.db);
                foreach(string comando in comandos){
                    tw.WriteLine(comando);
                    Info.InsertaLog(comando);
                }
            }finally{
                // The writer is closed first so its buffer is flushed into the stream before the
                // stream itself is closed.
                if (tw != null){
                    tw.Close();
                    tw.Dispose();
                    tw = null;
                }
                if (f != null){
                    f.Close();
                    f.Dispose();
                    f = null;
                }
            }
        }

        /// <summary>
        /// Runs the whole update and returns true on success. Failures in each phase are rethrown
        /// as a new Exception whose message holds a Spanish header, the phase that failed, the
        /// inner message and the last statement tried, so callers must catch rather than test for
        /// false. Statements run one by one with no transaction, so a failure in the last phase
        /// leaves the earlier statements applied.
        /// </summary>
        public bool actualiza() {
            string db_new;
            string db_tmp;
            string cadCon;
            MySqlCommand comando;
            MySqlConnection con;
            BaseDeDatos BdNueva;
            bool resultado;

            ArrayList sentencias;

            // Last statement handed to the server. It is not reset between phases, so a phase that
            // fails before running its first statement reports the previous phase's last one.
            string currentupdate="";
            string errormessage;
            errormessage = "[ActualizarDB] ERROR:" + Environment.NewLine;

            int i = 0;
            // Maximum goes to 1 before Value is set, so Value 0 here and Value 1 after a failed
            // backup both stay in range.
            this.SetTamañoBarra(1);
            this.SetPosicionBarra(0);

            //operación opcional: realizar copia de la base de datos a un fichero.
            if (Info.HacerCopiaDB) {
                this.SetEstado("Realizando copia de seguridad de la base de datos");
                Info.InsertaLog("Realizando copia de seguridad de la base de datos "+this.db);
                // Any backup failure, including text on mysqldump's stderr, aborts the update
                // before any database is touched; the original exception's text is not carried
                // into the new one.
                try {
                    this.CreaCopiaEnDisco();
                }catch(Exception){
                    errormessage += "Se produjo un error cuando se copiaba la base de datos a un fichero";
                    this.SetPosicionBarra(1);
                    throw new Exception(errormessage);
                }
            }

            resultado = true;

            // Scratch names: for a db of "ventas" these are "ventasNEW" and "ventasTMP".
            db_new=this.db+"NEW";
            db_tmp=this.db+"TMP";
            con = new MySqlConnection();

            this.SetEstado("Realizando operaciones previas a la actualización "+Environment.NewLine+"de la base de datos");
            Info.InsertaLog("Realizando operaciones previas a la actualización de la base de datos "+this.db);

            // With PermitirBorrarDB off, the scratch database is only emptied table by table, so
            // it must already exist; with it on, it is dropped and created again. The bool results
            // are ignored, so a failure here only shows when the connection below is opened or its
            // statements run.
            if (!Info.PermitirBorrarDB) {
                this.vaciaBaseDeDatos(db_new);
            }else{
                this.borraBaseDeDatos(db_new);
                this.creaBaseDeDatos(db_new);
            }

            // Local connection string; pwd is left out when the password is empty. The same string
            // is rebuilt before every phase with only the database part changed.
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            cadCon = cadCon + "database=" + db_new + ";";
            con.ConnectionString = cadCon;
            // Open sits outside the try, so a connection failure reaches the caller as the
            // driver's own exception, without the collected message.
            con.Open();
            comando = new MySqlCommand();
            try{
                comando.Connection = con;
                // Runs into NEW the statements that getAlter(null) gives for the schema read
                // through CadenaConexionExterna; the error text describes this as copying the new
                // version's schema.
                sentencias = BaseDeDatos.cargaDB(CadenaConexionExterna).getAlter(null);
                foreach(string sentencia in sentencias){
                    currentupdate = sentencia;
                    comando.CommandText = sentencia;
                    // Each statement is prepared and run on its own; none share a transaction.
                    comando.Prepare();
                    comando.ExecuteNonQuery();
                }
            }catch(Exception e){
                resultado = false;
                errormessage += "Se ha producido un error al copiar el equema de la nueva versión de la base de la datos: ";
                errormessage+=Environment.NewLine+e.Message;
                errormessage+=Environment.NewLine+"Último comando introducido: "+Environment.NewLine+currentupdate;
                throw new Exception(errormessage);
            }finally {
                con.Close();
                con.Dispose();
                con = null;
            }

            //como no se ha podido llegar a al final del método, retornamos false.
            if (!resultado)
                return false;

            // Same empty-or-recreate step, this time for TMP.
            if (!Info.PermitirBorrarDB) {
                this.vaciaBaseDeDatos(db_tmp);
            }else{
                this.borraBaseDeDatos(db_tmp);
                this.creaBaseDeDatos(db_tmp);
            }

            con = new MySqlConnection();
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            cadCon = cadCon + "database=" + db_tmp + ";";
            con.ConnectionString = cadCon;
            con.Open();
            comando = new MySqlCommand();

            //intenta copiarse el esquema de la base de datos actual en la tmp
            try{
                comando.Connection = con;
                comando.CommandTimeout=300; //a 5 minutos cada comando
                // Reads the live local database this.db, not a scratch one, and runs the result
                // into TMP.
                sentencias = BaseDeDatos.cargaDB(Info.HostLocal, Info.UsuarioLocal, Info.PasswordLocal, this.db, Convert.ToString(Info.PuertoLocal)).getAlter(null);
                foreach(string sentencia in sentencias){
                    currentupdate=sentencia;
                    comando.CommandText = sentencia;
                    comando.Prepare();
                    comando.ExecuteNonQuery();
                }
            }catch(Exception e){
                resultado = false;
                errormessage +="Se ha producido un error al copiar el esquema de la base de la datos actual";
                errormessage+=Environment.NewLine+e.Message;
                errormessage+=Environment.NewLine+"Último comando introducido: "+Environment.NewLine+currentupdate;
                throw new Exception(errormessage);
            }finally{
                con.Close();
                con.Dispose();
                con = null;
            }
            //como no se ha podido llegar a al final del método, retornamos false.
            if (!resultado)
                return false;

            // Rehearsal on TMP of the conversion to NEW: a statement that fails here stops the
            // update before this.db is changed.
            con = new MySqlConnection();
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            cadCon = cadCon + "database=" + db_tmp + ";";
            con.ConnectionString = cadCon;
            con.Open();
            comando = new MySqlCommand();
            try{
                comando.Connection = con;
                //Obtenemos las sentencias para convertir la db_tmp en la nueva versión
                BaseDeDatos BdActual = BaseDeDatos.cargaDB(Info.HostLocal, Info.UsuarioLocal, Info.PasswordLocal, db_tmp, Convert.ToString(Info.PuertoLocal));
                BdNueva = BaseDeDatos.cargaDB(Info.HostLocal, Info.UsuarioLocal, Info.PasswordLocal, db_new, Convert.ToString(Info.PuertoLocal));
                sentencias = BdActual.getAlter(BdNueva);
                // A null list is treated as a failed comparison; ReporteError.muestraErrores
                // supplies the text, which the catch wraps like any other error.
                if (sentencias == null) {
                    throw new Exception(ReporteError.muestraErrores());
                }
                foreach(string sentencia in sentencias){
                    currentupdate=sentencia;
                    comando.CommandText = sentencia;
                    comando.Prepare();
                    comando.ExecuteNonQuery();
                }
            }catch(Exception e){
                resultado = false;
                errormessage += "Se ha producido un error al convertir la copia del esquema actual a la nueva versión";
                errormessage+=Environment.NewLine+e.Message;
                errormessage+=Environment.NewLine+"Último comando introducido: "+Environment.NewLine+currentupdate;
                throw new Exception(errormessage);
            }finally{
                con.Close();
                con.Dispose();
                con = null;
            }

            if (!resultado)
                return false;

            //si hemos podido hacer los puentes entre la nueva y la actual, habremos llegado hasta aquí
            System.Console.WriteLine("Hecho!");
            Info.InsertaLog("Las operaciones previas a la actualización de "+this.db+ " han sido satisfactorias, se procede a actualizar");
            //creamos el objeto conexión/comando para las modificaciones finales en la actual
            con = new MySqlConnection();
            // Final phase connects to this.db itself.
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            cadCon = cadCon + "database=" + this.db + ";";
            con.ConnectionString = cadCon;
            con.Open();
            comando = new MySqlCommand();

            this.SetEstado("Actualizando la base de datos");
            try{
                comando.Connection = con;
                comando.CommandTimeout=1800; //a 30 minutos cada comando
                //Obtenemos las sentencias para convertir la actual en la nueva.
                BaseDeDatos BdActual = BaseDeDatos.cargaDB(Info.HostLocal, Info.UsuarioLocal, Info.PasswordLocal, this.db, Convert.ToString(Info.PuertoLocal));
                BdNueva = BaseDeDatos.cargaDB(Info.HostLocal, Info.UsuarioLocal, Info.PasswordLocal, db_new, Convert.ToString(Info.PuertoLocal));
                sentencias = BdActual.getAlter(BdNueva);
                // When enabled, the exact list about to run is saved and logged before any of it
                // executes, so it is kept even if execution stops partway.
                if (Info.GuardarLogSentenciasGeneradas){
                    this.VolcarComandosAFichero(sentencias);
                }
                // Bar range becomes the statement count and i advances once per statement; for 40
                // statements the bar ends at 40 of 40. With none, Maximum becomes 0 and the bar
                // stays at 0.
                this.SetTamañoBarra(sentencias.Count);
                foreach (string sentencia in sentencias){
                    currentupdate = sentencia;
                    comando.CommandText = sentencia;
                    comando.Prepare();
                    comando.ExecuteNonQuery();
                    this.SetPosicionBarra(++i);
                }
            }catch(Exception e){
                resultado = false;
                errormessage += "Se ha producido un error al convertir el esquema actual a la nueva versión";
                errormessage+=Environment.NewLine+e.Message;
                errormessage+=Environment.NewLine+"Último comando introducido: "+Environment.NewLine+currentupdate;
                throw new Exception(errormessage);
            }finally{
                con.Close();
                con.Dispose();
                con = null;
            }

            if (resultado){
                System.Console.WriteLine("Hecho!");
                // An empty list is logged as no update being needed, apart from the message for a
                // real update.
                if (sentencias.Count==0){
                    Info.InsertaLog("No ha sido necesario actualizar "+this.db);
                }else{
                    Info.InsertaLog("Base de datos "+this.db+" actualizada correctamente");
                }
            }
            return resultado;
        }

        /// <summary>
        /// Drops every table that SHOW TABLES lists in the named database. Returns true, or false
        /// on any exception, which is swallowed; a failure partway leaves the tables already
        /// dropped gone.
        /// </summary>
        private bool vaciaBaseDeDatos(string nombre) {
            MySqlConnection con=null;
            MySqlCommand comando=null;
            MySqlDataReader lector=null;
            ArrayList tablas;
            bool resultado=true;

            tablas = new ArrayList();
            try{
                con = new MySqlConnection();
                string cadCon = "";
                cadCon = "server=" + Info.HostLocal + ";";
                cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
                if (Info.PasswordLocal != "") {
                    cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
                }
                cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
                cadCon = cadCon + "database=" + nombre + ";";
                con.ConnectionString = cadCon;
                con.Open();
                comando = con.CreateCommand();
                comando.CommandText = "SHOW TABLES;";
                lector = comando.ExecuteReader();
                // Names are collected first and the reader closed before any DROP, because the
                // connection cannot run another command while a reader is open on it.
                while(lector.Read()){
                    tablas.Add(lector.GetString(0));
                }
                lector.Close(); lector.Dispose(); lector = null;
                foreach(string tabla in tablas){
                    // Backticks inside the name are doubled so the quoted identifier stays whole:
                    // a`b becomes `a``b`.
                    comando.CommandText = "DROP TABLE `" + tabla.Replace("`", "``") + "`;";
                    comando.ExecuteNonQuery();
                }
            }catch{
                resultado = false;
            }finally{
                if (lector != null) {
                    lector.Close();
                    lector.Dispose();
                    lector = null;
                }
                if (comando != null){
                    comando.Dispose();
                    comando = null;
                }
                if (con != null){
                    con.Close();
                    con.Dispose();
                    con = null;
                }
            }

            return resultado;
        }

        /// <summary>
        /// Drops the named database over a connection opened without a default database. DROP
        /// DATABASE reports the number of tables removed, so an empty database gives 0 and still
        /// counts as success; only an exception, such as a missing database, sets -1 and returns
        /// false.
        /// </summary>
        private bool borraBaseDeDatos(string nombre) {
            MySqlConnection con = new MySqlConnection();
            int resultado;
            string cadCon = "";
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            con.ConnectionString = cadCon;
            try{
                con.Open();
                MySqlCommand comando = new MySqlCommand("DROP DATABASE `"+nombre.Replace("`", "``")+"`;");
                comando.Connection = con;
                comando.Prepare();
                resultado=comando.ExecuteNonQuery();
            }catch{
                resultado = -1;
            }finally{
                con.Close();
            }

            if (resultado>=0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Creates the named database. CREATE DATABASE reports one affected row, so success needs a
        /// count above 0; any exception, for example a name that already exists, sets 0 and returns
        /// false.
        /// </summary>
        private bool creaBaseDeDatos(string nombre) {
            MySqlConnection con = new MySqlConnection();
            int resultado;
            string cadCon = "";
            cadCon = "server=" + Info.HostLocal + ";";
            cadCon = cadCon + "uid=" + Info.UsuarioLocal + ";";
            if (Info.PasswordLocal != "") {
                cadCon = cadCon + "pwd=" + Info.PasswordLocal + ";";
            }
            cadCon = cadCon + "port=" + Convert.ToString(Info.PuertoLocal) + ";";
            con.ConnectionString = cadCon;
            try{
                con.Open();
                MySqlCommand comando = new MySqlCommand("CREATE DATABASE `"+nombre.Replace("`", "``")+"`;");
                comando.Connection = con;
                comando.Prepare();
                resultado=comando.ExecuteNonQuery();
            }catch{
                resultado = 0;
            }finally{
                con.Close();
            }

            if (resultado>0) {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Runs mysqldump on this.db and copies its standard output line by line into RutaBackup as
        /// &lt;db&gt;&lt;ticks&gt;.sql, creating the folder if needed; the tick count gives each
        /// run its own file. Success is judged only by stderr being empty, not by the exit code,
        /// and the file is written before that check, so a failed dump still leaves a file behind.
        /// </summary>
        public void CreaCopiaEnDisco() {
            System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo();
            startInfo.FileName=Info.RutaMySQLDump + "\\mysqldump.exe";
            startInfo.Arguments = "-u " + Info.UsuarioLocal + " -P " + Convert.ToString(Info.PuertoLocal) + " -h " + Info.HostLocal;
            if (Info.PasswordLocal!=""){
                // The password follows -p with no space, the form mysqldump needs to take it as
                // that option's value.
                startInfo.Arguments += " -p"+Info.PasswordLocal;
            }
            startInfo.Arguments += " "+this.db;
            startInfo.RedirectStandardInput = false;
            startInfo.RedirectStandardOutput = true;
            startInfo.RedirectStandardError = true;
            // Shell execution is off because the standard streams can only be redirected that way.
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            System.Diagnostics.Process procesoObtenerDatos;
            StreamReader lectorsalida;
            DirectoryInfo directorio;
            string mensajeError;
            procesoObtenerDatos = System.Diagnostics.Process.Start(startInfo);
            lectorsalida = procesoObtenerDatos.StandardOutput;
            // Stderr is read meanwhile, so a full stderr pipe cannot stop the dump.
            System.Threading.Tasks.Task<string> errores = procesoObtenerDatos.StandardError.ReadToEndAsync();

            directorio = new DirectoryInfo(Info.RutaBackup);
            if (!directorio.Exists)
                directorio.Create();
            directorio = null;

            FileStream f = new FileStream(Info.RutaBackup + "\\" + this.db + Convert.ToString(DateTime.Now.Ticks) + ".sql", FileMode.Create);
            TextWriter tw = new StreamWriter(f);
            try{
                while(!lectorsalida.EndOfStream) {
                    // ReadLine drops each line end and WriteLine adds the writer's own, so line
                    // breaks in the copy take the writer's form.
                    tw.WriteLine(lectorsalida.ReadLine());
                }
            }finally{
                tw.Close();
                tw.Dispose();

                f.Close();
                f.Dispose();
            }

            // Result blocks until stderr closes, which happens when mysqldump ends, so the whole
            // error text is collected before it is tested.
            mensajeError=errores.Result;
            if (mensajeError.Length!=0){
                throw new Exception("Ocurrió un error al generar la copia en disco:"+Environment.NewLine+mensajeError);
            }
        }
    }
}
