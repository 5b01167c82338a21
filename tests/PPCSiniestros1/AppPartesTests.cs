/*
 * Tests how App lists, resolves, sends and purges the partes kept on the device, and how it stores
 * its options. PdaPruebas supplies a new or logged-in app and changes data on the server. Partes
 * move between the NoResueltos, Resueltos and Enviados listings as Resuelve marks them resolved
 * and Sincronizar sends them. Settings such as the maximum per send and the age in days change
 * what those listings and BorrarTemporales return.
 */
using System;
using System.Linq;
using PPCSiniestros1.Core;
using PPCSiniestros1.InterfazSiniestros;
using Xunit;

namespace Siniestros.Tests.PPCSiniestros1
{
    public class AppPartesTests
    {
        private static SerParte Resuelve(App app, int id)
        {
            // Single throws unless exactly one unresolved parte has this ID, so a parte already
            // resolved cannot go through this helper twice.
            SerParte parte = app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single(x => x.ID == id);
            parte.Resolucion = "Hecho";
            parte.TipoResolucion = SerResoParte.Resuelto;
            Assert.True(app.ModificarParte(parte));
            return parte;
        }

        [Fact]
        public void P6_ListadosDePartesPorTipo()
        {
            App app = PdaPruebas.ConUsuario();
            // Parte 2's appointment is moved to now on the server before the first Sincronizar,
            // after which both partes appear unresolved, in ID order.
            PdaPruebas.EnServidor("UPDATE partes SET cita = NOW() WHERE id = 2;");
            app.Sincronizar();
            Assert.Equal(new[] { 1, 2 }, app.ListadoPartes(TipoListadoParte.NoResueltos, false).Select(x => x.ID));
            Resuelve(app, 1);
            Resuelve(app, 2);
            Assert.Empty(app.ListadoPartes(TipoListadoParte.NoResueltos, false));
            Assert.Equal(2, app.ListadoPartes(TipoListadoParte.Resueltos, false).Count);
            // With at most one parte per send, the Resueltos listing is capped to one entry, ID 1,
            // and the next Sincronizar sends only that one.
            app.SetNumeroMaximoDePartesPorEnvio(1);
            Assert.Equal(1, Assert.Single(app.ListadoPartes(TipoListadoParte.Resueltos, false)).ID);
            Assert.Empty(app.ListadoPartes(TipoListadoParte.Enviados, false));
            app.Sincronizar();
            Assert.Equal(1, Assert.Single(app.ListadoPartes(TipoListadoParte.Enviados, true)).ID);
        }

        [Fact]
        public void P8_CambiarCitaPermitidoYNegado()
        {
            App app = PdaPruebas.ConUsuario();
            app.Sincronizar();
            SerParte parte = app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single();
            var cita = new DateTime(2030, 5, 6, 9, 30, 0);
            parte.Cita = cita;
            // The change is accepted with a reason and stored locally, as the next line reads it
            // back.
            Assert.Equal(SerEstado.OK, app.ModificarFechaCita(parte, "cliente ausente").Estado);
            Assert.Equal(cita, app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single().Cita);
            // A null parte is answered with Parte_No_Valido rather than an exception.
            Assert.Equal(SerEstado.Parte_No_Valido, app.ModificarFechaCita(null, "").Estado);

            // Logging in as another user and synchronising brings parte 3 into the local list.
            Assert.True(app.HacerLogin(new Usuario { Nombre = "fijo", Password = "clave" }));
            app.Sincronizar();
            SerParte ajeno = app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single(x => x.ID == 3);
            DateTime antes = ajeno.Cita;
            ajeno.Cita = cita;
            SerParte r = app.ModificarFechaCita(ajeno, "");
            // The change to parte 3 is refused with Error_Informacion_Invalida, and the local copy
            // keeps its old appointment, so a refused change leaves local data as it was.
            Assert.Equal(SerEstado.Error_Informacion_Invalida, r.Estado);
            Assert.Equal(antes, app.ListadoPartes(TipoListadoParte.NoResueltos, false).Single(x => x.ID == 3).Cita);
        }

        [Fact]
        public void P9_OpcionesGuardadas()
        {
            App app = PdaPruebas.Nueva();
            // A new app starts from defaults: a signature is requested and drawings are not
            // reduced.
            Assert.True(app.GetPedirFirma());
            Assert.False(app.GetReducirDibujos());
            app.SetPedirFirma(false);
            app.SetReducirDibujos(true);
            app.SetNumeroMaximoDePartesPorEnvio(5);
            app.SetNumeroDiasAntiguedad(10);
            app.SetTiempoAutoSincronizar(15);
            // A new App reads the options back, so they are persisted rather than held in the
            // first instance.
            app = new App();
            Assert.False(app.GetPedirFirma());
            Assert.True(app.GetReducirDibujos());
            Assert.Equal(5, app.GetNumeroMaximoDePartesPorEnvio());
            Assert.Equal(10, app.GetNumeroDiasAntiguedad());
            Assert.Equal(15, app.GetTiempoAutoSincronizar());
        }

        [Fact]
        public void P10_BorrarSoloLosEnviadosAntiguos()
        {
            App app = PdaPruebas.ConUsuario();
            app.SetNumeroDiasAntiguedad(7);
            // With a 7-day limit, parte 11 (sent, 10 days old) is removed. Parte 12 (sent, 1 day
            // old) stays because it is recent, and parte 13 (10 days old, not sent) stays because
            // it was never sent.
            foreach (var (id, dias, enviado) in new[] { (11, 10, true), (12, 1, true), (13, 10, false) })
            {
                var p = new SerParte { ID = id, Cita = DateTime.Now.AddDays(-dias), Nombre = "", Via = "", Numero = "", Piso = "", Descripcion = "", Provincia = "", Poblacion = "",
                    CodigoPostal = "", Telefono1 = "", Telefono2 = "", Telefono3 = "", Companyia = "", NumeroPoliza = "", NumeroExpediente = "", NumeroAviso = "", Resolucion = "",
                    Perjudicados = new SerPerjudicado[0], TipoResolucion = SerResoParte.Ninguna };
                Assert.True(app.InsertaParte(p));
                // All four upload flags are set together from enviado, and saving with
                // ModificarParte then records the parte as sent or not.
                p.SubidoFotos = p.SubidoFirma = p.SubidoInfoParte = p.SubidoDibujos = enviado;
                p.Firma = "";
                Assert.True(app.ModificarParte(p));
            }
            app.BorrarTemporales();
            Assert.Equal(new[] { 12 }, app.ListadoPartes(TipoListadoParte.Enviados, true).Select(x => x.ID));
            Assert.Equal(new[] { 13 }, app.ListadoPartes(TipoListadoParte.NoResueltos, true).Select(x => x.ID));
        }

        [Fact]
        public void P11_Cifras()
        {
            App app = PdaPruebas.ConUsuario();
            // The test service reports server version 45.
            Assert.Equal(45, app.GetVersionServidor());
            // Before CargarBaremos the rate lists count as not updated today. Loading them sets
            // that flag and brings in 2 MO entries and 1 MAT entry.
            Assert.False(app.BaremosActualizadoHoy());
            app.CargarBaremos();
            Assert.Equal(2, app.GetNumBaremosMO());
            Assert.Equal(1, app.GetNumBaremosMAT());
            Assert.True(app.BaremosActualizadoHoy());
        }
    }
}
