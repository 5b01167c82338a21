/*
 * Wraps the shared base listing for the Reparador type, handing back its results, in their order,
 * as a typed list.
 */
using System.Collections.Generic;
using System.Web;
using RenlaNor;

namespace InterfazSiniestros2
{
    class SerReparador : SerCompaniaBase
    {
        public SerReparador(int id, string nombre)
            : base(id, nombre)
        {
        }
        public static List<SerReparador> Listado(Sentencia s)
        {
            List<SerReparador> l = new List<SerReparador>();
            // The as cast adds a null entry for any returned item that is not a SerReparador.
            foreach (SerCompaniaBase c in SerCompaniaBase.Listado(s, SerCompaniaBase.TipoCompania.Reparador))
                l.Add(c as SerReparador);

            return l;
        }
    }
}
