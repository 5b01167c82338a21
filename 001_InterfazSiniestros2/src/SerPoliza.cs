/*
 * Holds one policy's data: its number, address, town, province, postal code, observations, and
 * three contacts, each with a name, phone, mail and mobile. Every value comes in through a
 * constructor, and only ID can be changed afterwards. The short constructor leaves the record with
 * id -1 and geolocation off at 0,0. The full constructor takes the id, the flag and the
 * coordinates from the caller. The mobile numbers are readable under two property names each.
 */
using System;

namespace InterfazSiniestros2
{
    internal class SerPoliza
    {
        /// <summary>
        /// Constructor arguments are stored as given, with no null or format check, so any string
        /// getter may return null or an empty value.
        /// </summary>
        private String pol;
        private String dir;
        private String p_poblacion;
        private String p_provincia;
        private String p_cp;
        /// <summary>
        /// These three fields back both Movil1-3 and PersonaContactoTelMov1-3, so the two sets of
        /// properties always report the same numbers.
        /// </summary>
        private String p_pcmovil1;
        private String p_pcmovil2;
        private String p_pcmovil3;
        private String p_observaciones;
        private String p_percon1;
        private String p_percon2;
        private String p_percon3;
        private String p_pctel1;
        private String p_pctel2;
        private String p_pctel3;
        private String p_pcmail1;
        private String p_pcmail2;
        private String p_pcmail3;
        /// <summary>
        /// With the short constructor, id stays -1, geox and geoy stay 0 and localizador stays
        /// false until ID is assigned.
        /// </summary>
        private int id;
        private int geox;
        private int geoy;
        private bool localizador;

        /// <summary>
        /// Short constructor for a policy with no id and no location yet; a caller can assign ID
        /// later through the internal setter.
        /// </summary>
        public SerPoliza(String pol, String dir, String p_poblacion, String p_provincia, String p_cp, String p_pcmovil1, String p_pcmovil2, String p_pcmovil3, String p_observaciones,
                  String p_percon1, String p_percon2, String p_percon3, String p_pctel1, String p_pctel2, String p_pctel3, String p_pcmail1, String p_pcmail2, String p_pcmail3)
        {
            this.pol = pol;
            this.dir = dir;
            this.p_poblacion = p_poblacion;
            this.p_provincia = p_provincia;
            this.p_cp = p_cp;
            this.p_pcmovil1 = p_pcmovil1;
            this.p_pcmovil2 = p_pcmovil2;
            this.p_pcmovil3 = p_pcmovil3;
            this.p_observaciones = p_observaciones;
            this.p_percon1 = p_percon1;
            this.p_percon2 = p_percon2;
            this.p_percon3 = p_percon3;
            this.p_pctel1 = p_pctel1;
            this.p_pctel2 = p_pctel2;
            this.p_pctel3 = p_pctel3;
            this.p_pcmail1 = p_pcmail1;
            this.p_pcmail2 = p_pcmail2;
            this.p_pcmail3 = p_pcmail3;

            id = -1;
            geox = 0;
            geoy = 0;
            localizador = false;
        }
        /// <summary>
        /// Full constructor: geolocalizacion feeds GeoLocalizacion, and the coordinates are stored
        /// as given with no range check.
        /// </summary>
        public SerPoliza(String pol, String dir, String p_poblacion, String p_provincia, String p_cp, String p_pcmovil1, String p_pcmovil2, String p_pcmovil3, String p_observaciones,
                  String p_percon1, String p_percon2, String p_percon3, String p_pctel1, String p_pctel2, String p_pctel3, String p_pcmail1, String p_pcmail2, String p_pcmail3,int id, bool geolocalizacion, int geox, int geoy)
        {
            this.pol = pol;
            this.dir = dir;
            this.p_poblacion = p_poblacion;
            this.p_provincia = p_provincia;
            this.p_cp = p_cp;
            this.p_pcmovil1 = p_pcmovil1;
            this.p_pcmovil2 = p_pcmovil2;
            this.p_pcmovil3 = p_pcmovil3;
            this.p_observaciones = p_observaciones;
            this.p_percon1 = p_percon1;
            this.p_percon2 = p_percon2;
            this.p_percon3 = p_percon3;
            this.p_pctel1 = p_pctel1;
            this.p_pctel2 = p_pctel2;
            this.p_pctel3 = p_pctel3;
            this.p_pcmail1 = p_pcmail1;
            this.p_pcmail2 = p_pcmail2;
            this.p_pcmail3 = p_pcmail3;

            this.id = id;
            this.geox = geox;
            this.geoy = geoy;
            this.localizador = geolocalizacion;
        }

