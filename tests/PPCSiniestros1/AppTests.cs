/*
 * Tests App's startup, server settings, login, rate loading and synchronisation. PdaPruebas gives
 * a fresh or logged-in app, and ServicioPruebas gives the address of the test service. SetServidor
 * changes where both login and the licence checks go. SinServidorTrasUnaLlamadaFallida builds an
 * app whose server has just failed, so later calls can be checked for their own no-connection
 * answers. Synchronisation is confirmed by reading the server's database through
 * RenlaNor.Sentencia.
 */
using System;
using System.IO;
using System.Linq;
using PPCSiniestros1.Core;
using PPCSiniestros1.InterfazSiniestros;
using Xunit;

namespace Siniestros.Tests.PPCSiniestros1
{
    /// <summary>
    /// App, Base and Licencia as the program joins them, against the hosted service of 001.
    /// </summary>
    public class AppTests
    {
        [Fact]
        public void P1_CreaLaBaseDeDatosLocalYLaActualiza()
        {
            App app = PdaPruebas.Nueva();
            // A new app creates the local database file and starts with no partes.
            Assert.True(File.Exists(Base.RutaBaseDeDatos()));
            Assert.Empty(app.ListadoPartes(TipoListadoParte.NoResueltos, false));
            // A stored option is changed before the upgrade so the last assertion can confirm that
            // CreaTablas keeps existing parameters.
            app.SetPedirFirma(false);
            // An upgrade run again from version 9 finds the columns it added before.
            typeof(App).GetMethod("SetParametro", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(app, new object[] { "verdb", "9" });
            var estado = new SerBase();
            // CreaTablas reports through the SerBase it receives; OK means the repeated upgrade
            // coped with the existing columns.
            app.CreaTablas(estado);
            Assert.Equal(SerEstado.OK, estado.Estado);
            Assert.False(app.GetPedirFirma());
        }

        [Fact]
        public void P2_ServidorYLicencia()
        {
            App app = PdaPruebas.Nueva();
            var url = new Uri(ServicioPruebas.Url());
            // Path, host and port are read back from the configured service URL.
            Assert.Equal(url.ToString(), app.GetRutaServidor());
            Assert.Equal("127.0.0.1", app.GetHostServidor());
            Assert.Equal(url.Port.ToString(), app.GetPuertoServidor());
            // A new app has no active licence yet.
            Assert.NotEqual(SerSituacionLicencia.OK, Licencia.Situacion);
            Assert.Equal(SerEstado.OK, app.CompruebaConexionConServidor("127.0.0.1", url.Port.ToString()).Estado);
            // Port 1 has no service, which gives Sin_Conexion_Servicio with a message naming host
            // and port.
            SerBase sin = app.CompruebaConexionConServidor("127.0.0.1", "1");
            Assert.Equal(SerEstado.Sin_Conexion_Servicio, sin.Estado);
            Assert.Equal("No existe conexión con el servidor '127.0.0.1:1'", sin.MensajeEstado);
        }

        [Fact]
        public void SetServidor_LaLicenciaYElLoginUsanElServidorNuevo()
        {
            App app = PdaPruebas.Nueva();
            var url = new Uri(ServicioPruebas.Url());
            app.SetServidor("127.0.0.1", "1");
            Assert.False(app.HacerLogin(new Usuario { Nombre = "tecnico", Password = "clave" }));
            // Login failed against port 1. Switching back sets the licence state to Inactivo and
            // lets login succeed, so SetServidor redirects both.
            app.SetServidor(url.Host, url.Port.ToString());
            Assert.Equal(SerSituacionLicencia.Inactivo, Licencia.Situacion);
            Assert.True(app.HacerLogin(new Usuario { Nombre = "tecnico", Password = "clave" }));
        }

        [Fact]
        public void P3_EntrarYSalir()
        {
            App app = PdaPruebas.Nueva();
            var malo = new Usuario { Nombre = "tecnico", Password = "mala" };
            // A failed login returns false and records the reason on the Usuario passed in.
            Assert.False(app.HacerLogin(malo));
            Assert.Equal(SerEstado.Usuario_No_Valido, malo.Estado);
            Assert.True(app.HacerLogin(new Usuario { Nombre = "tecnico", Password = "clave" }));
            // A successful login stores the user for GetUsuarioGuardado and leaves
            // ControlarHoraInicioParte switched on.
            Assert.Equal("tecnico", app.GetUsuarioGuardado().Nombre);
            Assert.True(Variables.ControlarHoraInicioParte);
            // A null user is refused, and the saved user's state becomes Usuario_No_Valido.
            Assert.False(app.HacerLogin(null));
            Assert.Equal(SerEstado.Usuario_No_Valido, app.GetUsuarioGuardado().Estado);
        }

        [Fact]
        public void P4_CargarBaremos()
        {
            App app = PdaPruebas.ConUsuario();
            Assert.Equal(SerEstado.OK, app.CargarBaremos().Estado);
            Assert.Equal(2, app.GetNumBaremosMO());
            // ListadoBaremos("MO", 1) returns both loaded entries; their names are sorted so the
            // check ignores the service's order.
            Assert.Equal(new[] { "Desatascar", "Reparar tubería" }, app.ListadoBaremos("MO", 1).Select(b => b.Nombre).OrderBy(n => n));
            // A second load straight after the first gives a warning state with its own message
            // instead of OK.
            SerBase otra = app.CargarBaremos();
            Assert.Equal(SerEstado.Advertencia_No_Necesaria_Modificacion, otra.Estado);
            Assert.Equal("No es necesario actualizar", otra.MensajeEstado);
        }

        /// <summary>
        /// A logged-in app whose server stopped answering, after a "Cambiar cita" that failed.
        /// </summary>
        private static App SinServidorTrasUnaLlamadaFallida()
        {
            App app = PdaPruebas.ConUsuario();
            app.SetServidor("127.0.0.1", "1");
            // The failed call leaves the app pointed at an address where nothing answers, which
            // both tests below start from.
            Assert.Equal(SerEstado.Sin_Conexion_Servicio, app.ModificarFechaCita(new SerParte { ID = 1 }, "razón").Estado);
            return app;
        }

        [Fact]
        public void P4_CargarBaremosSinServidorLoDice()
        {
            // CargarBaremos reports its own wording, without the host and port that Sincronizar
            // puts in its message.
            SerBase r = SinServidorTrasUnaLlamadaFallida().CargarBaremos();
            Assert.Equal(SerEstado.Sin_Conexion_Servicio, r.Estado);
            Assert.Equal("No se podido establecer conexión con el servidor", r.MensajeEstado);
        }

        [Fact]
        public void P5_SincronizarSinServidorLoDice()
        {
            PaqueteSincronizacion p = SinServidorTrasUnaLlamadaFallida().Sincronizar();
            Assert.Equal(SerEstado.Sin_Conexion_Servicio, p.Estado);
            Assert.Equal("No existe conexión con el servidor '127.0.0.1:1'", p.MensajeEstado);
        }

        [Fact]
        public void P5_SincronizarRecibeEnviaYAvisaDeDesasignados()
        {
            App app = PdaPruebas.ConUsuario();
            // Parte 2's appointment is moved to now on the server, and the first Sincronizar then
            // receives two partes.
            PdaPruebas.EnServidor("UPDATE partes SET cita = NOW() WHERE id = 2;");
            PaqueteSincronizacion p = app.Sincronizar();
            Assert.Equal(SerEstado.OK, p.Estado);
            Assert.Equal(2, p.numpartrec);

            SerParte parte = app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single(x => x.ID == 1);
            Assert.Equal("Seguros Norte/Norte Hogar", parte.Companyia);
            parte.Resolucion = "Tubería cambiada";
            parte.TipoResolucion = SerResoParte.Resuelto;
            parte.TipoInmueble = SerTipoInmueble.Vivienda;
            // Firma and Dibujos hold encoded strings that are sent as they are; the server row
            // later shows the same Firma.
            parte.Firma = "RklSTUE=";
            parte.Dibujos = new[] { "RElCMQ==", "" };
            Assert.True(app.ModificarParte(parte));
            // Reassigning parte 2 on the server to another employee makes the next Sincronizar
            // report it as desasignado.
            PdaPruebas.EnServidor("UPDATE partes SET ref_empleado = 2 WHERE id = 2;");

            p = app.Sincronizar();
            // Only the resolved parte 1 is sent, with no send errors.
            Assert.Equal(1, p.numpartenv);
            Assert.Equal(0, p.numpartenverr);
            Assert.Equal(1, Assert.Single(p.PartesParaEnvioOK).ID);
            Assert.Equal(2, Assert.Single(p.PartesDesasignados).ID);
            // The server's database is queried directly to see what synchronisation wrote.
            using (var s = new global::RenlaNor.Sentencia(BaseDeDatosPruebas.Siniestros, global::RenlaNor.SGBDTipo.MySQL))
            {
                global::RenlaNor.Datos d = s.EjecutarSentencia("SELECT resolucion, tipores, firma FROM partes WHERE id = 1;");
                Assert.True(d.Siguiente());
                Assert.Equal("Tubería cambiada", d.GetString("resolucion"));
                // SerResoParte.Resuelto is stored on the server as tipores 2.
                Assert.Equal(2, d.GetInt32("tipores"));
                Assert.Equal("RklSTUE=", d.GetString("firma"));
            }
            Assert.Contains(app.ListadoPartes(TipoListadoParte.Enviados, false), x => x.ID == 1);
        }

        [Fact]
        public void P5_UnParteRecibidoDeNuevoNoRepiteSusPerjudicados()
        {
            App app = PdaPruebas.ConUsuario();
            app.Sincronizar();
            SerParte parte = app.ListadoPartes(TipoListadoParte.NoResueltos, false)[0];
            var perjudicado = new SerPerjudicado { ID = 1 };
            // Every string property is filled with an empty string through reflection, so the
            // perjudicado has a value in each text field before being stored.
            foreach (var propiedad in typeof(SerPerjudicado).GetProperties())
                if (propiedad.PropertyType == typeof(string))
                    propiedad.SetValue(perjudicado, "");
            parte.TienePerjudicados = true;
            parte.Perjudicados = new[] { perjudicado };
            // As Sincronizar stores a parte it already holds: deleted, then inserted.
            for (int vez = 0; vez < 2; vez++)
            {
                // Deleting and inserting the same parte twice must not pile up perjudicados: after
                // reloading, exactly one remains.
                Assert.True(app.BorraParte(parte.ID));
                Assert.True(app.InsertaParte(parte));
            }
            app.CargaPerjudicados(parte);
            Assert.Single(parte.Perjudicados);
        }
    }
}
