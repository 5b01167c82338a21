namespace PPCSiniestros1.Core
{
    /// <summary>
    /// tipos de listados de partes
    /// </summary>
    enum TipoListadoParte
    {
        /// <summary>
        /// Underlying values follow declaration order from 0, so inserting a member shifts later
        /// ones.
        /// </summary>
        Resueltos,
        NoResueltos,
        Enviados
    }
}
