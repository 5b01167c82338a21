/*
 * Declares a class that holds only a private int and a private String field.
 */
using System;
using System.Web;
using System.Web.Services;

namespace InterfazSiniestros2
{
    #region CLASES AUXILIARES
    public class prueba
    {
        private int numero;
        private String texto;
    }
    #endregion
}
