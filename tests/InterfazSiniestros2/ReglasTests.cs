/*
 * Checks rules of the service classes that need no SOAP call. One test reads the company,
 * subcompany, administrator, repairer and supplier listings from the shared siniestros test
 * database. The rest build objects in memory and test four things: how a SerParte builds its
 * company text and takes policy data, the cut-off time of a SerUsuario, the numeric forms of the
 * resolution and property-type values, and the XML of an Error. The expected values are the
 * contract these tests fix; changing a rule means changing them here too.
 */
using System;
using System.Linq;
using InterfazSiniestros2;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.InterfazSiniestros2
{
    public class ReglasTests
    {
        [Fact]
        public void Listado_DeCadaTipoDeCompania()
        {
            ServicioPruebas.Url();
            // Assert.Equal on sequences compares element by element in order, so these listings
            // must come back in this order as well as with these names.
            using (var s = new Sentencia(BaseDeDatosPruebas.Siniestros, SGBDTipo.MySQL))
            {
                Assert.Equal(new[] { "Seguros Norte", "Norte Hogar" }, SerCompania.Listado(s).Select(c => c.Nombre));
                Assert.Equal(new[] { "Norte Hogar" }, SerSubCompania.Listado(s).Select(c => c.Nombre));
                Assert.Equal(3, SerAdministrador.Listado(s).Single().ID);
                Assert.Equal("Reparaciones Sur", SerReparador.Listado(s).Single().Nombre);
                Assert.Equal("Suministros Este", SerProveedor.Listado(s).Single().Nombre);
            }
        }

        [Fact]
        public void SetSubCompaniaYSetPoliza_ComponenElTexto()
        {
            var p = new SerParte { Nombre = "Luis", Companyia = "" };
            // With no company set yet, the subcompany alone makes the text: "B", with no slash in
            // front.
            p.SetSubCompania(new SerSubCompania(2, "B", null));
            Assert.Equal("B", p.Companyia);
            p.SetCompania(new SerCompania(1, "A"));
            // Once a company is set, a subcompany whose name is empty still adds the separator:
            // "A" plus "/" plus "" gives "A/".
            p.SetSubCompania(new SerSubCompania(2, "", null));
            Assert.Equal("A/", p.Companyia);
            // Assert.Throws needs the exact type, so SetReparador(null) has to throw a plain
            // Exception and not a subclass.
            Assert.Throws<Exception>(() => p.SetReparador(null));

            var pol = new SerPoliza("P1", "Calle 1", "Pob", "Prov", "28001", "600", "", "", "", "Ana", "", "", "910", "", "", "", "", "");
            p.Telefono2 = "911";
            // With flags (true, false) the policy number is not copied, Telefono2 keeps "911",
            // Telefono1 stays null and the contact line "Ana:910 / 600" plus a newline is added at
            // the end of Descripcion.
            p.SetPoliza(pol, true, false);
            Assert.Equal("", p.NumeroPoliza);
            Assert.Equal("911", p.Telefono2);
            Assert.Null(p.Telefono1);
            Assert.EndsWith("Ana:910 / 600" + Environment.NewLine, p.Descripcion);
            p = new SerParte { Nombre = "Luis" };
            // With flags (false, true) the number "P1" is copied and Descripcion stays null.
            p.SetPoliza(pol, false, true);
            Assert.Equal("P1", p.NumeroPoliza);
            Assert.Null(p.Descripcion);
            // A policy whose fields are all null must throw a plain Exception.
            Assert.Throws<Exception>(() => p.SetPoliza(new SerPoliza(null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null), false, false));
        }

        [Fact]
        public void FechaDeCorte_ConYSinHora()
        {
            var dia = new DateTime(2024, 3, 5, 14, 0, 0);
            // With no HoraDeCorte the cut-off is 23:59 of the given day, and the 14:00 time of the
            // day is discarded.
            Assert.Equal(new DateTime(2024, 3, 5, 23, 59, 0), new SerUsuario().generaFechaDeCorte(dia));
            Assert.Equal(new DateTime(2024, 3, 5, 18, 30, 0), new SerUsuario { HoraDeCorte = "18:30" }.generaFechaDeCorte(dia));
            // A HoraDeCorte that is not a time must raise FormatException when the cut-off is
            // built, not when it is assigned.
            Assert.Throws<FormatException>(() => new SerUsuario { HoraDeCorte = "mañana" }.generaFechaDeCorte(dia));
        }

        [Fact]
        public void TipoResolucionYTipoInmueble_ComoNumero()
        {
            var p = new SerParte { TipoResolucionInt = 4 };
            // Worked pairs: 4 maps to RequerirAtencion, Asignado maps to 6, and 7 has no value, so
            // setting it throws.
            Assert.Equal(SerResoParte.RequerirAtencion, p.TipoResolucion);
            p.TipoResolucion = SerResoParte.Asignado;
            Assert.Equal(6, p.TipoResolucionInt);
            Assert.Throws<Exception>(() => p.TipoResolucionInt = 7);
            // An unknown property number (99) falls back to Vivienda instead of throwing, unlike
            // TipoResolucionInt; Sin_Definir maps to 3.
            p.TipoInmuebleInt = 99;
            Assert.Equal(SerTipoInmueble.Vivienda, p.TipoInmueble);
            p.TipoInmueble = SerTipoInmueble.Sin_Definir;
            Assert.Equal(3, p.TipoInmuebleInt);
        }

        [Fact]
        public void Error_GetXML()
        {
            // E_USUARIO_INCORRECTO gives code 2 with its message, and E_OK gives code 0 with an
            // empty descripcion element.
            Assert.Equal("<error><codigo>2</codigo><descripcion>El usuario o password no es correcto</descripcion></error>", new Error(Error.E_USUARIO_INCORRECTO).getXML());
            Assert.Equal("<error><codigo>0</codigo><descripcion></descripcion></error>", new Error(Error.E_OK).getXML());
            // Code 3 must fail with IndexOutOfRangeException, but only when getXML runs; the
            // constructor itself accepts it.
            Assert.Throws<IndexOutOfRangeException>(() => new Error(3).getXML());
        }
    }
}
