using Microsoft.Win32;

namespace Siniestros.Tests
{
    /// <summary>
    /// The registry keys that Windows already holds and LanveMex's Registro opens, created in
    /// Mono's registry.
    /// </summary>
    internal static class RegistroPruebas
    {
        public static void CreaClavesBase()
        {
            foreach (string clave in new[] { "Software\\ODBC\\ODBCINST.INI\\ODBC Drivers", "Software\\ODBC\\ODBC.INI\\ODBC Data Sources", "Software\\Microsoft\\Windows\\CurrentVersion\\Run" })
                Registry.LocalMachine.CreateSubKey(clave).Close();
        }
    }
}
