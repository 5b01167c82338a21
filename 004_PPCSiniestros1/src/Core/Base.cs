/*
 * Holds static state shared by every subclass: one cached web service proxy, one cached local
 * database statement object, and the server route stored in ruta.xml in the data folder. The
 * service getters build the proxy from GetRutaServidor and probe it with HelloWorld. They differ
 * in whether a cached proxy is probed again and whether a failure throws or is written into a
 * SerBase. The database getters open pgasin.sdf, preferring the copy beside the application over
 * the one in the data folder. SetRutaservidor writes the route that the host and port getters
 * parse back, then runs licence validation.
 */
namespace PPCSiniestros1.Core
{
    using System;
    using System.Data.SqlServerCe;
    using System.IO;
    using System.Text;
    using System.Xml;
    using PPCSiniestros1.InterfazSiniestros;
    using RenlaNor;

    internal abstract class Base
    {
        /// <summary>
        /// Subfolder of the personal directory that holds ruta.xml and the fallback pgasin.sdf; if
        /// this were empty, the personal directory itself would be used.
        /// </summary>
        private static string nom_carpeta_datos = "pgasiniestros";

        /// <summary>
        /// One statement object for the whole process, created by GeneraSentenciaEx and cleared
        /// only by DesconectaDB.
        /// </summary>
        private static Sentencia con = null;

        /// <summary>
        /// Proxy shared by every GeneraServicio variant; SetRutaservidor points it at a new route
        /// when the route changes.
        /// </summary>
        private static InterfazSiniestros.Servicio s = null;

        /// <summary>
        /// If the probe of the cached proxy fails, the proxy is discarded. If the probe of a new
        /// proxy fails, the exception reaches the caller, but s is already assigned, so the next
        /// call probes that proxy again.
        /// </summary>
        protected static InterfazSiniestros.Servicio GeneraServicio()
        {
            if (s != null)
            {
                try
                {
                    s.HelloWorld();
                }
                catch
                {
                    s = null;
                }
            }
            if (s == null)
            {
                s = new InterfazSiniestros.Servicio();
                s.Url = new App().GetRutaServidor();
                s.RequestEncoding = Encoding.UTF8;
                s.HelloWorld();
            }
            return s;
        }

        /// <summary>
        /// Uses a cached proxy without probing it; only a newly built proxy is probed, and a
        /// failure of that probe propagates.
        /// </summary>
        protected InterfazSiniestros.Servicio GeneraServicioEx()
        {
            if (s == null)
            {
                s = new InterfazSiniestros.Servicio();
                s.Url = new App().GetRutaServidor();
                s.RequestEncoding = Encoding.UTF8;
                s.HelloWorld();
            }
            return s;
        }

        /// <summary>
        /// A failed rebuild clears s, writes Sin_Conexion_Servicio and the host into estado, and
        /// returns null, so callers must test for null rather than catch.
        /// </summary>
        protected InterfazSiniestros.Servicio GeneraServicio(SerBase estado)
        {
            if (s != null)
            {
                try
                {
                    s.HelloWorld();
                }
                catch
                {
                    s = null;
                }
            }
            if (s == null)
            {
                try
                {
                    s = this.GeneraServicioEx();
                }
                catch
                {
                    s = null;
                    estado.Estado = SerEstado.Sin_Conexion_Servicio;
                    estado.MensajeEstado = "No existe conexión con el servidor " + GetHostServidor();
                }
            }
            return s;
        }

        /// <summary>
        /// The copy beside the application wins whenever it exists; otherwise the data-folder path
        /// is returned whether or not that file exists.
        /// </summary>
        protected static string CadenaConexionBaseDatos()
        {
            string datasource = RenlaNor.Directorios.GetDirectorioAplicacion() + "\\pgasin.sdf";
            FileInfo info = new FileInfo(datasource);
            if (info.Exists)
            {
                return "Data Source = " + datasource;
            }
            return "Data Source = " + RutaBaseDeDatos();
        }

        /// <summary>
        /// Always gives the data-folder path, even when CadenaConexionBaseDatos picks the copy in
        /// the application directory.
        /// </summary>
        public static string RutaBaseDeDatos()
        {
            return (GetDirectorioDatos() + "\\pgasin.sdf");
        }

        /// <summary>
        /// Checks the same two places in the same order as CadenaConexionBaseDatos, so true means
        /// that connection string names an existing file.
        /// </summary>
        protected static bool ExisteBaseDeDatos()
        {
            string datasource = RenlaNor.Directorios.GetDirectorioAplicacion() + "\\pgasin.sdf";
            FileInfo info = new FileInfo(datasource);
            if (info.Exists)
            {
                return true;
            }
            return new FileInfo(RutaBaseDeDatos()).Exists;
        }

        protected static Sentencia GeneraSentencia()
        {
            return GeneraSentenciaEx();
        }

        /// <summary>
        /// Reports any failure as Sin_Conexion_DB, with the exception's message, on e and returns
        /// null.
        /// </summary>
        protected static Sentencia GeneraSentencia(SerBase e)
        {
            try
            {
                return GeneraSentenciaEx();
            }
            catch (Exception exception)
            {
                e.Estado = SerEstado.Sin_Conexion_DB;
                e.MensajeEstado = exception.Message;
            }
            return null;
        }

        /// <summary>
        /// The connection string is chosen only when con is created, so a later change in which
        /// file exists is ignored until DesconectaDB clears con.
        /// </summary>
        protected static Sentencia GeneraSentenciaEx()
        {
            if (con == null)
            {
                try
                {
                    con = new Sentencia(CadenaConexionBaseDatos(), SGBDTipo.SQLServerCe);
                }
                catch (Exception exception)
                {
                    throw new ExConexionDB(exception.Message);
                }
            }
            return con;
        }