        /// <summary>
        /// True only when the full constructor received geolocalizacion true; the short constructor
        /// always leaves it false.
        /// </summary>
        public Boolean GeoLocalizacion
        {
            get
            {
                return localizador;
            }
        }

        /// <summary>
        /// Returns the stored coordinate whether or not GeoLocalizacion is true, so callers should
        /// check the flag first; after the short constructor both X and Y read 0.
        /// </summary>
        public int GeoLocalizacion_X
        {
            get
            {
                return geox;
            }
        }

        public int GeoLocalizacion_Y
        {
            get
            {
                return geoy;
            }
        }

        /// <summary>
        /// The only member that can change after construction; the internal setter limits
        /// assignment to code in this assembly.
        /// </summary>
        internal int ID 
        {
            get 
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        public String Poliza
        {
            get
            {
                return this.pol;
            }
        }
        public String Direccion
        {
            get
            {
                return this.dir;
            }
        }
        public String Poblacion
        {
            get
            {
                return this.p_poblacion;
            }
        }

        public String Provincia
        {
            get
            {
                return this.p_provincia;
            }
        }
        public String CP
        {
            get
            {
                return this.p_cp;
            }
        }
        /// <summary>
        /// Same value as PersonaContactoTelMov1; Movil2 and Movil3 likewise mirror
        /// PersonaContactoTelMov2 and PersonaContactoTelMov3.
        /// </summary>
        public String Movil1
        {
            get
            {
                return this.p_pcmovil1;
            }
        }

        public String Movil2
        {
            get
            {
                return this.p_pcmovil2;
            }
        }
        public String Movil3
        {
            get
            {
                return this.p_pcmovil3;
            }

        }
        public String Observaciones
        {
            get
            {
                return this.p_observaciones;
            }
        }

        /// <summary>
        /// Contact entries are matched by their numeric suffix, following the order of the
        /// constructor parameters: p_percon1, p_pctel1, p_pcmail1 and p_pcmovil1 all belong to
        /// contact 1.
        /// </summary>
        public String PersonaContacto1
        {
            get
            {
                return this.p_percon1;
            }
        }

        public String PersonaContacto2
        {
            get
            {
                return this.p_percon2;
            }
        }
        public String PersonaContacto3
        {
            get
            {
                return this.p_percon3;
            }
        }

        public String PersonaContactoTel1
        {
            get
            {
                return this.p_pctel1;
            }
        }

        public String PersonaContactoTel2
        {
                     get
            {
                return this.p_pctel2;
            }
        }
        public String PersonaContactoTel3
        {
                     get
            {
                return this.p_pctel3;
            }
        }

        public String PersonaContactoMail1
        {
            get
            {
                return this.p_pcmail1;
            }
        }

        public String PersonaContactoMail2
        {
                     get
            {
                return this.p_pcmail2;
            }
        }
        public String PersonaContactoMail3
        {
                     get
            {
                return this.p_pcmail3;
            }
        }

        /// <summary>
        /// Alias of Movil1 that groups the mobile with the other PersonaContacto properties; it
        /// reads the same field.
        /// </summary>
        public String PersonaContactoTelMov1
        {
            get { return p_pcmovil1; }
        }

        public String PersonaContactoTelMov2
        {
            get { return p_pcmovil2; }
        }

        public String PersonaContactoTelMov3
        {
            get { return p_pcmovil3; }
        }
    }
};
