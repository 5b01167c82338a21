using System;

namespace RenlaNor {
   public class Fecha {

      /// <summary>
      /// Hours may have any number of digits, while minutes need exactly two. The pattern is not
      /// anchored, so it also matches inside longer text.
      /// </summary>
      private readonly static string regexTimeHHMM = "([0-9]+):([0-9]{2})";
      /// <summary>
      /// This pattern is tried first because the HH:MM pattern would also match the start of
      /// "10:30:15" and drop the seconds.
      /// </summary>
      private readonly static string regexTimeHHMMSS = "([0-9]+):([0-9]{2}):([0-9]{2})";
      /// <summary>
      /// K depends on DateTime.Kind: "Z" for Utc, an offset such as "+01:00" for Local, and nothing
      /// for Unspecified.
      /// </summary>
      private readonly static string formatoISO8601 = "yyyy-MM-ddTHH:mm:ssK";

      /// <summary>
      /// Convierte una fecha a un formato común
      /// </summary>
      /// <param name="fec"></param>
      /// <returns></returns>
      public static String getDateTimeToFormato(DateTime fec) {
         return getDateTimeToFormatoFecha(fec) + " " + getDateTimeToFormatoHora(fec);
      }

      /// <summary>
      /// Convierte una fecha a un formato común
      /// </summary>
      /// <param name="fec"></param>
      /// <returns></returns>
      public static string getDateTimeToFormatoFecha(DateTime fec) {
         // Month 3 and day 5 give "-03-05". The year is not padded, so years below 1000 print with
         // fewer digits.
         // añade el año
         var formato = fec.Year.ToString();
         formato += "-";
         
         // añade el mes
         if (fec.Month < 10)
            formato += "0";
         formato += fec.Month.ToString();
         formato += "-";
         // añade el día 
         if (fec.Day < 10)
            formato += "0";
         formato += fec.Day.ToString();
         return formato;
      }

      /// <summary>
      /// Convierte una fecha a formato de fecha PGA3
      /// </summary>
      /// <param name="fec"></param>
      /// <returns></returns>
      public static string getDateTimeToFormatoFechaPGA3(DateTime fec) {
         // Day/month/year order with slashes. Day and month are padded to two digits, the year is
         // not.
         var formato = "";
         // añade el día 
         if (fec.Day < 10)
            formato += "0";
         formato = formato + fec.Day.ToString() + "/";
         // añade el mes
         if (fec.Month < 10)
            formato += "0";
         formato = formato + fec.Month.ToString() + "/";
         // añade el año
         formato += fec.Year.ToString();

         return formato;
      }

      /// <summary>
      /// Convierte una fecha a hora en  formato HHMMSS
      /// </summary>
      /// <param name="fec"></param>
      /// <returns></returns>
      public static string getDateTimeToFormatoHora(DateTime fec) {
         // 24-hour clock with every part padded, so 9:05:07 becomes "09:05:07".
         var formato = "";

         // añade la hora
         if (fec.Hour < 10)
            formato += "0";
         formato += fec.Hour.ToString();
         formato += ":";

         // añade los minutos 
         if (fec.Minute < 10)
            formato += "0";
         formato += fec.Minute.ToString();
         formato += ":";

         // añade los segundos 
         if (fec.Second < 10)
            formato += "0";
         formato += fec.Second.ToString();

         return formato;
      }

      public static string getDateTimetoISO8601(DateTime f) {
         return f.ToString(Fecha.formatoISO8601);
      }

      /// <summary>
      /// Keeps the date of fecha and replaces its time. Text that can't be parsed gives midnight.
      /// Without fix, an hour above 23 or minutes or seconds above 59 make the DateTime constructor
      /// throw.
      /// </summary>
      public static DateTime buildDate(DateTime fecha, string hora, bool fix = false) {
         var time = decomposeTime(hora);

         if( fix ) {
            if (time[0] > 23) {
               time[0] = 23;
            }
            // Minutes over 59 also force the seconds to 59, so "10:75" becomes 10:59:59. An hour
            // of 30 becomes 23 with minutes untouched.
            if (time[1] > 59) {
               time[1] = 59;
               time[2] = 59;
            }
            if (time[2] > 59) {
               time[2] = 59;
            }
         }

         return new DateTime(fecha.Year, fecha.Month, fecha.Day, time[0], time[1], time[2]);
      }

      /// <summary>
      /// Returns [hours, minutes, seconds]. Missing seconds, or text that matches neither pattern,
      /// leave those parts at 0.
      /// </summary>
      public static Int32[] decomposeTime(string time) {
         var result = new int[3];
         var tmp = uRegex.getValue(time, regexTimeHHMMSS);
         if( tmp == null ) {
            tmp = uRegex.getValue(time, regexTimeHHMM);
         }
         if( tmp != null ) {
            // The groups hold digits only, but an hour string too long for Int32 throws
            // OverflowException.
            result[0] = Convert.ToInt32(tmp[0]);
            result[1] = Convert.ToInt32(tmp[1]);
            if( tmp.Count > 2) {
               result[2] = Convert.ToInt32(tmp[2]);
            }
         }
         else {
            result[0] = 0;
            result[1] = 0;
            result[2] = 0;
         }
         return result;
      }
   }
}
