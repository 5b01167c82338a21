using System;

namespace RenlaNor
{
    /// <summary>
    /// Se lanza cuando no existe el registro que se busca en la base de datos.
    /// </summary>
    public class ExRegistroNoExiste : Exception
    {
        public ExRegistroNoExiste(String mensaje)
            : base(mensaje) {}
    }
}
