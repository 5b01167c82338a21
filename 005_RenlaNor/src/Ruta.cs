using System;
using System.Collections.Generic;
using System.Reflection;
using System.IO;

namespace RenlaNor {
   /// <summary>
   /// Clase que gestiona todas las rutas de la aplicación
   /// </summary>
   public static class Ruta {
      /// <summary>
      /// Propiedad de solo lectura que determina la ruta en la que se encuentra la aplicación
      /// </summary>
      public static String Aplicacion {
         get {
            // The directory of the application domain, not the current working directory.
            return AppDomain.CurrentDomain.BaseDirectory;
         }
      }

      /// <summary>
      /// Función que determina la ruta de una clase
      /// </summary>
      /// <returns></returns>
      public static String RutaEnsamblado(Type tipo) {
         return Path.GetDirectoryName(new Uri(Assembly.GetAssembly(tipo).CodeBase).LocalPath);
      }

      /// <summary>
      /// Asegura que la ruta termina con el separador de directorios
      /// </summary>
      /// <param name="ruta"></param>
      /// <returns></returns>
      public static String IncluirDelimitador(string ruta) {
         if (String.IsNullOrEmpty(ruta)) {
            throw new Exception("No se ha especificado ninguna ruta a la que incluir el delimitador final");
         }

         // en caso de ser un sistema distinto de LINUX
         if (Environment.OSVersion.Platform != PlatformID.Unix && !Directory.Exists(ruta)) {
            // The existence check runs only off Unix. On Unix a missing path still gets a
            // separator appended.
            throw new Exception(String.Format("La ruta especificada '{0}' no existe", ruta));
         }

         // assures the path is converted to a fully qualified path first
         string fullpath = Path.GetFullPath(ruta);

         // determines if the path already ends with a slash
         if (fullpath[fullpath.Length - 1] != Path.DirectorySeparatorChar) {
            // "C:\datos" becomes "C:\datos\", while a root such as "C:\" already ends with one and
            // is left as is.
            fullpath += Path.DirectorySeparatorChar;
         }

         return fullpath;
      }

      /// <summary>
      /// Salidas no permitidas en el sistema de archivos
      /// </summary>
      private static readonly String[] no_validos = { "/", ":", "?", "\"", "<", ">", "|" };

      /// <summary>
      /// Expresión regular para reemplazar las rutas a recursos compartidos
      /// </summary>
      private static readonly String regex_samba_patch = "\\\\\\\\([^\\\\]+)\\\\([^\\\\]+)";
      
      /// <summary>
      /// Elimina de una ruta los caracteres inválidos
      /// </summary>
      /// <param name="ruta">Ruta a of eliminar los caracteres inválidos</param>
      /// <param name="sustituto">Carácter con el que reemplazar</param>
      /// <returns>Una ruta válida</returns>
      public static String eliminarCaracteresNoPermitidos(String ruta, String sustituto) {
         // Backslash is not in no_validos, so Windows directory separators survive, while '/' and
         // ':' are removed.
         String nconvalid;
         
         if (!String.IsNullOrEmpty(sustituto)) {
            // The substitute is cleaned first, so it can't bring an invalid character back. A
            // substitute of ":" becomes "". The inner call ends because its own substitute is
            // empty.
            nconvalid = eliminarCaracteresNoPermitidos(sustituto, "");
         }
         else {
            nconvalid = "";
         }
         
         // A null ruta throws here.
         String salida = String.Copy(ruta);
         // realizamos la limpieza de los caracteres que no son aceptados por el SO
         foreach (String s in no_validos) {
            // The drive colon is removed too, so "C:\x" with an empty substitute becomes "C\x".
            salida = salida.Replace(s, nconvalid);
         }

         return salida;
      }

      /// <summary>
      /// Elimina las subcarpetas en una ruta de recursos compartidos (SABMA)
      /// </summary>
      /// <param name="ruta"></param>
      /// <returns></returns>
      public static String eliminarSubcarpetasDeRecursoCompartido(String ruta) {
         // Keeps only server and share: "\\srv\datos\a\b" gives "\\srv\datos". Anything that does
         // not yield exactly two groups returns null.
         List<String> grupos = uRegex.getValue(ruta, regex_samba_patch);
         String salida;
         if (grupos != null) {
            if (grupos.Count == 2) {
               salida = @"\\" + grupos[0] + @"\" + grupos[1];
            } else {
               salida = null;
            }
         } else {
            salida = null;
         }
         return salida;
      }
   }
}
