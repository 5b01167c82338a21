namespace PPCSiniestros1.Core
{
    /// <summary>
    /// Estado global de la aplicación.
    /// </summary>
    internal static class Variables
    {
        /// <summary>
        /// Usuario con la sesión iniciada; vacío sin sesión.
        /// </summary>
        public static Usuario Usuario = new Usuario();

        public static string Titulo = App.NombreApp;

        /// <summary>
        /// El servidor pide guardar la hora de inicio de cada parte de este usuario.
        /// </summary>
        public static bool ControlarHoraInicioParte;
    }
}
