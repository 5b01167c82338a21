/*
 * Keeps the device's local SQL Server CE store of partes, gremios, baremos, drawings, photos,
 * perjudicados, the saved login and a table of named string parameters, and moves that data to and
 * from the remote service. CreaTablas must run first: it builds or upgrades the schema that every
 * other method queries. GetParametro and SetParametro hold settings such as the schema version,
 * the baremos version and the upload cap. CargarBaremos pulls baremos and gremios. Sincronizar,
 * serialized by a static lock, checks pending partes with the server, sends resolved ones, marks
 * them uploaded and stores the partes it receives. Progress goes to an optional bar, panel and
 * label, each update marshalled to their UI thread, and two events report the end of each run.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using PPCSiniestros1.InterfazSiniestros;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data.SqlServerCe;
using System.Threading;
using System.IO;
using System.Linq;

namespace PPCSiniestros1.Core
{
    /// <summary>
    /// Each method asks for its own RenlaNor.Sentencia through GeneraSentencia or
    /// GeneraSentenciaEx. The state shared between calls is the static blank-signature and
    /// blank-drawing strings, the static lock and the optional progress controls given to the
    /// constructor.
    /// </summary>
    internal class App:Base
    {
        /// <summary>
        /// Sentinel stored in place of a missing date. InsertaParte writes it as inicio_parte.
        /// ComenzarParte treats any stored start not later than it as not started. ListadoPartes
        /// and GetParte raise a null or earlier start date up to it.
        /// </summary>
        internal static DateTime DateTimeNullDB = new DateTime(1980, 1, 1, 0, 0, 0);
        /// <summary>
        /// Signature text that counts as blank. ListadoPartes and GetParte return "" when the
        /// stored signature equals it, and ModificarParte stores "" instead of it. The setter maps
        /// null to "" and persists the value under "firmavacia" through a new parameterless App, so
        /// a database error in SetParametro's UPDATE escapes from the assignment.
        /// </summary>
        internal static string FirmaVacia { get
            {
                return firma_vacia;
            }
            set
            {
                if (value == null)
                {
                    firma_vacia = "";
                }
                else
                {
                    firma_vacia = value;
                }
                App app = new App();
                app.SetParametro("firmavacia", firma_vacia);
            }
        }
        /// <summary>
        /// Drawing text that counts as blank. CargaDibujos skips rows equal to it and GuardaDibujos
        /// never stores it. The setter mirrors FirmaVacia: it maps null to "" and persists the
        /// value under "dibujovacio".
        /// </summary>
        internal static string DibujoVacio { get
            {
                return dibujo_vacio;
            }
            set
            {
                if (value == null)
                {
                    dibujo_vacio = "";
                }
                else
                {
                    dibujo_vacio = value;
                }
                App app = new App();
                app.SetParametro("dibujovacio", dibujo_vacio);
            }
        }
        /// <summary>
        /// Both backing fields start as "". Until a setter runs, the blank checks therefore only
        /// match empty strings, which the callers already skip on their own.
        /// </summary>
        private static string firma_vacia = "";
        private static string dibujo_vacio = "";

        /// <summary>
        /// Static lock taken by Sincronizar. Two synchronizations can never overlap, even when they
        /// are started from different App instances or threads.
        /// </summary>
        private static object semaforo = new object();
        /// <summary>
        /// With 45, VersionComercial yields "1.45", and NombreApp appends that text to the
        /// application title.
        /// </summary>
        public static readonly int Version = 45;
        /// <summary>
        /// Parameter names. The first holds the short date of the last successful baremos load,
        /// which BaremosActualizadoHoy compares with today's date. The second holds the local
        /// schema version that CreaTablas reads and stamps.
        /// </summary>
        private static readonly string param_fec_actu_baremo = "ultimaactubar";
        private static readonly string param_ver_db = "verdb";
        public static string VersionComercial
        {
            get
            {
                return "1." + App.Version.ToString();
            }
        }
        
        public static string NombreApp
        {
            get
            {
                return "BELLATIX-Siniestros PDA v" + VersionComercial;
            }
        }
        /// <summary>
        /// Both events are raised directly from the finally blocks of Sincronizar and
        /// CargarBaremos. Subscribers therefore hear about every run, including runs that returned
        /// early or failed, and the handlers run on the thread that called those methods.
        /// </summary>
        public event EventHandler SincronizacionFinalizada;
        public event EventHandler SincronizacionBaremosFinalizada;
        /// <summary>
        /// Delegate shapes that let each UI helper re-invoke itself through Control.Invoke with the
        /// same arguments.
        /// </summary>
        private delegate void funcion_bool(bool a);
        private delegate void funcion_string(string a);
        private delegate void funcion_int(int a);
        private delegate void funcion_intint(int a, int b);

        /// <summary>
        /// Optional progress controls. With the parameterless constructor they stay null, and every
        /// UI helper then returns without doing anything.
        /// </summary>
        private ProgressBar barra_progreso;
        private Panel panel;
        private Label mensaje;
        private SerListaPartes partes_aux = new SerListaPartes();
        /// <summary>
        /// Non-UI instance, used for example by the static property setters. Progress calls made on
        /// it are ignored.
        /// </summary>
        public App() { }
        /// <summary>
        /// Reads "diasmax". A missing parameter comes back as "", which Convert.ToInt32 rejects, so
        /// the result is 0. BorrarTemporales then uses 7 days in place of 0.
        /// </summary>
        public int GetNumeroDiasAntiguedad()
        {
            string dias = GetParametro("diasmax");
            try
            {
                return Convert.ToInt32(dias);
            }
            catch
            {
                return 0;
            }
        }

        public void SetNumeroDiasAntiguedad(int d)
        {
            SetParametro("diasmax", d.ToString());
        }
        /// <summary>
        /// Instance used when progress must be shown. Any of the three controls may be null, and
        /// only that kind of update is then skipped.
        /// </summary>
        public App(ProgressBar bp, Panel pn, Label tb)
        {
            barra_progreso = bp;
            panel = pn;
            mensaje = tb;
        }

        /// <summary>
        /// Sets the bar range and resets its position to min. When called from a worker thread,
        /// InvokeRequired is true: it calls itself again on the bar's UI thread through Invoke with
        /// the same min and max, then returns, so the assignments only run on that thread.
        /// </summary>
        private void SeteaBarra(int min, int max)
        {
            if (barra_progreso == null)
            {
                return;
            }
            if (barra_progreso.InvokeRequired)
            {
                barra_progreso.Invoke(new App.funcion_intint(SeteaBarra), new object[] { min, max });
                return;
            }
            barra_progreso.Maximum = max;
            barra_progreso.Minimum = min;
            barra_progreso.Value = min;
        }

        /// <summary>
        /// Shows or hides the progress bar. It uses the same marshalling pattern as SeteaBarra, so
        /// a worker thread can call it.
        /// </summary>
        private void SetBarraVisible(bool estado)
        {
            if (barra_progreso == null)
            {
                return;
            }
            if (barra_progreso.InvokeRequired)
            {
                barra_progreso.Invoke(new App.funcion_bool(SetBarraVisible), new object[] { estado });
                return;
            }
            barra_progreso.Visible = estado;
        }

        /// <summary>
        /// Shows or hides the panel that hosts the progress display. CargarBaremos and Sincronizar
        /// show it at the start and hide it in their finally blocks.
        /// </summary>
        private void SetPanelVisible(bool estado)
        {
            if (panel == null)
            {
                return;
            }
            if (panel.InvokeRequired)
            {
                panel.Invoke(new App.funcion_bool(SetPanelVisible), new object[] { estado });
                return;
            }
            panel.Visible = estado;
        }

        /// <summary>
        /// Replaces the status label text, re-invoking itself on the label's UI thread when needed.
        /// </summary>
        private void SetMensaje(string nuevo)
        {
            if (mensaje == null)
            {
                return;
            }
            if (mensaje.InvokeRequired)
            {
                mensaje.Invoke(new App.funcion_string(SetMensaje), new object[] { nuevo });
                return;
            }
            mensaje.Text = nuevo;
        }

        /// <summary>
        /// The position must lie within the range last set by SeteaBarra. Callers step from 0 to
        /// the item count: for 3 partes the range is 0..3 and the positions after each item are 1,
        /// 2 and 3.
        /// </summary>
        private void SetPos(int pos)
        {
            if (barra_progreso == null)
            {
                return;
            }
            if (barra_progreso.InvokeRequired)
            {
                barra_progreso.Invoke(new App.funcion_int(SetPos), new object[] { pos });
                return;
            }
            barra_progreso.Value = pos;
        }
        /// <summary>
        /// Creates the database with the current schema when it does not exist, or upgrades an
        /// existing one step by step up to schema version 15. If estado is given, failures are
        /// reported in it as Error_DB with the exception message. Without estado, the exception is
        /// thrown to the caller.
        /// </summary>
        public void CreaTablas(SerBase estado)
        {
            string consulta;
            // A new database gets every table with all its current columns, so none of the upgrade
            // steps are needed for it.
            if (!ExisteBaseDeDatos())
            {
                SqlCeEngine ce = new SqlCeEngine(CadenaConexionBaseDatos());
                ce.CreateDatabase();
                RenlaNor.Sentencia s = GeneraSentencia();
                try
                {

                    consulta = " CREATE TABLE PartesTrabajos(id int PRIMARY KEY, cita DateTime NOT NULL, nombre NText NOT NULL, via NText NOT NULL, numero NText NOT NULL, ";
                    consulta += "piso NText NOT NULL, descripcion NText NOT NULL, provincia NText NOT NULL, poblacion NText NOT NULL, codigopostal NText NOT NULL, tel1 NText NOT NULL, ";
                    consulta += "tel2 NText NOT NULL, tel3 NText NOT NULL, ref_gremio Int NOT NULL, fin_parte DateTime, inicio_parte DateTime, companyia NText NOT NULL, num_poliza NText NOT NULL, firma NText NOT NULL, ";
                    consulta += "subidofotos Int NOT NULL, subidoinfo Int NOT NULL, subidofirma Int NOT NULL, subidodibujos Int NOT NULL, ref_empleado Int NOT NULL, num_siniestro NText NOT NULL, num_aviso NTEXT NOT NULL, tipores Int NOT NULL, tipoinm Int NOT NULL, resolucion NText NOT NULL DEFAULT '', tiene_perjudicados int NOT NULL DEFAULT 0, pedir_anulacion int NOT NULL DEFAULT 0, razon_anulacion NText NOT NULL DEFAULT '');";
                    s.Ejecuta(consulta);

                    // IDENTITY(0,1) numbers the saved users from 0 upward. Gremios, by contrast,
                    // keeps the IDs sent by the server.
                    consulta = "CREATE TABLE Usuarios(id int IDENTITY(0,1) PRIMARY KEY, usuario ntext, password ntext);";
                    s.Ejecuta(consulta);

                    consulta = "CREATE TABLE Gremios(id int PRIMARY KEY, nombre nvarchar(100));";
                    s.Ejecuta(consulta);

                    consulta = "CREATE TABLE Baremos(id int IDENTITY(0,1) PRIMARY KEY, nombre nvarchar(255), ref_gremio int, tipo nvarchar(20));";
                    s.Ejecuta(consulta);

                    // Parametros has no key, so nothing in the schema stops duplicate names.
                    // SetParametro avoids them by updating first and inserting only when no single
                    // row was updated.
                    consulta = "CREATE TABLE Parametros(nombre ntext NOT NULL, valor ntext NOT NULL);";
                    s.Ejecuta(consulta);

                    consulta = "CREATE TABLE Dibujos(id int IDENTITY(0,1) PRIMARY KEY, ref_parte int NOT NULL, dibujo ntext NOT NULL);";
                    s.Ejecuta(consulta);

                    // Fotos and Dibujos rows are tied to a parte only through ref_parte.
                    // InsertaFotos and GuardaDibujos replace them all at once for a parte, and
                    // BorraParte and BorrarTemporales delete them together with the parte.
                    consulta = "CREATE TABLE Fotos(ref_parte int NOT NULL, foto ntext NOT NULL, comentario nvarchar(255) NOT NULL, fecha DateTime, tipocli Int NOT NULL DEFAULT 1, id_perjudicado Int NOT NULL DEFAULT 0);";
                    s.Ejecuta(consulta);

                    consulta = "CREATE TABLE Perjudicados(ref_parte int NOT NULL, id int NOT NULL, nombre nvarchar(255) NOT NULL, dni nvarchar(255) NOT NULL, direccion nvarchar(255) NOT NULL, poblacion nvarchar(255) NOT NULL, provincia nvarchar(255) NOT NULL, cp nvarchar(255) NOT NULL, mail nvarchar(255) NOT NULL, tel1 nvarchar(255) NOT NULL, tel2 nvarchar(255) NOT NULL, tel3 nvarchar(255) NOT NULL, tel4 nvarchar(255) NOT NULL, tel5 nvarchar(255) NOT NULL, tel6 nvarchar(255) NOT NULL, comentarios ntext NOT NULL);";
                    s.Ejecuta(consulta);

                    // Stamps version 15, the highest step the upgrade chain below checks. On the
                    // next start a new database runs none of those steps.
                    SetParametro(App.param_ver_db, "15");
                }
                catch (Exception e)
                {
                    // The return and the rethrow both skip the version stamp, so the same steps
                    // are tried again on the next call.
                    if (estado != null)
                    {
                        estado.Estado = SerEstado.Error_DB;
                        estado.MensajeEstado = e.Message;
                        return;
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
            else
            {
                // Reads the stored version. A missing parameter gives "", and an absent Parametros
                // table makes GetParametro throw; both end as 0, so the whole chain runs. That
                // chain creates Parametros before the final SetParametro needs it.
                int version_db;
                try
                {
                    version_db = Convert.ToInt32(GetParametro(param_ver_db));
                }
                catch
                {
                    version_db = 0;
                }
                // Every step below uses the same test: a SELECT on the column or table, and only
                // when that query throws, the ALTER or CREATE. This lets a step be repeated safely
                // on a database that already has part of the change.
                RenlaNor.Sentencia s = GeneraSentencia();
                try
                {
                    // Version 0 covers databases older than any stamped version. This block adds
                    // five PartesTrabajos columns and creates any missing table among Gremios,
                    // Baremos, Parametros, Dibujos and Fotos.
                    if (version_db < 1)
                    {
                        consulta = "SELECT tipores FROM PartesTrabajos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN tipores Int NOT NULL DEFAULT 0;";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT resolucion FROM PartesTrabajos;";
                        try
                        {
                            s.EjecutarSentencia(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN resolucion NText NOT NULL DEFAULT '';";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT num_siniestro FROM PartesTrabajos;";
                        try
                        {
                            s.EjecutarSentencia(consulta);
                        }
                        catch (Exception)
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN num_siniestro NText NOT NULL DEFAULT '';";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT num_aviso FROM PartesTrabajos;";
                        try
                        {
                            s.EjecutarSentencia(consulta);
                        }
                        catch (Exception)
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN num_aviso NText NOT NULL DEFAULT '';"; s.Ejecuta(consulta);
                        }
                        consulta = "SELECT tipoinm FROM PartesTrabajos;";
                        try
                        {
                            s.EjecutarSentencia(consulta);
                        }
                        catch (Exception)
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN tipoinm int NOT NULL DEFAULT 0;"; s.Ejecuta(consulta);
                        }

                        consulta = "SELECT * FROM Gremios;";
                        try
                        {
                            s.EjecutarSentencia(consulta);
                        }
                        catch
                        {
                            consulta = "CREATE TABLE Gremios(id int PRIMARY KEY, nombre nvarchar(100));";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT * FROM Baremos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "CREATE TABLE Baremos(id int IDENTITY(0,1) PRIMARY KEY, nombre nvarchar(255), ref_gremio int, tipo nvarchar(20));";
                            s.Ejecuta(consulta);
                        }
                        consulta = "SELECT * FROM parametros;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "CREATE TABLE Parametros(nombre ntext NOT NULL, valor ntext NOT NULL);";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT * FROM Dibujos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "CREATE TABLE Dibujos(id int IDENTITY(0,1) PRIMARY KEY, ref_parte int NOT NULL, dibujo ntext NOT NULL);";
                            s.Ejecuta(consulta);
                        }

                        consulta = "SELECT * FROM Fotos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            // Fotos is created here with only three columns. The version 14 step
                            // then adds fecha, tipocli and id_perjudicado, so a database upgraded
                            // from 0 ends with the same Fotos layout as a new one.
                            consulta = "CREATE TABLE Fotos(ref_parte int NOT NULL, foto ntext NOT NULL, comentario nvarchar(255) NOT NULL);";
                            s.Ejecuta(consulta);
                        }
                    }

                    // The steps run as a chain of independent checks, not as an if/else. A
                    // database stamped 13, for example, runs only the version 14 and 15 steps.
                    if (version_db < 9)
                    {
                        consulta = "SELECT * FROM Perjudicados;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "CREATE TABLE Perjudicados(ref_parte int NOT NULL, id int NOT NULL, nombre nvarchar(255) NOT NULL, dni nvarchar(255) NOT NULL, direccion nvarchar(255) NOT NULL, poblacion nvarchar(255) NOT NULL, provincia nvarchar(255) NOT NULL, cp nvarchar(255) NOT NULL, mail nvarchar(255) NOT NULL, tel1 nvarchar(255) NOT NULL, tel2 nvarchar(255) NOT NULL, tel3 nvarchar(255) NOT NULL, tel4 nvarchar(255) NOT NULL, tel5 nvarchar(255) NOT NULL, tel6 nvarchar(255) NOT NULL, comentarios ntext NOT NULL);";
                            s.Ejecuta(consulta);
                        }
                    }
                    
                    if (version_db < 10)
                    {
                        consulta = "SELECT tiene_perjudicados FROM PartesTrabajos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN tiene_perjudicados Int NOT NULL DEFAULT 0;";
                            s.Ejecuta(consulta);
                        }
                    }


                    if (version_db < 11)
                    {
                        consulta = "SELECT pedir_anulacion, razon_anulacion FROM PartesTrabajos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            // Adds both cancellation columns in one ALTER, because the probe above
                            // tests them together.
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN pedir_anulacion int NOT NULL DEFAULT 0, razon_anulacion NText NOT NULL DEFAULT '';";
                            s.Ejecuta(consulta);
                        }
                    }
                    if (version_db < 13)
                    {
                        consulta = "SELECT fin_parte FROM PartesTrabajos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN fin_parte DateTime;";
                            s.Ejecuta(consulta);
                        }
                    }
                    if (version_db < 14)
                    {
                        consulta = "SELECT  fecha, tipocli, id_perjudicado FROM Fotos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE Fotos ADD COLUMN " +
                                        " fecha DateTime, tipocli Int NOT NULL DEFAULT 1, id_perjudicado Int NOT NULL DEFAULT 0;";
                            s.Ejecuta(consulta);
                        }
                    }

                    if (version_db < 15)
                    {
                        consulta = "SELECT inicio_parte FROM PartesTrabajos;";
                        try
                        {
                            s.Ejecuta(consulta);
                        }
                        catch
                        {
                            consulta = "ALTER TABLE PartesTrabajos ADD COLUMN inicio_parte DateTime;";
                            s.Ejecuta(consulta);
                        }
                    }

                    // Reached only when every step succeeded. A failure in any step leaves the old
                    // version stored, so the steps are retried later.
                    SetParametro(App.param_ver_db,"15");
                }
                catch (Exception e)
                {
                    if (estado != null)
                    {
                        estado.Estado = SerEstado.Error_DB;
                        estado.MensajeEstado = e.Message;
                        return;
                    }
                    else
                    {
                        throw e;
                    }
                }
            }
        }
        /// <summary>
        /// Stores "reducirdibujo" as "1" or "0", but only when the value actually changes. On a
        /// change, both blank markers are reset to "" through their setters, which also rewrites
        /// their parameters.
        /// </summary>
        public void SetReducirDibujos(bool guardar)
        {
            bool valor_viejo = GetReducirDibujos();
            if (valor_viejo != guardar)
            {
                FirmaVacia = "";
                DibujoVacio = "";
                if (guardar)
                {
                    SetParametro("reducirdibujo", "1");
                }
                else
                {
                    SetParametro("reducirdibujo", "0");
                }
            }
        }
        /// <summary>
        /// A missing parameter ("") and "0" mean false, and any other stored text means true. If
        /// reading the parameter fails, the result is true.
        /// </summary>
        public bool GetReducirDibujos()
        {
            try
            {
                string valor = GetParametro("reducirdibujo");
                if (valor == "")
                {
                    return false;
                }
                else if (valor == "0")
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return true;
            }
        }
        /// <summary>
        /// Loads baremos and gremios from the server into the local tables. It returns the server's
        /// SerListaBaremos with its status, or a SerBase describing why the load stopped. The
        /// finally block hides the panel and raises SincronizacionBaremosFinalizada on every path,
        /// including the early returns.
        /// </summary>
        public SerBase CargarBaremos()
        {
            try
            {
                SetMensaje("Obteniendo versión actual");

                // Only the panel and the message are shown until the server confirms that there is
                // something to load. The bar appears later, for the inserts.
                SetBarraVisible(false);
                SetPanelVisible(true);

                // No service means no server connection, so the method ends with
                // Sin_Conexion_Servicio before any local data is touched.
                InterfazSiniestros.Servicio serv = GeneraServicio(new SerBase());
                if (serv == null)
                {
                    return new SerBase { Estado = SerEstado.Sin_Conexion_Servicio, MensajeEstado = "No se podido establecer conexión con el servidor" };
                }
                // The server request carries the credentials of the user currently logged in.
                SerUsuario su = new SerUsuario();
                su.Usuario = Variables.Usuario.Nombre;
                su.Password = Variables.Usuario.Password;

                string str_version = "";
                try
                {
                    str_version = GetParametro("version_baremos");
                }
                catch
                {
                    return new SerBase { Estado = SerEstado.Error_DB, MensajeEstado = "No se ha podido obtener la versión local de los baremos" };
                }
                int version;
                // An empty stored version is sent as 0, which the server answers as a first load.
                // A stored value that is not numeric makes Convert.ToInt32 throw out of the
                // method, after the finally block has run.
                if (!string.IsNullOrEmpty(str_version))
                {
                    version = Convert.ToInt32(str_version);
                }
                else
                {
                    version = 0;
                }

                SetMensaje("Consultando versión con el servidor");

                SerListaBaremos lb = null;

                try
                {
                    // An exception from the service call is turned into a Sin_Conexion_Servicio
                    // result. A status other than OK from the server is returned as it came.
                    lb = serv.GetListaBaremos(su, version);
                }
                catch
                {
                    lb = new SerListaBaremos();
                    lb.Estado = SerEstado.Sin_Conexion_Servicio;
                    lb.MensajeEstado = "No se ha podido establecer conexión con el servidor";
                    return lb;
                }

                if (lb.Estado != SerEstado.OK)
                {
                    return lb;
                }

                // Equal versions mean the local copy is current. The status is changed to
                // Advertencia_No_Necesaria_Modificacion and the tables are not touched.
                if (lb.Version == version)
                {
                    SetMensaje("No es necesario actualizar");
                    lb.MensajeEstado = "No es necesario actualizar";
                    lb.Estado = SerEstado.Advertencia_No_Necesaria_Modificacion;
                    return lb;
                }

                SetBarraVisible(true);

                //Mofificamos la base de datos
                

                bool resultado;
                // With Sincronizar set, both tables are emptied and refilled from the list. If
                // either delete fails, the method returns Error_DB before inserting anything.
                if (lb.Sincronizar)
                {

                    SetMensaje("Sincronizando baremos");

                    try
                    {
                        VaciarTabla("gremios");
                    }
                    catch
                    {
                        lb.Estado = SerEstado.Error_DB;
                        lb.MensajeEstado = "Ha ocurrido un error al vaciar la tabla de los gremios";
                        return lb;
                    }
                    try
                    {
                        VaciarTabla("baremos");
                    }
                    catch
                    {
                        lb.Estado = SerEstado.Error_DB;
                        lb.MensajeEstado = "Ha ocurrido un error al vaciar la tabla de los baremos";
                        return lb;
                    }

                    // && makes baremos be inserted only after all gremios were inserted
                    // successfully.
                    resultado = InsertaGremios(lb) && InsertaBaremos(lb);
                }
                else //solo insertamos los nuevos
                {
                    SetMensaje("Cargando nuevos baremos");

                    // Without Sincronizar, only gremios whose ID is not yet stored are added,
                    // while every baremo in the list is inserted.
                    resultado = SincronizaGremios(lb) && InsertaBaremos(lb);
                }

                SetBarraVisible(false);

                // The version and the date are saved only after both inserts succeed. After a
                // failure, the next call sends the old version and fetches the same data again.
                if (resultado)
                {
                    try
                    {
                        // The short date string is the exact text that BaremosActualizadoHoy
                        // compares with today's date.
                        SetParametro("version_baremos", Convert.ToString(lb.Version));
                        SetParametro(param_fec_actu_baremo, DateTime.Now.ToShortDateString());
                    }
                    catch
                    {
                        lb.Estado = SerEstado.Error_DB;
                        lb.MensajeEstado = "Ocurrió un error al actualizar la versión de la base de datos de los baremos";
                    }
                }


                return lb;
            }
            finally
            {
                // Runs on every exit, including early returns and exceptions.
                SetPanelVisible(false);
                if (this.SincronizacionBaremosFinalizada != null)
                {
                    SincronizacionBaremosFinalizada(this, new EventArgs());
                }
            }
        }
        /// <summary>
        /// Inserts only the gremios from the server list whose ID is missing locally. For example,
        /// server IDs 1, 2 and 3 against stored IDs 1 and 3 insert only gremio 2. It returns true
        /// when nothing is new, and otherwise the result of the insert.
        /// </summary>
        private bool SincronizaGremios(SerListaBaremos baremos)
        {
            if (baremos == null)
            {
                return false;
            }
            IList<SerGremio> lista_gremios_sin_insertar = this.ListadoGremios();
            List<SerGremio> lista_gremios_insertar = new List<SerGremio>();
            foreach (SerGremio g in baremos.Gremios)
            {
                if (!ExisteGremio(g.ID, lista_gremios_sin_insertar))
                {
                    lista_gremios_insertar.Add(g);
                }
            }
            // The new gremios are copied into a separate SerListaBaremos so that InsertaGremios
            // inserts only them. InsertaGremios reports through that object's Estado, which is
            // read here.
            if (lista_gremios_insertar.Count > 0)
            {
                SerListaBaremos lb2 = new SerListaBaremos();
                lb2.Gremios = new SerGremio[lista_gremios_insertar.Count];
                for (int x = 0; x < lista_gremios_insertar.Count; x++)
                {
                    lb2.Gremios[x] = lista_gremios_insertar[x];
                }
                this.InsertaGremios(lb2);
                return lb2.Estado == SerEstado.OK;
            }
            return true;
        }

        /// <summary>
        /// Returns the value of the first row whose name matches, or "" when there is none. Callers
        /// cannot tell a missing parameter from one stored as "". Without wildcards in the name,
        /// LIKE behaves as an equality test apart from the database's collation rules.
        /// </summary>
        private string GetParametro(string nombre)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "SELECT valor FROM parametros WHERE nombre LIKE @n;";
            s.AnyadirParametro("@n", RenlaNor.TipoParametro.String, nombre);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            if (d.Siguiente())
            {
                return d.GetStringNoExcepNulo("valor");
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Writes a parameter as an update-or-insert. An empty or null name returns false without
        /// touching the database. Errors from the UPDATE propagate to the caller; only a failed
        /// INSERT is turned into false.
        /// </summary>
        private bool SetParametro(string nombre, string valor)
        {
            if (string.IsNullOrEmpty(nombre))
            {
                return false;
            }
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "UPDATE parametros SET valor = @v WHERE nombre LIKE @n;";
            s.AnyadirParametro("@n", RenlaNor.TipoParametro.String, nombre);
            s.AnyadirParametro("@v", RenlaNor.TipoParametro.String, valor);
            int n = s.Ejecuta(sql);
            // Any row count other than exactly one, including 0 for a new name, falls through to
            // the INSERT.
            if (n != 1)
            {
                sql = "INSERT INTO parametros(valor, nombre) VALUES (@v, @n);";
                s.AnyadirParametro("@n", RenlaNor.TipoParametro.String, nombre);
                s.AnyadirParametro("@v", RenlaNor.TipoParametro.String, valor);
                try
                {
                    s.Ejecuta(sql);
                    return true;
                }
                catch { return false; };
            }
            return true;

        }

        /// <summary>
        /// Stores the auto-sync interval as text under "autosinc". The unit is whatever the callers
        /// use.
        /// </summary>
        public void SetTiempoAutoSincronizar(int tiempo)
        {
            SetParametro("autosinc", tiempo.ToString());
        }

        /// <summary>
        /// Same parsing as GetNumeroDiasAntiguedad: a missing or non-numeric "autosinc" reads as 0.
        /// </summary>
        public int GetTiempoAutoSincronizar()
        {
            string tiempo = GetParametro("autosinc");
            try
            {
                return Convert.ToInt32(tiempo);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Asking for a signature is the default. A missing parameter ("") and "1" return true, and
        /// any other stored text, such as "0", returns false.
        /// </summary>
        public bool GetPedirFirma()
        {
            string p = GetParametro("pedirfirma");
            try
            {
                return p == "1" || p == "";
            }
            catch
            {
                return true;
            }
        }

        public void SetPedirFirma(bool firma)
        {
            if (firma)
            {
                SetParametro("pedirfirma", "1");
            }
            else
            {
                SetParametro("pedirfirma", "0");
            }
        }
        /// <summary>
        /// True when at least one gremio in the list has the given ID.
        /// </summary>
        private bool ExisteGremio(int id, IList<SerGremio> lista)
        {
            return lista.Where(b => b.ID == id).Count() >= 1;
        }
        /// <summary>
        /// Inserts every baremo of the list into the local table, where the database assigns new
        /// IDs, and moves the bar one step per row. It reports through the list's Estado and
        /// MensajeEstado as well as the return value, and the first failing row stops the loop.
        /// </summary>
        private bool InsertaBaremos(SerListaBaremos baremos)
        {
            if (baremos == null)
            {
                return false;
            }
            RenlaNor.Sentencia s = GeneraSentencia();
            // The bar range is the number of baremos, so SetPos(num) after the n-th insert reaches
            // the maximum on the last one.
            this.SeteaBarra(0, baremos.Baremos.Count());
            int num = 1;
            string consulta = "INSERT INTO baremos (nombre, ref_gremio, tipo) VALUES (@nom, @idgrem, @ti);";
            try
            {
                foreach (SerBaremo b in baremos.Baremos)
                {
                    s.AnyadirParametro("@nom", RenlaNor.TipoParametro.NVarchar, b.Nombre);
                    s.AnyadirParametro("@idgrem", RenlaNor.TipoParametro.Int32, b.IDGremio);
                    // An empty Tipo is stored as "MO", and the change is also written back into
                    // the caller's SerBaremo. Such rows are therefore counted by GetNumBaremosMO.
                    if (b.Tipo == "")
                    {
                        b.Tipo = "MO";
                    }
                    s.AnyadirParametro("@ti", RenlaNor.TipoParametro.String, b.Tipo);

                    s.Ejecuta(consulta);
                    // Clears the parameters so the next row starts with a fresh set of the same
                    // three names.
                    s.ClearParametros();
                    this.SetPos(num++);
                }
                baremos.Estado = SerEstado.OK;
                baremos.MensajeEstado = "";
                return true;
            }
            catch (Exception e)
            {
                baremos.Estado = SerEstado.Error_DB;
                baremos.MensajeEstado = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Inserts the gremios with the IDs sent by the server, unlike baremos, whose IDs are
        /// generated locally. An ID that is already stored fails on the primary key, which ends the
        /// loop with Error_DB. SincronizaGremios avoids this by filtering out known IDs first.
        /// </summary>
        private bool InsertaGremios(SerListaBaremos gremios)
        {
            if (gremios == null)
            {
                return false;
            }
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "INSERT INTO gremios (id, nombre) VALUES (@id, @nom);";
            try
            {
                foreach (SerGremio sg in gremios.Gremios)
                {
                    s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, sg.ID);
                    s.AnyadirParametro("@nom", RenlaNor.TipoParametro.NVarchar, sg.Nombre);

                    s.Ejecuta(sql);
                    s.ClearParametros();
                }
                gremios.Estado = SerEstado.OK;
                gremios.MensajeEstado = "";
                return true;
            }
            catch (Exception e)
            {
                gremios.Estado = SerEstado.Error_DB;
                gremios.MensajeEstado = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Deletes every row of the named table. The name is joined into the SQL text, and the
        /// callers in this class pass fixed table names.
        /// </summary>
        private bool VaciarTabla(string nombre)
        {
            if (string.IsNullOrEmpty(nombre))
            {
                return false;
            }
            RenlaNor.Sentencia s = GeneraSentencia();
            s.Ejecuta("DELETE FROM " + nombre + ";");
            return true;
        }
        /// <summary>
        /// Deletes a parte and then its drawings, photos and perjudicados. The child rows are
        /// removed only when exactly one parte row was deleted, so an unknown ID returns false and
        /// deletes nothing.
        /// </summary>
        public bool BorraParte(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "DELETE FROM PartesTrabajos WHERE id = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            try
            {
                if (s.Ejecuta(sql) == 1)
                {
                    // Each helper returns true or throws. A failure in one of them lands in the
                    // catch below and returns false, leaving the later child tables untouched.
                    return this.BorrarDibujosDeParte(id) && this.BorrarFotosDeParte(id) && this.BorrarPerjudicadosDeParte(id);
                }
                return false;
            }
            catch
            {
                return false;
            }
        }
        private bool BorrarDibujosDeParte(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "DELETE FROM Dibujos WHERE ref_parte = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            s.Ejecuta(sql);
            return true;
        }
        private bool BorrarFotosDeParte(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "DELETE FROM Fotos WHERE ref_parte = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            s.Ejecuta(sql);
            return true;
        }
        private bool BorrarPerjudicadosDeParte(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "DELETE FROM Perjudicados WHERE ref_parte = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            s.Ejecuta(sql);
            return true;
        }
        /// <summary>
        /// Deletes a single drawing by its own ID, not by parte. It returns true even when no row
        /// matched.
        /// </summary>
        public bool BorrarDibujo(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "DELETE FROM Dibujos WHERE id = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            try
            {
                s.Ejecuta(sql);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Fills parte.Dibujos with the stored drawings of the parte, leaving out empty ones and
        /// ones equal to DibujoVacio. Database errors propagate; ListadoPartes and GetParte catch
        /// them and record them on the parte.
        /// </summary>
        private void CargaDibujos(SerParte parte)
        {
            if (parte == null)
            {
                return;
            }
            string sql = "SELECT dibujo FROM Dibujos WHERE ref_parte = @p;";
            RenlaNor.Sentencia s = GeneraSentencia();
            List<string> l = new List<string>();
            s.AnyadirParametro("@p", RenlaNor.TipoParametro.Int32, parte.ID);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            while (d.Siguiente())
            {
                string dibujo = d.GetStringNoExcepNulo("dibujo");
                if (string.IsNullOrEmpty(dibujo) ||
                    DibujoVacio.Equals(dibujo))
                {
                    continue;
                }
                l.Add(dibujo);
            }
            parte.Dibujos = RenlaNor.Conversor<string>.IListToArray(l, 2);
        }
        /// <summary>
        /// Replaces all stored drawings of the parte: it deletes them, then inserts each drawing
        /// that is not empty and not equal to DibujoVacio. A null Dibujos leaves the parte with no
        /// drawings. Errors propagate to ModificarParte.
        /// </summary>
        private void GuardaDibujos(SerParte parte)
        {
            if (parte == null)
            {
                return;
            }
            string sql = "DELETE FROM Dibujos WHERE ref_parte = @p;";
            RenlaNor.Sentencia s = GeneraSentencia();
            s.AnyadirParametro("@p", RenlaNor.TipoParametro.Int32, parte.ID);
            s.Ejecuta(sql);
            if (parte.Dibujos != null)
            {
                for (int x = 0; x < parte.Dibujos.Count(); x++)
                {
                    if (string.IsNullOrEmpty(parte.Dibujos[x]) ||
                        DibujoVacio.Equals(parte.Dibujos[x]) ||
                        parte.Dibujos[x].Equals(""))
                    {
                        continue;
                    }
                    sql = "INSERT INTO Dibujos(ref_parte, dibujo) VALUES (@p, @d);";
                    s.AnyadirParametro("@p", RenlaNor.TipoParametro.Int32, parte.ID);
                    s.AnyadirParametro("@d", RenlaNor.TipoParametro.NText, parte.Dibujos[x]);
                    s.Ejecuta(sql);
                }
            }
        }
        /// <summary>
        /// Saves an edited parte: first its drawings, then its photos, then the main row. A failure
        /// in any of the three marks the save as failed. The method then sets Error_DB on the parte
        /// and throws instead of returning false, so callers must catch the exception. On success
        /// it returns true.
        /// </summary>
        public bool ModificarParte(SerParte parte)
        {
            if (parte == null)
            {
                return false;
            }
            // Needs a login saved in the usuarios table. Without one, the parte gets
            // Usuario_No_Valido and nothing is written.
            if (!this.ExisteUsuarioActivo())
            {
                parte.Estado = SerEstado.Usuario_No_Valido;
                parte.MensajeEstado = "Para modificar un parte debe haber un usuario logueado";
                return false;
            }
            int i;
            string sql = "UPDATE PartesTrabajos SET cita = @c, nombre = @n, via = @v, numero = @num, piso = @pis, descripcion = @desc, provincia = @prov, poblacion = @pob, codigopostal = @cp, tel1 = @t1, tel2 = @t2, tel3 = @t3, ref_gremio = @idgre, companyia = @comp, num_poliza = @numpol, firma = @fir, subidofotos = @sfot, subidofirma = @subfir, subidoinfo = @subinf, subidodibujos = @subdib, ref_empleado = @refemp, num_siniestro = @numsin, num_aviso = @numavi, tipores = @res, resolucion = @reso, tipoinm = @tin, fin_parte = @fecfin WHERE id = @id;";
            RenlaNor.Sentencia s = GeneraSentencia();

            bool error = false;

            // Drawings and photos are written before the main row. Their failure is still recorded
            // in the tipores value saved below.
            try
            {
                GuardaDibujos(parte);
            }
            catch
            {
                error = true;
            }

            //Insertamos las fotografias
            try
            {
                InsertaFotos(parte);
            }
            catch
            {
                error = true;
            }
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, parte.ID);
            s.AnyadirParametro("@c", RenlaNor.TipoParametro.DateTime, parte.Cita);
            s.AnyadirParametro("@n", RenlaNor.TipoParametro.NText, parte.Nombre);
            s.AnyadirParametro("@v", RenlaNor.TipoParametro.NText, parte.Via);
            s.AnyadirParametro("@num", RenlaNor.TipoParametro.NText, parte.Numero);
            s.AnyadirParametro("@pis", RenlaNor.TipoParametro.NText, parte.Piso);
            s.AnyadirParametro("@desc", RenlaNor.TipoParametro.NText, parte.Descripcion);
            s.AnyadirParametro("@prov", RenlaNor.TipoParametro.NText, parte.Provincia);
            s.AnyadirParametro("@pob", RenlaNor.TipoParametro.NText, parte.Poblacion);
            s.AnyadirParametro("@cp", RenlaNor.TipoParametro.NText, parte.CodigoPostal);
            s.AnyadirParametro("@t1", RenlaNor.TipoParametro.NText, parte.Telefono1);
            s.AnyadirParametro("@t2", RenlaNor.TipoParametro.NText, parte.Telefono2);
            s.AnyadirParametro("@t3", RenlaNor.TipoParametro.NText, parte.Telefono3);
            s.AnyadirParametro("@idgre", RenlaNor.TipoParametro.Int32, parte.IDGremio);
            s.AnyadirParametro("@comp", RenlaNor.TipoParametro.NText, parte.Companyia);
            s.AnyadirParametro("@numpol", RenlaNor.TipoParametro.NText, parte.NumeroPoliza);
            // A signature equal to the blank marker is saved as "". Reading it back through
            // ListadoPartes therefore also gives "".
            if (App.FirmaVacia.Equals(parte.Firma) || parte.Firma == "")
            {
                s.AnyadirParametro("@fir", RenlaNor.TipoParametro.NText, "");
            }
            else
            {
                s.AnyadirParametro("@fir", RenlaNor.TipoParametro.NText, parte.Firma);
            }

            if (parte.SubidoFotos)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            s.AnyadirParametro("@sfot", RenlaNor.TipoParametro.Int32, i);

            if (parte.SubidoFirma)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            s.AnyadirParametro("@subfir", RenlaNor.TipoParametro.Int32, i);

            if (parte.SubidoInfoParte)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            s.AnyadirParametro("@subinf", RenlaNor.TipoParametro.Int32, i);

            if (parte.SubidoDibujos)
            {
                i = 1;
            }
            else
            {
                i = 0;
            }
            s.AnyadirParametro("@subdib", RenlaNor.TipoParametro.Int32, i);

            // The employee reference is the user currently logged in, not the value that came with
            // the parte.
            s.AnyadirParametro("@refemp", RenlaNor.TipoParametro.Int32, Variables.Usuario.ID);
            s.AnyadirParametro("@numsin", RenlaNor.TipoParametro.NText, parte.NumeroExpediente);
            s.AnyadirParametro("@numavi", RenlaNor.TipoParametro.NText, parte.NumeroAviso);
            // An earlier failure overrides the chosen resolution with 1. That is the same value
            // ListadoPartes compares against, so the parte is listed with NoResueltos instead of
            // Resueltos.
            if (error)
            {
                s.AnyadirParametro("@res", RenlaNor.TipoParametro.Int32, 1); //Motivo ocurrido un error grabando
            }
            else
            {
                s.AnyadirParametro("@res", RenlaNor.TipoParametro.Int32, (int)(parte.TipoResolucion));
            }
            s.AnyadirParametro("@tin", RenlaNor.TipoParametro.Int32, (int)(parte.TipoInmueble));
            s.AnyadirParametro("@reso", RenlaNor.TipoParametro.NText, parte.Resolucion);
            // Every save stamps the end time with the time returned by the service, so saving
            // again moves fin_parte forward.
            s.AnyadirParametro("@fecfin", RenlaNor.TipoParametro.DateTime, GeneraServicioEx().GetAhora());
            try
            {
                s.Ejecuta(sql);
            }
            catch
            {
                error = true;
            }

            // Reached whenever drawings, photos or the main update threw. The message asks the
            // user to reopen the parte, because part of the data may already be stored.
            if (error)
            {
                parte.Estado = SerEstado.Error_DB;
                parte.MensajeEstado = "El parte no ha podido ser guardado completamente en la base de datos, salga y vuelva a entrar para revisar los datos que se almacenaron.";
                throw new Exception("El parte no ha podido ser guardado completamente en la base de datos, salga y vuelva a entrar para revisar los datos que se almacenaron.");
            }
            else
            {
                return !error;
            }
        }


        /// <summary>
        /// Records the start time of a parte once. It returns false when the parte is unknown or
        /// already has a start later than DateTimeNullDB. Otherwise it writes the service's current
        /// time and copies it into parte.FechaInicio.
        /// </summary>
        public bool ComenzarParte(SerParte parte)
        {
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            string sql = "SELECT inicio_parte FROM PartesTrabajos WHERE id = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, parte.ID);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            if (d.Siguiente())
            {
                DateTime dt = d.GetDateTimeNoExcepNulo("inicio_parte");
                // A parte inserted by InsertaParte holds exactly the sentinel, which is not later
                // than itself, so its first start is accepted.
                if (dt > DateTimeNullDB)
                {
                    return false;
                }
                // The same statement object is reused. @id is added again together with @fec for
                // the UPDATE.
                sql = "UPDATE PartesTrabajos SET inicio_parte = @fec WHERE id = @id;";
                DateTime ahora = GeneraServicioEx().GetAhora();
                s.AnyadirParametro("@fec", RenlaNor.TipoParametro.DateTime, ahora);
                s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, parte.ID);
                // FechaInicio is set on the object only when exactly one row was updated, which
                // keeps memory in line with the database.
                if (s.Ejecuta(sql) == 1)
                {
                    parte.FechaInicio = ahora;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Inserts a parte received from the server as new local work. On success it also inserts
        /// its perjudicados and returns true. On failure the parte gets Error_DB and the exception
        /// message, and the method returns false.
        /// </summary>
        public bool InsertaParte(SerParte parte)
        {
            if (parte == null)
            {
                return false;
            }
            string sql = "INSERT INTO PartesTrabajos(id, cita, nombre, via, numero, piso, descripcion, provincia, poblacion, codigopostal, tel1, tel2, tel3, ref_gremio, companyia, num_poliza, firma, subidofotos, subidofirma, subidoinfo, subidodibujos, ref_empleado, num_siniestro, num_aviso, tipores, resolucion, tipoinm, tiene_perjudicados, inicio_parte) ";
            sql += "      VALUES (@i, @ci, @nom, @via, @num, @pis, @desc, @prov, @pob, @cp, @t1, @t2, @t3, @grem, @comp, @npol, @fir, @sfo, @sf, @si, @sd, @emp, @numsin, @numav, @res, @reso, @tin, @tp, @ip);";
            RenlaNor.Sentencia s = GeneraSentencia();
            s.AnyadirParametro("@i", RenlaNor.TipoParametro.Int32, parte.ID);
            s.AnyadirParametro("@ci", RenlaNor.TipoParametro.DateTime, parte.Cita);
            s.AnyadirParametro("@nom", RenlaNor.TipoParametro.NText, parte.Nombre);
            s.AnyadirParametro("@via", RenlaNor.TipoParametro.NText, parte.Via);
            s.AnyadirParametro("@num", RenlaNor.TipoParametro.NText, parte.Numero);
            s.AnyadirParametro("@pis", RenlaNor.TipoParametro.NText, parte.Piso);
            s.AnyadirParametro("@desc", RenlaNor.TipoParametro.NText, parte.Descripcion);
            s.AnyadirParametro("@prov", RenlaNor.TipoParametro.NText, parte.Provincia);
            s.AnyadirParametro("@pob", RenlaNor.TipoParametro.NText, parte.Poblacion);
            s.AnyadirParametro("@cp", RenlaNor.TipoParametro.NText, parte.CodigoPostal);
            s.AnyadirParametro("@t1", RenlaNor.TipoParametro.NText, parte.Telefono1);
            s.AnyadirParametro("@t2", RenlaNor.TipoParametro.NText, parte.Telefono2);
            s.AnyadirParametro("@t3", RenlaNor.TipoParametro.NText, parte.Telefono3);
            s.AnyadirParametro("@grem", RenlaNor.TipoParametro.Int32, parte.IDGremio);
            s.AnyadirParametro("@comp", RenlaNor.TipoParametro.NText, parte.Companyia);
            s.AnyadirParametro("@npol", RenlaNor.TipoParametro.NText, parte.NumeroPoliza);

            // A received parte starts without a signature, with all four upload flags at 0 and
            // with an empty resolution. It therefore appears in the pending listings until
            // FuerzaSubido marks it uploaded.
            s.AnyadirParametro("@fir", RenlaNor.TipoParametro.NText, "");

            s.AnyadirParametro("@sfo", RenlaNor.TipoParametro.Int32, 0);
            s.AnyadirParametro("@sf", RenlaNor.TipoParametro.Int32, 0);
            s.AnyadirParametro("@si", RenlaNor.TipoParametro.Int32, 0);
            s.AnyadirParametro("@sd", RenlaNor.TipoParametro.Int32, 0);

            s.AnyadirParametro("@emp", RenlaNor.TipoParametro.Int32, Variables.Usuario.ID);
            s.AnyadirParametro("@numsin", RenlaNor.TipoParametro.NText, parte.NumeroExpediente);
            s.AnyadirParametro("@numav", RenlaNor.TipoParametro.NText, parte.NumeroAviso);
            s.AnyadirParametro("@res", RenlaNor.TipoParametro.Int32, (int)parte.TipoResolucion);
            s.AnyadirParametro("@tin", RenlaNor.TipoParametro.Int32, (int)parte.TipoInmueble);
            s.AnyadirParametro("@reso", RenlaNor.TipoParametro.NText, "");
            // The start date is the sentinel rather than NULL, which ComenzarParte reads as not
            // started.
            s.AnyadirParametro("@ip", RenlaNor.TipoParametro.DateTime, DateTimeNullDB);
            if (parte.TienePerjudicados)
            {
                s.AnyadirParametro("@tp", RenlaNor.TipoParametro.Int32, 1);
            }
            else
            {
                s.AnyadirParametro("@tp", RenlaNor.TipoParametro.Int32, 0);
            }
            try
            {
                // The perjudicados are inserted only after the parte row exists. If that insert
                // throws, the catch below returns false even though the parte row is already
                // stored.
                if (s.Ejecuta(sql) > 0)
                {
                    InsertarPerjudicados(parte.Perjudicados, parte.ID);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                parte.Estado = SerEstado.Error_DB;
                parte.MensajeEstado = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Inserts one Perjudicados row per item, all tied to ref_parte and keeping each item's own
        /// ID. A failing insert throws and stops the loop.
        /// </summary>
        private void InsertarPerjudicados(IList<SerPerjudicado> perjudicados, int ref_parte)
        {
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            string sql = "INSERT INTO Perjudicados(ref_parte, id, nombre, dni, direccion, poblacion, provincia, cp, mail, tel1, tel2, tel3, tel4, tel5, tel6, comentarios) VALUES (@rp, @id, @nom, @dni, @dir, @pob, @pro, @cp, @mail, @tel1, @tel2, @tel3, @tel4, @tel5, @tel6, @com);";
            foreach (SerPerjudicado p in perjudicados)
            {
                s.AnyadirParametro("@rp", RenlaNor.TipoParametro.Int32, ref_parte);
                s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, p.ID);
                s.AnyadirParametro("@nom", RenlaNor.TipoParametro.NText, p.Nombre);
                s.AnyadirParametro("@dni", RenlaNor.TipoParametro.NText, p.DNI);
                s.AnyadirParametro("@dir", RenlaNor.TipoParametro.NText, p.Direccion);
                s.AnyadirParametro("@pob", RenlaNor.TipoParametro.NText, p.Poblacion);
                s.AnyadirParametro("@pro", RenlaNor.TipoParametro.NText, p.Provincia);
                s.AnyadirParametro("@cp", RenlaNor.TipoParametro.NText, p.CP);
                s.AnyadirParametro("@mail", RenlaNor.TipoParametro.NText, p.Mail);
                s.AnyadirParametro("@tel1", RenlaNor.TipoParametro.NText, p.Telefono1);
                s.AnyadirParametro("@tel2", RenlaNor.TipoParametro.NText, p.Telefono2);
                s.AnyadirParametro("@tel3", RenlaNor.TipoParametro.NText, p.Telefono3);
                s.AnyadirParametro("@tel4", RenlaNor.TipoParametro.NText, p.Telefono4);
                s.AnyadirParametro("@tel5", RenlaNor.TipoParametro.NText, p.Telefono5);
                s.AnyadirParametro("@tel6", RenlaNor.TipoParametro.NText, p.Telefono6);
                s.AnyadirParametro("@com", RenlaNor.TipoParametro.NText, p.Comentarios);
                s.Ejecuta(sql);
            }
        }
        /// <summary>
        /// Reads all gremios into a list suitable for data binding. An error while reading rows
        /// gives an empty list; an error running the query itself propagates to the caller.
        /// </summary>
        public BindingList<SerGremio> ListadoGremios()
        {
            BindingList<SerGremio> l = new BindingList<SerGremio>();
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "SELECT id, nombre FROM gremios;";
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            try
            {
                while (d.Siguiente())
                {
                    SerGremio sg = new SerGremio();
                    sg.ID = d.GetInt32("id");
                    sg.Nombre = d.GetString("nombre");
                    l.Add(sg);
                }
                return l;
            }
            catch
            {
                return new BindingList<SerGremio>();
            }
        }
        /// <summary>
        /// True when the usuarios table has any row at all, which is how this class tells whether a
        /// login is saved. When e is given it gets OK for both answers and Error_DB with the
        /// message on failure. A null statement returns false.
        /// </summary>
        public bool ExisteUsuario(SerBase e)
        {
            string sql = "SELECT id FROM usuarios;";
            RenlaNor.Sentencia s = GeneraSentencia(e);
            if (s == null)
            {
                return false;
            }
            try
            {
                if (s.EjecutarSentencia(sql).Siguiente())
                {
                    if (e != null)
                    {
                        e.Estado = SerEstado.OK;
                        e.MensajeEstado = "";
                    }
                    return true;
                }
                else
                {
                    if (e != null)
                    {
                        e.Estado = SerEstado.OK;
                        e.MensajeEstado = "";
                    }
                    return false;
                }
            }
            catch (Exception exc)
            {
                if (e != null)
                {
                    e.Estado = SerEstado.Error_DB;
                    e.MensajeEstado = exc.Message;
                }
                return false;
            }
        }
        /// <summary>
        /// Returns the first saved login with its ID, name and password. Usuario_No_Valido means
        /// nothing is saved, Error_DB means reading failed, and a Sin_Conexion_DB status set while
        /// creating the statement is returned as it is.
        /// </summary>
        public Usuario GetUsuarioGuardado()
        {
            Usuario u = new Usuario();
            RenlaNor.Sentencia s = GeneraSentencia(u);
            if (u.Estado == SerEstado.Sin_Conexion_DB)
            {
                return u;
            }
            string sql = "SELECT id,usuario, password FROM usuarios;";
            RenlaNor.Datos d = s.EjecutarSentencia(sql);

            try
            {
                if (!d.Siguiente())
                {
                    u.Estado = SerEstado.Usuario_No_Valido;
                    u.MensajeEstado = "No existe ningún usuario guardado";
                }
                else
                {
                    u.ID = d.GetInt32("id");
                    u.Nombre = d.GetString("usuario");
                    u.Password = d.GetString("password");
                    u.Estado = SerEstado.OK;
                    u.MensajeEstado = "";
                }
                return u;
            }
            catch (Exception e)
            {
                return new Usuario { Estado = SerEstado.Error_DB, MensajeEstado = e.Message };
            }
        }
        /// <summary>
        /// Saves the login. The UPDATE has no WHERE clause, so it rewrites every row, and an INSERT
        /// runs only when the table was empty. It returns true when either step succeeded. Errors
        /// set Error_DB on u and return false.
        /// </summary>
        private bool InsertaUsuario(Usuario u)
        {
            string sql = "UPDATE usuarios SET usuario = @u, password = @p;";
            RenlaNor.Sentencia s = GeneraSentencia();
            s.AnyadirParametro("@u", RenlaNor.TipoParametro.String, u.Nombre);
            s.AnyadirParametro("@p", RenlaNor.TipoParametro.String, u.Password);
            try
            {
                if (s.Ejecuta(sql) == 0)
                {
                    sql = "INSERT INTO usuarios (usuario, password) VALUES (@u, @p);";
                    s.AnyadirParametro("@u", RenlaNor.TipoParametro.String, u.Nombre);
                    s.AnyadirParametro("@p", RenlaNor.TipoParametro.String, u.Password);
                    if (s.Ejecuta(sql) == 1)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                u.Estado = SerEstado.Error_DB;
                u.MensajeEstado = e.Message;
                return false;
            }
        }
        /// <summary>
        /// Loads every perjudicado of the parte into p.Perjudicados, reading each text column so
        /// that nulls come back through GetStringNoExcepNulo. Errors propagate to the caller.
        /// </summary>
        internal void CargaPerjudicados(SerParte p)
        {
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            string sql = "SELECT ref_parte, id, nombre, dni, direccion, poblacion, provincia, cp, mail, tel1, tel2, tel3, tel4, tel5, tel6, comentarios FROM Perjudicados WHERE ref_parte = @rp;";
            s.AnyadirParametro("@rp", RenlaNor.TipoParametro.Int32, p.ID);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            SerPerjudicado sp;
            List<SerPerjudicado> l = new List<SerPerjudicado>();
            while (d.Siguiente())
            {
                sp = new SerPerjudicado();
                sp.Comentarios = d.GetStringNoExcepNulo("comentarios");
                sp.CP = d.GetStringNoExcepNulo("cp");
                sp.Direccion = d.GetStringNoExcepNulo("direccion");
                sp.DNI = d.GetStringNoExcepNulo("dni");
                sp.ID = d.GetInt32("id");
                sp.Mail = d.GetStringNoExcepNulo("mail");
                sp.Nombre = d.GetStringNoExcepNulo("nombre");
                sp.Poblacion = d.GetStringNoExcepNulo("poblacion");
                sp.Provincia = d.GetStringNoExcepNulo("provincia");
                sp.Telefono1 = d.GetStringNoExcepNulo("tel1");
                sp.Telefono2 = d.GetStringNoExcepNulo("tel2");
                sp.Telefono3 = d.GetStringNoExcepNulo("tel3");
                sp.Telefono4 = d.GetStringNoExcepNulo("tel4");
                sp.Telefono5 = d.GetStringNoExcepNulo("tel5");
                sp.Telefono6 = d.GetStringNoExcepNulo("tel6");
                l.Add(sp);
            }
            p.Perjudicados = RenlaNor.Conversor<SerPerjudicado>.IListToArray(l);
        }
        /// <summary>
        /// Persists the blank-drawing parameter only. The static DibujoVacio keeps its current
        /// value until its setter is used.
        /// </summary>
        public void GuardaDibujoVacio(string dibujo)
        {
            SetParametro("dibujovacio", dibujo);
        }

        /// <summary>
        /// Lists partes of one of three kinds, ordered by appointment. With soloid, only ID is read
        /// for each row and no drawings or photos are loaded. Any error outside the per-parte
        /// drawing and photo loads returns an empty list.
        /// </summary>
        public BindingList<SerParte> ListadoPartes(TipoListadoParte t, bool soloid)
        {

            // Forces a collection before loading partes, whose images are held as strings.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            int max;
            // Only the Resueltos listing is capped, by "num_partes_corte". A value of 0 means no
            // limit.
            if (t == TipoListadoParte.Resueltos)
            {
                max = this.GetNumeroMaximoDePartesPorEnvio();
            }
            else
            {
                max = 0;
            }
            
            BindingList<SerParte> l = new BindingList<SerParte>();
            string sql = "SELECT id, cita, nombre, via, numero, piso, descripcion, provincia, poblacion, codigopostal, tel1, tel2, tel3, ref_gremio, companyia, num_poliza, firma, subidofotos, subidofirma, subidoinfo, subidodibujos, ref_empleado, num_siniestro, num_aviso, tipores, resolucion, tipoinm, tiene_perjudicados, fin_parte, inicio_parte FROM PartesTrabajos";
            // Resueltos means tipores is not 1 and at least one of the four upload flags is still
            // 0. NoResueltos means tipores equals 1 with a flag still at 0. Any other kind lists
            // the partes whose four flags are all 1.
            if (t == TipoListadoParte.Resueltos)
            {
                sql += " WHERE tipores <> @tr AND (subidofotos = 0 OR subidofirma = 0 OR subidoinfo = 0 OR subidodibujos = 0)";
            }
            else if (t == TipoListadoParte.NoResueltos)
            {
                sql += " WHERE tipores = @tr AND (subidofotos = 0 OR subidofirma = 0 OR subidoinfo = 0 OR subidodibujos = 0)";
            }
            else
            {
                // Because of the ascending order, a cap keeps the earliest appointments. For
                // example, with a cap of 5 and 8 matching rows, the first 5 by cita are returned.
                sql += " WHERE subidofotos = 1 AND subidofirma = 1 AND subidoinfo = 1 AND subidodibujos = 1";
            }
            sql += " ORDER BY cita ASC;";
            RenlaNor.Sentencia s = GeneraSentencia();
            try
            {
                // Only the two filters that compare tipores use @tr.
                if (t != TipoListadoParte.Enviados)
                {
                    s.AnyadirParametro("@tr", RenlaNor.TipoParametro.Int32, 1);
                }
                RenlaNor.Datos d = s.EjecutarSentencia(sql);
                while (d.Siguiente())
                {
                    // The cap is checked before each row is added, so the list stops at exactly
                    // max entries.
                    if (max != 0 && l.Count == max)
                    {
                        break;
                    }
                    SerParte sp = new SerParte();

                    sp.ID = d.GetInt32("id");
                    if (!soloid)
                    {
                        sp.MensajeEstado = "";
                        sp.Cita = d.GetDateTime("cita");
                        sp.CodigoPostal = d.GetString("codigopostal");
                        sp.Companyia = d.GetString("companyia");
                        sp.Descripcion = d.GetString("descripcion");
                        sp.IDGremio = d.GetInt32("ref_gremio");
                        sp.Nombre = d.GetString("nombre");
                        sp.Numero = d.GetString("numero");
                        sp.NumeroPoliza = d.GetString("num_poliza");
                        sp.Piso = d.GetString("piso");
                        sp.Poblacion = d.GetString("poblacion");
                        sp.Provincia = d.GetString("provincia");
                        sp.Resolucion = d.GetString("resolucion");
                        if (d.GetInt32("subidodibujos") == 1)
                        {
                            sp.SubidoDibujos = true;
                        }
                        else
                        {
                            sp.SubidoDibujos = false;
                        }
                        if (d.GetInt32("subidofirma") == 1)
                        {
                            sp.SubidoFirma = true;
                        }
                        else
                        {
                            sp.SubidoFirma = false;
                        }
                        if (d.GetInt32("subidoinfo") == 1)
                        {
                            sp.SubidoInfoParte = true;
                        }
                        else
                        {
                            sp.SubidoInfoParte = false;
                        }
                        if (d.GetInt32("subidofotos") == 1)
                        {
                            sp.SubidoFotos = true;
                        }
                        else
                        {
                            sp.SubidoFotos = false;
                        }
                        sp.Telefono1 = d.GetString("tel1");
                        sp.Telefono2 = d.GetString("tel2");
                        sp.Telefono3 = d.GetString("tel3");
                        sp.Via = d.GetString("via");
                        sp.NumeroAviso = d.GetString("num_aviso");
                        sp.NumeroExpediente = d.GetString("num_siniestro");
                        sp.TipoResolucion = (SerResoParte)(d.GetInt32("tipores"));
                        sp.TipoInmueble = (SerTipoInmueble)(d.GetInt32("tipoinm"));
                        sp.Firma = d.GetStringNoExcepNulo("firma");
                        // A signature equal to the blank marker is returned as "".
                        if (sp.Firma.Equals(FirmaVacia))
                        {
                            sp.Firma = "";
                        }
                        sp.TienePerjudicados = d.GetInt32("tiene_perjudicados") == 1;
                        sp.FechaFin = d.GetDateTimeNoExcepNulo("fin_parte");
                        // A null start date, or one earlier than the sentinel, becomes a fresh
                        // copy of the sentinel. Callers can then compare FechaInicio with
                        // DateTimeNullDB without checking for null.
                        if (d.EsCampoNulo("inicio_parte"))
                        {
                            sp.FechaInicio = new DateTime(DateTimeNullDB.Ticks);
                        }
                        else
                        {
                            sp.FechaInicio = d.GetDateTime("inicio_parte");
                            if (sp.FechaInicio < App.DateTimeNullDB)
                            {
                                sp.FechaInicio = new DateTime(DateTimeNullDB.Ticks);
                            }
                        }
                  
                    }

                    l.Add(sp);
                }
                // Drawings and photos are loaded only after all rows have been read. A failure in
                // one of them is recorded on that parte's Estado and MensajeEstado, and the rest
                // of the list is still returned.
                if (!soloid)
                {
                    foreach (SerParte sp in l)
                    {
                        //Le adjuntamos los dibujos del parte
                        try
                        {
                            this.CargaDibujos(sp);
                        }
                        catch (Exception e)
                        {
                            sp.Estado = SerEstado.Error_DB;
                            sp.MensajeEstado = "Ocurrió un error al cargar los dibujos" + Environment.NewLine + e.Message;
                        }

                        //Le adjuntamos las imagenes
                        try
                        {
                            this.CargaFotos(sp);
                        }
                        catch (Exception e2)
                        {
                            sp.Estado = SerEstado.Error_DB;
                            sp.MensajeEstado = sp.MensajeEstado + "Ocurrió un error al cargar las imagenes" + Environment.NewLine + e2.Message;
                        }
                    }
                }
            }
            catch (Exception)
            {
                l = null;
                return new BindingList<SerParte>();
            }
            return l;
        }
        /// <summary>
        /// Loads one parte with the same column mapping as ListadoPartes, including its drawings
        /// and photos. It returns null when the ID is not stored. Errors in the main query
        /// propagate; drawing and photo failures are recorded on the parte.
        /// </summary>
        private SerParte GetParte(int id)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            string sql = "SELECT id, cita, nombre, via, numero, piso, descripcion, provincia, poblacion, codigopostal, tel1, tel2, tel3, ref_gremio, companyia, num_poliza, firma, subidofotos, subidofirma, subidoinfo, subidodibujos, ref_empleado, num_siniestro, num_aviso, tipores, resolucion, tipoinm, tiene_perjudicados, fin_parte, inicio_parte FROM PartesTrabajos WHERE id = @id;";
            RenlaNor.Sentencia s = GeneraSentencia();
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            if (d.Siguiente())
            {
                SerParte sp = new SerParte();

                sp.ID = d.GetInt32("id");
                sp.MensajeEstado = "";
                sp.Cita = d.GetDateTime("cita");
                sp.CodigoPostal = d.GetString("codigopostal");
                sp.Companyia = d.GetString("companyia");
                sp.Descripcion = d.GetString("descripcion");
                sp.IDGremio = d.GetInt32("ref_gremio");
                sp.Nombre = d.GetString("nombre");
                sp.Numero = d.GetString("numero");
                sp.NumeroPoliza = d.GetString("num_poliza");
                sp.Piso = d.GetString("piso");
                sp.Poblacion = d.GetString("poblacion");
                sp.Provincia = d.GetString("provincia");
                sp.Resolucion = d.GetString("resolucion");
                if (d.GetInt32("subidodibujos") == 1)
                {
                    sp.SubidoDibujos = true;
                }
                else
                {
                    sp.SubidoDibujos = false;
                }
                if (d.GetInt32("subidofirma") == 1)
                {
                    sp.SubidoFirma = true;
                }
                else
                {
                    sp.SubidoFirma = false;
                }
                if (d.GetInt32("subidoinfo") == 1)
                {
                    sp.SubidoInfoParte = true;
                }
                else
                {
                    sp.SubidoInfoParte = false;
                }
                if (d.GetInt32("subidofotos") == 1)
                {
                    sp.SubidoFotos = true;
                }
                else
                {
                    sp.SubidoFotos = false;
                }
                sp.Telefono1 = d.GetString("tel1");
                sp.Telefono2 = d.GetString("tel2");
                sp.Telefono3 = d.GetString("tel3");
                sp.Via = d.GetString("via");
                sp.NumeroAviso = d.GetString("num_aviso");
                sp.NumeroExpediente = d.GetString("num_siniestro");
                sp.TipoResolucion = (SerResoParte)(d.GetInt32("tipores"));
                sp.TipoInmueble = (SerTipoInmueble)(d.GetInt32("tipoinm"));
                sp.Firma = d.GetStringNoExcepNulo("firma");
                if (sp.Firma.Equals(FirmaVacia))
                {
                    sp.Firma = "";
                }
                sp.TienePerjudicados = d.GetInt32("tiene_perjudicados") == 1;
                sp.FechaFin = d.GetDateTimeNoExcepNulo("fin_parte");
                if (d.EsCampoNulo("inicio_parte"))
                {
                    sp.FechaInicio = new DateTime(DateTimeNullDB.Ticks);
                }
                else
                {
                    sp.FechaInicio = d.GetDateTime("inicio_parte");
                    if (sp.FechaInicio < App.DateTimeNullDB)
                    {
                        sp.FechaInicio = new DateTime(DateTimeNullDB.Ticks);
                    }
                }
                //Le adjuntamos los dibujos del parte
                try
                {
                    this.CargaDibujos(sp);
                }
                catch (Exception e)
                {
                    sp.Estado = SerEstado.Error_DB;
                    sp.MensajeEstado = "Ocurrió un error al cargar los dibujos" + Environment.NewLine + e.Message;
                }

                //Le adjuntamos las imagenes
                try
                {
                    this.CargaFotos(sp);
                }
                catch (Exception e2)
                {
                    sp.Estado = SerEstado.Error_DB;
                    sp.MensajeEstado = sp.MensajeEstado + "Ocurrió un error al cargar las imagenes" + Environment.NewLine + e2.Message;
                }

                return sp;
            }
            return null;
        }
        /// <summary>
        /// Removes every saved login.
        /// </summary>
        private void BorraUsuarios()
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            s.Ejecuta("DELETE FROM usuarios;");
        }
        /// <summary>
        /// Logs in against the server and, on success, saves the login locally and makes it the
        /// current Variables.Usuario. A null user means log out: the current user is cleared,
        /// stored logins are deleted with any error ignored, and the method returns false.
        /// </summary>
        public bool HacerLogin(Usuario u)
        {
            if (u == null)
            {
                Variables.Usuario = new Usuario();
                try
                {
                    this.BorraUsuarios();
                }
                catch
                {
                }
                return false;
            }
            Servicio serv = new Servicio();
            // The server check fills u.Estado, which is used below to tell connection problems
            // from a rejected login.
            if (serv.ComprobarUsuario(u))
            {
                // The user becomes current only if it was also saved locally. If saving fails, u
                // carries Error_DB.
                if (this.InsertaUsuario(u))
                {
                    Variables.Usuario = u;
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                Variables.Usuario = new Usuario();
                // A rejected login wipes the saved users and marks u as Usuario_No_Valido. A
                // failure with a connection or database status keeps the saved login and u's own
                // status.
                if (u.Estado != SerEstado.Sin_Conexion_DB &&
                    u.Estado != SerEstado.Sin_Conexion_Servicio &&
                    u.Estado != SerEstado.Error_DB)
                {
                    VaciarTabla("Usuarios");
                    u.Estado = SerEstado.Usuario_No_Valido;
                    u.MensajeEstado = "El usuario indicado no es válido";
                }
                return false;
            }
        }
        /// <summary>
        /// True when any login is saved. No status is reported, because null is passed.
        /// </summary>
        private bool ExisteUsuarioActivo()
        {
            return ExisteUsuario(null);
        }
        /// <summary>
        /// Binds the gremios to the combo box, showing Nombre with ID as the value, and selects the
        /// first entry whose ID equals id_gremio. When none matches, the selection is left as data
        /// binding set it.
        /// </summary>
        public void CargaGremiosEnComboBox(ComboBox cb, int id_gremio)
        {
            if (cb == null)
            {
                return;
            }
            cb.Items.Clear();
            BindingList<SerGremio> l = ListadoGremios();
            cb.DataSource = l;
            cb.DisplayMember = "Nombre";
            cb.ValueMember = "ID";
            if (l != null)
            {
                for (int x = 0; x < l.Count; x++)
                {
                    if (l[x].ID == id_gremio)
                    {
                        cb.SelectedIndex = x;
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// Lists baremos ordered by name, with optional filters. An empty tipo means any type and a
        /// negative idgremio means any gremio. For example, ("MO", -1) gives all MO baremos. Query
        /// errors give an empty list.
        /// </summary>
        public List<SerBaremo> ListadoBaremos(string tipo, int idgremio)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            // WHERE 1=1 lets each filter be appended as "AND ...", whether or not another filter
            // came first.
            string sql = "SELECT id, nombre, ref_gremio, tipo FROM baremos WHERE 1=1";
            if (!string.IsNullOrEmpty(tipo))
            {
                sql += " AND tipo LIKE @t";
                s.AnyadirParametro("@t", RenlaNor.TipoParametro.String, tipo);
            }
            if (idgremio >= 0)
            {
                sql += " AND ref_gremio = @g";
                s.AnyadirParametro("@g", RenlaNor.TipoParametro.Int32, idgremio);
            }
            sql += " ORDER BY nombre ASC;";
            List<SerBaremo> l = new List<SerBaremo>();

            try
            {
                RenlaNor.Datos d = s.EjecutarSentencia(sql);

                while (d.Siguiente())
                {
                    SerBaremo sb = new SerBaremo();
                    sb.ID = d.GetInt32("id");
                    sb.IDGremio = d.GetInt32("ref_gremio");
                    sb.Nombre = d.GetString("nombre");
                    sb.Tipo = d.GetString("tipo");
                    l.Add(sb);
                }

            }
            catch (Exception)
            {
                return new List<SerBaremo>();
            }
            return l;
        }
        /// <summary>
        /// Binds the filtered baremos to the combo box behind a blank first entry with ID -1, and
        /// selects that blank entry. A caller can read ID -1 as no baremo chosen.
        /// </summary>
        public void CargaBaremosEnComboBox(ComboBox cb, string tipo, int idgremio)
        {
            if (cb == null)
            {
                return;
            }
            List<SerBaremo> l = new List<SerBaremo>();
            SerBaremo s = new SerBaremo();
            s.ID = -1;
            s.Nombre = "";
            s.Tipo = "";
            s.IDGremio = -1;
            l.Add(s);
            l.AddRange(this.ListadoBaremos(tipo, idgremio));

            cb.DataSource = l;
            cb.DisplayMember = "Nombre";
            cb.ValueMember = "ID";
            cb.SelectedIndex = 0;
        }
        /// <summary>
        /// Reads "num_partes_corte"; a missing or non-numeric value gives 0, which ListadoPartes
        /// treats as no limit.
        /// </summary>
        public int GetNumeroMaximoDePartesPorEnvio()
        {
            try
            {
                return Convert.ToInt32(GetParametro("num_partes_corte"));
            }
            catch
            {
                return 0;
            }
        }

        public void SetNumeroMaximoDePartesPorEnvio(int n)
        {
            SetParametro("num_partes_corte", n.ToString());
        }

        /// <summary>
        /// Runs a full synchronization under the static lock and returns a PaqueteSincronizacion
        /// with counters, lists and collected error text. It has three phases: check pending partes
        /// with the server, send resolved ones, and receive and store new ones. An error inside a
        /// phase is recorded in that phase's text and the run goes on; any other exception replaces
        /// the payload with a No_Definido one.
        /// </summary>
        public PaqueteSincronizacion Sincronizar()
        {
            string errores_comprobacion = "";
            string errores_envio = "";
            string errores_recepcion = "";
            PaqueteSincronizacion payload = null;
            lock (semaforo)
            {
                // Reads the raw parameter, so only "1" turns on image reduction here.
                // GetReducirDibujos also answers true for other values.
                bool reducir_dibujos = this.GetParametro("reducirdibujo") == "1";
                SetBarraVisible(true);
                SetPanelVisible(true);
                payload = new PaqueteSincronizacion();
                payload.Estado = SerEstado.OK;
                SerListaPartes serListaPartes = new SerListaPartes();
                serListaPartes.Usuario = Variables.Usuario.ToSerUsuario();
                serListaPartes.Destino = TipoDestino.Servidor;
                try
                {
                    SetMensaje("Realizando comprobaciones previas");
                    // Checks connectivity and a usable saved login. If they fail, the method
                    // returns here; the finally block still hides the panel and raises
                    // SincronizacionFinalizada.
                    SerBase serBase = TodoOkParaSincronizar();
                    if (serBase.Estado != SerEstado.OK)
                    {
                        payload.Estado = serBase.Estado;
                        payload.MensajeEstado = serBase.MensajeEstado;
                        return payload;
                    }
                    InterfazSiniestros.Servicio servicioEx = GeneraServicioEx();
                    SetMensaje("Comprobando partes");
                    List<SerParte> list = new List<SerParte>();
                    try
                    {
                        // Unresolved partes are listed by ID only and then fully reloaded through
                        // GetParte. Resolved ones are added only while their info is not yet
                        // uploaded.
                        foreach (SerParte serParte in this.ListadoPartes(TipoListadoParte.NoResueltos, true))
                            list.Add(this.GetParte(serParte.ID));
                        foreach (SerParte serParte in this.ListadoPartes(TipoListadoParte.Resueltos, true))
                        {
                            if (!serParte.SubidoInfoParte)
                                list.Add(serParte);
                        }
                        // One SerParte is reused for every request. It is replaced by the server's
                        // answer each time, and its ID is set again on the next pass.
                        SerParte par = new SerParte();
                        foreach (SerParte serParte in list)
                        {
                            par.ID = serParte.ID;
                            par.Estado = SerEstado.OK;
                            par.MensajeEstado = "";
                            par = servicioEx.CompruebaParte(serListaPartes.Usuario, par);
                            if (par.Estado == SerEstado.OK)
                            {
                                // A parte reported as Deasignado is returned in PartesDesasignados
                                // and has all its upload flags set to 1. This takes it out of the
                                // pending listings and makes it eligible for BorrarTemporales.
                                if (par.TipoResolucion == SerResoParte.Deasignado)
                                {
                                    payload.PartesDesasignados.Add(this.GetParte(serParte.ID));
                                    this.FuerzaSubido(serParte.ID);
                                }
                            }
                            else
                                throw new Exception("");
                        }
                        // Any status other than OK from the server ends the check phase for all
                        // remaining partes; sending and receiving still run.
                        list.Clear();
                    }
                    catch (Exception ex)
                    {
                        errores_comprobacion = ex.Message;
                    }
                    // Builds the full list of resolved partes, with drawings and photos, again
                    // capped by "num_partes_corte".
                    BindingList<SerParte> lstPar = this.ListadoPartes(TipoListadoParte.Resueltos, false);
                    // A copy: the loop below empties lstPar's slots as it sends.
                    payload.PartesParaEnvioOK = new BindingList<SerParte>(new List<SerParte>(lstPar));
                    // The bar restarts at 0 with one step per parte to send.
                    this.SeteaBarra(0, lstPar.Count);
                    this.SetPos(0);
                    try
                    {
                        // Image reduction changes the drawings and photos of the listed partes
                        // before any of them is sent. A failure is recorded in the send errors,
                        // and the partes are then sent as they are.
                        if (reducir_dibujos)
                            this.ReduceImagenesParaEnvio(RenlaNor.Conversor<SerParte>.IListToArray(lstPar));
                    }
                    catch (Exception ex)
                    {
                        errores_envio = errores_envio + "Al reducir las imagenes para envio: " + ex.Message + Environment.NewLine;
                    }
                    // Partes are sent one at a time with a forced collection before each, while
                    // the bar and the label show "n of total".
                    for (int index = 0; index < lstPar.Count; ++index)
                    {
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                        this.SetPos(index + 1);
                        this.SetMensaje("Enviando parte " + (index + 1).ToString() + " de " + lstPar.Count.ToString());
                        try
                        {
                            // The slot now holds the server's answer. Its Estado decides success,
                            // and its ID is the one marked as uploaded.
                            lstPar[index] = servicioEx.EnviarParte(lstPar[index], Variables.Usuario.ToSerUsuario());
                            if (lstPar[index].Estado == SerEstado.OK)
                            {
                                ++payload.numpartenv;
                                // Only partes the server accepted have their four flags set to 1.
                                // Rejected ones stay pending and are sent again on the next run.
                                this.FuerzaSubido(lstPar[index].ID);
                            }
                            else
                                ++payload.numpartenverr;
                        }
                        catch (Exception ex)
                        {
                            ++payload.numpartenverr;
                            errores_envio = errores_envio + "Parte " + lstPar[index].NumeroAviso.ToString() + ": " + ex.Message + Environment.NewLine;
                        }
                        // After the loop lstPar holds only nulls, so nothing after this point
                        // reads it.
                        lstPar[index] = null;
                    }
                    SerParte[] recibir;
                    try
                    {
                        // If receiving fails, an empty array is used and the failure is recorded.
                        // The counters and lists gathered so far are kept.
                        recibir = servicioEx.RecibirPartes(Variables.Usuario.ToSerUsuario());
                    }
                    catch (Exception ex)
                    {
                        recibir = new SerParte[0];
                        errores_recepcion = "Recepción desde servidor: " + ex.Message + Environment.NewLine;
                    }
                    payload.PartesRecibidosOK = new BindingList<SerParte>();
                    this.SeteaBarra(0, recibir.Length);
                    this.SetPos(0);
                    for (int index = 0; index < recibir.Length; ++index)
                    {
                        this.SetMensaje("Almacenando parte " + (index + 1).ToString() + " de " + recibir.Length.ToString());
                        this.SetPos(index + 1);
                        try
                        {
                            // A received parte replaces any local copy with the same ID: the old
                            // rows and their drawings, photos and perjudicados are deleted first.
                            if (this.ExisteParte(recibir[index].ID))
                                this.BorraParte(recibir[index].ID);
                            if (this.InsertaParte(recibir[index]))
                            {
                                // A stored parte counts as received only after the server accepts
                                // the receipt. Otherwise the local copy is deleted again, so the
                                // server keeps offering it on later runs.
                                if (servicioEx.MarcarParteComoRecibido(Variables.Usuario.ToSerUsuario(), recibir[index].ID) == SerEstado.OK)
                                {
                                    ++payload.numpartrec;
                                    payload.PartesRecibidosOK.Add(recibir[index]);
                                }
                                else
                                {
                                    this.BorraParte(recibir[index].ID);
                                    ++payload.numpartrecerr;
                                }
                            }
                            else
                                ++payload.numpartrecerr;
                        }
                        catch (Exception ex)
                        {
                            ++payload.numpartrecerr;
                            errores_recepcion = errores_recepcion + "Guardando parte " + recibir[index].NumeroAviso.ToString() + ": " + ex.Message + Environment.NewLine;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An unexpected error discards every counter and list gathered so far. The
                    // error texts of the phases are still appended in the finally block.
                    payload = new PaqueteSincronizacion();
                    payload.Estado = SerEstado.No_Definido;
                    payload.MensajeEstado = ex.Message;
                }
                finally
                {
                    // Each phase's error text is appended under its own heading. The payload
                    // therefore carries all three kinds together.
                    if (!string.IsNullOrEmpty(errores_comprobacion))
                        payload.Errores = payload.Errores + "Errores en comprobación de partes: " + Environment.NewLine + errores_comprobacion;
                    if (!string.IsNullOrEmpty(errores_envio))
                        payload.Errores = payload.Errores + "Errores en envio de partes: " + Environment.NewLine + errores_envio;
                    if (!string.IsNullOrEmpty(errores_recepcion))
                        payload.Errores = payload.Errores + "Errores en recepción de partes: " + Environment.NewLine + errores_recepcion;
                    // The final message depends only on the send and receive error counters;
                    // errors in the check phase do not change it.
                    if (payload.numpartenverr + payload.numpartrecerr > 0)
                        this.SetMensaje("Sincronización finalizada con errores");
                    else
                        this.SetMensaje("Sincronización finalizada");
                    // Keeps the final message visible for one second before the panel is hidden.
                    // The calling thread is blocked for that time.
                    Thread.Sleep(1000);
                    this.SetPanelVisible(false);
                    this.SetPos(0);
                    if (this.SincronizacionFinalizada != null)
                        this.SincronizacionFinalizada(this, new EventArgs());
                }
            }
            return payload;
        }

        /// <summary>
        /// Shrinks every non-empty drawing to 170 by 120 as BMP and every non-empty photo to 340 by
        /// 240 as JPEG, replacing the strings on the given partes. Each image goes through a single
        /// temporary file in the data directory. A null array does nothing, and an error stops the
        /// remaining images.
        /// </summary>
        private void ReduceImagenesParaEnvio(SerParte[] partes)
        {
            if (partes == null)
            {
                return;
            }
            // The temporary file is shared by every image, so this method must not run twice at
            // the same time. Sincronizar calls it inside its lock.
            string archivo_aux = Base.GetDirectorioDatos() + "aux.tmp";
            for (int x = 0; x < partes.Length; x++)
            {
                if (partes[x].Dibujos != null)
                {
                    for (int y = 0; y < partes[x].Dibujos.Length; y++)
                    {
                        if (string.IsNullOrEmpty(partes[x].Dibujos[y]))
                        {
                            continue;
                        }
                        RenlaNor.Convertir.StringAArchivo(partes[x].Dibujos[y], archivo_aux);
                        RenlaNor.Imagen.CambiarTamaño(System.Drawing.Imaging.ImageFormat.Bmp, archivo_aux, 170, 120, false);
                        partes[x].Dibujos[y] = RenlaNor.Convertir.ArchivoAString(archivo_aux);
                    }
                }

                if (partes[x].ListaFotos != null)
                {
                    foreach (SerFoto sf in partes[x].ListaFotos)
                    {
                        if (string.IsNullOrEmpty(sf.Foto))
                        {
                            continue;
                        }
                        RenlaNor.Convertir.StringAArchivo(sf.Foto, archivo_aux);
                        RenlaNor.Imagen.CambiarTamaño(System.Drawing.Imaging.ImageFormat.Jpeg, archivo_aux, 340, 240, false);
                        sf.Foto = RenlaNor.Convertir.ArchivoAString(archivo_aux);
                    }
                }

            }
        }

        /// <summary>
        /// Same as Sincronizar(), but the result is handed back through the ref parameter.
        /// </summary>
        public void Sincronizar(ref PaqueteSincronizacion p)
        {
            p = Sincronizar();
        }

        /// <summary>
        /// Appends nuevo to mensaje on a new line. A null mensaje is treated as "". For example,
        /// ("b", "a") gives "a" + NewLine + "b", ("b", null) gives "b", and an empty nuevo returns
        /// mensaje unchanged.
        /// </summary>
        public static string AnyadeMensaje(string nuevo, string mensaje)
        {
            if (mensaje == null)
            {
                mensaje = "";
            }
            if (string.IsNullOrEmpty(nuevo))
            {
                return mensaje;
            }
            if (string.IsNullOrEmpty(mensaje))
            {
                mensaje = nuevo;
            }
            else
            {
                mensaje = mensaje + Environment.NewLine + nuevo;
            }
            return mensaje;
        }

        /// <summary>
        /// Copies the list into an array in the same order. Both a null and an empty list give
        /// null, not an empty array.
        /// </summary>
        public static SerParte[] ListaPartesToVectorPartes(IList<SerParte> l)
        {
            if (l == null)
            {
                return null;
            }
            if (l.Count == 0)
            {
                return null;
            }
            SerParte[] v = new SerParte[l.Count];
            for (int x = 0; x < l.Count; x++)
            {
                v[x] = l[x];
            }
            return v;
        }

        /// <summary>
        /// Copies the array into a list of the same order, again returning null for both a null and
        /// an empty array.
        /// </summary>
        public static List<SerParte> VectorPartesToListaPartes(SerParte[] v)
        {
            if (v == null)
            {
                return null;
            }
            if (v.Count() == 0)
            {
                return null;
            }
            List<SerParte> l = new List<SerParte>(v.Count());
            for (int x = 0; x < v.Count(); x++)
            {
                l.Add(v[x]);
            }
            return l;
        }

        /// <summary>
        /// Sets all four upload flags of the parte to 1. This moves it from the Resueltos and
        /// NoResueltos listings into the fully uploaded one that BorrarTemporales prunes. It
        /// returns false when no row has the ID.
        /// </summary>
        private bool FuerzaSubido(int id)
        {
            RenlaNor.Sentencia s = GeneraSentencia();
            string sql = "UPDATE PartesTrabajos SET subidofotos = 1, subidofirma = 1, subidoinfo = 1, subidodibujos = 1 WHERE id = @id;";
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            if (s.Ejecuta(sql) > 0)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Writes the parte's four upload flags to its row as 1 or 0. It reports OK, or
        /// Parte_No_Valido when no row has the ID, through the parte's status. A null parte or a
        /// null statement does nothing.
        /// </summary>
        private void ActualizaSubidos(SerParte p)
        {
            if (p == null)
            {
                return;
            }
            RenlaNor.Sentencia s = GeneraSentencia(p);
            if (s == null)
            {
                return;
            }
            string sql = "UPDATE PartesTrabajos SET subidofotos = @sfot, subidofirma = @sfir, subidoinfo = @sinf, subidodibujos = @sdib WHERE id = @id;";
            int aux;
            if (p.SubidoFotos)
            {
                aux = 1;
            }
            else
            {
                aux = 0;
            }
            s.AnyadirParametro("@sfot", RenlaNor.TipoParametro.Int32, aux);
            if (p.SubidoFirma)
            {
                aux = 1;
            }
            else
            {
                aux = 0;
            }
            s.AnyadirParametro("@sfir", RenlaNor.TipoParametro.Int32, aux);
            if (p.SubidoInfoParte)
            {
                aux = 1;
            }
            else
            {
                aux = 0;
            }
            s.AnyadirParametro("@sinf", RenlaNor.TipoParametro.Int32, aux);
            if (p.SubidoDibujos)
            {
                aux = 1;
            }
            else
            {
                aux = 0;
            }
            s.AnyadirParametro("@sdib", RenlaNor.TipoParametro.Int32, aux);
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, p.ID);
            if (s.Ejecuta(sql) > 0)
            {
                p.Estado = SerEstado.OK;
                p.MensajeEstado = "Estado de subidos actualizado en partes";
            }
            else
            {
                p.Estado = SerEstado.Parte_No_Valido;
                p.MensajeEstado = "Parte con ID " + Convert.ToString(p.ID) + " no existe";
            }
        }
        /// <summary>
        /// True when a PartesTrabajos row has the ID. Errors propagate to the caller.
        /// </summary>
        private bool ExisteParte(int id)
        {
            string sql = "SELECT * FROM PartesTrabajos WHERE id = @id;";
            RenlaNor.Sentencia s = GeneraSentencia();
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, id);
            return s.EjecutarSentencia(sql).Siguiente();
        }
        /// <summary>
        /// Asks the service for its version number. It returns 0 when no service can be created.
        /// </summary>
        public int GetVersionServidor()
        {
            InterfazSiniestros.Servicio s = GeneraServicioEx();
            if (s == null)
            {
                return 0;
            }
            else
            {
                return s.GetDatosVersion().Version;
            }
        }
        /// <summary>
        /// Counts the baremos of type "MO". Any error, while getting the statement or while
        /// querying, gives 0, so 0 cannot be told apart from a failure.
        /// </summary>
        public int GetNumBaremosMO()
        {
            RenlaNor.Sentencia s = null;
            try
            {
                s = GeneraSentencia();
            }
            catch
            {
                return 0;
            }
            string consulta = "SELECT count(*) AS num FROM baremos WHERE tipo = 'MO';";
            RenlaNor.Datos d;
            try
            {
                d = s.EjecutarSentencia(consulta);
                if (d.Siguiente())
                {
                    return d.GetInt32("num");
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// Counts the baremos of type "MAT", with the same handling of errors as GetNumBaremosMO.
        /// </summary>
        public int GetNumBaremosMAT()
        {
            RenlaNor.Sentencia s = null;
            try
            {
                s = GeneraSentencia();
            }
            catch { return 0; }
            string consulta = "SELECT count(*) AS num FROM baremos WHERE tipo = 'MAT';";
            RenlaNor.Datos d;
            try
            {
                d = s.EjecutarSentencia(consulta);
                if (d.Siguiente())
                {
                    return d.GetInt32("num");
                }
                else
                {
                    return 0;
                }
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Checks before a synchronization that the server answers on the configured host and port
        /// and that a login is saved. It returns the first failing status, or OK.
        /// </summary>
        public SerBase TodoOkParaSincronizar()
        {
            SerBase resultado = new SerBase();

            resultado = CompruebaConexionConServidor(GetHostServidor(), GetPuertoServidor());
            if (resultado.Estado != SerEstado.OK)
            {
                return resultado;
            }

            SerBase usu = GetUsuarioGuardado();
            // Only Error_DB and Usuario_No_Valido block the run. Any other status of the saved
            // login, such as Sin_Conexion_DB, passes as OK.
            if (usu.Estado == SerEstado.Error_DB || usu.Estado == SerEstado.Usuario_No_Valido)
            {
                resultado.Estado = usu.Estado;
                resultado.MensajeEstado = usu.MensajeEstado;
                return resultado;
            }

            resultado.Estado = SerEstado.OK;
            resultado.MensajeEstado = "";
            return resultado;
        }

        /// <summary>
        /// Writes the parte's appointment to its local row. It returns true when a row was updated.
        /// When no row has the ID, and on database errors, it ends by throwing RenlaNor.ExSQL with
        /// the underlying message.
        /// </summary>
        private bool ModificarFechaCitaDB(SerParte p)
        {
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            string sql = "UPDATE PartesTrabajos SET cita = @c WHERE id = @id;";
            s.AnyadirParametro("@c", RenlaNor.TipoParametro.DateTime, p.Cita);
            s.AnyadirParametro("@id", RenlaNor.TipoParametro.Int32, p.ID);
            try
            {
                if (s.Ejecuta(sql) > 0)
                {
                    return true;
                }
                else
                {
                    throw new RenlaNor.ExRegistroNoExiste("El parte " + p.NumeroAviso + " no existe");
                }
            }
            catch (Exception e)
            {
                throw new RenlaNor.ExSQL(e.Message);
            }
        }

        /// <summary>
        /// Changes a parte's appointment on the server with the given reason, then mirrors it
        /// locally. It returns the parte with a status, never throws, and the local change is
        /// attempted only after the server reports OK.
        /// </summary>
        public SerParte ModificarFechaCita(SerParte p, string razon)
        {
            if (p == null)
            {
                return new SerParte { Estado = SerEstado.Parte_No_Valido, MensajeEstado = "Se debe seleccionar un parte" };
            }
            // A null service ends here, returning the parte with whatever status creating the
            // service left on it.
            InterfazSiniestros.Servicio s = GeneraServicio(p);
            if (s == null)
            {
                return p;
            }
            try
            {
                // p is replaced by the server's returned parte, so the local update writes the
                // appointment as the server returned it.
                p = s.ModificaFechaCita(Variables.Usuario.ToSerUsuario(), p, razon);
                if (p.Estado == SerEstado.OK)
                {
                    try
                    {
                        this.ModificarFechaCitaDB(p);
                        p.Estado = SerEstado.OK;
                        p.MensajeEstado = "";
                        return p;
                    }
                    catch (RenlaNor.ExRegistroNoExiste er)
                    {
                        p.Estado = SerEstado.Parte_No_Valido;
                        p.MensajeEstado = er.Message;
                    }
                    catch (RenlaNor.ExSQL esql)
                    {
                        p.Estado = SerEstado.Error_DB;
                        p.MensajeEstado = esql.Message;
                    }
                    catch (RenlaNor.ExConexionDB econdb)
                    {
                        p.Estado = SerEstado.Sin_Conexion_DB;
                        p.MensajeEstado = econdb.Message;
                    }
                    catch (Exception e)
                    {
                        p.Estado = SerEstado.No_Definido;
                        p.MensajeEstado = e.Message;
                    }
                    return p;
                }
                return p;
            }
            catch (Exception e)
            {
                // An exception from the server call is reported as Error_Envio; nothing local has
                // been changed at this point.
                p.MensajeEstado = e.Message;
                p.Estado = SerEstado.Error_Envio;
                return p;
            }
        }

        /// <summary>
        /// Appends a photo by building a new array one longer and copying the old items. For
        /// example, 2 photos become an array of 3 with the new one last. A null ListaFotos becomes
        /// an array holding just f.
        /// </summary>
        private static void InsertaFotoEnParte(SerParte p, SerFoto f)
        {
            if (p.ListaFotos == null)
            {
                p.ListaFotos = new SerFoto[1];
                p.ListaFotos[0] = f;
            }
            else
            {
                SerFoto[] v = new SerFoto[p.ListaFotos.Count() + 1];
                for (int x = 0; x < p.ListaFotos.Length; x++)
                {
                    v[x] = p.ListaFotos[x];
                }
                v[p.ListaFotos.Length] = f;
                p.ListaFotos = v;
            }
        }
        /// <summary>
        /// Loads every stored photo of the parte and always assigns ListaFotos, which is an empty
        /// array when there are none. Errors propagate to the caller.
        /// </summary>
        private void CargaFotos(SerParte p)
        {
            List<SerFoto> l = null;
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            string sql = "SELECT foto, comentario, fecha, tipocli, id_perjudicado FROM Fotos WHERE ref_parte = @r;";
            s.AnyadirParametro("@r", RenlaNor.TipoParametro.Int32, p.ID);
            RenlaNor.Datos d = s.EjecutarSentencia(sql);
            l = new List<SerFoto>();
            while (d.Siguiente())
            {
                SerFoto sf = new SerFoto();
                sf.Comentario = d.GetString("comentario");
                // An empty stored comment becomes null, which undoes the null-to-"" mapping done
                // by InsertaFotos.
                if (sf.Comentario == "")
                {
                    sf.Comentario = null;
                }
                sf.Foto = d.GetString("foto");
                sf.Fecha_Hora = d.GetDateTimeNoExcepNulo("fecha");
                sf.Tipo = (SerTipoCliente)d.GetInt32("tipocli");
                sf.Perjudicado = d.GetInt32("id_perjudicado");
                l.Add(sf);
            }
            p.ListaFotos = new SerFoto[l.Count];
            for (int x = 0; x < l.Count; x++)
            {
                p.ListaFotos[x] = l[x];
            }
        }
        /// <summary>
        /// Replaces all stored photos of the parte: it deletes them, then inserts every item of
        /// ListaFotos. It reports problems through the parte's status and the return value:
        /// Sin_Conexion_DB when no statement can be made, Error_Guardando_Foto when an insert
        /// affects no row, and Error_DB on exceptions.
        /// </summary>
        private bool InsertaFotos(SerParte p)
        {
            if (p == null)
            {
                return false;
            }
            RenlaNor.Sentencia s = null;
            try
            {
                s = GeneraSentenciaEx();
            }
            catch (Exception e)
            {
                p.Estado = SerEstado.Sin_Conexion_DB;
                p.MensajeEstado = e.Message;
                return false;
            }
            string sql = "DELETE FROM Fotos WHERE ref_parte = @r;";
            string com;
            try
            {
                s.AnyadirParametro("@r", RenlaNor.TipoParametro.Int32, p.ID);
                s.Ejecuta(sql);

                if (p.ListaFotos != null)
                {
                    sql = "INSERT INTO Fotos(ref_parte, foto, comentario, fecha, tipocli, id_perjudicado) VALUES (@r, @f, @c, @fec, @tc, @per);";
                    foreach (SerFoto sf in p.ListaFotos)
                    {
                        // The comentario column is NOT NULL, so a null comment is stored as "".
                        if (sf.Comentario == null)
                        {
                            com = "";
                        }
                        else
                        {
                            com = sf.Comentario;
                        }
                        s.AnyadirParametro("@r", RenlaNor.TipoParametro.Int32, p.ID);
                        s.AnyadirParametro("@f", RenlaNor.TipoParametro.NText, sf.Foto);
                        s.AnyadirParametro("@c", RenlaNor.TipoParametro.NVarchar, com);
                        s.AnyadirParametro("@fec", RenlaNor.TipoParametro.DateTime, sf.Fecha_Hora);
                        s.AnyadirParametro("@tc", RenlaNor.TipoParametro.Int32, (int)(sf.Tipo));
                        s.AnyadirParametro("@per", RenlaNor.TipoParametro.Int32, sf.Perjudicado);
                        // The first insert that affects no row stops the loop. Photos inserted
                        // before it stay stored, and the old photos are already deleted.
                        if (s.Ejecuta(sql) < 1)
                        {
                            p.Estado = SerEstado.Error_Guardando_Foto;
                            p.MensajeEstado = "La foto '" + sf.Comentario + "' no ha podido ser insertada";
                            return false;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                p.Estado = SerEstado.Error_DB;
                p.MensajeEstado = e.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens the camera in still mode and, when a photo is taken, shrinks it, stores it as a
        /// string and appends it to the parte in memory only. It is written to the database later,
        /// by ModificarParte through InsertaFotos. If the dialog is cancelled nothing changes, and
        /// errors are reported on the parte's status.
        /// </summary>
        public void InsertaFotografia(SerParte p, Form f)
        {
            Microsoft.WindowsMobile.Forms.CameraCaptureDialog ccd = new Microsoft.WindowsMobile.Forms.CameraCaptureDialog();
            ccd.Owner = f;
            ccd.InitialDirectory = GetDirectorioDatos();
            ccd.Title = Variables.Titulo;
            // The capture is saved as aux.jpg in the data directory. The file is read back and
            // deleted below.
            ccd.DefaultFileName = "aux.jpg";
            ccd.Mode = Microsoft.WindowsMobile.Forms.CameraCaptureMode.Still;
            ccd.StillQuality = Microsoft.WindowsMobile.Forms.CameraCaptureStillQuality.Default;
            ccd.VideoTypes = Microsoft.WindowsMobile.Forms.CameraCaptureVideoTypes.All;
            try
            {
                if (ccd.ShowDialog() == DialogResult.OK)
                {
                    Cursor.Current = Cursors.WaitCursor;

                    //Comprimimos la imagen
                    RenlaNor.Imagen.CambiarTamaño(System.Drawing.Imaging.ImageFormat.Jpeg, ccd.FileName, 320, 340, false);


                    // The image was resized in place to 320 by 340 JPEG before this read, so the
                    // stored string holds the reduced file.
                    string imagen = RenlaNor.Convertir.ArchivoAString(ccd.FileName);

                    SerFoto sf = new SerFoto();
                    sf.Comentario = null;
                    sf.Foto = imagen;
                    sf.Fecha_Hora = DateTime.Now;
                    sf.Perjudicado = 0;
                    // A new photo has no comment, takes the device's current time and is linked to
                    // no perjudicado (0).
                    InsertaFotoEnParte(p, sf);

                    // The temporary capture is deleted on a best-effort basis; a failed delete is
                    // ignored.
                    if (File.Exists(ccd.FileName))
                    {
                        try
                        {
                            File.Delete(ccd.FileName);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch (Exception e)
            {
                p.Estado = SerEstado.No_Definido;
                p.MensajeEstado = e.Message;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Deletes the fully uploaded partes whose appointment is older than the configured number
        /// of days, together with their photos, drawings and perjudicados. The limit is "diasmax",
        /// or 7 days when that reads as 0.
        /// </summary>
        public void BorrarTemporales()
        {
            string consulta = "SELECT id FROM PartesTrabajos WHERE subidofotos = 1 AND subidofirma = 1 AND subidoinfo = 1 AND subidodibujos = 1 AND DATEDIFF(d, cita, '{0}{1}{2}') > @d;";
            RenlaNor.Sentencia s = GeneraSentenciaEx();
            List<int> l = new List<int>();
            int dias = this.GetNumeroDiasAntiguedad();
            if (dias == 0)
            {
                dias = 7;
            }
            s.AnyadirParametro("@d", RenlaNor.TipoParametro.Int32, dias);
            string mes;
            string dia;
            string año;
            // Builds today's date as a two-digit year, month and day. For example, month 3 becomes
            // "03", day 5 becomes "05", and only the last two digits of the year are kept.
            mes = DateTime.Now.Month.ToString();
            if (mes.Length == 1)
            {
                mes = "0" + mes;
            }
            dia = DateTime.Now.Day.ToString();
            if (dia.Length == 1)
            {
                dia = "0" + dia;
            }
            año = DateTime.Now.Year.ToString();
            año = año.Substring(2);
            // The date goes into the SQL text as a literal; only the day count is a parameter.
            // DATEDIFF(d, cita, today) > dias means that with 7 days, an appointment 8 days back
            // is deleted and one exactly 7 days back is kept.
            consulta = string.Format(consulta, año, mes, dia);
            RenlaNor.Datos d = s.EjecutarSentencia(consulta);
            while (d.Siguiente())
            {
                l.Add(d.GetInt32("id"));
            }
            // With no matching partes the method returns here, so an empty "IN ()" list is never
            // built.
            if (l.Count == 0)
            {
                return;
            }
            // Joins the IDs into one IN list, for example IDs 4 and 9 give " IN (4, 9)". The same
            // list is then used for the four DELETE statements.
            string ins;
            ins = " IN (";
            for (int x = 0; x < l.Count; x++)
            {
                ins += Convert.ToString(l[x]);
                if (x != l.Count - 1)
                {
                    ins += ", ";
                }
            }
            ins += ")";
            consulta = "DELETE FROM PartesTrabajos WHERE id" + ins + ";";
            s.Ejecuta(consulta);
            consulta = "DELETE FROM Fotos WHERE ref_parte" + ins + ";";
            s.Ejecuta(consulta);
            consulta = "DELETE FROM Dibujos WHERE ref_parte" + ins + ";";
            s.Ejecuta(consulta);
            consulta = "DELETE FROM Perjudicados WHERE ref_parte" + ins + ";";
            s.Ejecuta(consulta);
        }

        /// <summary>
        /// True when the stored date of the last baremos load equals today's short date string.
        /// Both strings come from ToShortDateString, so they match only while the date format stays
        /// the same. A missing value gives false.
        /// </summary>
        public bool BaremosActualizadoHoy()
        {
            string val = GetParametro(App.param_fec_actu_baremo);
            if (string.IsNullOrEmpty(val))
            {
                return false;
            }
            return val == DateTime.Now.ToShortDateString();
        }
    }
}
