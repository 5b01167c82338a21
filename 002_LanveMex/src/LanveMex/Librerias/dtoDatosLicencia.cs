/*
 * Holds five license settings as strings: FTP user and host, update time, serial number and
 * license code. Equals compares all five values and requires the exact same runtime type. EsVacio
 * uses Equals to test whether every field still matches the shared all-empty Vacio instance.
 */
namespace LanveMex.Librerias
{
    class dtoDatosLicencia
    {
        private string usuario, hostftp, horaactualizacion, numserie, codigolicencia;
        /// <summary>
        /// Vacio returns this one shared instance, so setting its properties changes what EsVacio
        /// compares against.
        /// </summary>
        private static readonly dtoDatosLicencia vacio = new dtoDatosLicencia();


        public static dtoDatosLicencia Vacio
        {
            get { return vacio; }
        }

        public bool EsVacio
        {
            // True only when all five fields are "", as after the parameterless constructor; a
            // null field makes it false.
            get { return this.Equals(vacio); }
        }

        public override bool Equals(object obj)
        {
            // The GetType check rejects subclasses even when their fields match.
            if (obj == null || GetType() != obj.GetType())
            {
                return false;
            }
            else
            {
                dtoDatosLicencia l = obj as dtoDatosLicencia;
                if (l == null)
                    return false;
                else
                    return usuario == l.usuario && hostftp == l.hostftp && horaactualizacion == l.horaactualizacion
                        && codigolicencia == l.codigolicencia && numserie == l.numserie;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Starts every field at "" so that a new instance equals Vacio.
        /// </summary>
        public dtoDatosLicencia()
        {
            usuario="";
            hostftp="";
            horaactualizacion="";
            codigolicencia="";
            numserie="";
        }

        /// <summary>
        /// Parameter order differs from the field order: the serial number comes before the license
        /// code.
        /// </summary>
        public dtoDatosLicencia(string usuario, string hostftp, string horactu, string numserie, string codlic)
        {
            this.usuario = usuario;
            this.hostftp = hostftp;
            this.horaactualizacion = horactu;
            this.numserie = numserie;
            this.codigolicencia = codlic;
        }

        /// <summary>
        /// Copies field by field; l must not be null.
        /// </summary>
        public dtoDatosLicencia(dtoDatosLicencia l)
        {
            this.usuario = l.usuario;
            this.hostftp = l.hostftp;
            this.horaactualizacion = l.horaactualizacion;
            this.numserie = l.numserie;
            this.codigolicencia = l.codigolicencia;
        }

        public string HoraActualizacion
        {
            get{ return horaactualizacion;}
            set { horaactualizacion = value;}
        }
        public string HostFTP
        {
            get { return hostftp; }
            set { hostftp = value; }
        }
        /// <summary>
        /// Reads and writes the field named usuario.
        /// </summary>
        public string UsuarioFTP
        {
            get { return usuario; }
            set { usuario = value; }
        }
        public string CodigoLicencia
        {
            get { return codigolicencia; }
            set { codigolicencia = value; }
        }
        public string NumeroDeSerie
        {
            get { return numserie; }
            set { numserie = value; }
        }
    }
}
