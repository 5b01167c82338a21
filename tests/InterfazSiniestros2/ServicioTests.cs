/*
 * Calls the hosted service over SOAP, through the Pocket PC application's generated proxy. The
 * calls run against the siniestros database, and each test checks the answer for the right user, a
 * wrong password, an unknown user ("nadie"), another kind of user ("fijo") and partes that belong
 * to someone else. All the tests share that database, and some of them change it. S4 marks parte 1
 * as received, S5 writes a resolution, drawings and a photo to parte 1, and S6 moves the
 * appointment of parte 2. So a test that reads the same rows can see what another test left.
 */
using System;
using System.Linq;
using PPCSiniestros1.InterfazSiniestros;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.InterfazSiniestros2
{
    /// <summary>
    /// Real SOAP calls to the hosted service, through the Pocket PC app's proxy.
    /// </summary>
    public class ServicioTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test gets its own proxy
        /// and user object.
        /// </summary>
        private readonly Servicio s = ServicioPruebas.Proxy();
        /// <summary>
        /// The right password is the default of ServicioPruebas.Usuario; S2 shows that the check
        /// counts upper case and trailing spaces.
        /// </summary>
        private readonly SerUsuario tecnico = ServicioPruebas.Usuario("tecnico");

        [Fact]
        public void S1_HolaHoraYVersion()
        {
            Assert.Equal("Hello World", s.HelloWorld());
            // The server clock has to be within five minutes of this machine's.
            Assert.True(Math.Abs((s.GetAhora() - DateTime.Now).TotalMinutes) < 5);
            SerVersionApp v = s.GetDatosVersion();
            Assert.Equal(SerEstado.OK, v.Estado);
            // Version 45 must be the version that the database gives for the application.
            Assert.Equal(45, v.Version);
        }

        [Fact]
        public void S2_LoginYHoraDeInicio()
        {
            Assert.True(s.ComprobarLogin(tecnico));
            Assert.False(s.ComprobarLogin(ServicioPruebas.Usuario("tecnico", "mala")));
            Assert.False(s.ComprobarLogin(ServicioPruebas.Usuario("tecnico", "CLAVE")));
            Assert.False(s.ComprobarLogin(ServicioPruebas.Usuario("tecnico", "clave ")));
            Assert.True(s.GuardarHoraDeInicioDeParte(tecnico));
            // Starting a parte's time is refused for "fijo" as well as for an unknown user,
            // although both calls are otherwise valid.
            Assert.False(s.GuardarHoraDeInicioDeParte(ServicioPruebas.Usuario("fijo")));
            Assert.False(s.GuardarHoraDeInicioDeParte(ServicioPruebas.Usuario("nadie")));
        }

        [Fact]
        public void S3_ListaDeBaremos()
        {
            // Sending the version the client already has (3) gives OK, with Sincronizar false and
            // no baremos; a null array counts as empty.
            SerListaBaremos igual = s.GetListaBaremos(tecnico, 3);
            Assert.Equal(SerEstado.OK, igual.Estado);
            Assert.False(igual.Sincronizar);
            Assert.Empty(igual.Baremos ?? new SerBaremo[0]);
            // Version 0 is older than the server's, so the whole list comes back: version 3, two
            // gremios in this order and three baremos.
            SerListaBaremos nueva = s.GetListaBaremos(tecnico, 0);
            Assert.True(nueva.Sincronizar);
            Assert.Equal(3, nueva.Version);
            Assert.Equal(new[] { "Fontanería", "Electricidad" }, nueva.Gremios.Select(g => g.Nombre));
            Assert.Equal(3, nueva.Baremos.Length);
            // A wrong password gives a list whose Estado is Usuario_No_Valido instead of an
            // exception.
            Assert.Equal(SerEstado.Usuario_No_Valido, s.GetListaBaremos(ServicioPruebas.Usuario("tecnico", "x"), 0).Estado);
        }

        [Fact]
        public void S4_RecibirYMarcarPartes()
        {
            SerParte[] partes = s.RecibirPartes(tecnico);
            // Parte 2 is due after the cut-off and parte 3 belongs to another user.
            SerParte p = Assert.Single(partes);
            // Only parte 1 is delivered. Its company text joins company and subcompany with "/",
            // and Telefono1 joins the two policy phones with "/".
            Assert.Equal(1, p.ID);
            Assert.Equal("Seguros Norte/Norte Hogar", p.Companyia);
            Assert.Equal("POL-001", p.NumeroPoliza);
            Assert.Equal("Calle Mayor 1", p.Via);
            Assert.Equal("910000001/600000001", p.Telefono1);
            Assert.Contains("Ana:910000001 / 600000001", p.Descripcion);
            Assert.Equal(SerEstado.OK, s.MarcarParteComoRecibido(tecnico, 1));
            // Once marked as received, parte 1 is no longer delivered to the same user.
            Assert.Empty(s.RecibirPartes(tecnico));
            // Marking a parte that belongs to another user gives Parte_No_Valido, and an unknown
            // user gives Usuario_No_Valido, in that order of checks for these cases.
            Assert.Equal(SerEstado.Parte_No_Valido, s.MarcarParteComoRecibido(tecnico, 3));
            Assert.Equal(SerEstado.Usuario_No_Valido, s.MarcarParteComoRecibido(ServicioPruebas.Usuario("nadie"), 1));
            // An unknown user gets an empty array, not an error.
            Assert.Empty(s.RecibirPartes(ServicioPruebas.Usuario("nadie")));
            // DescargarTodos ignores the cut-off; an administrator names the company.
            Assert.Equal("Fincas Centro", Assert.Single(s.RecibirPartes(ServicioPruebas.Usuario("fijo"))).Companyia);
        }

        [Fact]
        public void S5_EnviarYComprobarParte()
        {
            var p = new SerParte
            {
                ID = 1, Resolucion = "Tubería cambiada", TipoResolucion = SerResoParte.Resuelto, TipoInmueble = SerTipoInmueble.Local,
                Firma = "RklSTUE=", Dibujos = new[] { "RElCMQ==", "RElCMg==" },
                ListaFotos = new[] { new SerFoto { Foto = "Rk9UTw==", Comentario = "cocina", Tipo = SerTipoCliente.Perjudicado, Perjudicado = 4, Fecha_Hora = new DateTime(2024, 5, 6, 7, 8, 9) } }
            };
            // The parte sent carries only the resolution data and attachments; the service must
            // still find parte 1 by its ID and keep its other fields.
            SerParte r = s.EnviarParte(p, tecnico);
            Assert.Equal(SerEstado.OK, r.Estado);
            Assert.True(r.SubidoInfoParte);
            using (var d = new Sentencia(BaseDeDatosPruebas.Siniestros, SGBDTipo.MySQL))
            {
                // One row answers everything: two subqueries count the drawings of parte 1 and
                // fetch the comment of its photo.
                Datos fila = d.EjecutarSentencia("SELECT resolucion, tipores, tipoinm, firma, (SELECT COUNT(*) FROM dibujos WHERE ref_parte = 1) AS n, (SELECT comentario FROM fotos WHERE ref_parte = 1) AS c FROM partes WHERE id = 1;");
                Assert.True(fila.Siguiente());
                Assert.Equal("Tubería cambiada", fila.GetString("resolucion"));
                // Worked values: Resuelto is stored as 2 in tipores, and Local is stored as 2 in
                // tipoinm.
                Assert.Equal(2, fila.GetInt32("tipores"));
                Assert.Equal(2, fila.GetInt32("tipoinm"));
                Assert.Equal("RklSTUE=", fila.GetString("firma"));
                // Both strings in Dibujos become rows, so n is 2.
                Assert.Equal(2, fila.GetInt32("n"));
                Assert.Equal("cocina", fila.GetString("c"));
            }
            // Sending parte 3, which is not the technician's, is refused with Parte_No_Valido in
            // Estado.
            Assert.Equal(SerEstado.Parte_No_Valido, s.EnviarParte(new SerParte { ID = 3, TipoResolucion = SerResoParte.Resuelto }, tecnico).Estado);

            // Parte 1 still reads as Asignado even after the resolution of this test has been
            // sent.
            Assert.Equal(SerResoParte.Asignado, s.CompruebaParte(tecnico, new SerParte { ID = 1 }).TipoResolucion);
            SerParte otra = s.CompruebaParte(tecnico, new SerParte { ID = 3 });
            Assert.Equal(SerEstado.OK, otra.Estado);
            // For another user's parte, the check answers OK with Deasignado rather than an error,
            // so the device can tell the parte was taken away.
            Assert.Equal(SerResoParte.Deasignado, otra.TipoResolucion);
            Assert.Equal(SerEstado.Usuario_No_Valido, s.CompruebaParte(ServicioPruebas.Usuario("nadie"), new SerParte { ID = 1 }).Estado);
        }

        [Fact]
        public void S6_ModificarFechaDeCita()
        {
            var cita = new DateTime(2030, 1, 2, 10, 0, 0);
            // The answer echoes the new appointment and the NumeroAviso sent in.
            SerParte r = s.ModificaFechaCita(tecnico, new SerParte { ID = 2, Cita = cita, NumeroAviso = "AV-2" }, "cliente ausente");
            Assert.Equal(SerEstado.OK, r.Estado);
            Assert.Equal(cita, r.Cita);
            Assert.Equal("AV-2", r.NumeroAviso);
            Assert.Equal(SerEstado.Parte_No_Valido, s.ModificaFechaCita(tecnico, new SerParte { ID = 3, Cita = cita }, "").Estado);
            // For parte 3 the technician gets Parte_No_Valido, while "fijo" gets
            // Error_Informacion_Invalida; the two refusals are told apart by Estado.
            SerParte negado = s.ModificaFechaCita(ServicioPruebas.Usuario("fijo"), new SerParte { ID = 3, Cita = cita }, "");
            Assert.Equal(SerEstado.Error_Informacion_Invalida, negado.Estado);
        }

        [Fact]
        public void S7_LicenciaSinFilaQueda_Inactiva()
        {
            // An identification with no licence row is not an error: the answer is OK with
            // Situacion Inactivo.
            SerLicencia l = s.ValidarLicencia(new SerLicencia { Identifiacion = "00:11:22:33:44:55" });
            Assert.Equal(SerEstado.OK, l.Estado);
            Assert.Equal(SerSituacionLicencia.Inactivo, l.Situacion);
        }
    }
}
