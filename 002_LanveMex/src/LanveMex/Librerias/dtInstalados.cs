/*
 * A DataTable of installed applications that round-trips through XML, with one string row per
 * name, path and code. guardaAplicaciones writes a copy of the table inside a DataSet, and
 * cargaAplicaciones reads such a file back and appends its rows.
 */
using System;
using System.Data;

namespace LanveMex.Librerias
{
    public class dtInstalados: DataTable
    {
        public dtInstalados()
            : base()
        {
            this.Columns.Add("nombre", typeof(String));
            this.Columns.Add("ruta", typeof(String));
            this.Columns.Add("codigo",typeof(String));
            // cargaAplicaciones finds rows by this table name, so saved files must keep it.
            this.TableName = "aplicacion";
        }

        public void anyadeAplicacion(string nombre, string ruta, string codigo)
        {
            DataRow fila = this.NewRow();
            fila["nombre"] = nombre;
            fila["ruta"] = ruta;
            fila["codigo"] = codigo;
            this.Rows.Add(fila);
        }

        public void cargaAplicaciones(string path)
        {
            DataSet ds = new DataSet();
            try 
            {
                // Any read failure, such as a missing file or bad XML, becomes one generic
                // exception.
                ds.ReadXml(path);
            }
            catch
            {
                throw new Exception("Ocurrió un error al leer el fichero de aplicaciones");    
            }

            try
            {
                // A list saved empty has no "aplicacion" table.
                if (ds.Tables["aplicacion"] != null)
                    foreach (DataRow fila in ds.Tables["aplicacion"].Rows)
                    {
                        // Rows are appended to the existing ones; a row missing a value holds
                        // DBNull, and the cast then throws.
                        this.anyadeAplicacion((string)fila["nombre"], (string)fila["ruta"], (string)fila["codigo"]);
                    }
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                ds.Dispose();
                ds = null;
            }
        }

        public void guardaAplicaciones(string path)
        {
            // A copy is added because a DataTable can belong to only one DataSet.
            DataSet ds = new DataSet("listaaplicaciones") {Tables={this.Copy()}};
            ds.WriteXml(path);
            ds.Dispose();
        }
    }
}
