using System;
using System.Web.Services;
using PPCSiniestros1.InterfazSiniestros;

namespace PPCSiniestros1.Core {
    /// <summary>
    /// Métodos para comunicación con los servicios web del PPC.
    /// </summary>
    class Servicio : Base {

        /// <summary>
        /// Comprueba las credenciales del técnico contra el servicio del
        /// PPC y, si son correctas, guarda la hora de inicio del parte.
        /// </summary>
        /// <param name="u">Técnico a comprobar.</param>
        public Boolean ComprobarUsuario(Usuario u) {
            if (u == null)
                return false;

            InterfazSiniestros.SerUsuario usu = new InterfazSiniestros.SerUsuario();
            usu.Usuario = u.Nombre; usu.Password = u.Password;

            InterfazSiniestros.Servicio serv = GeneraServicio(u);
            if (serv == null) {

                // Every failing exit clears ControlarHoraInicioParte, so a flag left over from an
                // earlier login never survives a failed one.
                Variables.ControlarHoraInicioParte = false;
                return false;
            }

            try {
                if (serv.ComprobarLogin(usu)) {
                    // Login already succeeded here, so true is returned even if saving the start
                    // time fails; the flag alone records that outcome.
                    Variables.ControlarHoraInicioParte = serv.GuardarHoraDeInicioDeParte(usu); 
                    return true;
                }
                Variables.ControlarHoraInicioParte = false;
                return false;
            } catch (Exception e) {
                u.Estado = SerEstado.Sin_Conexion_Servicio;
                u.MensajeEstado = e.Message;

                Variables.ControlarHoraInicioParte = false;
                return false;
            }//try-catch
        }//ComprobarUsuario
    }//Servicio
}
