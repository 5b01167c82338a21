using System;
using System.Collections.Generic;

namespace RenlaNor
{
    public class uString
    {
        public static bool AlgunaCadenaCoincideCon(string cadena, params string[] lista)
        {


            if (cadena == null)
                return false;

            for (int i = 0; i < lista.Length; i++)
            {
                // Ordinal, case-sensitive comparison; an empty list gives false.
                if (cadena.Equals(lista[i]))
                    return true;
            }
            
            return false;
        }

        /// <summary>
        /// Abrevia cadena
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="numcaracteres"></param>
        /// <returns></returns>
        public static string AbreviaCadena(string cadena, int numcaracteres)
        {

            if (cadena == null || cadena == "")
                return "";
            // Result is exactly numcaracteres long including the "...": "Hello world" with 8 gives
            // "Hello...".
            if (cadena.Length <= numcaracteres)
                return cadena;


            return uString.Copia(ref cadena, 0, numcaracteres - 3) + "...";
        }

        /// <summary>
        /// Copia una cadena de caracteres.
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="pos_inicial"></param>
        /// <param name="num_caracteres"></param>
        /// <returns></returns>
        public static string Copia(ref string cadena, int pos_inicial, int num_caracteres)
         {
            // Both Copia and Borrar overwrite the caller's string through ref, and also return it.
            if (String.IsNullOrEmpty(cadena)) return cadena;

            if (pos_inicial < 0) pos_inicial = 0;
            if (num_caracteres <= 0) return cadena;

            int copia_caracteres=0;

            // A span that would run past the end is cut to the rest of the string; "abcdef" from 1
            // for 2 gives "bc".
            if (pos_inicial + num_caracteres > cadena.Length - 1)
            {
                copia_caracteres = cadena.Length-pos_inicial;
            }else
            {
            copia_caracteres  = num_caracteres;
            }

            cadena = cadena.Substring(pos_inicial, copia_caracteres);
            
            return cadena;

        }

        /// <summary>
        /// Elimina una cadena de caracteres de una cadena
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="pos_inicial"></param>
        /// <param name="num_caracteres"></param>
        /// <returns></returns>
        public static string Borrar(ref string cadena, int pos_inicial, int num_caracteres)
         {
            if (String.IsNullOrEmpty(cadena)) return cadena;

            // A start beyond the end deletes nothing.
            if (pos_inicial > cadena.Length - 1) return cadena;
            if (pos_inicial < 0) pos_inicial = 0;
            if (num_caracteres <= 0) return cadena;
            // Clips the count to the characters available: "abcdef" from 4 for 10 removes 2,
            // leaving "abcd".
            if (pos_inicial + num_caracteres > cadena.Length) num_caracteres = cadena.Length - pos_inicial;


            cadena = cadena.Remove(pos_inicial,num_caracteres);
            
            return cadena;

        }


        /// <summary>
        /// Rellena una cadena con caracteres
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="longmax"></param>
        /// <param name="caracter"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        public static string Rellena(string cadena, int longmax, char caracter, LadoRelleno l)
        {
            // A null or empty input becomes longmax fill characters, not an error.
            if (String.IsNullOrEmpty(cadena)) return RepiteChar(caracter, longmax);

            if (longmax <= cadena.Length) return cadena;
            if (longmax <= 0) return cadena;

            string txt;
            int copiar = longmax - cadena.Length;

            // Any value other than Izquierda pads on the right.
            if (l == LadoRelleno.Izquierda)
            {

                // For example, "7" with longmax 4 and '0' on the left gives "0007".
                txt = RepiteChar(caracter, copiar) + cadena;
            }
            else
            {
                txt = cadena + RepiteChar(caracter, copiar);
            }

            return txt;

        }

        /// <summary>
        /// Repite un caracter n veces devolviendo una cadena.
        /// </summary>
        /// <param name="caracter"></param>
        /// <param name="numveces"></param>
        /// <returns></returns>
        public static string RepiteChar(char caracter, int numveces)
        {
            string txt = "";
            // A count of zero or less gives "".
            for (int i = 0; i < numveces; i++)
            {
                txt = txt + caracter.ToString();
            }

            return txt;
        }
    }
}
