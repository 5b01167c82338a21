using System.Configuration;

namespace LanveMex.Properties
{
    /// <summary>
    /// Ajustes de la aplicación (app.config).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// URL del servicio web de licencias; Info la cambia por la de lanvemex.ini.
        /// </summary>
        [ApplicationScopedSetting]
        [SpecialSetting(SpecialSetting.WebServiceUrl)]
        [DefaultSettingValue("http://localhost:4442/InterfazLicencias/Service.asmx")]
        public string LanveMex_InterfazLicencias_Service
        {
            get { return (string)this["LanveMex_InterfazLicencias_Service"]; }
        }
    }
}
