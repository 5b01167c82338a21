using System;
using System.IO;
using LanveMex;

namespace Siniestros.Tests
{
    /// <summary>
    /// LanveMex's settings (lanvemex.ini beside the test host) pointed at this machine's MariaDB and
    /// at a new temporary folder for backups and logs.
    /// </summary>
    internal static class LanveMexPruebas
    {
        public static string Configura()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lanvemex_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Info.HostLocal = "127.0.0.1";
            Info.PuertoLocal = 3306;
            Info.UsuarioLocal = "siniestros";
            Info.PasswordLocal = "siniestros";
            Info.RutaBackup = dir;
            Info.ServidorServicio = "127.0.0.1:1";
            global::Librerias.ReporteError.vaciaBuffer();
            return dir;
        }
    }
}
