/*
 * Sends this device's identifier to the service for licence validation and keeps the returned
 * situation in a static field that Situacion exposes to the rest of the program. On Windows CE the
 * identifier is the device serial number, with a second method as fallback; elsewhere it is the
 * MAC address.
 */
namespace PPCSiniestros1.Core
{
    using System;
    using PPCSiniestros1.InterfazSiniestros;
    using RenlaNor;

    internal class Licencia : Base
    {
        /// <summary>
        /// Stays SinConexion until a validation reply arrives; each call to ValidaLicencia
        /// overwrites it.
        /// </summary>
        private static SerSituacionLicencia s = SerSituacionLicencia.SinConexion;

        public static SerSituacionLicencia Situacion
        {
            get
            {
                return s;
            }
        }

        public SerBase ValidaLicencia()
        {
            SerLicencia licencia = new SerLicencia();
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                try
                {
                    licencia.Identifiacion = RenlaNor.Serial.GetSerialNumber();
                }
                catch
                {
                    try
                    {
                        licencia.Identifiacion = RenlaNor.Serial.GetSerialNumber2();
                    }
                    catch
                    {
                        licencia.Identifiacion = "";
                    }
                }
            }
            else
            {
                licencia.Identifiacion = RenlaNor.Serial.GetMacAddress();
            }
            // Falls back to a fixed placeholder when neither serial method yields an identifier.
            if (string.IsNullOrEmpty(licencia.Identifiacion))
            {
                licencia.Identifiacion = "PDA_Sin_Identificacion";
            }
            InterfazSiniestros.Servicio servicio = null;
            try
            {
                servicio = this.GeneraServicioEx();
                licencia = servicio.ValidarLicencia(licencia);
            }
            catch (Exception exception)
            {
                // Marks the licence as unreachable before rethrowing, so Situacion does not keep
                // an earlier answer after a failed service call.
                s = SerSituacionLicencia.SinConexion;
                throw exception;
            }
            s = licencia.Situacion;
            return licencia;
        }
    }
}
