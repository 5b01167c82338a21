/*
 * SOAP client for the InterfazSiniestros2 service, together with the data classes it exchanges.
 * Each method calls Invoke with the operation name and an object array of its arguments in
 * parameter order, then casts element 0 of the reply to the declared result type. The
 * SoapDocumentMethod attribute gives each call its SOAPAction. The Ser* classes are mapped to XML
 * by XmlSerializer in the service's namespace. SerBase carries the Estado/MensajeEstado pair that
 * result types use to report success or failure.
 */
using System;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace PPCSiniestros1.InterfazSiniestros {
    /// <summary>
    /// Proxy del servicio web InterfazSiniestros2 (Servicio.asmx).
    /// </summary>
    [WebServiceBinding(Name = "ServicioSoap", Namespace = "http://tempuri.org/")]
    public class Servicio : SoapHttpClientProtocol {

        [SoapDocumentMethod("http://tempuri.org/HelloWorld")]
        public string HelloWorld() {
            // No arguments, so an empty array is passed; the reply string is element 0.
            return (string)Invoke("HelloWorld", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ComprobarLogin")]
        public bool ComprobarLogin(SerUsuario u) {
            // Credentials travel inside a SerUsuario, and the answer is the boolean in element 0.
            return (bool)Invoke("ComprobarLogin", new object[] { u })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GuardarHoraDeInicioDeParte")]
        public bool GuardarHoraDeInicioDeParte(SerUsuario u) {
            return (bool)Invoke("GuardarHoraDeInicioDeParte", new object[] { u })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ValidarLicencia")]
        public SerLicencia ValidarLicencia(SerLicencia l) {
            // The same SerLicencia type is both sent and returned, with the outcome in its SerBase
            // fields.
            return (SerLicencia)Invoke("ValidarLicencia", new object[] { l })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetListaBaremos")]
        public SerListaBaremos GetListaBaremos(SerUsuario u, int version) {
            // The array order must match the operation's parameter order: user first, then the int
            // version.
            return (SerListaBaremos)Invoke("GetListaBaremos", new object[] { u, version })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/CompruebaParte")]
        public SerParte CompruebaParte(SerUsuario u, SerParte p) {
            // Argument order here is user then parte.
            return (SerParte)Invoke("CompruebaParte", new object[] { u, p })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/EnviarParte")]
        public SerParte EnviarParte(SerParte p, SerUsuario u) {
            // Argument order here is parte then user, the reverse of CompruebaParte, and the
            // object array follows it.
            return (SerParte)Invoke("EnviarParte", new object[] { p, u })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/RecibirPartes")]
        public SerParte[] RecibirPartes(SerUsuario u) {
            // The reply is an array, so the cast is to SerParte[].
            return (SerParte[])Invoke("RecibirPartes", new object[] { u })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/MarcarParteComoRecibido")]
        public SerEstado MarcarParteComoRecibido(SerUsuario u, int id) {
            // The reply is a bare SerEstado value, not a SerBase with a message.
            return (SerEstado)Invoke("MarcarParteComoRecibido", new object[] { u, id })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetAhora")]
        public DateTime GetAhora() {
            // Returns the server's current time as a DateTime.
            return (DateTime)Invoke("GetAhora", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetDatosVersion")]
        public SerVersionApp GetDatosVersion() {
            return (SerVersionApp)Invoke("GetDatosVersion", new object[0])[0];
        }

        [SoapDocumentMethod("http://tempuri.org/ModificaFechaCita")]
        public SerParte ModificaFechaCita(SerUsuario u, SerParte p, string razon) {
            // razon is sent as the third argument, after the user and the parte.
            return (SerParte)Invoke("ModificaFechaCita", new object[] { u, p, razon })[0];
        }
    }

    /// <summary>
    /// XmlInclude lets the serializer accept these derived types wherever a SerBase is declared; a
    /// new derived result type must be added here.
    /// </summary>
    [XmlInclude(typeof(SerParte)), XmlInclude(typeof(SerLicencia)), XmlInclude(typeof(SerListaPartes)), XmlInclude(typeof(SerListaBaremos)), XmlInclude(typeof(SerVersionApp))]
    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerBase {
        /// <summary>
        /// Every type deriving from SerBase reports its outcome here, and callers compare it with
        /// SerEstado.OK.
        /// </summary>
        public SerEstado Estado { get; set; }
        public string MensajeEstado { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerUsuario {
        /// <summary>
        /// Not derived from SerBase, so it carries no status of its own.
        /// </summary>
        public string Usuario { get; set; }
        public string Password { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerParte : SerBase {
        public int ID { get; set; }
        public DateTime Cita { get; set; }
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
        public string NumeroAviso { get; set; }
        public string NumeroPoliza { get; set; }
        public string Firma { get; set; }
        public string[] Dibujos { get; set; }
        /// <summary>
        /// Each SerFoto holds its own comment, date and type alongside the Foto string.
        /// </summary>
        public SerFoto[] ListaFotos { get; set; }
        public string Resolucion { get; set; }
        public bool SubidoFotos { get; set; }
        public bool SubidoInfoParte { get; set; }
        public bool SubidoFirma { get; set; }
        public bool SubidoDibujos { get; set; }
        public SerResoParte TipoResolucion { get; set; }
        public SerTipoInmueble TipoInmueble { get; set; }
        /// <summary>
        /// An array of SerPerjudicado sent inside the parte, next to the separate TienePerjudicados
        /// flag.
        /// </summary>
        public SerPerjudicado[] Perjudicados { get; set; }
        public DateTime FechaFin { get; set; }
        public DateTime FechaInicio { get; set; }
        public bool TienePerjudicados { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerFoto {
        public string Comentario { get; set; }
        public string Foto { get; set; }
        public DateTime Fecha_Hora { get; set; }
        public SerTipoCliente Tipo { get; set; }
        /// <summary>
        /// Perjudicado is a plain int, not a SerPerjudicado reference.
        /// </summary>
        public int Perjudicado { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerPerjudicado {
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

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerLicencia : SerBase {
        /// <summary>
        /// XmlSerializer uses the property name Identifiacion as the element name, so renaming it
        /// changes the XML exchanged.
        /// </summary>
        public string Identifiacion { get; set; }
        public SerSituacionLicencia Situacion { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerListaPartes : SerBase {
        /// <summary>
        /// The user travels inside the list object as a SerUsuario.
        /// </summary>
        public SerUsuario Usuario { get; set; }
        public TipoDestino Destino { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerListaBaremos : SerBase {
        public SerGremio[] Gremios { get; set; }
        public SerBaremo[] Baremos { get; set; }
        public bool Sincronizar { get; set; }
        /// <summary>
        /// Plain int version of the list, next to the Sincronizar flag.
        /// </summary>
        public int Version { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerGremio {
        public int ID { get; set; }
        public string Nombre { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerBaremo {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string Tipo { get; set; }
        public int IDGremio { get; set; }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class SerVersionApp : SerBase {
        /// <summary>
        /// The only field added to SerBase is the int Version.
        /// </summary>
        public int Version { get; set; }
    }
}
