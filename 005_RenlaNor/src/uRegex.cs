using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace RenlaNor
{
    public static class uRegex
    {

        /// <summary>
        /// Obtiene la lista de resultados al ejecuatr la expresión <typeparam name="pattern"/>
        /// </summary>
        /// <param name="texto"></param>
        /// <param name="patron"></param>
        /// <returns></returns>
        public static List<string> getValue(string texto, string patron)
        {
            // Only the first match is read; later matches in the text are ignored.
            Match result = Regex.Match(texto, patron);

            if (result.Success)
            {
                var lista = new List<string>(result.Groups.Count);

                //Grupo cero es la captura de toda la expresion, por tanto, empezamos en 1
                for (int i = 1;i<result.Groups.Count;i++)
                {
                    // A group that took no part in the match adds an empty string, keeping
                    // positions aligned with group numbers.
                    lista.Add(result.Groups[i].Value);
                }

                return lista;
            }
            else
            {
               
                // Null rather than an empty list when nothing matches, so callers must check
                // before indexing.
                return null;
            }
        }


        /// <summary>
        /// Obtiene el valor por index
        /// </summary>
        /// <param name="texto"></param>
        /// <param name="pattern"></param>
        /// <param name="pos">Posiciòn index.</param>
        /// <returns></returns>
        public static string getValueByIndex(string texto, string pattern,int pos =0)
        {
            // Returns "" both when nothing matches and when pos is beyond the captured groups.
            var lista = getValue(texto, pattern);
            if (lista != null)
            {
                if (pos < lista.Count)
                    return lista[pos];
                else
                    return "";
            }
            else
                return "";
        }
    }
}
