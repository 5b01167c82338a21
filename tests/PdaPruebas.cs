using System;
using System.IO;
using PPCSiniestros1.Core;

namespace Siniestros.Tests
{
    /// <summary>
    /// The Pocket PC app with a new local database in a temporary personal folder, pointed at the
    /// hosted service with the sample data reloaded.
    /// </summary>
    internal static class PdaPruebas
    {
        public static App Nueva()
        {
            string personal = Path.Combine(Path.GetTempPath(), "pda_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(personal);
            Environment.SetEnvironmentVariable("HOME", personal);
            try { Base.DesconectaDB(); } catch (NullReferenceException) { }
            Variables.Usuario = new Usuario();
            App app = new App();
            app.CreaTablas(null);
            var url = new Uri(ServicioPruebas.Url());
            app.SetServidor(url.Host, url.Port.ToString());
            return app;
        }

        public static App ConUsuario()
        {
            App app = Nueva();
            if (!app.HacerLogin(new Usuario { Nombre = "tecnico", Password = "clave" }))
                throw new InvalidOperationException("login");
            return app;
        }

        /// <summary>
        /// Runs SQL on the service's database.
        /// </summary>
        public static void EnServidor(string sql)
        {
            using (var s = new global::RenlaNor.Sentencia(BaseDeDatosPruebas.Siniestros, global::RenlaNor.SGBDTipo.MySQL))
                s.Ejecuta(sql);
        }
    }
}
