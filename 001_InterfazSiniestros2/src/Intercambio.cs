/*
 * Data classes exchanged with the claims web services, plus the small helpers that fill them.
 * Error turns a numeric code into an XML fragment whose text comes from a parallel message array.
 * SerParte is the main record; it offers string and int views over its dates and enums, and its
 * Set* methods copy company, subcompany and policy data into its own fields. SerCompaniaBase and
 * SerSubCompania read rows from the companias table through a RenlaNor.Sentencia and build one
 * typed object per row. The remaining classes are plain property bags; SerBase adds a shared
 * status, message and sync id to the types that derive from it.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Xml.Serialization;


using RenlaNor;

namespace InterfazSiniestros2
{
    #region Clases

     /// <summary>
        /// Los objetos contenidos en este paquete son los que toman los WS para 
        /// procesar las peticiones del cliente.
        /// </summary>
        internal class PaqueteSolicitarParte
        {
            private string _info;
            private int _codigo;

            public string Info
            {

                get { return _info; }
                set { _info = value; }

            }

            public int Codigo
            {
                get { return _codigo; }
                set { _codigo = value; }

            }


            /// <summary>
            /// Both fields are assigned only through inicializar, so the constructor is the single
            /// place that sets code and info together.
            /// </summary>
            public PaqueteSolicitarParte(int codigo, string info)
            {
                inicializar(codigo, info);

            }

           


            private void inicializar(int codigo, string info)
            {
                _info = info;
                _codigo = codigo;
            }
        }
    #endregion
    
    #region Clase error

      

    /// <summary>
    /// Wraps one error code and renders it as XML for the client; the code doubles as an index into
    /// the errores array.
    /// </summary>
    public class Error
    {



        /// <summary>
        /// These codes are array positions in errores, so each one must stay in step with its
        /// message: E_OK at 0 maps to the empty string.
        /// </summary>
        public static readonly int E_OK = 0;
        public static readonly int E_APP_NO_COMPATIBLE = 1;
        public static readonly int E_USUARIO_INCORRECTO = 2;

        /// <summary>
        /// Indexed by CodigoDeError; adding a new code means appending its message at the same
        /// position here.
        /// </summary>
        public static readonly string[] errores = new string[] { "",
                                                                  "La función que desea utilizar no es compatible la aplicación que recibe su solicitud", "El usuario o password no es correcto"
                                                                };

        private int _cod_error;

        public int CodigoDeError
        {
            get { return _cod_error; }
            set { _cod_error = value; }
        }

        public Error(int cod)
        {
            _cod_error = cod;
        }

        /// <summary>
        /// Looks up the message by indexing errores directly, so a code below 0 or above 2 throws
        /// IndexOutOfRangeException instead of producing XML. For example, code 2 yields
        /// &lt;error&gt;&lt;codigo&gt;2&lt;/codigo&gt;&lt;descripcion&gt;El usuario o password no
        /// es correcto&lt;/descripcion&gt;&lt;/error&gt;.
        /// </summary>
        public string getXML()
        {
            return getErrorXml(	Convert.ToString(_cod_error), errores[_cod_error]);
   
        }
		/// <summary>
		/// Builds the fragment by plain string formatting: the description is inserted exactly as
		/// given, and no XML escaping is applied.
		/// </summary>
		private static string getErrorXml(string codigo, string descripcion) 
		{

			return string.Format( @"<error>" +

								@"<codigo>{0}</codigo>" +
								@"<descripcion>{1}</descripcion>" +
								"</error>" , codigo, descripcion);
		}


    }
    #endregion

    #region Clases intercambio
    public class Parte
    {
        public int ID { get; set; }
    }

    public class SerEmpresa
    {
        public int id { get; set; }
        public string nombre { get; set; }

        /// <summary>
        /// These tax and protocol properties are internal, so they are visible only within this
        /// assembly and are not part of the class's public shape.
        /// </summary>
        internal string TipoImpuesto { get; set; }
        internal int RefTipoImpuesto { get; set; }


        internal string PorcentajeTipo1 { get; set; }
        internal string PorcentajeTipo2 { get; set; }
        internal string PorcentajeTipo3 { get; set; }

        internal string CodigoProtocoloPGA { get; set; }
    }

    /// <summary>
    /// Common envelope for responses: a status value, a message that explains it, and a
    /// synchronization id.
    /// </summary>
    public class SerBase 
    {
        public SerEstado Estado { get; set; }
        public string MensajeEstado { get; set; }
        public string IdSincronizacion { get; set; }
    }

    public class SerPerjudicado
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string DNI { get; set; }
        public string Direccion { get; set; }
        public string CP { get; set; }
        public string Poblacion { get; set; }
        public string Provincia { get; set; }
        public string Mail { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Telefono3 { get; set; }
        public string Telefono4 { get; set; }
        public string Telefono5 { get; set; }
        public string Telefono6 { get; set; }
        public string Comentarios { get; set; }
    }

    /// <summary>
    /// A claim part (parte) as it is exchanged with clients. It holds appointment data, address,
    /// policy and file numbers, attachments, references to related records, and upload flags.
    /// </summary>
    public class SerParte :SerBase 
    {
        public int ID { get; set; }
        public System.DateTime Cita { get; set; }
        public System.DateTime CitaFin { get; set; }
        /// <summary>
        /// The string views read and write the same DateTime as Cita and CitaFin. The setter uses
        /// DateTime.Parse, which follows the current culture; it throws FormatException on
        /// unparseable text and ArgumentNullException on null.
        /// </summary>
        public string CitaStr { get { return RenlaNor.Fecha.getDateTimeToFormato(Cita); } set { Cita = DateTime.Parse(value); } }
        public string CitaFinStr { get { return RenlaNor.Fecha.getDateTimeToFormato(CitaFin); } set { CitaFin = DateTime.Parse(value); } }
        public string Nombre { get; set; }
        public string Via { get; set; }
        public string Numero { get; set; }

        public string Piso { get; set; }
        public string Descripcion { get; set; }
        
        public string Provincia { get; set; }
        public string Poblacion { get; set; }
        public string CodigoPostal { get; set; }
        public string Telefono1 { get; set; }
        public string Telefono2 { get; set; }
        public string Telefono3 { get; set; }
        public int IDGremio { get; set; }
        
        public string Companyia { get; set; }
        public string NumeroExpediente { get; set; }
        public string AnyoExpediente { get; set; }
        public string NumeroAviso { get; set; }
        public string NumeroPoliza { get; set; }
        public string NumeroParte { get; set; }

        public string Firma { get; set; }
        public string Fase { get; set; }
        public int IDAccion { get; set; }
        public string NombreTramitador { get; set; }
        /// <summary>
        /// The constructor does not create these lists, so they stay null until a caller assigns
        /// them.
        /// </summary>
        public List<string> Dibujos { get; set; }
        public List<string> Fotos { get; set; }
        public List<SerFoto> ListaFotos { get; set; }
        
        public string Resolucion { get; set; }
        public string TrabajosPendientes { get; set; }
        /// <summary>
        /// Four independent flags, one for each upload kind; nothing in this class sets them.
        /// </summary>
        public bool SubidoFotos { get; set; }
        public bool SubidoInfoParte { get; set; }
        public bool SubidoFirma { get; set; }
        public bool SubidoDibujos { get; set; }        
        public string IDSincronizacion { get; set; }

        public int EsOperarioTitular { get; set; }
        public string OperarioTitular { get; set; }
        public string Email { get; set; }

        public string DNI { get; set; }

        public int TipoParte { get; set; }

        public int RefEmp { get; set; }

        public string Motivo { get; set; }

        public int IdComunicado { get; set; }


        public int IDProtocolo { get; set; }

        /// <summary>
        /// The internal ref_* ids point at related records. They are visible only inside this
        /// assembly, while the public ref_compania, ref_subcompania, ref_administrador and
        /// ref_reparador are exposed to callers.
        /// </summary>
        internal int ref_siniestro { get; set; }
        internal int ref_poliza { get; set; }
        internal int ref_cliente { get; set; }
        public int ref_compania { get; set; }
        public int ref_subcompania { get; set; }
        public int ref_administrador { get; set; }
        public int ref_reparador { get; set; }
        internal int ref_protocolo { get; set; }
        internal int ref_reapertura { get; set; }
        internal int ref_estado { get; set; }
        internal int ref_emp { get; set; }
        internal int ref_emp_tramitadora { get; set; }
        internal int ref_web { get; set; }
        internal int ref_empleado { get; set; }
        internal SerTipoAccion EstadoEvralio { get; set; }




        internal string RazonCambioCita { get; set; }


        internal int TipoResolucionAndroid { get; set; }


        /// <summary>
        /// Raw binary content for the signature and two drawings, held alongside the string-based
        /// Firma and Dibujos members.
        /// </summary>
        public byte[] _firma { get; set; }
        public byte[] dibujo1 { get; set; }
        public byte[] dibujo2 { get; set; }


        public SerResoParte TipoResolucion { get; set; }

        /// <summary>
        /// Integer view of TipoResolucion. The getter numbers the values 1 to 6 in a
        /// non-declaration order: Resuelto gives 2 and PrimeraVisita gives 1. Any value not matched
        /// falls into the final else and gives 6.
        /// </summary>
        public int TipoResolucionInt
        {
            get
            {
                int ret;
                if (TipoResolucion == SerResoParte.Resuelto)
                    ret = 2;
                else if (TipoResolucion == SerResoParte.PrimeraVisita)
                    ret = 1;
                else if (TipoResolucion == SerResoParte.AvisoNoAtendido)
                    ret = 3;
                else if (TipoResolucion == SerResoParte.RequerirAtencion)
                    ret = 4;
                else if (TipoResolucion == SerResoParte.CrearParteConCita)
                    ret = 5;
                else // TIPO_RESOLUCION.CrearParteSinCita
                    ret = 6;
                return ret;
            }
            set
            {
                // The reverse mapping accepts only 1 to 6; for example 0 or 7 throws, and
                // TipoResolucion keeps its previous value.
                if (value == 2)
                    TipoResolucion = SerResoParte.Resuelto;
                else if (value == 1)
                    TipoResolucion = SerResoParte.PrimeraVisita;
                else if (value == 3)
                    TipoResolucion = SerResoParte.AvisoNoAtendido;
                else if (value == 4)
                    TipoResolucion = SerResoParte.RequerirAtencion;
                else if (value == 5)
                    TipoResolucion = SerResoParte.CrearParteConCita;
                else if (value == 6)
                    TipoResolucion = SerResoParte.CrearParteSinCita;
                else 
                    throw new System.Exception("Tipo de resolucion no permitida");
            }
        }


        public SerTipoInmueble TipoInmueble { get; set; }

        /// <summary>
        /// Integer view of TipoInmueble: Comunidad is 1, Local is 2, and anything else reads as 3.
        /// </summary>
        public int TipoInmuebleInt
        {
            get
            {
                int ret;
                if (TipoInmueble == SerTipoInmueble.Comunidad)
                    ret = 1;
                else if (TipoInmueble == SerTipoInmueble.Local)
                    ret = 2;
                else // TIPO_INMUEBLE.Vivienda
                    ret = 3;
                return ret;
            }
            set
            {
                // Unlike TipoResolucionInt, this setter never throws: any value other than 1 or 2
                // (such as 0 or 99) becomes Vivienda, so reading it back returns 3.
                if (value == 1)
                    TipoInmueble = SerTipoInmueble.Comunidad;
                else if (value == 2)
                    TipoInmueble = SerTipoInmueble.Local;
                else
                    TipoInmueble = SerTipoInmueble.Vivienda;
            }
        }

        /// <summary>
        /// The list is created with the object and exposed only through a getter, so callers add
        /// affected parties to it and cannot replace it.
        /// </summary>
        List<SerPerjudicado> perlis=new List<SerPerjudicado>();
        public List<SerPerjudicado> Perjudicados { get { return perlis; } }

        public System.DateTime FechaFin { get; set; }
        public System.DateTime FechaInicio { get; set; }
        /// <summary>
        /// These behave like CitaStr: they are formatted through RenlaNor.Fecha on read and parsed
        /// with DateTime.Parse on write, over FechaFin and FechaInicio.
        /// </summary>
        public string FechaFinStr { get { return RenlaNor.Fecha.getDateTimeToFormato(FechaFin); } set { FechaFin = DateTime.Parse(value); } }
        public string FechaInicioStr { get { return RenlaNor.Fecha.getDateTimeToFormato(FechaInicio); } set { FechaInicio = DateTime.Parse(value); } }

        /// <summary>
        /// This flag is set separately from Perjudicados; nothing here keeps it in sync with the
        /// list's count.
        /// </summary>
        public bool TienePerjudicados { get; set; }

        internal int ref_per1 { get; set; }
        internal int ref_per2 { get; set; }
        internal int ref_per3 { get; set; }
        internal int ref_per4 { get; set; }
        internal int ref_operario_titular { get; set; }

        internal string motivo { get; set; }

        /// <summary>
        /// SetReparador, SetAdministrador and SetCompania each overwrite Companyia with the given
        /// name. A null argument or a null Nombre makes the copy throw, and that error is replaced
        /// by a message that names this part's Nombre.
        /// </summary>
        internal void SetReparador(SerReparador r)
        {
            try
            {
                Companyia = String.Copy(r.Nombre);
            }
            catch 
            {
                throw new System.Exception(string.Format("Error guardando la información sobre el reparador del cliente '{0}'", Nombre));
            }
        }

        internal void SetAdministrador(SerAdministrador a)
        {
            try
            {
                Companyia = String.Copy(a.Nombre);
            }
            catch 
            {
                throw new System.Exception(string.Format("Error guardando la información sobre el administrador del cliente '{0}'", Nombre));
            }
        }



        internal void SetCompania(SerCompania c)
        {
            try
            {
                Companyia = String.Copy(c.Nombre);
                
            }
            catch 
            {
                throw new System.Exception(string.Format("Error guardando la información sobre la compañia del cliente '{0}'", Nombre));
            }
        }

        /// <summary>
        /// Appends the subcompany to whatever Companyia already holds, separated by a slash. For
        /// example, "A" with subcompany "B" becomes "A/B". An empty Companyia with "B" becomes "B".
        /// If Companyia is null, String.Copy throws and the wrapped error is raised, so a company
        /// name must be set first.
        /// </summary>
        internal void SetSubCompania(SerSubCompania c)
        {
            try
            {
                string comp = String.Copy(Companyia);

                if (!String.IsNullOrEmpty(comp))
                    comp += "/";
                else
                    comp = "";

                // An empty or null subcompany name leaves the text as is, which can keep a
                // trailing slash, as in "A/".
                if (!String.IsNullOrEmpty(c.Nombre))
                    comp += c.Nombre;

                Companyia = comp;
            }
            catch 
            {
                throw new System.Exception(string.Format("Error guardando la información sobre la subcompañia del cliente '{0}'", Nombre));
            }
        }

        /// <summary>
        /// Copies the policy's address into this part. It optionally copies the policy number and
        /// contact phones, and appends a contact block to Descripcion. Any null among the address
        /// fields or the policy number makes String.Copy throw; that error is replaced by a generic
        /// one naming the client.
        /// </summary>
        internal void SetPoliza(SerPoliza p,bool no_incluir_numpoliza,bool no_incluir_telefonos)
        {
            try
            {
                CodigoPostal = String.Copy(p.CP);
                Poblacion = String.Copy(p.Poblacion);
                Provincia = String.Copy(p.Provincia);
                Via = String.Copy(p.Direccion);

                // When the flag is set, NumeroPoliza is cleared to an empty string rather than
                // left with its earlier value.
                if(!no_incluir_numpoliza)
                    NumeroPoliza = String.Copy(p.Poliza);
                else
                    NumeroPoliza = "";



                // Policy phones are used only when all three of the part's own phones are empty,
                // so phones already present on the part take priority.
                if (no_incluir_telefonos == false)
                {
                    //Si hay telefono en contratación utilizarlo.
            
                    if (String.IsNullOrEmpty(Telefono1) && String.IsNullOrEmpty(Telefono2) && String.IsNullOrEmpty(Telefono3))
                    {
                        // Each slot joins a landline and a mobile with "/". For example, "912" and
                        // "600" become "912/600"; two empty values still produce "/".
                        Telefono1 = p.PersonaContactoTel1 + "/" + p.PersonaContactoTelMov1;
                        Telefono2 = p.PersonaContactoTel2 + "/" + p.PersonaContactoTelMov2;
                        Telefono3 = p.PersonaContactoTel3 + "/" + p.PersonaContactoTelMov3;
                    }
                }

                string desc_extra = "";

                if (no_incluir_telefonos == false)
                {
                    // The contact block is added only if some contact name or landline is present;
                    // mobile numbers alone do not trigger it.
                    if (!String.IsNullOrEmpty(p.PersonaContacto1) ||
                        !String.IsNullOrEmpty(p.PersonaContacto2) ||
                        !String.IsNullOrEmpty(p.PersonaContacto3) ||
                        !String.IsNullOrEmpty(p.PersonaContactoTel1) ||
                        !String.IsNullOrEmpty(p.PersonaContactoTel2) ||
                        !String.IsNullOrEmpty(p.PersonaContactoTel3))
                    {
                        desc_extra += Environment.NewLine + Environment.NewLine
                                   + "Información de contacto:" + Environment.NewLine
                                   + "--------------------------" + Environment.NewLine;

                        // Each contact line is written when that contact has a name or a landline,
                        // in the form name:landline / mobile.
                        if (!String.IsNullOrEmpty(p.PersonaContacto1) || !String.IsNullOrEmpty(p.PersonaContactoTel1))
                            desc_extra += p.PersonaContacto1 + ":" + p.PersonaContactoTel1 + " / " + p.PersonaContactoTelMov1 + Environment.NewLine;

                        if (!String.IsNullOrEmpty(p.PersonaContacto2) || !String.IsNullOrEmpty(p.PersonaContactoTel2))
                            desc_extra += p.PersonaContacto2 + ":" + p.PersonaContactoTel2 + " / " + p.PersonaContactoTelMov2 + Environment.NewLine;

                        if (!String.IsNullOrEmpty(p.PersonaContacto3) || !String.IsNullOrEmpty(p.PersonaContactoTel3))
                            desc_extra += p.PersonaContacto3 + ":" + p.PersonaContactoTel3 + " / " + p.PersonaContactoTelMov3 + Environment.NewLine;

                    }

                    // Appending to a null Descripcion yields just desc_extra. When the flag is
                    // set, Descripcion is left unchanged.
                    Descripcion += desc_extra;
                }

            }
            catch
            {
                throw new System.Exception(string.Format("Error guardando la póliza del cliente '{0}'", Nombre));
            }
        }


        /// <summary>
        /// Sets IDAccion and IDProtocolo to -1 and IdComunicado to Int32.MinValue instead of the
        /// default 0. Because the constructor is internal, code outside this assembly cannot create
        /// SerParte instances directly.
        /// </summary>
        internal SerParte()
        {
            IDAccion = -1;
            IDProtocolo = -1;
            IdComunicado = System.Int32.MinValue;

        }



    }

    public class SerTipoParte
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }

    /// <summary>
    /// Base for company-like records read from the companias table. Each instance keeps an id, a
    /// copied name and a TipoCompania chosen from its runtime type.
    /// </summary>
    internal abstract class SerCompaniaBase
    {
        /// <summary>
        /// Valores de companias.tipo_registro.
        /// </summary>
        internal enum TipoCompania
        {
            Ninguno = 0,
            Compania = 1,
            SubCompania = 2,
            Administrador = 3,
            Reparador = 4,
            Proveedor = 5
        }

        /// <summary>
        /// The name is passed to String.Copy, so a null name throws ArgumentNullException from the
        /// constructor.
        /// </summary>
        public SerCompaniaBase(int id, string n)
        {
            this.id = id;
            this.nom = System.String.Copy(n);

            // Compares the exact runtime type, so a type not listed here, or a further subclass of
            // a listed type, gets Ninguno.
            if (GetType() == typeof(SerCompania))
                tipo = TipoCompania.Compania;

            else if (GetType() == typeof(SerSubCompania))
                tipo = TipoCompania.Compania;

            else if (GetType() == typeof(SerAdministrador))
                tipo = TipoCompania.Administrador;

            else if (GetType() == typeof(SerProveedor))
                tipo = TipoCompania.Proveedor;

            else
                tipo = TipoCompania.Ninguno;
        }

        private int id;
         private string nom;

         private TipoCompania tipo;
         internal int ID { get { return id; } }
         public string Nombre { get { return nom; } }

         /// <summary>
         /// Creará y ejecutará la sentencia SELECT id,nombre FROM companias WHERE tipo_registro=@t
         /// En el caso de que tipo sea "SubCompania" se añadira el condicional AND ref_com>=0
         /// </summary>
         protected static List<SerCompaniaBase> Listado(RenlaNor.Sentencia s, TipoCompania tipo)
         {
          
             // The type value is bound through the @t parameter rather than placed into the SQL
             // text.
             string consulta = "SELECT id, nombre FROM companias WHERE tipo_registro = @t";

             if (tipo == TipoCompania.SubCompania)
                 consulta += " AND ref_com >= 0";

             consulta += ";";

             // For SubCompania the query binds 1 instead of (int)tipo and adds the ref_com filter.
             // So subcompanies are rows with tipo_registro 1 and ref_com >= 0.
             if (tipo != TipoCompania.SubCompania)
                 s.AnyadirParametro("@t", RenlaNor.TipoParametro.Int32,(int)tipo);
             else
                 s.AnyadirParametro("@t", RenlaNor.TipoParametro.Int32, 1);


             // The query runs before the type is checked, so an unsupported tipo such as Ninguno
             // still executes the SELECT before throwing NotSupportedException inside the loop.
             RenlaNor.Datos d = s.EjecutarSentencia(consulta);

             SerCompaniaBase asr;
             List<SerCompaniaBase> ret = new List<SerCompaniaBase>();
             // Reads rows one at a time with Siguiente, building one object per row; an empty
             // result gives an empty list.
             while (d.Siguiente())
             {
                 // Subcompanies are built with a null parent company, since the query returns only
                 // id and nombre.
                 if (tipo == TipoCompania.Compania)
                     asr = new SerCompania(d.GetInt32("id"), d.GetString("nombre"));
                 else if (tipo == TipoCompania.SubCompania)
                     asr = new SerSubCompania(d.GetInt32("id"), d.GetString("nombre"), null);
                 else if (tipo == TipoCompania.Administrador)
                     asr = new SerAdministrador(d.GetInt32("id"), d.GetString("nombre"));
                 else if (tipo == TipoCompania.Reparador)
                     asr = new SerReparador(d.GetInt32("id"), d.GetString("nombre"));
                 else if (tipo == TipoCompania.Proveedor)
                     asr = new SerProveedor(d.GetInt32("id"), d.GetString("nombre"));
                 else
                     throw new NotSupportedException();
                 ret.Add(asr);
             }
             return ret;
         }
    }
    
    /// <summary>
    /// A subcompany that may keep a reference to its parent company; the reference is null when the
    /// object comes from Listado.
    /// </summary>
    internal class SerSubCompania : SerCompaniaBase
    {

		private SerCompania comp;
		public SerSubCompania(int id, string nombre, SerCompania c):base(id,nombre) {
			comp = c;
		}
		/// <summary>
		/// Narrows the base listing to SerSubCompania by casting each item with "as". Every item is
		/// built as a SerSubCompania for this tipo, so none of the casts yield null.
		/// </summary>
		public static List<SerSubCompania> Listado(RenlaNor.Sentencia  s) 
        {
             List<SerSubCompania> ret = new List<SerSubCompania>();
             foreach (SerCompaniaBase x in SerSubCompania.Listado(s, TipoCompania.SubCompania))
             {
                 ret.Add(x as SerSubCompania);
             }
             return ret;
		}
	}

    /// <summary>
    /// One photo with its comment, timestamp, client type and the affected party it belongs to.
    /// </summary>
    public class SerFoto
    {
        public string Comentario { get; set; }
        public string Foto { get; set; }
        public System.DateTime Fecha_Hora { get; set; }
        public SerTipoCliente Tipo { get; set; }
        public int Perjudicado { get; set; }

    }

    /// <summary>
    /// License status response that adds an identification string and a license situation to the
    /// common envelope.
    /// </summary>
    public class SerLicencia:SerBase
    {
        public string Identifiacion { get; set; }
        public SerSituacionLicencia Situacion { get; set; }
    }

    public class SerGremio 
    {
        public int ID { get; set; }
        public string Nombre { get; set; }

    }

    /// <summary>
    /// A rate table entry tied to a trade by id and name, with references to the company,
    /// subcompany, repairer and administrator.
    /// </summary>
    public class SerBaremo
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Tipo { get; set; }
        public int IDGremio { get; set; }
        public string Gremio { get; set; }
        public int ref_companyia { get; set; }
        public int ref_subcompanyia { get; set; }
        public int ref_reparador { get; set; }
        public int ref_administrador { get; set; }
    }
    
    public class Prueba
    {
        public string nombre;
        public string apellidos;
    }

    /// <summary>
    /// Batch of parts for synchronization, split into two lists by destination, together with the
    /// requesting user and the target.
    /// </summary>
    public class SerListaPartes : SerBase
    {
        public List<SerParte> PartesAPga { get; set; }//partes a pga
        public List<SerParte> PartesAPda { get; set; }//partes a android
        public SerUsuario Usuario { get; set; }
        public TipoDestino Destino { get; set; }
    }

    /// <summary>
    /// Trades and rate entries sent together, with a flag for whether to synchronize and a version
    /// number.
    /// </summary>
    public class SerListaBaremos : SerBase
    {
        public List<SerGremio> Gremios { get; set; }
        public List<SerBaremo> Baremos { get; set; }

        public bool Sincronizar { get; set; }
        public int Version { get; set; }
    }

    #endregion

}
