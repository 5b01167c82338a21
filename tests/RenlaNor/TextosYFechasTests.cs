/*
 * Pins the observable behaviour of the RenlaNor string, regex, date, path, XML and list helpers
 * with independent xUnit facts that share no state. Most cases record edge behaviour: how lengths
 * past the end are clamped, how ref arguments are rewritten, how out-of-range times are adjusted,
 * and when null comes back instead of an empty result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.Utilidades
{
    public class TextosYFechasTests
    {
        [Fact]
        public void R1_AyudasDeTexto()
        {
            // The limit 8 covers the ellipsis too: five characters "Hello" plus "..." make eight.
            Assert.Equal("Hello...", uString.AbreviaCadena("Hello world", 8));
            Assert.Equal("0042", uString.Rellena("42", 4, '0', LadoRelleno.Izquierda));
            Assert.Equal("42  ", uString.Rellena("42", 4, ' ', LadoRelleno.Derecha));
            Assert.True(uString.AlgunaCadenaCoincideCon("b", "a", "b"));
            // The expected value is the first capture group, (\d+) matching "12", not the whole
            // match "ab12c3".
            Assert.Equal("12", uRegex.getValueByIndex("ab12c3", @"^\D*(\d+)(.*)$"));
            var p = new Patrones();
            Assert.True(p.EsGeoLocalizador("200,6,40.5,-3.7"));
            // Grupos holds the comma-separated parts found by the last EsGeoLocalizador call, so
            // it is read only after that check.
            Assert.Equal(new List<string> { "200", "6", "40.5", "-3.7" }, p.Grupos);
            Assert.True(p.EsHora("7:05"));
            // A one-digit hour is accepted, but hour 24 is rejected.
            Assert.False(p.EsHora("24:00"));
        }

        [Fact]
        public void CopiaYBorrar_RecortanAlFinalYCambianLaCadenaDelLlamador()
        {
            string c = "abcdef";
            // Copia returns the substring and also writes it back through ref, which is why c is
            // reset before each case.
            Assert.Equal("bc", uString.Copia(ref c, 1, 2));
            Assert.Equal("bc", c);
            c = "abcdef";
            // The length is clamped to what remains: from index 3 of six characters only "def" is
            // left.
            Assert.Equal("def", uString.Copia(ref c, 3, 10));
            c = "abcdef";
            Assert.Equal("abcdef", uString.Copia(ref c, -1, 0));
            c = "abcdef";
            // Removing 10 characters from index 4 removes only the two that exist, leaving "abcd".
            Assert.Equal("abcd", uString.Borrar(ref c, 4, 10));
            Assert.Equal("abcd", c);
            c = "abcdef";
            // A start equal to the length removes nothing, and the caller's string stays as it
            // was.
            Assert.Equal("abcdef", uString.Borrar(ref c, 6, 1));
            Assert.Equal("abcdef", c);
        }

        [Fact]
        public void R2_Fechas()
        {
            var f = new DateTime(2024, 3, 5, 9, 5, 7);
            Assert.Equal("2024-03-05 09:05:07", Fecha.getDateTimeToFormato(f));
            Assert.Equal("05/03/2024", Fecha.getDateTimeToFormatoFechaPGA3(f));
            // buildDate keeps the date of f and takes the time from the text; text that is not a
            // time gives midnight.
            Assert.Equal(new DateTime(2024, 3, 5, 10, 30, 15), Fecha.buildDate(f, "10:30:15"));
            Assert.Equal(new DateTime(2024, 3, 5, 0, 0, 0), Fecha.buildDate(f, "sin hora"));
        }

        [Fact]
        public void BuildDate_ConFixAjustaLosDesbordesYSinFixLanza()
        {
            var f = new DateTime(2024, 3, 5);
            // With the flag, minute 75 becomes 10:59:59, while hour 30 becomes 23:10:00 with its
            // minutes kept.
            Assert.Equal(new DateTime(2024, 3, 5, 10, 59, 59), Fecha.buildDate(f, "10:75", true));
            Assert.Equal(new DateTime(2024, 3, 5, 23, 10, 0), Fecha.buildDate(f, "30:10", true));
            Assert.Throws<ArgumentOutOfRangeException>(() => Fecha.buildDate(f, "10:75"));
        }

        [Fact]
        public void R3_Rutas()
        {
            // Each disallowed character, here ':' and '?', becomes the substitute, and backslashes
            // are kept.
            Assert.Equal("C_\\datos_x", Ruta.eliminarCaracteresNoPermitidos("C:\\datos?x", "_"));
            Assert.Equal(@"\\srv\datos", Ruta.eliminarSubcarpetasDeRecursoCompartido(@"\\srv\datos\a\b"));
            Assert.EndsWith("/", Ruta.IncluirDelimitador("/tmp"));
        }

        [Fact]
        public void RutaEnsamblado_CarpetaAbsolutaDelEnsamblado()
        {
            Assert.Equal(Path.GetDirectoryName(typeof(Ruta).Assembly.Location), Ruta.RutaEnsamblado(typeof(Ruta)));
        }

        [Fact]
        public void Rutas_SustitutoInvalidoYRutaQueNoEsRecursoCompartido()
        {
            // When the substitute is itself disallowed, the invalid characters are dropped
            // instead.
            Assert.Equal("C\\x", Ruta.eliminarCaracteresNoPermitidos("C:\\x", ":"));
            Assert.Null(Ruta.eliminarSubcarpetasDeRecursoCompartido(@"C:\datos\a"));
            // Assert.Throws matches the exact type, so the base Exception itself is expected.
            Assert.Throws<Exception>(() => Ruta.IncluirDelimitador(""));
        }

        [Fact]
        public void R4_ConsultasXml()
        {
            var x = new uXml("<r><a>uno</a><a><b>dos</b></a></r>");
            // The second a node yields "dos" because its value includes the text of its nested b.
            Assert.Equal(new List<string> { "uno", "dos" }, x.getValue("/r/a"));
            Assert.Equal("<b>dos</b>", x.getInnerXML("/r/a")[1]);
            Assert.Equal("dos", x.getValueByindex("/r/a", 1));
        }

        [Fact]
        public void Xml_SinNodosSeleccionadosDevuelveNulo()
        {
            var x = new uXml("<r/>");
            // An XPath that selects nothing gives null rather than an empty list.
            Assert.Null(x.getValue("/r/z"));
            Assert.Null(x.getInnerXML("/r/z"));
            Assert.Null(x.getValueByindex("/r/z"));
        }

        [Fact]
        public void R5_ListasYArrays()
        {
            var l = new List<int> { 1, 2, 3 };
            // Slots past the list's count are padded with default(int), here 0.
            Assert.Equal(new[] { 1, 2, 3, 0, 0 }, Conversor<int>.IListToArray(l, 5));
            Assert.Equal(new[] { 1, 2, 3 }, uArray<int>.IListToArray(l));
            Assert.Equal("1, 2, 3", SQL.generaCadenaIN(l));
            // An empty list gives "" with no separator.
            Assert.Equal("", SQL.generaCadenaIN(new List<int>()));
            Assert.Equal(2, Conversor<int>.ArrayToBindingList(new[] { 1, 2 }).Count);
            Assert.Throws<NullReferenceException>(() => Conversor<int>.IListToArray(null));
        }

        [Fact]
        public void ArrayToBindingList_SeEditaSobreUnaCopia()
        {
            var a = new[] { 1, 2 };
            var bl = Conversor<int>.ArrayToBindingList(a);
            bl[0] = 9;
            bl.Add(3);
            bl.RemoveAt(1);
            // Trace: [1,2] becomes [9,2], then [9,2,3], then [9,3] after RemoveAt(1), while the
            // source array keeps [1,2].
            Assert.Equal(new[] { 9, 3 }, bl);
            Assert.Equal(new[] { 1, 2 }, a);
        }
    }
}
