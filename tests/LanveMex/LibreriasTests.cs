/*
 * Tests for LanveMex's support library run against live local services. The error buffer is mailed
 * to an in-process SMTP listener, and startup and ODBC entries go into the registry. Queries and
 * schema loading go through ODBC DSNs, and logs, the installed-application list, the company table
 * and the Info settings are read back after being written. Much of what these tests touch is
 * static or process-wide: the ReporteError buffer, Info settings and environment variables. Tests
 * therefore clear or restore that state in finally blocks or through LanveMexPruebas.Configura.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using LanveMex;
using LanveMex.Librerias;
using Librerias;
using Microsoft.Win32;
using Xunit;

namespace Siniestros.Tests.PanelLanveMex
{
    public class LibreriasTests
    {
        /// <summary>
        /// A one-message SMTP server on this machine's port 25 (smtp.correo.example): gives the
        /// DATA it received.
        /// </summary>
        private static Task<string> RecibeCorreo(TcpListener servidor)
        {
            // The exchange runs on a pool thread so the caller can start it and then call the
            // sender. AcceptTcpClient blocks until the sender connects, and the task's result is
            // only available once the client quits or closes the connection.
            return Task.Run(() =>
            {
                // Reader and writer share the client's stream. The writer uses CRLF line endings
                // as SMTP requires, and AutoFlush so each reply reaches the client at once;
                // otherwise the client would wait on a reply still held in the buffer.
                using (TcpClient cliente = servidor.AcceptTcpClient())
                using (var lector = new StreamReader(cliente.GetStream(), Encoding.ASCII))
                using (var escritor = new StreamWriter(cliente.GetStream(), Encoding.ASCII) { AutoFlush = true, NewLine = "\r\n" })
                {
                    var datos = new StringBuilder();
                    // The server speaks first with a 220 greeting, which the client waits for
                    // before sending its first command.
                    escritor.WriteLine("220 localhost");
                    string linea;
                    // Every command other than DATA and QUIT, such as EHLO, MAIL FROM or RCPT TO,
                    // gets a plain 250, so the client goes on without any real checks.
                    while ((linea = lector.ReadLine()) != null)
                    {
                        if (linea.StartsWith("DATA"))
                        {
                            escritor.WriteLine("354 adelante");
                            // Message lines are collected up to the lone "." that ends DATA. The
                            // terminator itself is not stored, and the other lines are kept as
                            // received.
                            while ((linea = lector.ReadLine()) != ".")
                                datos.AppendLine(linea);
                            escritor.WriteLine("250 OK");
                        }
                        else if (linea.StartsWith("QUIT"))
                        {
                            // 221 answers QUIT and the loop ends, which lets the task return the
                            // collected message body.
                            escritor.WriteLine("221 adios");
                            break;
                        }
                        else
                            escritor.WriteLine("250 OK");
                    }
                    return datos.ToString();
                }
            });
        }

        [Fact]
        public void L7_BufferDeErroresYCorreo()
        {
            // The buffer is static and shared with other tests, so it is emptied first;
            // existeError must then report false.
            ReporteError.vaciaBuffer();
            Assert.False(ReporteError.existeError());
            ReporteError.Anyade("uno");
            ReporteError.Anyade("dos");
            // muestraErrores returns the entries in the order added, each followed by
            // Environment.NewLine.
            Assert.Equal("uno" + Environment.NewLine + "dos" + Environment.NewLine, ReporteError.muestraErrores());
            // Nothing listens on local port 25 yet, so the send is expected to fail and return
            // false.
            Assert.False(ReporteError.enviaErroresA("admin@correo.example"));

            // The listener is started before the second send so that RecibeCorreo accepts the
            // connection instead of it being refused.
            var servidor = new TcpListener(IPAddress.Loopback, 25);
            servidor.Start();
            try
            {
                Task<string> correo = RecibeCorreo(servidor);
                Assert.True(ReporteError.enviaErroresA("admin@correo.example"));
                // Result waits for the listener task to finish, so the assertion sees the whole
                // DATA section, including the first buffered error.
                Assert.Contains("uno", correo.Result);
            }
            finally
            {
                servidor.Stop();
                // Emptying the buffer in finally keeps the entries out of other tests even when
                // the send or an assertion fails.
                ReporteError.vaciaBuffer();
            }
            Assert.Equal("", ReporteError.muestraErrores());
        }

        [Fact]
        public void L8_RegistroDeInicioYDeODBC()
        {
            Assert.True(EllaRo.Funciones.Registro.ponerEnInicio("LanveMexPrueba", "/opt/mi programa/lanvemex.exe"));
            // The value read back is the path wrapped in double quotes, not the path as passed. An
            // absent entry reads as an empty string, as checked after quitarDeInicio.
            Assert.Equal("\"/opt/mi programa/lanvemex.exe\"", EllaRo.Funciones.Registro.comprobarEnInicio("LanveMexPrueba"));
            Assert.True(EllaRo.Funciones.Registro.quitarDeInicio("LanveMexPrueba"));
            Assert.Equal("", EllaRo.Funciones.Registro.comprobarEnInicio("LanveMexPrueba"));

            // The driver is registered first because anyadirDSNODBC looks it up by name; the
            // NoExiste case below shows that an unknown driver makes it return false.
            Assert.True(EllaRo.Funciones.Registro.anyadirDriverODBC("DriverPrueba", "/usr/lib/driver.so", "/usr/lib/setup.so"));
            Assert.True(EllaRo.Funciones.Registro.anyadirDSNODBC("dsnprueba", "DriverPrueba", new ArrayList { new Parametro("Server", "127.0.0.1") }));
            RegistryKey dsn = Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI\\dsnprueba");
            // The DSN's Driver value holds the library path registered for DriverPrueba, not the
            // driver name. The Server Parametro becomes a value of its own under the DSN key.
            Assert.Equal("/usr/lib/driver.so", dsn.GetValue("Driver"));
            Assert.Equal("127.0.0.1", dsn.GetValue("Server"));
            // The DSN is also listed under ODBC Data Sources, mapped to its driver's name.
            Assert.Equal("DriverPrueba", Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources").GetValue("dsnprueba"));
            Assert.False(EllaRo.Funciones.Registro.anyadirDSNODBC("dsnprueba2", "NoExiste", new ArrayList()));
            // A null parameter list is refused with false rather than an exception.
            Assert.False(EllaRo.Funciones.Registro.anyadirDSNODBC("dsnprueba3", "DriverPrueba", null));
        }

        [Fact]
        public void L9_SentenciasPorODBC()
        {
            var ejecuta = new Librerias.Ejecuta("odbcpgasin");
            // The DROP lets the test run again against the same DSN; its result is not checked,
            // since the table may be absent.
            ejecuta.Query("DROP TABLE IF EXISTS odbc_prueba;");
            Assert.False(ejecuta.Query("CREATE TABLE odbc_prueba (id int(11) NOT NULL, nombre varchar(10) NULL, PRIMARY KEY (id));"));
            // The insert goes through LanveMex.Ejecuta's static Query, a different class from the
            // Librerias.Ejecuta instance above, and is expected to return true.
            Assert.True(LanveMex.Ejecuta.Query("INSERT INTO odbc_prueba VALUES (1, 'uno'), (2, 'dos');"));
            // sQuery returns a single value, which is converted here, so the two inserted rows
            // count as 2.
            Assert.Equal(2, Convert.ToInt32(ejecuta.sQuery("SELECT COUNT(*) FROM odbc_prueba;")));
            using (var r = ejecuta.rQuery("SELECT nombre FROM odbc_prueba ORDER BY id;"))
            {
                Assert.True(r.Read());
                Assert.Equal("uno", r.GetString(0));
            }
            var conexion = new Librerias.Conexion("odbcpgasin");
            BaseDeDatos bd = BaseDeDatos.cargaDB(conexion);
            System.Data.Odbc.OdbcConnection odbc = conexion.Conex;
            // The ODBC connection is captured before Dispose so the test can confirm that
            // disposing the wrapper closes it.
            conexion.Dispose();
            Assert.Equal(System.Data.ConnectionState.Closed, odbc.State);
            // cargaDB ran while the connection was open, yet its name and tables are read after
            // Dispose, so bd holds them itself.
            Assert.Equal("lanvemex_odbc", bd.Nombre);
            // Assert.Single with a predicate fails unless exactly one loaded table is called
            // odbc_prueba. The elements are untyped and need the cast.
            Tabla t = Assert.Single(bd.Tablas.ToArray(), x => ((Tabla)x).Nombre == "odbc_prueba") as Tabla;
            Assert.Equal("id", ((Campo)Assert.Single(t.PKs.ToArray())).Nombre);
            // Assert.Throws demands exactly System.Exception, not a subclass, so an unknown DSN
            // must be reported with a plain Exception.
            Assert.Throws<Exception>(() => new Librerias.Conexion("noexiste"));
        }

        [Fact]
        public void Ejecuta_SeConectaAlDSNQueRecibe()
        {
            // A separate database gives the DSN below a target whose name differs from
            // lanvemex_odbc.
            BaseDeDatosPruebas.Nueva("lanvemex_odbc2");
            string ini = Path.Combine(Path.GetTempPath(), "odbc_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(ini, "[odbcsegundo]\nDriver = MariaDB Unicode\nServer = 127.0.0.1\nPort = 3306\nUser = siniestros\nPassword = siniestros\nDatabase = lanvemex_odbc2\n");
            // ODBCINI points the ODBC driver manager at this file, so odbcsegundo is defined only
            // for this process.
            Environment.SetEnvironmentVariable("ODBCINI", ini);
            try
            {
                // SELECT DATABASE() names the database of the connection actually opened, which
                // shows that Ejecuta used the DSN passed to it.
                Assert.Equal("lanvemex_odbc2", new Librerias.Ejecuta("odbcsegundo").sQuery("SELECT DATABASE();"));
            }
            finally
            {
                // Setting the variable to null removes it, so later tests fall back to the usual
                // DSN configuration.
                Environment.SetEnvironmentVariable("ODBCINI", null);
            }
        }

        [Fact]
        public void L10_FicheroDeLog()
        {
            LanveMexPruebas.Configura();
            // InsertaLog writes through Info, apart from the Logs instance opened next, yet both
            // entries must end up in the same text.
            Info.InsertaLog("arranque");
            using (var log = new Logs())
            {
                log.Anyade("primera");
                log.Anyade("segunda");
                string texto = log.getLogs();
                // getLogs lists newer entries first: segunda, added last, appears before primera.
                Assert.True(texto.IndexOf("segunda") < texto.IndexOf("primera"));
                // Entries are written after a bracketed prefix, so the earlier entry appears as "]
                // arranque".
                Assert.Contains("] arranque", texto);
            }
        }

        [Fact]
        public void L11_ListaDeInstalados()
        {
            string archivo = Path.Combine(Path.GetTempPath(), "instalados" + Guid.NewGuid().ToString("N") + ".xml");
            var dt = new dtInstalados();
            dt.anyadeAplicacion("Siniestros", "/opt/siniestros", "PGASIN");
            dt.guardaAplicaciones(archivo);
            var leido = new dtInstalados();
            leido.cargaAplicaciones(archivo);
            Assert.Equal("/opt/siniestros", Assert.Single(leido.Select())["ruta"]);
            // Saving an empty list over the same file replaces its content rather than adding to
            // it, so loading then yields no rows.
            new dtInstalados().guardaAplicaciones(archivo);
            leido = new dtInstalados();
            leido.cargaAplicaciones(archivo);
            Assert.Empty(leido.Select());
            File.WriteAllText(archivo, "no es xml");
            // Unreadable XML surfaces as a plain Exception with a fixed message, and the same
            // dtInstalados object can be reused for the call.
            Assert.Equal("Ocurrió un error al leer el fichero de aplicaciones", Assert.Throws<Exception>(() => leido.cargaAplicaciones(archivo)).Message);
        }

        [Fact]
        public void L12_NombreYLicenciaDeLaEmpresa()
        {
            BaseDeDatosPruebas.Nueva("lanvemexempresa", "CREATE TABLE empresa (nombre varchar(50), licencia varchar(50)); INSERT INTO empresa VALUES ('Reparaciones', 'LIC-1'), ('Norte', 'LIC-2');");
            var datos = new LanveMex.Librerias.Datos("lanvemexempresa");
            // Nombre joins the rows' names, each followed by a space: "Reparaciones" + " " +
            // "Norte" + " ".
            Assert.Equal("Reparaciones Norte ", datos.Nombre);
            // Only LIC-1 comes back, the first row's licence; LIC-2 is not used.
            Assert.Equal("LIC-1", datos.Licencia);
            // The database is recreated with an empty table while the same Datos object is kept,
            // which shows both properties query the table on each read rather than at
            // construction.
            BaseDeDatosPruebas.Nueva("lanvemexempresa", "CREATE TABLE empresa (nombre varchar(50), licencia varchar(50));");
            Assert.Equal("No se ha encontrado ninguna empresa", Assert.Throws<Exception>(() => datos.Nombre).Message);
            Assert.Equal("No existe número de licencia", Assert.Throws<Exception>(() => datos.Licencia).Message);
        }

        [Fact]
        public void L13_AjustesYLicencias()
        {
            LanveMexPruebas.Configura();
            Info.PuertoLocal = 3306;
            // An unrecognised mode is not stored, so reading it back gives "normal".
            Info.ObsoletoModo = "raro";
            Assert.Equal("normal", Info.ObsoletoModo);
            Info.ObsoletoModo = "esclavo";
            Assert.Equal("esclavo", Info.ObsoletoModo);
            Info.Actualizar = true;
            Assert.True(Info.Actualizar);
            Info.MaxCopias = 7;
            Assert.Equal(7, Info.MaxCopias);
            // The connection string is assembled from the values Configura set, with pooling
            // switched on and the database taken from ObsoletoNombreDBLocal.
            Assert.Equal("Server=127.0.0.1;Uid=siniestros;Password=siniestros;Database=" + Info.ObsoletoNombreDBLocal + ";Port=3306;Pooling=True;", Info.CadenaConexionLocal);
            Assert.Equal("http://127.0.0.1:1/InterfazLicencias/Service.asmx", Info.URLServicio);

            // The licence server does not answer: no licence data, no code, no scripts.
            Assert.True(Info.getDatosLicenciaDe("ABCD-1234").EsVacio);
            // ThrowsAny accepts any exception type, so the test does not depend on how the failed
            // call is reported.
            Assert.ThrowsAny<Exception>(() => Licencia.obtenerCodigoEmpresa("ABCD-1234"));
            // With no server, running the SQL commands for an empty licence record returns false.
            Assert.False(Info.EjecutaComandosSQL("siniestros", new dtoDatosLicencia()));
        }
    }
}
