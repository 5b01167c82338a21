using System;
using System.Collections;//para poder usar los arraylist de parámetros
using LanveMex.Librerias;
namespace EllaRo.Funciones
{
    public class Registro
    {
        /// <summary>
        /// Función privada para conseguir la ruta del driver ODBC instalado en Windows, para anyadirDSNODBC
        /// </summary>
        /// <param name="nombre">Nombre clave del driver instalado</param>
        private static string getRutaDriverODBC(string nombre)
        {
            // Opened writable, but only read here. A missing driver key makes k2 null and GetValue
            // throws; anyadirDSNODBC catches that and returns false.
            Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBCINST.INI", true);
            Microsoft.Win32.RegistryKey k2 = k.OpenSubKey(nombre);
            return k2.GetValue("Driver") as string;
        }
        /// <summary>
        /// Función para añadir un origen de datos ODBC. Devuelve true si todo OK.
        /// </summary>
        /// <param name="nombredsn">Nombre con el que se añadirá el origen de datos</param>
        /// <param name="nombredriver">Nombre clave de la Clave del driver a usar</param>
        /// <param name="valores">Un paramétro de tipo Librerias.Parametro que sigue la sintaxis Parametro(Nombre, Valor)</param>
        public static bool anyadirDSNODBC(string nombredsn, string nombredriver, ArrayList valores)
        {
            // Every write goes to HKEY_LOCAL_MACHINE, which needs administrative rights. Any
            // failure, including access denied, comes back as false.
            bool devolver;
            if (valores == null)
            {
                return false;
            }
            try
            {
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI", true);
                // CreateSubKey opens the key if it already exists, so adding an existing DSN
                // overwrites its values. The driver is looked up first, so a failed lookup
                // creates no key.
                string rutadriver = getRutaDriverODBC(nombredriver);
                k = k.CreateSubKey(nombredsn);
                k.SetValue("Driver", rutadriver);
                // Every element must be a Parametro. Any other type throws InvalidCastException
                // after earlier values were written, and the method returns false.
                foreach (Parametro p in valores)
                {
                    k.SetValue(p.Nombre, p.Valor);
                }
                // The entry under "ODBC Data Sources" maps the DSN name to the driver name. This
                // listing is what makes the DSN appear.
                k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBC.INI\\ODBC Data Sources", true);
                k.SetValue(nombredsn, nombredriver);
                devolver = true;
            }
            catch
            {
                devolver = false;
            }
            return devolver;
        }
        /// <summary>
        /// Función para añadir un driver ODBC
        /// </summary>
        /// <param name="nombre">Nombre con el que se añadirá al registro</param>
        /// <param name="rutadriver">ruta absoluta del dll driver</param>
        /// <param name="rutasetup">ruta absoluta al dll _setup_ del driver</param>
        public static bool anyadirDriverODBC(string nombre, string rutadriver, string rutasetup)
        {
            try
            {
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBCINST.INI", true);
                k.CreateSubKey(nombre);
                // The return value of CreateSubKey is discarded, so the key is reopened here with
                // write access.
                Microsoft.Win32.RegistryKey k2 = k.OpenSubKey(nombre, true);
                k2.SetValue("Driver", rutadriver);
                k2.SetValue("Setup", rutasetup);
                // UsageCount is stored as a DWORD, not a string.
                k2.SetValue("UsageCount", 0, Microsoft.Win32.RegistryValueKind.DWord);
                Microsoft.Win32.RegistryKey k3 = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBCINST.INI\\ODBC Drivers", true);
                k3.SetValue(nombre, "Installed");
                return true;
            }
            catch
            {
                return false;
            }

        }
        /// <summary>
        /// Función para poner en las claves del registro, como aplicación de inicio, esta aplicación
        /// </summary>
        /// <param name="nombreClave">Nombre de la Clave</param>
        /// <param name="nombreApp">Ruta absoluta del programa</param>
        public static bool ponerEnInicio(string nombreClave, string nombreApp)
        {
            try
            {
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                // A path containing spaces is quoted so the Run entry is read as one path, e.g.
                // C:\Program Files\app.exe becomes "C:\Program Files\app.exe". A path that is
                // already quoted is left unchanged.
                if (!nombreApp.StartsWith("\"") && nombreApp.IndexOf(" ") > -1)
                {
                    nombreApp = "\"" + nombreApp + "\"";
                }
                k.SetValue(nombreClave, nombreApp);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Función que quita del registro, de las claves que se inicializan al inicio, el programa
        /// </summary>
        /// <param name="nombreClave">Nombre de la clave que se desea eliminar del registro</param>
        /// <returns>Devuelve true si todo está ok.</returns>
        public static bool quitarDeInicio(string nombreClave)
        {
            try
            {
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                // With false, a missing value is not an error and still returns true.
                k.DeleteValue(nombreClave, false);
                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Función para comprobar en el registro de las claves de inicio si el programa está en el inicio.
        /// </summary>
        /// <param name="nombreClave">Nombre de la clave que se desea comprobar</param>
        /// <returns>Si todo está ok, se devolverá la ruta absoluta del programa almacenada en la clave, sino string vacío</returns>
        public static string comprobarEnInicio(string nombreClave)
        {
            try
            {
                Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Microsoft\\Windows\\CurrentVersion\\Run", false);
                // An empty string means either no entry or a failure; callers cannot tell which.
                return k.GetValue(nombreClave, "").ToString();
            }
            catch
            {
                return "";
            }
        }
    }
}
