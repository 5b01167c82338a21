/*
 * Keeps a process-wide error log in static fields. Anyade appends a message and a newline and
 * counts it under a lock, existeError and muestraErrores read the log, and vaciaBuffer resets it.
 * Messages stay until vaciaBuffer is called, so callers that test existeError also see errors from
 * every earlier run. enviaErroresA sends the current log as the plain-text body of a mail over
 * SMTP.
 */
using System;
using System.Text;

namespace Librerias
{
    public class ReporteError
    {
        private static string error = "";
        private static int numerrores = 0;
        private static object semaforo = new object();

        public static void Anyade(string error)
        {
            lock (semaforo)
            {
                ReporteError.error = ReporteError.error + error + Environment.NewLine;
                numerrores++;
            }

        }

        public static string muestraErrores()
        {
            return error;
        }


        public static bool existeError()
        {
            if (numerrores > 0)
                return true;
            return false;
        }
        public static void vaciaBuffer()
        {
            error = "";
            numerrores = 0;
        }




        /// <summary>
        /// Returns true when the mail was sent and false when sending throws.
        /// </summary>
        public static bool enviaErroresA(string mail)
        {
            // Any exception from Send, such as an unreachable server, is caught and turned into a
            // false result.
            bool enviado = true;
            System.Net.Mail.MailMessage correo = new System.Net.Mail.MailMessage();
            correo.To.Add(mail); 	//Cuenta de correo a la que enviamos el correo 
            correo.From = new System.Net.Mail.MailAddress("avisos@correo.example", "Actualizador DB", System.Text.Encoding.UTF8);//Quien manda el correo	(cuenta de correo y realname) 
            correo.Subject = "Ocurrió un error al crear el SCRIPT de Actualización de la Base De Datos";
            correo.SubjectEncoding = System.Text.Encoding.UTF8;
            correo.Body = ReporteError.muestraErrores();
            correo.IsBodyHtml = false;

            System.Net.Mail.SmtpClient smtp = new System.Net.Mail.SmtpClient();
            smtp.Host = "smtp.correo.example";
            smtp.Port = 25;

            try
            {
                smtp.Send(correo);
            }
            catch
            {
                enviado = false;
            }

            return enviado;
        }
    }
}
