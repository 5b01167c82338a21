/*
 * Keeps the product repository as four tables, each with typed rows: applications, dependencies,
 * ODBC drivers and post-install commands. The generic Tabla base builds text columns and makes the
 * DataTable create rows of the right typed class. The tables are linked only by equal Codigo
 * values, and nothing in this class enforces that link. The shadowing ReadXml opens the file
 * directly instead of letting DataSet resolve the name.
 */
using System;
using System.Data;

namespace LanveMex.Librerias
{
    /// <summary>
    /// Repositorio de productos: las aplicaciones, de qué dependen, sus drivers ODBC y los comandos
    /// que se ejecutan tras instalarlas. Se lee y se guarda en XML (repositorio.xml y
    /// repositoriolocal.xml).
    /// </summary>
    [System.ComponentModel.DesignerCategory("code")]
    public class Aplicaciones : DataSet
    {
        public AplicacionDataTable Aplicacion { get; private set; }
        public DependenciasDataTable Dependencias { get; private set; }
        public DriverODBCDataTable DriverODBC { get; private set; }
        /// <summary>
        /// Each property is set once in the constructor and points at the table registered in
        /// Tables.
        /// </summary>
        public PostInstalacionDataTable PostInstalacion { get; private set; }

        public Aplicaciones()
        {
            DataSetName = "Aplicaciones";
            Tables.Add(Aplicacion = new AplicacionDataTable());
            Tables.Add(Dependencias = new DependenciasDataTable());
            Tables.Add(DriverODBC = new DriverODBCDataTable());
            // The tables are added in the constructor, before any read, so XML loaded later fills
            // these typed tables.
            Tables.Add(PostInstalacion = new PostInstalacionDataTable());
        }

        /// <summary>
        /// Lee el archivo con el nombre tal cual, como lo escribe WriteXml: DataSet.ReadXml lo
        /// tomaría como URI, y fuera de Windows sus '\' como carpetas.
        /// </summary>
        public new XmlReadMode ReadXml(string archivo)
        {
            // Declared with new, this version runs only through an Aplicaciones reference; a
            // DataSet reference reaches the base method. A missing file throws
            // FileNotFoundException.
            using (var f = new System.IO.FileStream(archivo, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                return base.ReadXml(f);
        }

        /// <summary>
        /// Tabla cuyas filas son del tipo TFila, con columnas de texto salvo las que se indiquen.
        /// </summary>
        public abstract class Tabla<TFila> : DataTable where TFila : DataRow
        {
            protected Tabla(string nombre, params string[] columnas)
                : base(nombre)
            {
                // Every named column starts as string; subclasses add typed columns afterwards, as
                // AplicacionDataTable does with Version.
                foreach (string c in columnas)
                    Columns.Add(c, typeof(string));
            }

            /// <summary>
            /// The cast holds because NewRowFromBuilder below creates TFila, so every row this
            /// table builds is of that class.
            /// </summary>
            protected TFila Nueva()
            {
                return (TFila)NewRow();
            }

            /// <summary>
            /// Tells the DataTable which row class it holds; it must match what NewRowFromBuilder
            /// creates.
            /// </summary>
            protected override Type GetRowType()
            {
                return typeof(TFila);
            }

            /// <summary>
            /// Activator needs a public constructor taking a DataRowBuilder; each row class below
            /// declares one.
            /// </summary>
            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return (DataRow)Activator.CreateInstance(typeof(TFila), builder);
            }
        }

        public class AplicacionDataTable : Tabla<AplicacionRow>
        {
            public AplicacionDataTable()
                : base("Aplicacion", "Codigo", "Nombre", "Ruta", "Tipo")
            {
                // Version is the only non-text column of the repository, and it is added after the
                // four text columns.
                Columns.Add("Version", typeof(int));
            }

            public AplicacionRow NewAplicacionRow() { return Nueva(); }
            /// <summary>
            /// A row must come from NewAplicacionRow on this same table; a row already in another
            /// table makes Rows.Add throw.
            /// </summary>
            public void AddAplicacionRow(AplicacionRow fila) { Rows.Add(fila); }
        }

        public class DependenciasDataTable : Tabla<DependenciasRow>
        {
            public DependenciasDataTable() : base("Dependencias", "Codigo", "DependeDe") { }
            public DependenciasRow NewDependenciasRow() { return Nueva(); }
            public void AddDependenciasRow(DependenciasRow fila) { Rows.Add(fila); }
        }

        public class DriverODBCDataTable : Tabla<DriverODBCRow>
        {
            public DriverODBCDataTable() : base("DriverODBC", "Codigo", "DLL", "SetupDLL") { }
            public DriverODBCRow NewDriverODBCRow() { return Nueva(); }
            public void AddDriverODBCRow(DriverODBCRow fila) { Rows.Add(fila); }
        }

        public class PostInstalacionDataTable : Tabla<PostInstalacionRow>
        {
            public PostInstalacionDataTable() : base("PostInstalacion", "Codigo", "Comando") { }
            public PostInstalacionRow NewPostInstalacionRow() { return Nueva(); }
            public void AddPostInstalacionRow(PostInstalacionRow fila) { Rows.Add(fila); }
        }

        public class AplicacionRow : DataRow
        {
            public AplicacionRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Casting a DBNull cell to string throws InvalidCastException, so reading a column
            /// left empty fails here.
            /// </summary>
            public string Codigo { get { return (string)this["Codigo"]; } set { this["Codigo"] = value; } }
            public string Nombre { get { return (string)this["Nombre"]; } set { this["Nombre"] = value; } }
            public string Ruta { get { return (string)this["Ruta"]; } set { this["Ruta"] = value; } }
            public string Tipo { get { return (string)this["Tipo"]; } set { this["Tipo"] = value; } }
            /// <summary>
            /// Unboxing DBNull to int throws InvalidCastException, so a row read without Version
            /// fails on this getter.
            /// </summary>
            public int Version { get { return (int)this["Version"]; } set { this["Version"] = value; } }
        }

        public class DependenciasRow : DataRow
        {
            public DependenciasRow(DataRowBuilder builder) : base(builder) { }
            public string Codigo { get { return (string)this["Codigo"]; } set { this["Codigo"] = value; } }
            public string DependeDe { get { return (string)this["DependeDe"]; } set { this["DependeDe"] = value; } }
        }

        public class DriverODBCRow : DataRow
        {
            public DriverODBCRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// Like the other row classes, each getter casts its cell to string and throws when the
            /// cell holds DBNull.
            /// </summary>
            public string Codigo { get { return (string)this["Codigo"]; } set { this["Codigo"] = value; } }
            public string DLL { get { return (string)this["DLL"]; } set { this["DLL"] = value; } }
            public string SetupDLL { get { return (string)this["SetupDLL"]; } set { this["SetupDLL"] = value; } }
        }

        public class PostInstalacionRow : DataRow
        {
            public PostInstalacionRow(DataRowBuilder builder) : base(builder) { }
            public string Codigo { get { return (string)this["Codigo"]; } set { this["Codigo"] = value; } }
            /// <summary>
            /// Comando is stored as plain text; this class does not run it.
            /// </summary>
            public string Comando { get { return (string)this["Comando"]; } set { this["Comando"] = value; } }
        }
    }
}
