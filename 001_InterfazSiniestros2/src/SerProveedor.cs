/*
 * Wraps the shared base listing for the Proveedor type, handing back its results, in their order,
 * as a typed list.
 */
using System.Collections.Generic;
using System.Web;
using RenlaNor;

namespace InterfazSiniestros2
{
    class SerProveedor : SerCompaniaBase
    {
        public SerProveedor(int id, string nombre)
            : base(id, nombre)
        {
        }
        public static List<SerProveedor> Listado(Sentencia s)
        {
            List<SerProveedor> l = new List<SerProveedor>();
            // The as cast adds a null entry for any returned item that is not a SerProveedor.
            foreach (SerCompaniaBase c in SerCompaniaBase.Listado(s, SerCompaniaBase.TipoCompania.Proveedor))
                l.Add(c as SerProveedor);

            return l;
        }
    }
}
