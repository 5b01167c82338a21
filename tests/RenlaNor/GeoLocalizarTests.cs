/*
 * Tests the geocoder's reply parsing without the network. This class registers itself as the
 * WebRequest creator for the maps prefix. Each request records its URL in pedida and answers with
 * the text set in respuesta, and GeoLocalizar parses that as if it had come from the service.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.Utilidades
{
    /// <summary>
    /// The public geocoding service is not reachable here: its HTTP answer is replaced, the parser is not.
    /// </summary>
    public class GeoLocalizarTests : IWebRequestCreate
    {
        /// <summary>
        /// Static so Create and the nested response classes share them: Consulta sets respuesta
        /// before each call, and Create stores the requested URL.
        /// </summary>
        private static string respuesta;
        private static string pedida;
        /// <summary>
        /// RegisterPrefix returns false for a prefix already registered, so the prefix is
        /// registered once and the outcome is remembered here.
        /// </summary>
        private static bool registrado;

        public WebRequest Create(Uri uri)
        {
            pedida = uri.ToString();
            return new Peticion();
        }

        private class Peticion : WebRequest
        {
            public override WebResponse GetResponse() { return new Respuesta(); }
        }

        private class Respuesta : WebResponse
        {
            public override Stream GetResponseStream() { return new MemoryStream(Encoding.ASCII.GetBytes(respuesta)); }
        }

        private static GeoLocalizacion Consulta(string direccion, string contestacion)
        {
            if (!registrado)
                registrado = WebRequest.RegisterPrefix("http://maps.google.com/", new GeoLocalizarTests());
            respuesta = contestacion;
            return GeoLocalizar.getLatitudLongitud(direccion);
        }

        [Fact]
        public void R9_Geocodificacion()
        {
            // The canned reply is status, accuracy, latitude and longitude separated by commas.
            GeoLocalizacion g = Consulta(" Gran Via 1 Madrid ", "200,6,40.5,-3.7");
            // Leading and trailing spaces are dropped and inner spaces become '+' in the q
            // parameter.
            Assert.Equal("http://maps.google.com/maps/geo?q=Gran+Via+1+Madrid&output=csv", pedida);
            Assert.Equal(200, g.CodRespuesta);
            Assert.Equal("Precisión a nivel de calle", g.CodPrecisionStr);
            Assert.Equal(40.5m, g.Latitud);
            Assert.Equal(-3.7m, g.Longitud);
        }

        [Fact]
        public void Geocodificacion_CoordenadasIgualesEnCualquierCultura()
        {
            var cultura = System.Threading.Thread.CurrentThread.CurrentCulture;
            // es-ES uses a comma as decimal separator, so the point in 40.4168 must still parse to
            // the same decimal.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("es-ES");
            try
            {
                GeoLocalizacion g = Consulta("Madrid", "200,4,40.4168,-3.7038");
                Assert.Equal(40.4168m, g.Latitud);
                Assert.Equal(-3.7038m, g.Longitud);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void Geocodificacion_RespuestaNoReconocidaYCodigosDesconocidos()
        {
            // Status 602 and accuracy 0 give the not-found text and the unknown-accuracy text.
            GeoLocalizacion g = Consulta("x", "602,0,0.0,0.0");
            Assert.StartsWith("No se ha encontrado", g.CodRespuestaStr);
            Assert.Equal("Precisión desconocida", g.CodPrecisionStr);
            // A reply that is not comma-separated numbers leaves CodRespuesta at 0 with the
            // generic error text.
            g = Consulta("x", "<html>error</html>");
            Assert.Equal(0, g.CodRespuesta);
            Assert.Equal("Error desconocido", g.CodRespuestaStr);
            // An empty address gives an empty URL instead of a request.
            Assert.Equal("", GeoLocalizar.construirGeoURL(""));
        }
    }
}
