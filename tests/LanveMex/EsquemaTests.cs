/*
 * Tests the LanveMex schema tools against the MariaDB test server. BaseDeDatos.cargaDB reads the
 * tables of a database. getAlter, called on the old schema with the new one, lists the SQL
 * statements that turn the old schema into the new one, and compara gives the same differences as
 * report text. Campo, Tabla and arrayUtils are checked in memory, and ActualizadorDB is run end to
 * end, with and without a mysqldump copy. ReporteError is a static buffer shared by every test, so
 * the tests that read it empty it first. The tests of one class run one after another, which lets
 * them reuse database names such as lanvemexvieja; BaseDeDatosPruebas.Nueva drops and recreates
 * each one before use.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using LanveMex;
using Librerias;
using Xunit;

namespace Siniestros.Tests.PanelLanveMex
{
    public class EsquemaTests
    {
        /// <summary>
        /// The old schema has one row in t1, so the tests can check that the data survives the
        /// upgrade.
        /// </summary>
        private const string Vieja =
            "CREATE TABLE t1 (id int(11) NOT NULL auto_increment, nombre varchar(10) NOT NULL DEFAULT '', precio decimal(10,2) NULL, PRIMARY KEY (id));" +
            "CREATE TABLE t2 (a int(11) NOT NULL, b int(11) NOT NULL DEFAULT 0, c int(11) NOT NULL, PRIMARY KEY (a));" +
            "CREATE TABLE t4 (k int(11) NOT NULL, PRIMARY KEY (k));" +
            "INSERT INTO t1 (nombre) VALUES ('uno');";
        /// <summary>
        /// Against the old schema: t1.nombre widens from 10 to 20 and gains column nuevo; t2.c goes
        /// from int to bigint and t2 gains d, with its key going from (a) to (a, b); t3 is new;
        /// t4.k gains auto_increment.
        /// </summary>
        private const string Nueva =
            "CREATE TABLE t1 (id int(11) NOT NULL auto_increment, nombre varchar(20) NOT NULL DEFAULT '', precio decimal(10,2) NULL, nuevo int(11) NULL, PRIMARY KEY (id));" +
            "CREATE TABLE t2 (a int(11) NOT NULL, b int(11) NOT NULL DEFAULT 0, c bigint(20) NOT NULL, d decimal(10,2) NOT NULL, PRIMARY KEY (a, b));" +
            "CREATE TABLE t3 (x varchar(5) NOT NULL DEFAULT 'x');" +
            "CREATE TABLE t4 (k int(11) NOT NULL auto_increment, PRIMARY KEY (k));";

        private static BaseDeDatos Carga(string cadena)
        {
            return BaseDeDatos.cargaDB(cadena + "Port=3306;");
        }

        private static void Iguales(BaseDeDatos esperada, BaseDeDatos obtenida)
        {
            // o.Equals(t) puts the obtained table first. Campo.Equals is one-way (see
            // Campo_TiposYComparaciones), so swapping the two sides could change the result.
            Assert.Equal(esperada.Tablas.Count, obtenida.Tablas.Count);
            foreach (Tabla t in esperada.Tablas)
                Assert.Contains(obtenida.Tablas.Cast<Tabla>(), o => o.Equals(t));
        }

        /// <summary>
        /// Every column as the server has it: table, name, full type, nullability and default.
        /// </summary>
        private static string Columnas(string cadena)
        {
            var texto = new System.Text.StringBuilder();
            using (var s = new RenlaNor.Sentencia(cadena, RenlaNor.SGBDTipo.MySQL))
            {
                // CONCAT_WS joins the fields with spaces, and IFNULL shows a column with no
                // default as '-'; for example "t id int(11) NO -". The ORDER BY makes the text of
                // two databases comparable line by line.
                RenlaNor.Datos d = s.EjecutarSentencia("SELECT CONCAT_WS(' ', table_name, column_name, column_type, is_nullable, IFNULL(column_default, '-')) AS c " +
                    "FROM information_schema.columns WHERE table_schema = DATABASE() ORDER BY table_name, column_name;");
                while (d.Siguiente())
                    texto.AppendLine(d.GetString("c"));
            }
            return texto.ToString();
        }

        [Fact]
        public void L5_CompararEsquemasYGenerarElAlter()
        {
            // Clears errors that earlier tests left in the static buffer.
            ReporteError.vaciaBuffer();
            string vieja = BaseDeDatosPruebas.Nueva("lanvemexvieja", Vieja);
            string nueva = BaseDeDatosPruebas.Nueva("lanvemexnueva", Nueva);
            BaseDeDatos bdVieja = Carga(vieja);
            ArrayList alter = bdVieja.getAlter(Carga(nueva));
            // Assert.Contains on a collection of strings needs each statement exactly, quoting and
            // semicolon included.
            Assert.Contains("ALTER TABLE `t1` CHANGE `nombre` `nombre` varchar(20) NOT NULL DEFAULT '';", alter.Cast<string>());
            Assert.Contains("ALTER TABLE `t1` ADD COLUMN `nuevo` int(11) NULL;", alter.Cast<string>());
            Assert.Contains("ALTER TABLE `t2` CHANGE `c` `c` bigint(20) NOT NULL;", alter.Cast<string>());
            Assert.Contains("ALTER TABLE `t2` ADD COLUMN `d` decimal(10,2) NOT NULL;", alter.Cast<string>());
            Assert.Contains("ALTER TABLE `t2` DROP PRIMARY KEY;", alter.Cast<string>());
            Assert.Contains("ALTER TABLE `t2` ADD CONSTRAINT `pk_t2` PRIMARY KEY (`a`,`b`);", alter.Cast<string>());
            // The expected text has two spaces after `t4`, so this line must keep them to match.
            Assert.Contains("ALTER TABLE `t4`  MODIFY COLUMN `k` int(11) AUTO_INCREMENT;", alter.Cast<string>());
            Assert.Contains(alter.Cast<string>(), s => s.StartsWith("CREATE TABLE `t3` (`x` varchar(5) NOT NULL DEFAULT 'x')"));
            // compara reports in text what getAlter lists as statements; t2, with its new key,
            // must have a section.
            Assert.Contains("-- Diferencias en la tabla t2", bdVieja.compara(Carga(nueva)));

            // Round trip: every statement is run on the old database. After that, the loaded
            // schemas and the raw information_schema columns must equal the new ones, and a fresh
            // getAlter must find nothing.
            using (var s = new RenlaNor.Sentencia(vieja, RenlaNor.SGBDTipo.MySQL))
                foreach (string sentencia in alter)
                    s.Ejecuta(sentencia);
            Iguales(Carga(nueva), Carga(vieja));
            Assert.Equal(Columnas(nueva), Columnas(vieja));
            Assert.Empty(Carga(vieja).getAlter(Carga(nueva)));
        }

        [Fact]
        public void CambioDeTipoNoPermitido_SeReportaYNoHayAlter()
        {
            ReporteError.vaciaBuffer();
            string vieja = BaseDeDatosPruebas.Nueva("lanvemexvieja", "CREATE TABLE t (c int(11) NOT NULL);");
            string nueva = BaseDeDatosPruebas.Nueva("lanvemexnueva", "CREATE TABLE t (c varchar(10) NOT NULL);");
            // A type change from int to varchar is not allowed, so getAlter gives null (not an
            // empty list) and leaves the reason in ReporteError.
            Assert.Null(Carga(vieja).getAlter(Carga(nueva)));
            Assert.True(ReporteError.existeError());
            Assert.Contains("[t,c] Tipos distintos. Se intenta cambiar de 'int(11)' a 'varchar(10)'", ReporteError.muestraErrores());
            // compara starts its text with the error header when such an error exists.
            Assert.StartsWith("-- Se han detectado los siguientes errores:", Carga(vieja).compara(Carga(nueva)));
            // Emptied again so the error does not reach later tests.
            ReporteError.vaciaBuffer();
        }

        [Fact]
        public void Campo_TiposYComparaciones()
        {
            var c = new Campo("p", "decimal(10,2) unsigned", "1.5", "", false);
            // The type is normalised to upper-case UNSIGNED. With nullable false, the definition
            // reads NOT NULL and the numeric default 1.5 is written unquoted.
            Assert.Equal("decimal(10,2) UNSIGNED", c.Tipo);
            Assert.Equal("`p` decimal(10,2) UNSIGNED NOT NULL DEFAULT 1.5", c.Definicion);
            // A decimal whose scale is larger than its precision (5,6) is refused, while (5,5) is
            // accepted as it stands; json is refused as a type.
            Assert.Throws<Exception>(() => new Campo("d", "decimal(5,6)", null, "", true));
            Assert.Equal("decimal(5,5)", new Campo("d", "decimal(5,5)", null, "", true).Tipo);
            Assert.Throws<Exception>(() => new Campo("j", "json", null, "", true));
            // Tabla refuses this text field built with the sixth argument true, even though Campo
            // itself accepted it.
            Assert.Throws<Exception>(() => new Tabla("t", new ArrayList { new Campo("t", "text", null, "", false, true) }));
            var ancho = new Campo("n", "varchar(20)", null, "", true);
            var estrecho = new Campo("n", "varchar(10)", null, "", true);
            // A wider column equals a narrower one but not the other way round. That one-way rule
            // is how a local column that is already wider can count as matching.
            Assert.True(ancho.Equals(estrecho));
            Assert.False(estrecho.Equals(ancho));
            // A varchar default is quoted ("'x'"), and a missing default on a nullable column
            // reads NULL.
            Assert.Equal("'x'", new Campo("v", "varchar(5)", "x", "", false).ValorPorDefecto);
            Assert.Equal("NULL", new Campo("v", "varchar(5)", null, "", true).ValorPorDefecto);
            // Alter gives only the CHANGE clause, without "ALTER TABLE `t`", for the caller to
            // prefix.
            Assert.Equal("CHANGE `n` `n` bigint(20) NULL", new Campo("n", "int(11)", null, "", true).Alter(new Campo("n", "bigint(20)", null, "", true)));
        }

        [Fact]
        public void Compara_NoVaciaLaBaseComparada()
        {
            ReporteError.vaciaBuffer();
            Func<string, string, Tabla> tabla = (n, tipo) => new Tabla(n, new ArrayList { new Campo("n", tipo, null, "", true) });
            var a = new BaseDeDatos("a", new ArrayList { tabla("t1", "varchar(10)"), tabla("t2", "int(11)") });
            var b = new BaseDeDatos("b", new ArrayList { tabla("t1", "varchar(20)"), tabla("t2", "int(11)"), tabla("t3", "int(11)") });
            // compara must leave b as it was: its three tables must still be there, and a later
            // getAlter must still see the change to t1.
            a.compara(b);
            Assert.Equal(3, b.Tablas.Count);
            Assert.Contains("ALTER TABLE `t1` CHANGE `n` `n` varchar(20) NULL;", a.getAlter(b).Cast<string>());
        }

        [Fact]
        public void CargaDB_CierraSusConexiones()
        {
            string cadena = BaseDeDatosPruebas.Nueva("lanvemexpool", "CREATE TABLE t (a int(11) NOT NULL);");
            // With at most 5 pooled connections and a 3-second timeout, eight loads only pass if
            // each cargaDB closes its connections. Otherwise the sixth load would wait for a free
            // connection and fail.
            for (int i = 0; i < 8; i++)
                Assert.Single(BaseDeDatos.cargaDB(cadena + "Max Pool Size=5;Connection Timeout=3;").Tablas);
            // Drops the database so it does not stay on the server.
            Borra("lanvemexpool");
        }

        private static void Borra(params string[] nombres)
        {
            using (var s = new RenlaNor.Sentencia(BaseDeDatosPruebas.Servidor, RenlaNor.SGBDTipo.MySQL))
                foreach (string nombre in nombres)
                    s.Ejecuta("DROP DATABASE IF EXISTS " + nombre + ";");
        }

        /// <summary>
        /// Upgrades the table t of a new local database to the external one's, and gives back the
        /// local columns and the values of columna, after dropping the databases.
        /// </summary>
        private static string ActualizaT(string tLocal, string tExterna, string columna, string fila)
        {
            LanveMexPruebas.Configura();
            // Deleting databases is allowed and no dump copy is made, so these cases need no
            // mysqldump.
            Info.PermitirBorrarDB = true;
            Info.HacerCopiaDB = false;
            // Table t is expected to have two columns, an integer id and a text column, filled
            // with one row (1, fila).
            string local = BaseDeDatosPruebas.Nueva("lanvemexcasos", tLocal + "INSERT INTO t VALUES (1, '" + fila + "');");
            string externa = BaseDeDatosPruebas.Nueva("lanvemexcasosext", tExterna);
            // The four-argument ActualizadorDB is given the local database by name and the
            // external one by connection text; actualiza must report success.
            Assert.True(new ActualizadorDB("lanvemexcasos", externa, "Empresa", new ArrayList()).actualiza());
            string resultado = Columnas(local);
            using (var s = new RenlaNor.Sentencia(local, RenlaNor.SGBDTipo.MySQL))
            {
                RenlaNor.Datos d = s.EjecutarSentencia("SELECT " + columna + " FROM t;");
                while (d.Siguiente())
                    resultado += d.GetString(columna);
            }
            // The NEW and TMP names are dropped too, so nothing of these names is left for the
            // next run.
            Borra("lanvemexcasos", "lanvemexcasosext", "lanvemexcasosNEW", "lanvemexcasosTMP");
            return resultado;
        }

        [Fact]
        public void L6_UnaColumnaLocalMasAnchaNoSeEstrecha()
        {
            // The local varchar(20) stays varchar(20) while nullability and default come from the
            // external column (YES, NULL). So the 17-character value, which a varchar(10) could
            // not hold, survives whole.
            Assert.Equal("t id int(11) NO -" + Environment.NewLine + "t n varchar(20) YES NULL" + Environment.NewLine + "abcdefghijklmnopq",
                ActualizaT("CREATE TABLE t (id int(11) NOT NULL auto_increment, n varchar(20) NOT NULL DEFAULT '', PRIMARY KEY (id));",
                    "CREATE TABLE t (id int(11) NOT NULL auto_increment, n varchar(10) NULL, PRIMARY KEY (id));", "n", "abcdefghijklmnopq"));
        }

        [Fact]
        public void L6_LosNombresDeColumnaNoDistinguenMayusculas()
        {
            // Id and Precio keep their case, Precio widens from 10 to 20 characters and the value
            // "diez" is kept.
            Assert.Equal("t Id int(11) NO -" + Environment.NewLine + "t Precio varchar(20) YES NULL" + Environment.NewLine + "diez",
                ActualizaT("CREATE TABLE t (Id int(11) NOT NULL auto_increment, Precio varchar(10) NULL, PRIMARY KEY (Id));",
                    "CREATE TABLE t (Id int(11) NOT NULL auto_increment, Precio varchar(20) NULL, PRIMARY KEY (Id));", "Precio", "diez"));
        }

        [Fact]
        public void ArrayUtils_ComparacionesDeListas()
        {
            Func<string[], ArrayList> campos = n => new ArrayList(n.Select(x => new Campo(x, "int(11)", null, "", true)).ToArray());
            // Key comparison ignores order, so (a, b) matches (b, a).
            Assert.True(arrayUtils.comparaArrayPK(campos(new[] { "a", "b" }), campos(new[] { "b", "a" })));
            // Not a set test: both lists hold only id and x, but the counts differ (two ids
            // against two xs), and the result is false.
            Assert.False(arrayUtils.comparaArrayPK(campos(new[] { "id", "id", "x" }), campos(new[] { "id", "x", "x" })));
            Assert.True(arrayUtils.comparaArrayPK(new ArrayList(), new ArrayList()));
            // An empty pair matches, and a list of strings instead of Campo objects throws a plain
            // Exception.
            Assert.Throws<Exception>(() => arrayUtils.comparaArrayPK(new ArrayList { "a" }, new ArrayList { "a" }));
            // With the third argument true, order counts and (1, 2) differs from (2, 1); with
            // false, the two match.
            Assert.False(arrayUtils.comparaArrayList(new ArrayList { 1, 2 }, new ArrayList { 2, 1 }, true));
            Assert.True(arrayUtils.comparaArrayList(new ArrayList { 1, 2 }, new ArrayList { 2, 1 }, false));
            Assert.True(arrayUtils.existeElementoEn(2, new ArrayList { 1, 2 }));
        }

        [Fact]
        public void L6_ActualizarUnaBaseDeDatosAlEsquemaExterno()
        {
            string dir = LanveMexPruebas.Configura();
            Info.PermitirBorrarDB = true;
            // This time a mysqldump copy of the local database is required before the upgrade.
            Info.HacerCopiaDB = true;
            // mysqldump is started as RutaMySQLDump + "\mysqldump.exe", which Mono runs as RutaMySQLDump/mysqldump.exe.
            Info.RutaMySQLDump = Directory.CreateDirectory(Path.Combine(dir, "bin")).FullName;
            // WaitForExit makes sure the link exists before actualiza starts the dump.
            using (var ln = System.Diagnostics.Process.Start("ln", "-s /usr/bin/mysqldump " + Path.Combine(Info.RutaMySQLDump, "mysqldump.exe")))
                ln.WaitForExit();
            string local = BaseDeDatosPruebas.Nueva("lanvemexlocal", Vieja);
            string externa = BaseDeDatosPruebas.Nueva("lanvemexexterna", Nueva);

            // Here the external connection text gets Port appended, while ActualizaT passes it as
            // built.
            Assert.True(new ActualizadorDB("lanvemexlocal", externa + "Port=3306;", "Empresa", new ArrayList()).actualiza());

            // After the upgrade, the local schema must match the external one in every way the
            // tests can see, and the row "uno" of t1 must still be there.
            Iguales(Carga(externa), Carga(local));
            Assert.Equal(Columnas(externa), Columnas(local));
            Assert.Empty(Carga(local).getAlter(Carga(externa)));
            using (var s = new RenlaNor.Sentencia(local, RenlaNor.SGBDTipo.MySQL))
            {
                RenlaNor.Datos d = s.EjecutarSentencia("SELECT nombre FROM t1;");
                Assert.True(d.Siguiente());
                Assert.Equal("uno", d.GetString("nombre"));
            }
            // On Linux the backslash is not a path separator, so the dump written as dir +
            // "\lanvemexlocal…" becomes one file in dir's parent whose name starts with dir's
            // name. Single requires exactly one such .sql file.
            string copia = Directory.GetFiles(Path.GetDirectoryName(dir)).Single(f => Path.GetFileName(f).StartsWith(Path.GetFileName(dir) + "\\lanvemexlocal") && f.EndsWith(".sql"));
            Assert.Contains("INSERT INTO `t1` VALUES", File.ReadAllText(copia));
            // Built with the eight-argument constructor. There is no assertion, so this only
            // checks that anyadeCorreo completes without throwing.
            new ActualizadorDB("lanvemexlocal", "127.0.0.1", "siniestros", "siniestros", 3306, externa, null, null).anyadeCorreo("soporte@correo.example");
        }
    }
}
