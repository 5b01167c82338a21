<%@ WebService Language="C#" Class="InterfazSiniestros2.Servicio" %>
