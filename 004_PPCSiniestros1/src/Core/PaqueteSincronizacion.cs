/*
 * Result of one synchronization: error text, counts of parts sent and received with their error
 * counts, and three lists of parts.
 */
using System.ComponentModel;
using PPCSiniestros1.InterfazSiniestros;

namespace PPCSiniestros1.Core
{
    /// <summary>
    /// Resultado de una sincronización con el servidor.
    /// </summary>
    internal class PaqueteSincronizacion : SerBase
    {
        public string Errores { get; set; }
        public int numpartenv { get; set; }
        public int numpartenverr { get; set; }
        public int numpartrec { get; set; }
        public int numpartrecerr { get; set; }
        public BindingList<SerParte> PartesDesasignados { get; set; }
        public BindingList<SerParte> PartesParaEnvioOK { get; set; }
        public BindingList<SerParte> PartesRecibidosOK { get; set; }

        /// <summary>
        /// Only PartesDesasignados is created here, so PartesParaEnvioOK and PartesRecibidosOK stay
        /// null until assigned.
        /// </summary>
        public PaqueteSincronizacion()
        {
            PartesDesasignados = new BindingList<SerParte>();
        }
    }
}
