/*
 * Public fields carry a message's Texto, NumExpediente and Direccion together with its ID,
 * IDParte, IDCliente and IDSiniestro keys.
 */
using System;

namespace InterfazSiniestros2
{
    internal class InfoMensaje
    {
        public int ID;
        public int IDParte;
        public int IDCliente;
        public int IDSiniestro;
        public String Texto;
        public String NumExpediente;
        public String Direccion;
    }
}
