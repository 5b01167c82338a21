/*
 * Declares the enumerations that are carried as XML between this program and a remote service.
 * Each one has an XmlType attribute, so XmlSerializer places it under the service's namespace and
 * writes its values by member name.
 */
namespace PPCSiniestros1.InterfazSiniestros {
    /// <summary>
    /// XmlSerializer writes an enum value as the member's name, so renaming any member here changes
    /// the text that is sent and read back.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SerEstado {
        
        /// <summary>
        /// OK is the first member, with value 0, so a SerEstado field that is never assigned reads
        /// as OK.
        /// </summary>
        OK,
        
        Advertencia_No_Necesaria_Modificacion,
        
        No_Definido,
        
        Usuario_No_Valido,
        
        Parte_No_Valido,
        
        Sin_Conexion_DB,
        
        Fallo_Configuracion,
        
        Sin_Conexion_Servicio,
        
        Error_DB,
        
        Error_Guardando_Foto,
        
        Error_Guardando_Imagen,
        
        Error_Recepcion,
        
        Error_Envio,
        
        Error_RecepcionEnvio,
        
        Error_Informacion_Insuficiente,
        
        Error_Informacion_Invalida,
        
        Error_No_Existe_Numero_Version_Baremo,
        
        Error_No_Existe_Sincronizar_Baremo,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SerResoParte {
        
        /// <summary>
        /// Deasignado has value 0 and is therefore what an unset field holds.
        /// </summary>
        Deasignado,
        
        Ninguna,
        
        AvisoNoAtendido,
        
        PrimeraVisita,
        
        Resuelto,
        
        Asignado,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SerSituacionLicencia {
        
        Inactivo,
        
        OK,
        
        Anulado,
        
        Prueba,
        
        SinConexion,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SerTipoCliente {
        
        Asegurado,
        
        Perjudicado,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum SerTipoInmueble {
        
        /// <summary>
        /// Sin_Definir is member 0, the default for an unassigned value.
        /// </summary>
        Sin_Definir,
        
        Vivienda,
        
        Local,
        
        Comunidad,
    }
    
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum TipoDestino {
        
        PDA,
        
        Servidor,
    }
}
