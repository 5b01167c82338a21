using System;
using System.Collections.Generic;

namespace RenlaNor
{
    public class uArray<T>
    {

        /// <summary>
        /// Convierte una lista en un array
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static T[] IListToArray(IList<T> lista)
        {
            //Si la lista es nula, lanzar una excepción
            if (lista == null)
                throw new NullReferenceException("Referencia nula hacia la lista a convertir");

            // An empty list gives a zero-length array; the result is a new array, so later changes
            // to the list do not affect it.
            var arr = new T[lista.Count];
            

            for (int contador = 0; contador < lista.Count; contador++)
            {
                arr[contador] = lista[contador];
            }

            
            return arr;

        }

    }
}
