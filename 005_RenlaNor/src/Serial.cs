using System;
using System.Linq;
using System.Net.NetworkInformation;

namespace RenlaNor
{
    /// <summary>
    /// Identificación del dispositivo.
    /// </summary>
    public static class Serial
    {
        /// <summary>
        /// Número de serie de un dispositivo Windows CE; no existe fuera de él.
        /// </summary>
        public static string GetSerialNumber()
        {
            throw new PlatformNotSupportedException("El número de serie sólo existe en un dispositivo Windows CE");
        }

        public static string GetSerialNumber2()
        {
            throw new PlatformNotSupportedException("El número de serie sólo existe en un dispositivo Windows CE");
        }

        /// <summary>
        /// Dirección física de la primera interfaz de red que no es de bucle local, o "".
        /// </summary>
        public static string GetMacAddress()
        {
            NetworkInterface ni = NetworkInterface.GetAllNetworkInterfaces()
                .FirstOrDefault(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback && n.GetPhysicalAddress().GetAddressBytes().Length > 0);
            return ni == null ? "" : ni.GetPhysicalAddress().ToString();
        }
    }
}
