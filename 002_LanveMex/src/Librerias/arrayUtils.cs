/*
 * Static helpers that compare ArrayLists, either position by position or as multisets in any
 * order, and test membership. Elements are compared with Equals, except in comparaArrayPK, where
 * Campo lists are compared by lowercased Nombre.
 */
using System;
using System.Collections;

namespace Librerias{
    public class arrayUtils{
        /// <summary>
        /// True when both lists hold the same multiset of Campo.Nombre values, case ignored, in any
        /// order. Only the first element of each list is checked for type, and a non-Campo later
        /// element fails in the foreach cast. For example, names {id, id, x} against {id, x, x} gives
        /// false.
        /// </summary>
        public static bool comparaArrayPK(ArrayList uno, ArrayList dos) {
            if (uno == null || dos == null) {
                throw new Exception("No se permiten parametros nulos");
            }
            if (uno.Count != dos.Count)
                return false;

            if (uno.Count == 0)
                return true;

            if (uno[0].GetType().Name != "Campo" || dos[0].GetType().Name != "Campo") {
               throw new Exception("Se esperaba un objeto de la clase Campo");
            }

            // Names are lowercased into new lists, so the caller's lists are left untouched and b
            // can be used up.
            ArrayList a =new ArrayList(uno.Count);
            foreach (Campo camp in uno) {
                a.Add(camp.Nombre.ToLower());
            }
            ArrayList b =new ArrayList(dos.Count);
            foreach (Campo camp in dos) {
                b.Add(camp.Nombre.ToLower());
            }

            foreach(string elem in a) {
                foreach(string elem2 in b) {
                    if (elem==elem2) {
                        // Each name in a removes at most one equal entry from b, and the break
                        // leaves the inner loop right after Remove, before the changed list's
                        // enumerator is used again. Since the counts are equal, an empty b means
                        // every name matched a distinct entry.
                        b.Remove(elem2);
                        break;
                    }
                }
            }

            if (b.Count==0) return true;

            return false;
        }

        /// <summary>
        /// With ordenado true, elements must match position by position. Otherwise a copy of dos is
        /// used up as in comparaArrayPK, so {1,1,2} against {1,2,2} leaves one 2 and gives false.
        /// Equals is called on the elements of uno, so a null there throws.
        /// </summary>
        public static bool comparaArrayList(ArrayList uno, ArrayList dos, bool ordenado) {
            if (uno == null || dos == null) {
                throw new Exception("No se permiten parametros nulos");
            }
            if (uno.Count != dos.Count)
                return false;

            ArrayList copia;
            if (ordenado) {
                for(int pos=0;pos<uno.Count;pos++) {
                    if(!uno[pos].Equals(dos[pos])) return false;
                }
                return true;
            }else {
                copia = new ArrayList(dos);
                foreach(object elem in uno){
                    foreach(object elem2 in copia) {
                        if (elem.Equals(elem2)) {
                            copia.Remove(elem2);
                            break;
                        }
                    }
                }
                if (copia.Count != 0)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Linear search calling Equals on each element with item, so a null element in lista
        /// throws, while a null item simply matches nothing.
        /// </summary>
        public static bool existeElementoEn(object item, ArrayList lista) {
            foreach(object elem in lista) {
                if (elem.Equals(item)){
                    return true;
                }
            }
            return false;
        }
    }
}
