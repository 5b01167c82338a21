#region

using System;
using System.Collections.Generic;
using System.ComponentModel;

#endregion

namespace RenlaNor
{
    /// <summary>
    /// Conversor de tipos admitidos en la clase.
    /// </summary>
    public class Conversor<T>
    {
        #region "IList"

        /// <summary>
        /// Convierte una lista a un array (respetando el indice anterior)
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static T[] IListToArray(IList<T> lista)
        {
            // A null list throws here, while an empty list gives an empty array.
            if (lista == null)
                throw new NullReferenceException("No existe referencia al objeto");

            // inicializamos el array
            var array = new T[lista.Count];

            for (int i = 0; i < lista.Count; i++)
            {
                array[i] = lista[i];
            }
            return array;
        }

        /// <summary>
        /// Convierte una lista a un array con una cantidad minima (respetando el indice anterior)
        /// </summary>
        /// <param name="lista"></param>
        /// <returns></returns>
        public static T[] IListToArray(IList<T> lista, Int32 cantpos)
        {
            if (lista == null)
                throw new NullReferenceException("No existe referencia al objeto");

            // inicializamos el array
            T[] array;

            // The array is at least cantpos long, and any extra slots keep default(T). For
            // example, 3 items with cantpos 5 give a length-5 array whose last two slots are
            // default. A cantpos below the count, or a negative one, is ignored.
            if (cantpos > lista.Count)
                array = new T[cantpos];
            else
                array = new T[lista.Count];

            for (int i = 0; i < lista.Count; i++)
            {
                array[i] = lista[i];
            }
            return array;
        }

        #endregion

        #region "Array"

        /// <summary>
        /// Convierte un array a una lista
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static List<T> ArrayToList(T[] array)
        {
            if (array == null)
                throw new NullReferenceException("No existe referencia al objeto");

            // The list holds a copy of the items, so later writes to the array don't reach it.
            return new List<T>(array);
        }

        /// <summary>
        /// Convierte un array a un binding list
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        public static BindingList<T> ArrayToBindingList(T[] array)
        {
            if (array == null)
                throw new NullReferenceException("No existe referencia al objeto");

            // The BindingList holds a copy of the items; its edits do not reach the array.
            return new BindingList<T>(new List<T>(array));
        }
        #endregion
    }
}
