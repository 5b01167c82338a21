using System;

namespace RenlaNor
{
    class Variables
    {

    }

    /// <summary>
    /// Lado de relleno de la función  uString.Rellena
    /// </summary>
    public enum LadoRelleno
    {
        /// <summary>
        /// Explicit values 0 and 1; Rellena only tests for Izquierda.
        /// </summary>
        Izquierda = 0,
        Derecha = 1
    }

    public enum TipoParametro
    {
        Decimal,
        String,
        Int16,
        Int32,
        Int64,
        Boolean,
        DateTime,
        ByteArray,
        NText,
        NVarchar,
    }
    
    
   
    //Tipo de Sistema Gestor de Bases de Datos
    public enum SGBDTipo
    {
        /// <summary>
        /// Si no está inicializado indica que no hay SGBD en uso
        /// </summary>
        Ninguno,

        /// <summary>
        /// Cuando se utiliza MySQL
        /// </summary>
        MySQL,

        /// <summary>
        /// Cuando se utiliza SQLServerCE
        /// </summary>
        SQLServerCe
    }
}
