/*
 * Builds the comma-separated integer list used inside an SQL IN clause; null or empty input yields
 * an empty string.
 */
using System.Collections.Generic;

namespace RenlaNor
{
    public class SQL
    {
        public static string generaCadenaIN(IList<int> lista)
        {
            string resultado = "";
            if (lista != null && lista.Count > 0)
            {
                for (int i = 0; i < lista.Count; i++)
                {
                    resultado += lista[i].ToString();
                    // No separator follows the last item, so [3, 7] gives "3, 7".
                    if (i < lista.Count - 1)
                    {
                        resultado += ", ";
                    }
                }
            }

            return resultado;
        }
    }
}
