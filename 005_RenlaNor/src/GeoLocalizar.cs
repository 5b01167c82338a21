/*
 * Turns a free-text address into coordinates by querying a geocoding service over HTTP.
 * construirGeoURL builds a request URL that asks for CSV output. getLatitudLongitud downloads the
 * reply in one blocking request and passes it to Patrones. The four captured groups then fill a
 * GeoLocalizacion, along with Spanish descriptions of its response and precision codes. A reply
 * that does not have the four-field CSV shape yields an object with zero codes and coordinates and
 * the 'unknown' descriptions.
 */
using System;
using System.Net;
using System.IO;

namespace RenlaNor {
   public class GeoLocalizar {

      public static String construirGeoURL(String direccion) {
         // creamos la dirección que tendrá la consulta
         var cad = "";
         // An empty address skips all the building, so the method returns an empty string.
         if (direccion != "") {
            direccion = direccion.Trim();
            // Encoded for the query string, with spaces as '+'.
            direccion = Uri.EscapeDataString(direccion).Replace("%20", "+");
            // The placeholders are filled by plain text replacement. The address is already
            // escaped, so it can hold no '#' and cannot form a placeholder itself.
            cad = "http://maps.google.com/maps/geo?q=###ADDRESS###&output=###OUTPUT###";

            // asignamos la dirección encontrada
            cad = cad.Replace("###ADDRESS###", direccion);
            // elegimos el tipo de salida
            cad = cad.Replace("###OUTPUT###", "csv");
         }
         return cad;
      }

      /// <summary>
      /// Nothing here catches errors, so any exception thrown by GetResponse or while reading the
      /// reply reaches the caller.
      /// </summary>
      public static GeoLocalizacion getLatitudLongitud(String direccion) {
         // generamos la URL
         var url = construirGeoURL(direccion);
         var resultado = "";

         // Disposing the StreamReader closes the response stream, after the whole body has been
         // read into one string.
         using (var sr = new StreamReader(WebRequest.Create(url).GetResponse().GetResponseStream())) {
            resultado = sr.ReadToEnd();
         }
         var gl = new GeoLocalizacion();
         if (resultado != null) {
            
            var p = new Patrones();
            // The reply must be exactly four comma-separated fields: two unsigned integers, then
            // two decimals with a dot and an optional minus sign. For example, 200,6,40.4,-3.7
            // yields response code 200, precision 6 (street level), latitude 40.4 and longitude
            // -3.7.
            if (p.EsGeoLocalizador(resultado)) {
               // The coordinates use '.' for decimals, so they are read in the invariant culture.
               gl.CodRespuesta = Convert.ToInt32(p.Grupos[0]);
               // Grupos[0] to Grupos[3] follow the order of the groups in the pattern: response
               // code, precision, latitude, longitude.
               gl.CodPrecision = Convert.ToInt32(p.Grupos[1]);
               gl.Latitud = Convert.ToDecimal(p.Grupos[2], System.Globalization.CultureInfo.InvariantCulture);
               // Each code is then mapped to a fixed Spanish message. A response or precision code
               // outside the listed values gets the 'unknown' text, while the numeric code is kept
               // as read.
               gl.Longitud = Convert.ToDecimal(p.Grupos[3], System.Globalization.CultureInfo.InvariantCulture);

               // determinación del código de respuesta
               if (gl.CodRespuesta == 200)
                  gl.CodRespuestaStr =
                     "No se han producido errores, la dirección se analizó correctamente y se devolvió su código geográfico.";
               else if (gl.CodRespuesta == 400)
                  gl.CodRespuestaStr = "No se ha podido analizar correctamente la solicitud de ruta.";
               else if (gl.CodRespuesta == 500)
                  gl.CodRespuestaStr = "No se ha podido procesar correctamente la solicitud de ruta o de códigos geográficos, sin saberse el motivo exacto del fallo.";
               else if (gl.CodRespuesta == 601)
                  gl.CodRespuestaStr = "Falta el parámetro HTTP q o no tiene valor alguno. En las solicitudes de códigos geográficos, esto significa que se ha especificado una dirección vacía. En las solicitudes de ruta, esto significa que no se ha especificado ninguna consulta.";
               else if (gl.CodRespuesta == 602)
                  gl.CodRespuestaStr = "No se ha encontrado una ubicación geográfica que se corresponda con la dirección especificada. Esto puede deberse a que la dirección sea relativamente nueva o a que no sea correcta.";
               else if (gl.CodRespuesta == 603)
                  gl.CodRespuestaStr = "El código geográfico de la dirección indicada o de la ruta para la consulta de ruta proporcionada no puede devolverse por motivos jurídicos o contractuales.";
               else if (gl.CodRespuesta == 604)
                  gl.CodRespuestaStr = "El objeto GDirections no pudo calcular la ruta entre los puntos mencionados en la consulta. Esto suele deberse a que no hay ninguna ruta disponible entre los dos puntos o a que no tenemos datos para extraer rutas en la región en cuestión.";
               else if (gl.CodRespuesta == 610)
                  gl.CodRespuestaStr = "La clave proporcionada no es válida o no coincide con el dominio para el cual se ha indicado";
               else if (gl.CodRespuesta == 620)
                  gl.CodRespuestaStr = "La clave proporcionada ha sobrepasado el límite de solicitudes en un período de 24 horas.";
               else
                  gl.CodRespuestaStr = "Error desconocido";

               // determinación de la precisión de la geolocalización
               if (gl.CodPrecision == 1)
                  gl.CodPrecisionStr = "Precisión a nivel de país";
               else if (gl.CodPrecision == 2)
                  gl.CodPrecisionStr = "Precisión a nivel de región";
               else if (gl.CodPrecision == 3)
                  gl.CodPrecisionStr = "Precisión a nivel de subregión";
               else if (gl.CodPrecision == 4)
                  gl.CodPrecisionStr = "Precisión a nivel de ciudad o pueblo";
               else if (gl.CodPrecision == 5)
                  gl.CodPrecisionStr = "Precisión a nivel de código postal";
               else if (gl.CodPrecision == 6)
                  gl.CodPrecisionStr = "Precisión a nivel de calle";
               else if (gl.CodPrecision == 7)
                  gl.CodPrecisionStr = "Precisión a nivel de intersección";
               else if (gl.CodPrecision == 8)
                  gl.CodPrecisionStr = "Precisión a nivel de dirección";
               else
                  gl.CodPrecisionStr = "Precisión desconocida";
            }
            else {
               // Zero codes and coordinates stand for a reply whose shape did not match. The text
               // fields carry the same 'unknown' messages that the mapping uses for unlisted
               // codes.
               gl.CodPrecision = 0;
               gl.CodPrecisionStr = "Precisión desconocida";
               gl.CodRespuesta = 0;
               gl.CodRespuestaStr = "Error desconocido";
               gl.Latitud = 0M;
               gl.Longitud = 0M;
            }
         }
         else {
            gl.CodPrecision = 0;
            gl.CodPrecisionStr = "Precisión desconocida";
            gl.CodRespuesta = 0;
            gl.CodRespuestaStr = "Error desconocido";
            gl.Latitud = 0M;
            gl.Longitud = 0M;
         }
         // Unless an exception was thrown, the caller always gets a filled object; failure shows
         // in its fields, not as a null result.
         return gl;
      }
   }
}
