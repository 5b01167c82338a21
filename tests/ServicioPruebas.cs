/*
 * Starts a local copy of the web service and builds proxies and users for tests against it. Raiz
 * is found by walking up from the test assembly's folder to the one holding Siniestros.sln. Every
 * Url call rebuilds the siniestros database from the schema plus the sample data, so each test
 * starts from the same rows. The server starts only on the first call, and its URL is cached in
 * the static field.
 */
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using PPCSiniestros1.InterfazSiniestros;

namespace Siniestros.Tests
{
    /// <summary>
    /// The web service of 001 hosted on this machine (stubs/ServidorAsmx) over the database
    /// siniestros of MariaDB, loaded with sql/esquema.sql and tests/datos/siniestros-ejemplo.sql.
    /// </summary>
    internal static class ServicioPruebas
    {
        public static readonly string Raiz = BuscaRaiz();
        private static string url;

        private static string BuscaRaiz()
        {
            string dir = Path.GetDirectoryName(typeof(ServicioPruebas).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "Siniestros.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>
        /// Reloads the sample data and gives the URL of the running service.
        /// </summary>
        public static string Url()
        {
            BaseDeDatosPruebas.Nueva("siniestros",
                File.ReadAllText(Path.Combine(Raiz, "001_InterfazSiniestros2", "sql", "esquema.sql"), Encoding.UTF8) +
                File.ReadAllText(Path.Combine(Raiz, "tests", "datos", "siniestros-ejemplo.sql"), Encoding.UTF8));
            if (url == null)
            {
                // Port 0 lets the system pick a free port. The listener is stopped to release that
                // port before the server binds to it.
                var l = new TcpListener(IPAddress.Loopback, 0);
                l.Start();
                int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
                l.Stop();
                ServidorAsmx.Servidor.Inicia(puerto, Path.Combine(Raiz, "001_InterfazSiniestros2"), "/InterfazSiniestros2");
                url = "http://127.0.0.1:" + puerto + "/InterfazSiniestros2/Servicio.asmx";
            }
            return url;
        }

        public static Servicio Proxy()
        {
            return new Servicio { Url = Url(), RequestEncoding = Encoding.UTF8 };
        }

        /// <summary>
        /// The password defaults to "clave" when none is given.
        /// </summary>
        public static SerUsuario Usuario(string usuario, string password = "clave")
        {
            return new SerUsuario { Usuario = usuario, Password = password };
        }
    }
}
