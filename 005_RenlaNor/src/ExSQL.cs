#region

using System;

#endregion

namespace RenlaNor
{
    /// <summary>
    /// Excepción de acceso a datos. Se lanza cuando se generan errores de acceso a los datos. Como
    /// el acceso debe de ser controlado por la aplicación, estos errores presentan mensajes de
    /// control. Esta excepción supone errores de aplicación.
    /// </summary>
    public class ExSQL : Exception
    {
        /// <summary>
        /// Inicia una nueva instancia de la clase.
        /// </summary>
        public ExSQL(String mensaje)
            : base(mensaje) {}
    }
}
