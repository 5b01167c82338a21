/*
 * The constructor copies every row of a data reader into memory and maps column names, ignoring
 * case, to their indexes. Typed values are then served from the current row. Siguiente must be
 * called once before the first value is read. Every accessor goes through Valor, which throws
 * ExSQL when no row is current or the column is unknown. The Get* methods also throw on DBNull,
 * except the NoExcepNulo ones.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace RenlaNor
{
    /// <summary>
    /// Filas devueltas por una consulta de Sentencia, leídas de una vez, de modo que siguen
    /// disponibles aunque la misma Sentencia ejecute otras sentencias.
    /// </summary>
    public class Datos
    {
        /// <summary>
        /// Each row holds its values in column order, and the dictionary below gives the index into
        /// it.
        /// </summary>
        private readonly List<object[]> filas = new List<object[]>();
        /// <summary>
        /// OrdinalIgnoreCase makes "ID" and "id" the same column; if two columns share a name, the
        /// later index wins.
        /// </summary>
        private readonly Dictionary<string, int> columnas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// -1 means the position is before the first row.
        /// </summary>
        private int pos = -1;

        internal Datos(IDataReader r)
        {
            for (int i = 0; i < r.FieldCount; i++)
                columnas[r.GetName(i)] = i;
            while (r.Read())
            {
                var fila = new object[r.FieldCount];
                r.GetValues(fila);
                filas.Add(fila);
            }
        }

        /// <summary>
        /// Avanza a la siguiente fila; false cuando no quedan más.
        /// </summary>
        public bool Siguiente()
        {
            // pos stops at Count, so with 2 rows successive calls return true, true, false, false,
            // and a row is never skipped back into range.
            if (pos < filas.Count)
                pos++;
            return pos < filas.Count;
        }

        private object Valor(string campo)
        {
            if (pos < 0 || pos >= filas.Count)
                throw new ExSQL("No hay ninguna fila seleccionada");
            int i;
            if (!columnas.TryGetValue(campo, out i))
                throw new ExSQL(string.Format("No existe el campo '{0}'", campo));
            return filas[pos][i];
        }

        private object ValorNoNulo(string campo)
        {
            object v = Valor(campo);
            // GetInt32, GetString and GetDateTime go through here, so a null field throws ExSQL
            // instead of converting.
            if (v is DBNull)
                throw new ExSQL(string.Format("El campo '{0}' es nulo", campo));
            return v;
        }

        public bool EsCampoNulo(string campo)
        {
            return Valor(campo) is DBNull;
        }

        public int GetInt32(string campo)
        {
            return Convert.ToInt32(ValorNoNulo(campo));
        }

        public string GetString(string campo)
        {
            return Convert.ToString(ValorNoNulo(campo));
        }

        public DateTime GetDateTime(string campo)
        {
            return Convert.ToDateTime(ValorNoNulo(campo));
        }

        public string GetStringNoExcepNulo(string campo)
        {
            // A null field gives "" instead of throwing.
            return EsCampoNulo(campo) ? "" : GetString(campo);
        }

        public DateTime GetDateTimeNoExcepNulo(string campo)
        {
            // A null field gives DateTime.MinValue instead of throwing.
            return EsCampoNulo(campo) ? DateTime.MinValue : GetDateTime(campo);
        }
    }
}
