/*
 * Enumerations the web service exchanges with the PDA. The XML serializer writes enum members by
 * name, so renaming a member changes what the PDA receives.
 */
namespace InterfazSiniestros2
{
    /// <summary>
    /// Estado de una respuesta del servicio; los nombres son los que la PDA espera en el XML.
    /// </summary>
    public enum SerEstado
    {
        /// <summary>
        /// OK is member 0, so a SerEstado field that nothing assigns reads as OK.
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

    public enum SerResoParte
    {
        Deasignado,
        Ninguna,
        AvisoNoAtendido,
        PrimeraVisita,
        Resuelto,
        Asignado,
        RequerirAtencion,
        CrearParteConCita,
        CrearParteSinCita,
    }

    /// <summary>
    /// ValidarLicencia casts the integer licencias.situacion to this type by position (0 Inactivo,
    /// 1 OK, 2 Anulado, 3 Prueba, 4 SinConexion), so inserting a member shifts every later value.
    /// </summary>
    public enum SerSituacionLicencia
    {
        Inactivo,
        OK,
        Anulado,
        Prueba,
        SinConexion,
    }

    public enum SerTipoCliente
    {
        Asegurado,
        Perjudicado,
    }

    public enum SerTipoInmueble
    {
        Sin_Definir,
        Vivienda,
        Local,
        Comunidad,
    }

    public enum TipoDestino
    {
        PDA,
        Servidor,
    }

    public enum SerTipoAccion
    {
        Ninguna,
    }
}
