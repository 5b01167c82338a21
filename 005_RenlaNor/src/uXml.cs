/*
 * Parses an XML string once into a read-only XPathDocument and answers XPath queries against it
 * through a shared navigator. The constructor must finish before any query, since every query
 * compiles and runs against _nav. getInnerXML returns the markup of each selected node and
 * getValue returns its text, and both return null rather than an empty list when nothing matches.
 * getValueByindex picks one entry from getValue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.XPath;


namespace RenlaNor
{
    /// <summary>
    /// Clase para el procesado generalizado de Xml
    /// </summary>
    public class uXml
    {


        private string _xml;
        private XPathDocument _xpathdoc;
        private XPathNavigator _nav;

               
        /// <summary>
        /// Inicializa los atributos
        /// </summary>
        /// <param name="xml"></param>
        public uXml(string xml)
        {
            inicializar(xml);
        }

        /// <summary>
        /// Inicializa los atributos
        /// </summary>
        /// <param name="xml"></param>
        private void inicializar(string xml)
        {
            _xml = xml;
            //String que proporciona los datos a XPathDocument
            var sr = new StringReader(xml);   
            // DTDs are skipped and no external resolver is set, so documents with a DOCTYPE still
            // load without fetching outside resources.
            var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Ignore, XmlResolver = null };
            _xpathdoc = new XPathDocument(XmlReader.Create(sr, settings));
            _nav = _xpathdoc.CreateNavigator();
        }
        
        
        public List<string> getInnerXML(string xpath_expresion)
        {
            XPathExpression expresion = _nav.Compile(xpath_expresion);
            XPathNodeIterator iterador = _nav.Select(expresion);


            if (iterador.Count > 0)
            {
                var lista = new List<string>(iterador.Count);
                while (iterador.MoveNext())
                {
                    XPathNavigator nav2 = iterador.Current.Clone();
                    // InnerXml keeps child markup: for <a><b>1</b></a> selected at a, it yields
                    // "<b>1</b>".
                    lista.Add(nav2.InnerXml);
                }
                
                return lista;
            }else
            {
                return null;
            }


        }


        public List<string> getValue(string xpath_expresion)
        {
            XPathExpression expresion = _nav.Compile(xpath_expresion);
            XPathNodeIterator iterador = _nav.Select(expresion);


            if (iterador.Count > 0)
            {
                var lista = new List<string>(iterador.Count);
                while (iterador.MoveNext())
                {
                    XPathNavigator nav2 = iterador.Current.Clone();
                    // Value concatenates all descendant text, so the same a node yields "1".
                    lista.Add(nav2.Value);
                }
                
                return lista;
            }else
            {
                return null;
            }


        }

        public string getValueByindex(string xpath_expresion,int pos=0)
        {
            var lista = getValue(xpath_expresion);
            if (lista != null)
            {
                // pos must be below the number of matches; otherwise lista[pos] throws
                // ArgumentOutOfRangeException, unlike the null returned when nothing matches.
                return lista[pos];
            }else
            {
                return null;
            }
        }
    }
}
