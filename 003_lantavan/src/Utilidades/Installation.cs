namespace lantavan.Utilidades
{
    /// <summary>
    /// The installation's choices, set and read by the wizard's pages
    /// </summary>
    public static class Installation
    {
        public static string Path { get; set; }

        public static string LicenseNumber { get; set; }

        /// <summary>
        /// 1 PGA-SOFTWARE, 2 PGA-TALLER, 3 PGA-VEHÍCULOS
        /// </summary>
        public static int Version { get; set; }

        /// <summary>
        /// 1 COMERCIAL, 2 DEMOSTRACION
        /// </summary>
        public static int Type { get; set; }
    }
}
