// Stand-in for System.Data.SqlServerCe (the Pocket PC's local .sdf database), handing on to
// SQLite through Mono.Data.Sqlite. Only what PPCSiniestros1 and RenlaNor.Sentencia call is here.
// Statements are run as SQL Server CE would where SQLite differs: IDENTITY(0,1) columns number
// themselves, DATEDIFF(d, a, b) counts days, ALTER TABLE ... ADD COLUMN takes several columns.
using System.Data.Common;
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine
    {
        private readonly string cadena;

        public SqlCeEngine(string cadena_conexion)
        {
            cadena = cadena_conexion;
        }

        public void CreateDatabase()
        {
            string ruta = new DbConnectionStringBuilder { ConnectionString = cadena }["Data Source"].ToString();
            if (IO.File.Exists(ruta))
                throw new InvalidOperationException("La base de datos ya existe: " + ruta);
            SqliteConnection.CreateFile(ruta);
        }
    }

    public class SqlCeConnection : DbConnection
    {
        private readonly SqliteConnection con;

        static SqlCeConnection()
        {
            SqliteFunction.RegisterFunction(typeof(DateDiff));
        }

        public SqlCeConnection(string cadena_conexion)
        {
            string ruta = new DbConnectionStringBuilder { ConnectionString = cadena_conexion }["Data Source"].ToString();
            // The file is checked when the connection is built, and a missing one throws
            // FileNotFoundException; SQL Server CE's SqlCeConnection fails only at Open, with a
            // SqlCeException.
            if (!IO.File.Exists(ruta))
                throw new IO.FileNotFoundException("No existe la base de datos", ruta);
            con = new SqliteConnection("Data Source=" + ruta + ";Version=3");
        }

        public override string ConnectionString { get { return con.ConnectionString; } set { con.ConnectionString = value; } }
        public override string Database { get { return con.Database; } }
        public override string DataSource { get { return con.DataSource; } }
        public override string ServerVersion { get { return con.ServerVersion; } }
        public override ConnectionState State { get { return con.State; } }
        public override void ChangeDatabase(string nombre) { con.ChangeDatabase(nombre); }
        public override void Close() { con.Close(); }
        public override void Open() { con.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel nivel) { return con.BeginTransaction(nivel); }
        protected override DbCommand CreateDbCommand() { return new SqlCeCommand(con.CreateCommand()); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                con.Dispose();
            base.Dispose(disposing);
        }
    }

    public class SqlCeCommand : DbCommand
    {
        private readonly SqliteCommand cmd;

        internal SqlCeCommand(SqliteCommand comando)
        {
            cmd = comando;
        }

        /// <summary>
        /// The statement in SQL Server CE's dialect, rewritten for SQLite.
        /// </summary>
        public override string CommandText
        {
            get { return cmd.CommandText; }
            set { cmd.CommandText = Traduce(value); }
        }

        internal static string Traduce(string sql)
        {
            // The IDENTITY seed and step are dropped and the column becomes SQLite's INTEGER
            // PRIMARY KEY, whose numbers start at 1 in an empty table, where SQL Server CE's
            // IDENTITY(0,1) starts at 0.
            sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY", RegexOptions.IgnoreCase);
            sql = Regex.Replace(sql, @"\bDATEDIFF\s*\(\s*(\w+)\s*,", "DATEDIFF('$1',", RegexOptions.IgnoreCase);
            Match m = Regex.Match(sql, @"^\s*ALTER\s+TABLE\s+(\w+)\s+ADD\s+COLUMN\s+([^()]*?);?\s*$", RegexOptions.IgnoreCase);
            if (m.Success && m.Groups[2].Value.Contains(","))
            {
                string salida = "";
                foreach (string columna in m.Groups[2].Value.Split(','))
                    salida += "ALTER TABLE " + m.Groups[1].Value + " ADD COLUMN " + columna.Trim() + ";";
                sql = salida;
            }
            return sql;
        }

        public override int CommandTimeout { get { return cmd.CommandTimeout; } set { cmd.CommandTimeout = value; } }
        public override CommandType CommandType { get { return cmd.CommandType; } set { cmd.CommandType = value; } }
        public override UpdateRowSource UpdatedRowSource { get { return cmd.UpdatedRowSource; } set { cmd.UpdatedRowSource = value; } }
        public override bool DesignTimeVisible { get { return false; } set { } }
        protected override DbConnection DbConnection { get { return cmd.Connection; } set { cmd.Connection = (SqliteConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return cmd.Parameters; } }
        protected override DbTransaction DbTransaction { get { return cmd.Transaction; } set { cmd.Transaction = (SqliteTransaction)value; } }
        public override void Cancel() { cmd.Cancel(); }
        public override int ExecuteNonQuery() { return cmd.ExecuteNonQuery(); }
        public override object ExecuteScalar() { return cmd.ExecuteScalar(); }
        public override void Prepare() { cmd.Prepare(); }
        protected override DbParameter CreateDbParameter() { return cmd.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior comportamiento) { return cmd.ExecuteReader(comportamiento); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                cmd.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// DATEDIFF(parte, desde, hasta) of SQL Server CE for the day part; dates as stored by SQLite
    /// or as 'yyMMdd' / 'yyyyMMdd' literals.
    /// </summary>
    [SqliteFunction(Name = "DATEDIFF", Arguments = 3, FuncType = FunctionType.Scalar)]
    internal class DateDiff : SqliteFunction
    {
        public override object Invoke(object[] args)
        {
            if (args[1] == null || args[1] is DBNull || args[2] == null || args[2] is DBNull)
                return null;
            // The first argument is ignored, so any date part counts days here, whereas SQL Server
            // CE's DATEDIFF also counts months, years, hours and other parts.
            return (long)(Fecha(args[2]).Date - Fecha(args[1]).Date).TotalDays;
        }

        private static DateTime Fecha(object valor)
        {
            if (valor is DateTime)
                return (DateTime)valor;
            string texto = valor.ToString();
            DateTime fecha;
            if (DateTime.TryParseExact(texto, new[] { "yyMMdd", "yyyyMMdd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha))
                return fecha;
            return DateTime.Parse(texto, CultureInfo.InvariantCulture);
        }
    }
}
