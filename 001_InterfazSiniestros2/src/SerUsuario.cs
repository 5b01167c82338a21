/*
 * Carries a user's login, geolocation window and permission flags, the companies in ListaEmpresas,
 * and profile details. The profile details and some permissions are internal to this assembly.
 * generaFechaDeCorte turns HoraDeCorte into a cut-off moment on a given day.
 */
using System;
using System.Collections.Generic;

namespace InterfazSiniestros2
{
    public class SerUsuario
    {
        public String HoraInicioGeoLoc { get; set; }
        public String HoraFinGeoLoc { get; set; }
        public String Nombre { get; set; }
        public String Usuario { get; set; }
        public String Password { get; set; }
        public bool DescargarTodos { get; set; }
        public bool InsertarHoraInicio { get; set; }
        public bool NoPermitirModificarCita { get; set; }
		public bool ProtocoloPGAActivo { get; set; }
        public int ModoFuncionamientoGeoLoc { get; set; }
        public List<SerEmpresa> ListaEmpresas { get; set; }

        internal int ID { get; set; }
        internal int dias_antelación { get; set; }
        internal bool DesbloquearParteEnCurso { get; set; }
        internal bool SolicitarParte { get; set; }
        internal bool PermitirSolicitarParte { get; set; }
        internal bool PermitirGestionarClientes { get; set; }

        internal String HoraDeCorte { get; set; }
        internal String Nif { get; set; }
        internal String Direccion { get; set; }
        internal String Poblacion { get; set; }
        internal String Provincia { get; set; }
        internal String CP { get; set; }
        internal String Tel1 { get; set; }
        internal String Tel2 { get; set; }
        internal String Tel3 { get; set; }
        internal String eMail { get; set; }

        /// <summary>
        /// Keeps fecha's date and replaces its time with HoraDeCorte, or with 23:59 when that is
        /// null or empty. For example, any day with HoraDeCorte "14:30" gives that day at 14:30.
        /// Parsing uses the current culture, so a malformed HoraDeCorte makes DateTime.Parse throw
        /// FormatException.
        /// </summary>
        internal DateTime generaFechaDeCorte(DateTime fecha)
        {
            String hora = this.HoraDeCorte;
            if (String.IsNullOrEmpty(hora))
            {
                hora = "23:59";
            }
            return DateTime.Parse(fecha.ToShortDateString() + " " + hora);
        }

    }
};
