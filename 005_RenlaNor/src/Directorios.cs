using System;
using System.IO;

namespace RenlaNor
{
    /// <summary>
    /// Carpetas de la aplicación y del usuario, sin separador final.
    /// </summary>
    public static class Directorios
    {
        public static string GetDirectorioAplicacion()
        {
            return Ruta.Aplicacion.TrimEnd(Path.DirectorySeparatorChar);
        }

        public static string GetDirectorioPersonal()
        {
            // HOME is read on each call, so a program can move its personal folder while it runs.
            string personal = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            return personal.TrimEnd(Path.DirectorySeparatorChar);
        }
    }
}
