/*
 * Wraps the shared base listing for the Administrador type, handing back its results, in their
 * order, as a typed list.
 */
using System.Collections.Generic;
using System.Web;

namespace InterfazSiniestros2
{
    class SerAdministrador : SerCompaniaBase
    {
        public SerAdministrador(int id, string nombre)
            : base(id, nombre)
        {
        }
        public static List<SerAdministrador> Listado(RenlaNor.Sentencia s)
        {
            List<SerAdministrador> l = new List<SerAdministrador>();
            // The as cast adds a null entry for any returned item that is not a SerAdministrador.
            foreach (SerCompaniaBase c in SerCompaniaBase.Listado(s, SerCompaniaBase.TipoCompania.Administrador))
                l.Add(c as SerAdministrador);

            return l;
        }
    }
}
