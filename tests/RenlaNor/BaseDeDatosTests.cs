/*
 * Tests the RenlaNor database helpers against a MariaDB/MySQL test database. The database is
 * created once for the class with table t. Sentencia runs statements with parameters, and Datos
 * walks the returned rows and null fields. Failures surface as ExSQL or ExConexionDB.
 * Base.GetAhora reads the server time over the connection that a Base subclass supplies.
 */
using System;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.Utilidades
{
    public class BaseDeDatosTests
    {
        /// <summary>
        /// Built once when the class is first used; every test shares this connection string and
        /// table t.
        /// </summary>
        private static readonly string cadena = BaseDeDatosPruebas.Nueva("renlanor_pruebas",
            "CREATE TABLE t(id INT PRIMARY KEY, nombre VARCHAR(50) NULL, fecha DATETIME NULL);");

        /// <summary>
        /// GetAhora is read through a Base subclass, the way a program sets its connection.
        /// </summary>
        private class Conexion : Base
        {
            public Conexion(string c) : base(SGBDTipo.MySQL, c) { }
        }

        [Fact]
        public void R10_SentenciasYDatosSobreMariaDB()
        {
            using (var s = new Sentencia(cadena, SGBDTipo.MySQL))
            {
                s.Ejecuta("DELETE FROM t;");
                // Parameters are added just before each statement, so the second INSERT adds @id
                // again.
                s.AnyadirParametro("@id", TipoParametro.Int32, 1);
                s.AnyadirParametro("@n", TipoParametro.String, "uno");
                s.AnyadirParametro("@f", TipoParametro.DateTime, new DateTime(2024, 1, 2, 3, 4, 5));
                Assert.Equal(1, s.Ejecuta("INSERT INTO t VALUES (@id, @n, @f);"));
                s.AnyadirParametro("@id", TipoParametro.Int32, 2);
                s.Ejecuta("INSERT INTO t (id) VALUES (@id);");

                // The row with id 2 got only its id, so its fecha is read back as NULL below.
                Datos d = s.EjecutarSentencia("SELECT * FROM t ORDER BY id;");
                // The rows stay readable while the same Sentencia runs another statement.
                Assert.Equal(1, s.Ejecuta("UPDATE t SET nombre = 'x' WHERE id = 2;"));
                Assert.True(d.Siguiente());
                Assert.Equal(1, d.GetInt32("id"));
                Assert.Equal("uno", d.GetString("nombre"));
                Assert.Equal(new DateTime(2024, 1, 2, 3, 4, 5), d.GetDateTime("fecha"));
                Assert.True(d.Siguiente());
                Assert.True(d.EsCampoNulo("fecha"));
                Assert.False(d.Siguiente());
            }
            // Creating Conexion supplies the connection string that GetAhora uses, and it is
            // disposed at once.
            new Conexion(cadena).Dispose();
            // The server time must be within five minutes of the local clock.
            Assert.True(Math.Abs((Base.GetAhora() - DateTime.Now).TotalMinutes) < 5);
        }

        [Fact]
        public void GetAhora_MasVecesQueConexionesTieneElPool()
        {
            // With a pool of five and a 3-second timeout, twenty GetAhora calls only succeed if
            // each call gives its connection back to the pool.
            new Conexion(cadena + "Max Pool Size=5;Connection Timeout=3;").Dispose();
            for (int i = 0; i < 20; i++)
                Base.GetAhora();
        }

        /// <summary>
        /// The NoExcepNulo getters give "" and DateTime.MinValue for NULL, while the plain getter
        /// on NULL and any getter on an unknown column throw ExSQL.
        /// </summary>
        [Fact]
        public void Datos_GettersDeNulos()
        {
            using (var s = new Sentencia(cadena, SGBDTipo.MySQL))
            {
                Datos d = s.EjecutarSentencia("SELECT NULL AS n, NULL AS f;");
                Assert.True(d.Siguiente());
                Assert.True(d.EsCampoNulo("n"));
                Assert.Equal("", d.GetStringNoExcepNulo("n"));
                Assert.Equal(DateTime.MinValue, d.GetDateTimeNoExcepNulo("f"));
                Assert.Throws<ExSQL>(() => d.GetString("n"));
                Assert.Throws<ExSQL>(() => d.GetInt32("no_existe"));
            }
        }

        [Fact]
        public void Sentencia_LosParametrosSirvenSoloParaLaSiguienteSentencia()
        {
            using (var s = new Sentencia(cadena, SGBDTipo.MySQL))
            {
                s.AnyadirParametro("@v", TipoParametro.Int32, 7);
                Assert.Equal(7, Datos7(s));
                // Running the same SELECT again without adding @v throws, so the earlier parameter
                // was used up by the first run.
                Assert.Throws<ExSQL>(() => Datos7(s));
                s.AnyadirParametro("@v", TipoParametro.Int32, 7);
                // ClearParametros drops a parameter that was added but not yet used.
                s.ClearParametros();
                Assert.Throws<ExSQL>(() => Datos7(s));
            }
        }

        private static int Datos7(Sentencia s)
        {
            Datos d = s.EjecutarSentencia("SELECT @v AS v;");
            d.Siguiente();
            return d.GetInt32("v");
        }

        [Fact]
        public void Sentencia_ErroresDeSQLYDeConexion()
        {
            using (var s = new Sentencia(cadena, SGBDTipo.MySQL))
                Assert.Throws<ExSQL>(() => s.Ejecuta("SELEC mal;"));
            // Port 1 has no server, so building the Sentencia fails to connect, and
            // SGBDTipo.Ninguno with a working string fails the same way.
            Assert.Throws<ExConexionDB>(() => new Sentencia("Server=127.0.0.1;Port=1;Uid=x;Pwd=x;SslMode=None;", SGBDTipo.MySQL));
            Assert.Throws<ExConexionDB>(() => new Sentencia(cadena, SGBDTipo.Ninguno));
        }
    }
}
