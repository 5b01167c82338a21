#region using directives

using System;

#endregion using directives

namespace RenlaNor
{
    /// <summary>
    /// Excepción controlada de aplicación
    /// </summary>
    public class ExApp : Exception
    {
        /// <summary>
        /// This stays 0 when the one-argument constructor is used, so callers can't tell that case
        /// from an explicit code of 0.
        /// </summary>
        private Int32 cod = 0;

        /// <summary>
        /// Excepción de aplicación.
        /// Con un único parámetro: Mensaje de aviso del error producido.
        /// </summary>
        /// <param name="mensaje">Mensaje devuelto por la excepción.</param>
        public ExApp(String mensaje)
            : base(mensaje) {}

        /// <summary>
        /// Excepción de aplicación.
        /// 2 parámetros: Mensaje de aviso del error producido, el código del error. 
        /// </summary>
        /// <param name="mensaje">Mensaje de aviso del error producido.</param>
        /// <param name="coderror">Código del error producido</param>
        public ExApp(String mensaje, Int32 coderror)
            : base(mensaje)
        {
            cod = coderror;
        }

        /// <summary>
        /// Devuelve el código del error producido.
        /// </summary>
        public Int32 CodigoError
        {
            // Read-only. The code is set only at construction.
            get { return cod; }
        }
    }
}
