/*
 * Holds the list of updatable applications in a single table, tAplicacion, whose columns are
 * defined in code. A call to its own ReadXml opens the file directly instead of letting DataSet
 * resolve the name.
 */
using System;
using System.Data;

namespace LanveMex.DataSets
{
    /// <summary>
    /// Aplicaciones actualizables configuradas en este equipo (aplicaciones.xml).
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class dsAplicaciones : DataSet
    {
        public tAplicacionDataTable tAplicacion { get; private set; }

        public dsAplicaciones()
        {
            DataSetName = "dsAplicaciones";
            // The table is created and registered once in the constructor; the property keeps a
            // typed reference to it.
            Tables.Add(tAplicacion = new tAplicacionDataTable());
        }

        /// <summary>
        /// Lee el archivo con el nombre tal cual, como lo escribe WriteXml: DataSet.ReadXml lo
        /// tomaría como URI, y fuera de Windows sus '\' como carpetas.
        /// </summary>
        public new XmlReadMode ReadXml(string archivo)
        {
            // Declared with new, this version runs only when called through a dsAplicaciones
            // reference; through a DataSet reference the base ReadXml runs instead. A missing file
            // throws FileNotFoundException.
            using (var f = new System.IO.FileStream(archivo, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                return base.ReadXml(f);
        }

        public class tAplicacionDataTable : DataTable
        {
            public tAplicacionDataTable()
                : base("tAplicacion")
            {
                // Column order is fixed: eleven text columns, then Actualizar, Version and
                // Licencia, fourteen in all.
                foreach (string c in new[] { "Nombre", "DirectorioAplicacion", "NombreDB", "RutaDepositoActualizacion", "DirectorioListados", "Modo",
                                             "UsuarioReplicaFTP", "DirectorioReplicaFTP", "PasswordReplicaFTP", "HostReplicaFTP", "NombreEmpresa" })
                    Columns.Add(c, typeof(string));
                Columns.Add("Actualizar", typeof(bool));
                Columns.Add("Version", typeof(decimal));
                Columns.Add("Licencia", typeof(string));
            }

            public DataRow AddtAplicacionRow(string Nombre, string DirectorioAplicacion, string NombreDB, string RutaDepositoActualizacion,
                string DirectorioListados, string Modo, string UsuarioReplicaFTP, string DirectorioReplicaFTP, string PasswordReplicaFTP,
                string HostReplicaFTP, string NombreEmpresa, bool Actualizar, decimal Version, string Licencia)
            {
                // Rows.Add maps values by position, so its argument order must follow the column
                // order defined in the constructor.
                return Rows.Add(Nombre, DirectorioAplicacion, NombreDB, RutaDepositoActualizacion, DirectorioListados, Modo, UsuarioReplicaFTP,
                    DirectorioReplicaFTP, PasswordReplicaFTP, HostReplicaFTP, NombreEmpresa, Actualizar, Version, Licencia);
            }
        }
    }
}
