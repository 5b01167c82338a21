/*
 * Recovers a company code from a license serial number by brute force. For each application the
 * licensing service returns, it hashes a fixed text plus the application's prefix and a four-digit
 * suffix. It returns the first candidate whose MD5 hex digest equals the serial with its dashes
 * removed. Codes ending in "D" are tried only after every plain code of every application has
 * failed.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using System.Security.Cryptography;


namespace LanveMex.Librerias
{
    public static class Licencia
    {
        public static string obtenerCodigoEmpresa(string NumeroDeSerie)
        {

            string NumeroSerie = NumeroDeSerie;
            string codigo;

            LanveMex.InterfazLicencias.dtoAplicacion[] apps = Info.Servicio.getAplicaciones();

            NumeroSerie = NumeroDeSerie.Replace("-","");
            
            foreach (LanveMex.InterfazLicencias.dtoAplicacion app in apps)
            {
                // i runs from 0 to 9998, so suffixes "0000" to "9998" are tried, one hash each.
                for (int i = 0; i < 9999; i++)
                {
                    codigo = Convert.ToString(i);
                    // Left-pads with zeros to four digits, so i = 42 gives "0042".
                    while (codigo.Length < 4)
                    {
                        codigo = "0" + codigo;
                    }

                    // Digests are uppercase hex, so this matches only when the serial's hex
                    // letters are uppercase as well.
                    if(CreateMD5Hash("Codigo de cliente para acceso a BELLATIX-Software correspondiente a la empresa:" + app.Prefijo + codigo)==NumeroSerie)
                    {
                        return app.Prefijo + codigo;
                    }
                }
            }

            foreach (LanveMex.InterfazLicencias.dtoAplicacion app in apps)
            {
                for (int i = 0; i < 9999; i++)
                {
                    codigo = Convert.ToString(i);
                    while (codigo.Length < 4)
                    {
                        codigo = "0" + codigo;
                    }

                    if (CreateMD5Hash("Codigo de cliente para acceso a BELLATIX-Software correspondiente a la empresa:" + app.Prefijo + codigo + "D") == NumeroSerie)
                    {
                        return app.Prefijo + codigo + "D";
                    }
                }
            }
            

            // Reached when no prefix and suffix, plain or with "D", reproduces the serial.
            throw new Exception("Ocurrió un error al obtener el número de licencia.");
        }

        private static string CreateMD5Hash(string input)
        {

            // Use input string to calculate MD5 hash
            MD5 md5 = System.Security.Cryptography.MD5.Create();
            byte[] inputBytes = System.Text.Encoding.ASCII.GetBytes(input);
            byte[] hashBytes = md5.ComputeHash(inputBytes);

            // Convert the byte array to hexadecimal string
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < hashBytes.Length; i++)
            {
                // "X2" writes each byte as two uppercase hex digits, so the 16-byte digest becomes
                // 32 characters.
                sb.Append(hashBytes[i].ToString("X2"));
            }
            return sb.ToString();

        }
    }
}