        public static void DesconectaDB()
        {
            con.Dispose();
            con = null;
        }

        public string GetHostServidor()
        {
            string RutaServidor = this.GetRutaServidor();
            if (RutaServidor == "")
            {
                return "";
            }
            RutaServidor = RutaServidor.Substring(7);
            int index = RutaServidor.IndexOf('/');
            RutaServidor = RutaServidor.Substring(0, index);
            index = RutaServidor.IndexOf(':');
            if (index > -1)
            {
                RutaServidor = RutaServidor.Substring(0, index);
            }
            return RutaServidor;
        }

        public string GetPuertoServidor()
        {
            string RutaServidor = this.GetRutaServidor();
            if (RutaServidor == "")
            {
                return "80";
            }
            RutaServidor = RutaServidor.Substring(7);
            string puerto = "";
            int index = RutaServidor.IndexOf('/');
            RutaServidor = RutaServidor.Substring(0, index);
            if ((index = RutaServidor.IndexOf(':')) > 0)
            {
                puerto = RutaServidor.Substring(index + 1);
                RutaServidor = RutaServidor.Substring(0, index);
            }
            else
            {
                puerto = "80";
            }
            if (puerto == "")
            {
                puerto = "80";
            }
            return puerto;
        }

        public void SetServidor(string host, string puerto)
        {
            this.SetRutaservidor(this.GeneraCadenaConexionServidorWeb(host, puerto));
        }

        /// <summary>
        /// Saves the route as a ruta element holding one url element, the shape GetRutaServidor
        /// reads. A null route throws before anything is written; an empty route is saved, but the
        /// cached proxy keeps its Url.
        /// </summary>
        public void SetRutaservidor(string ruta)
        {
            if (ruta == null)
            {
                throw new NullReferenceException("Referencia a la ruta nula");
            }
            XmlTextWriter writer = new XmlTextWriter(GetDirectorioDatos() + "\\ruta.xml", new ASCIIEncoding());
            try
            {
                writer.Formatting = Formatting.Indented;
                writer.WriteStartDocument();
                writer.WriteStartElement("ruta");
                writer.WriteElementString("url", ruta);
                writer.WriteEndElement();
                writer.WriteEndDocument();
                if ((Base.s != null) && (ruta != ""))
                {
                    Base.s.Url = ruta;
                }
            }
            finally
            {
                writer.Close();
            }
            // Once ruta.xml is closed, so that the check reads the route just saved.
            Licencia licencia = new Licencia();
            try
            {
                // A failed service call inside ValidaLicencia has already set Licencia.Situacion
                // to SinConexion; the exception is dropped so that it does not fail the route
                // change.
                licencia.ValidaLicencia();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Takes the first url of the last ruta element. With no ruta.xml it returns an empty
        /// string, which the host and port getters read as no server set.
        /// </summary>
        public string GetRutaServidor()
        {
            if (System.IO.File.Exists(GetDirectorioDatos() + "\\ruta.xml"))
            {
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                // Read as text: Load(path) would turn the path into a URI, and its backslashes into folders.
                document.LoadXml(File.ReadAllText(GetDirectorioDatos() + "\\ruta.xml"));
                XmlNodeList urls = null;
                foreach (XmlElement ruta in document.GetElementsByTagName("ruta"))
                {
                    urls = ruta.GetElementsByTagName("url");
                }
                return urls[0].InnerText;
            }
            return "";
        }

        /// <summary>
        /// Probes a throwaway proxy and leaves the cached proxy and ruta.xml untouched. The failure
        /// message adds the port unless it is empty or 80: srv with 8080 gives 'srv:8080', and srv
        /// with 80 gives 'srv'.
        /// </summary>
        public SerBase CompruebaConexionConServidor(string host, string puerto)
        {
            SerBase estado = new SerBase();
            try
            {
                new InterfazSiniestros.Servicio { Url = this.GeneraCadenaConexionServidorWeb(host, puerto), RequestEncoding = Encoding.UTF8 }.HelloWorld();
                estado.Estado = SerEstado.OK;
                estado.MensajeEstado = "";
                return estado;
            }
            catch (Exception)
            {
                estado.Estado = SerEstado.Sin_Conexion_Servicio;
                estado.MensajeEstado = "No existe conexión con el servidor '" + host;
                if (!string.IsNullOrEmpty(puerto) && (puerto != "80"))
                {
                    estado.MensajeEstado = estado.MensajeEstado + ":" + puerto;
                }
                estado.MensajeEstado = estado.MensajeEstado + "'";
            }
            return estado;
        }

        public string GeneraCadenaConexionServidorWeb(string host, string puerto)
        {
            string url = "http://" + host;
            if (!string.IsNullOrEmpty(puerto))
            {
                url = url + ":" + puerto;
            }
            return (url + "/InterfazSiniestros2/Servicio.asmx");
        }

        /// <summary>
        /// The result ends in a backslash. The subfolder is created on demand; if creating it
        /// throws, the personal directory is used instead.
        /// </summary>
        protected static string GetDirectorioDatos()
        {
            string directorioPersonal = RenlaNor.Directorios.GetDirectorioPersonal() + "\\";
            if (nom_carpeta_datos != "")
            {
                directorioPersonal = directorioPersonal + nom_carpeta_datos + "\\";
                if (!Directory.Exists(directorioPersonal))
                {
                    try
                    {
                        Directory.CreateDirectory(directorioPersonal);
                    }
                    catch
                    {
                        directorioPersonal = RenlaNor.Directorios.GetDirectorioPersonal() + "\\";
                    }
                }
            }
            return directorioPersonal;
        }
    }
}
