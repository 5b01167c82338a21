/*
 * Wraps the shared base listing for the Compania type, handing back its results, in their order,
 * as a typed list.
 */
using System.Collections.Generic;
using System.Web;
using RenlaNor;

namespace InterfazSiniestros2
{
    class SerCompania : SerCompaniaBase
    {
        public SerCompania(int id, string nombre)
            : base(id, nombre)
        {
        }
        public static List<SerCompania> Listado(Sentencia s)
        {
            List<SerCompania> l = new List<SerCompania>();
            // The as cast adds a null entry for any returned item that is not a SerCompania.
            foreach (SerCompaniaBase c in SerCompaniaBase.Listado(s, SerCompaniaBase.TipoCompania.Compania))
                l.Add(c as SerCompania);

            return l;
        }
    }
}
