/*
 * Tests a string against one of four fixed regular expressions and keeps the captured groups of
 * the last tested match in Grupos. A caller tests first and then reads Grupos from the same
 * instance, as the geolocation parser does. Each call with non-empty input replaces the previous
 * groups.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace RenlaNor {
   public class Patrones {
      private List<String> grupos;

      public List<String> Grupos {
         get { return grupos; }
      }

      public bool ContienePrimerEntero(string cadena) {
         // Null or empty input returns false before matching, so Grupos keeps what the previous
         // call left, or null on a new instance.
         if (String.IsNullOrEmpty(cadena))
            return false;
         var patron = new Regex(patroncontieneprimerentero);
         var resultado = patron.Match(cadena);
         var exito = resultado.Success;
         CargaGrupos(resultado, ref grupos);
         return exito;
      }

      public bool EsHora(string hora) {
         if (String.IsNullOrEmpty(hora))
            return false;
         var patron = new Regex(patronhora);
         var resultado = patron.Match(hora);
         var exito = resultado.Success;
         CargaGrupos(resultado, ref grupos);
         return exito;
      }

      public bool EsEntero(string num) {
         if (String.IsNullOrEmpty(num))
            return false;
         var patron = new Regex(patronentero);
         var resultado = patron.Match(num);
         var exito = resultado.Success;
         CargaGrupos(resultado, ref grupos);
         return exito;
      }

      public bool EsGeoLocalizador(String geoloc) {
         if (String.IsNullOrEmpty(geoloc))
            return false;
         var patron = new Regex(patrongeolocalizador);
         var resultado = patron.Match(geoloc);
         var exito = resultado.Success;
         CargaGrupos(resultado, ref grupos);
         return exito;
      }

      /// <summary>
      /// Hours run from 0 to 23 with one or two digits and minutes need two digits, so 7:05 and
      /// 19:59 match while 24:00 and 7:5 do not.
      /// </summary>
      private static readonly String patronhora = @"^([0-1]{0,1}[0-9]|2[0-3]):([0-5][0-9])$";
      private static readonly String patronentero = @"^([0-9]+)$";
      /// <summary>
      /// Captures the first run of digits and the rest of the text: abc12de gives 12 and de.
      /// </summary>
      private static readonly String patroncontieneprimerentero = @"^\D*(\d+)(.*)$";
      private static readonly String patrongeolocalizador = @"^([0-9]+),([0-9]+),(-{0,1}[0-9]+\.[0-9]+),(-{0,1}[0-9]+\.[0-9]+)$";

      /// <summary>
      /// Copies the groups from index 1 on, leaving out group 0, which is the whole match.
      /// </summary>
      private static void CargaGrupos(Match c, ref List<String> g) {
         if (c.Groups.Count > 1) {
            g = new List<string>(c.Groups.Count - 1);
            for (int i = 1; i < c.Groups.Count; i++) {
               g.Add(c.Groups[i].Value);
            }
         }
         else
            g = new List<string>(0);
      }
   }
}
