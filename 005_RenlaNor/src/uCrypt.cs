/*
 * Decrypts strings through a native stdcall export and hashes text to hexadecimal MD5.
 * DesencriptaPDA finds a four-digit PDA number by hashing a fixed prefix plus each candidate from
 * 0001 to 9999 with uppercase MD5 until one equals the input, and raises ExApp if none does. The
 * one-argument CreateMD5Hash delegates with uppercase forced.
 */
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;


namespace RenlaNor
{
    public class uCrypt
    {


      [DllImport("UtilidadesDelphi.dll", EntryPoint = "Decrypt", CallingConvention = CallingConvention.StdCall)]
      public static extern  void dllDecrypt( String cadena, UInt16 key,ref Object resultado);

        private static readonly UInt16 key_de = 33189;
        private static readonly string cadena_pda = "Numero de PDAS BELLATIX-Software:";

        public static string DeCrypt(string cadena)
        {
            // The object is passed by ref so the native call can replace it; if what comes back is
            // not a string, the as cast at the return yields null.
            Object resultado = "";
        

            dllDecrypt(cadena, key_de, ref resultado);
            return resultado as string;


        }

      public static string DesencriptaPDA(string cadena)
      {
         string StrNumeroPda;
         //Número de PDA no puede ser menor que 1
         for (int i = 1; i < 10000; i++)
         {
            StrNumeroPda = uString.Rellena(i.ToString(), 4, '0', LadoRelleno.Izquierda);
            // Equals is case-sensitive, so the input only matches when it is uppercase hex, as
            // CreateMD5Hash(string) produces.
            if (uCrypt.CreateMD5Hash(cadena_pda + StrNumeroPda).Equals(cadena)) {
               return StrNumeroPda; }
         }
         throw new ExApp("La información relacionada con la PDA no es válida.");
      }


        /// <summary>
        /// Crear MD5Hash
        /// </summary>
        /// <param name="input"></param>
        /// <param name="forzar_mayusculas"></param>
        /// <returns></returns>
      public static string CreateMD5Hash(string input, bool forzar_mayusculas)
      {
         // Use input string to calculate MD5 hash
         MD5 md5 = System.Security.Cryptography.MD5.Create();
         // ASCII encoding turns non-ASCII characters into '?' before hashing, so distinct inputs
         // can produce the same hash.
         byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
         byte[] hash = md5.ComputeHash(inputBytes);

         // Convert the byte array to hexadecimal string
         System.Text.StringBuilder sb = new System.Text.StringBuilder();
         // Each of the 16 hash bytes becomes two hex digits, giving 32 characters.
         for (int i = 0; i < hash.Length; i++)
         {
            if (forzar_mayusculas)
            {
               sb.Append(hash[i].ToString("X2"));
            }
            else
            {
               sb.Append(hash[i].ToString("x2"));
            }
         }
         return sb.ToString();
      }


      /// <summary>
      /// Crear MD5Hash en mayusculas
      /// </summary>
      /// <param name="input"></param>
      /// <returns></returns>
      public static string CreateMD5Hash(string input)
      {
         return CreateMD5Hash(input, true);
      }
        

    }
}
