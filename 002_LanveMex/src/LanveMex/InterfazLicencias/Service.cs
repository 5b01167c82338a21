using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace LanveMex.InterfazLicencias
{
    /// <summary>
    /// Proxy del servicio web de licencias (InterfazLicencias/Service.asmx).
    /// </summary>
    [WebServiceBinding(Name = "ServiceSoap", Namespace = "http://tempuri.org/")]
    public class Service : SoapHttpClientProtocol
    {
        public Service()
        {
            Url = Properties.Settings.Default.LanveMex_InterfazLicencias_Service;
        }

        [SoapDocumentMethod("http://tempuri.org/HelloWorld")]
        public string HelloWorld()
        {
            return (string)Invoke("HelloWorld", new object[0])[0];
        }

        /// <summary>
        /// Para el número de serie: [0][0] "usuario@host" del FTP y [0][1] la hora de actualización.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/DatosFTP")]
        public string[][] DatosFTP(string numserie)
        {
            return (string[][])Invoke("DatosFTP", new object[] { numserie })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/getAplicaciones")]
        public dtoAplicacion[] getAplicaciones()
        {
            return (dtoAplicacion[])Invoke("getAplicaciones", new object[0])[0];
        }

        /// <summary>
        /// Sentencias SQL pendientes de la licencia: [i][0] su id y [i][1] la sentencia.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/getNuevosScripts")]
        public string[][] getNuevosScripts(string codigolicencia)
        {
            return (string[][])Invoke("getNuevosScripts", new object[] { codigolicencia })[0];
        }

        [SoapDocumentMethod("http://tempuri.org/MarcaScriptComoRealizado")]
        public void MarcaScriptComoRealizado(int id, string codigolicencia)
        {
            Invoke("MarcaScriptComoRealizado", new object[] { id, codigolicencia });
        }
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class dtoAplicacion
    {
        public string Prefijo { get; set; }
    }
}
