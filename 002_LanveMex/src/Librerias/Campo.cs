/*
 * Models one table column: name, base type with size and decimal part, unsigned flag, default,
 * nullability, primary-key flag and auto_increment. These are parsed from MySQL type and extra
 * strings by desglosaTipo and desglosaCaracteristicas. From that state the class rebuilds SQL
 * fragments: a column definition for CREATE TABLE, an ADD COLUMN clause, and a CHANGE clause that
 * Alter produces against a target column. Setting esPK while the column belongs to a Tabla keeps
 * that table's PKs list in step. Alter reports problems to ReporteError instead of throwing, while
 * the constructors and type parsing throw on unknown types.
 */
using System;
using System.Collections.Generic;

namespace Librerias
{
    public class Campo
    {

        private string nombre;
        private string tipo;
        /// <summary>
        /// tamanyo is the length or precision in parentheses, and 0 when the type has none.
        /// partedecimal comes only from float or decimal written with two numbers.
        /// </summary>
        private int tamanyo, partedecimal;
        private string defecto;
        private string extra;
        private bool permitenulo;
        private bool espk;
        private bool unsigned;
        /// <summary>
        /// The owning table. The esPK setter uses it to keep that table's PKs list current, and
        /// error messages are prefixed with its name.
        /// </summary>
        private Tabla tabla;
        private bool auto_increment;

        public Tabla Tabla
        {
            set { tabla = value; }
            get { return tabla; }
        }
        public bool EsAutoIncrement
        {
            get { return auto_increment; }
        }

        /// <summary>
        /// When the column belongs to a table, true checks the type with puedeSerPK (which throws
        /// unless the type is int or varchar) and adds this column to tabla.PKs once, while false
        /// removes it. With no table, only the flag changes.
        /// </summary>
        public bool esPK
        {
            set
            {
                if (tabla != null)
                {
                    if (value)
                    {
                        puedeSerPK();

                        if (!tabla.PKs.Contains(this))
                            tabla.PKs.Add(this);
                    }
                    else
                        if (tabla.PKs.Contains(this))
                        tabla.PKs.Remove(this);
                }

                espk = value;
            }
            get { return espk; }
        }

        /// <summary>
        /// Empty column used as a marker. Definicion returns "" for a column equal to it, and Alter
        /// refuses to compare against it.
        /// </summary>
        public static readonly Campo nulo = new Campo();

        public string Definicion
        {
            get
            {
                if (!(this.Equals(nulo)))
                    return getDefinicion();
                return "";
            }
        }

        public bool permiteNulo
        {
            get { return permitenulo; }
            set { permitenulo = value; }
        }

        public string Extra
        {
            set { extra = value; }
            get { return extra; }
        }

        /// <summary>
        /// The setter strips one pair of surrounding quotes, and both "NULL" and "'NULL'" clear the
        /// default. For example, "'abc'" stores abc and "0" stores 0.
        /// </summary>
        public string ValorPorDefecto
        {
            set
            {
                if (value == "NULL")
                {
                    defecto = null;
                    return;
                }
                System.Text.RegularExpressions.Regex expr = new System.Text.RegularExpressions.Regex(@"^'(.*)'$");
                System.Text.RegularExpressions.Match match = expr.Match(value);


                if (match.Success)
                {
                    if (match.Groups[1].Value == "NULL")
                    {
                        defecto = null;
                        return;
                    }

                    defecto = match.Groups[1].Value;
                }
                else
                    defecto = value;
            }
            // For example, a defecto of O'Brien on a varchar column comes back as 'O''Brien', and
            // 10 on an int column comes back as 10.
            get
            {
                if (defecto == null)
                    return "NULL";

                // Only these types get their default wrapped in quotes, with any quote inside it
                // doubled. Numeric defaults come back unquoted.
                if (tipo.ToLower() == "char" || tipo.ToLower() == "varchar" || tipo.ToLower() == "memo" || tipo.ToLower() == "text"
                                || tipo.ToLower() == "date" || tipo.ToLower() == "time" || tipo.ToLower() == "datetime" || tipo.ToLower() == "longtext")
                    return "'" + defecto.Replace("'", "''") + "'";
                else
                    return defecto;
            }
        }

        /// <summary>
        /// The setter reparses the whole type string through desglosaTipo, so it resets size,
        /// decimal part and unsigned, and it throws on an unknown type. The getter rebuilds the
        /// text: decimal with size 10 and part 2 gives decimal(10,2), int with size 11 and unsigned
        /// gives int(11) UNSIGNED, and text gives text.
        /// </summary>
        public string Tipo
        {
            set
            {
                desglosaTipo(value);
            }
            get
            {
                string tipoText = tipo;
                if (tipo == "decimal" || tipo == "float" || tipo == "double")
                {
                    if (tamanyo > 0)
                        tipoText = tipoText + "(" + Convert.ToString(tamanyo) + "," + Convert.ToString(partedecimal) + ")";
                }
                else if (tamanyo > 0)
                    tipoText = tipoText + "(" + Convert.ToString(tamanyo) + ")";

                if (unsigned)
                    tipoText = tipoText + " UNSIGNED";
                return tipoText;
            }

        }

        public string Nombre
        {
            get { return nombre; }
            set { nombre = value; }
        }

        public Campo()
        {
            this.nombre = "";
            this.tipo = "";
            this.defecto = null;
            this.tamanyo = 0;
            this.extra = "";
            this.permitenulo = false;
            this.espk = false;
            this.Tabla = Tabla.nula;
            unsigned = false;
            this.auto_increment = false;
        }

        public Campo(Campo c)
        {
            this.nombre = c.nombre;
            this.tipo = c.tipo;
            this.tamanyo = c.tamanyo;
            this.partedecimal = c.partedecimal;
            this.defecto = c.defecto;
            this.extra = c.extra;
            this.permitenulo = c.permitenulo;
            this.espk = c.espk;
            this.Tabla = c.tabla;
            unsigned = c.unsigned;
            this.auto_increment = c.auto_increment;
        }

        /// <summary>
        /// Builds a column from DESC-style strings: t is the raw type such as varchar(20) or
        /// int(11) unsigned, v is the default and e is the extra column. text and longtext always
        /// lose their default.
        /// </summary>
        public Campo(string n, string t, string v, string e, bool nu)
        {
            this.nombre = n;
            this.defecto = v;
            desglosaTipo(t);
            this.extra = e;
            this.permitenulo = nu;
            espk = false;
            this.Tabla = Tabla.nula;

            if (tipo == "longtext" || tipo == "text")
                defecto = null;

            desglosaCaracteristicas(e);
            if (defecto == null && !nu)
                nu = true;
                
        }

        public Campo(string n, string t, string v, string e, bool nu, bool pk)
        {
            this.nombre = n;
            this.defecto = v;
            desglosaTipo(t);
            this.extra = e;
            this.permitenulo = nu;
            // esPK is set before Tabla is assigned, so tabla is still null here and the setter
            // only stores the flag. The PK list is filled when a Tabla copies this column.
            this.esPK = pk;
            this.Tabla = Tabla.nula;

            if (tipo == "longtext" || tipo == "text")
                defecto = null;

            desglosaCaracteristicas(e);
            if (defecto == null && !nu)
                nu=true;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;

            Campo c = obj as Campo;
            if (c == null)
                return false;

            // Names and types compare without regard to case, while default, nullability, PK flag,
            // decimal part and unsigned must match exactly. Size only needs to be at least c's, so
            // varchar(50) equals varchar(30) but not the other way round. extra and auto_increment
            // are not compared.
            return (
                nombre.ToLower() == c.nombre.ToLower() &&
                tipo.ToLower() == c.tipo.ToLower() &&
                defecto == c.defecto &&
                permitenulo == c.permitenulo &&
                espk == c.espk &&
                partedecimal == c.partedecimal &&
                unsigned == c.unsigned &&
                tamanyo >= c.tamanyo
                );
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// For example, a column Nombre of type varchar(40), nullable, with default x gives
        /// "`nombre` varchar(40) NULL DEFAULT 'x'". The name is lowercased. auto_increment is not
        /// written here, because Tabla adds it.
        /// </summary>
        public string getDefinicion()
        {
            string def = "`" + nombre.ToLower() + "` " + this.Tipo;

            if (permiteNulo)
                def += " NULL";
            else
                def += " NOT NULL";

            if (defecto != null && this.ValorPorDefecto != "")
            {

                def = def + " DEFAULT " + this.ValorPorDefecto;
            }

            return def;
        }

        /// <summary>
        /// Uses the same pieces as getDefinicion with ADD COLUMN in front. Tabla.Alter adds the
        /// ALTER TABLE prefix and the trailing ';'.
        /// </summary>
        public string Anyade()
        {
            string anyade = "ADD COLUMN `" + nombre.ToLower() + "` " + this.Tipo;

            if (!permitenulo)
                anyade += " NOT NULL";
            else
                anyade += " NULL";
            if (this.ValorPorDefecto != "" && defecto != null)
            {
                anyade = anyade + " DEFAULT " + this.ValorPorDefecto;
            }

            return anyade;
        }

        /// <summary>
        /// Builds a CHANGE clause that moves this column to c. Problems are logged to ReporteError
        /// with a [table,column] prefix and "" is returned, because salida is only assigned after
        /// every check passes.
        /// </summary>
        public string Alter(Campo c)
        {
            Campo temp = null;
            string salida = "";
            string tabnombre = "[";

            if (tabla != null)
                tabnombre = tabnombre + tabla.Nombre + ",";
            try
            {

                if (c == null || c.Equals(Campo.nulo))
                    throw new Exception(tabnombre + nombre + "] Se intenta comparar con un campo vacio, nulo o NULL.");

                // An equal column needs no change. For example, this varchar(50) against c
                // varchar(30), with everything else alike, counts as equal, so the size is never
                // reduced.
                if (this.Equals(c))
                    return "";


                // Only the widenings listed in tipoEsCompatible are allowed, and the unsigned flag
                // must not change.
                if (!this.tipoEsCompatible(c))
                    throw new Exception(tabnombre + nombre + "] Tipos distintos. Se intenta cambiar de '" + this.Tipo + "' a '" + c.Tipo + "'");

                if(this.unsigned!=c.unsigned)
                    throw new Exception(tabnombre + nombre + "] Tipos distintos. Se intenta cambiar de '" + this.Tipo + "' a '" + c.Tipo + "'");

                // temp carries the kept size and the resulting nullability and default, while
                // tipoNuevo supplies the type text.
                temp = new Campo(this);

                int tamanyo = this.tamanyo;
                int partedecimal = this.partedecimal;

                // Size never shrinks: the larger of the two is kept.
                if (temp.tamanyo < c.tamanyo)
                    tamanyo = c.tamanyo;
                if(c.partedecimal>temp.partedecimal)
                    if (temp.partedecimal < tamanyo)
                        partedecimal = temp.partedecimal;

                temp.tamanyo = tamanyo;
                temp.partedecimal = partedecimal;

                // c's type, with the kept size where that type has one (longtext has none).
                Campo tipoNuevo = new Campo(c);
                if (c.tamanyo > 0)
                    tipoNuevo.tamanyo = tamanyo;
                // For example, this varchar(30) against c varchar(50) NOT NULL with default a
                // gives "CHANGE `x` `x` varchar(50) NOT NULL DEFAULT 'a'". The name keeps this
                // column's case.
                salida = "CHANGE `" + temp.nombre + "` `" + temp.nombre + "` " + tipoNuevo.Tipo;
                // Nullability always follows c.
                if (c.permitenulo)
                    temp.permitenulo = true;
                else
                    temp.permitenulo = false;


                // Compares the rendered forms, then takes c's raw default, so the target's default
                // wins.
                if (temp.ValorPorDefecto != c.ValorPorDefecto)
                    temp.defecto = c.defecto;

                if (temp.permitenulo)
                    salida += " NULL";
                else
                    salida += " NOT NULL";

                // As in getDefinicion, a column with no default gets no DEFAULT clause.
                if (temp.defecto != null && temp.ValorPorDefecto != "")
                    salida = salida + " DEFAULT " + temp.ValorPorDefecto;


            }
            catch (Exception e)
            {
                ReporteError.Anyade("--" + e.Message);
            }

            temp = null;
            return salida;
        }

        /// <summary>
        /// The match is case-sensitive: "auto_increment" anywhere in extra sets the flag, and
        /// anything else leaves it unchanged (false for a new column).
        /// </summary>
        private void desglosaCaracteristicas(string extra)
        {
            string patron = "^.*auto_increment.*$";

            if (System.Text.RegularExpressions.Regex.IsMatch(extra, patron) )
                auto_increment = true;
        }

        /// <summary>
        /// Tries three patterns in turn, all case-sensitive and anchored at the start: a name with
        /// one number, a bare name, then float or decimal with two numbers. For example, "int(11)
        /// unsigned" gives int and 11, "decimal(10,2)" fails the first two and gives decimal, 10
        /// and 2, and "double" gives size 0. Anything else, such as "INT(11)", throws.
        /// </summary>
        private bool desglosaTipo(string tipo)
        {
            string patron0 = @"^(varchar|int|tinyint|char|bigint)\(([0-9]*)\).*$";
            string patron1 = @"^(longtext|text|date|time|datetime|double|blob|timestamp|longblob|float|decimal)$";
            string patron2 = @"^(float|decimal)\(([0-9]*)\,([0-9]*)\).*$";

            System.Text.RegularExpressions.Regex expr0 = new System.Text.RegularExpressions.Regex(patron0);
            System.Text.RegularExpressions.Match match;

            match = expr0.Match(tipo);
            // The unsigned flag is read from the raw text, whichever pattern matches.
            if (esUnsigned(tipo))
                unsigned = true;
            else
                unsigned = false;

            if (!match.Success)
            {
                System.Text.RegularExpressions.Regex expr1 = new System.Text.RegularExpressions.Regex(patron1);
                match = expr1.Match(tipo);
                if (!match.Success)
                {
                    System.Text.RegularExpressions.Regex expr2 = new System.Text.RegularExpressions.Regex(patron2);
                    match = expr2.Match(tipo);
                    if (!match.Success)
                    {
                        string tabnombre ="";
                        if(tabla!=null)
                            tabnombre = tabla.Nombre + ",";
                        throw new Exception("[" + tabnombre + nombre + "] Tipo " + tipo + " no valido para crear un campo");
                    }
                    else
                    {
                        this.tipo = match.Groups[1].Value;
                        tamanyo = Convert.ToInt32(match.Groups[2].Value);
                        partedecimal = Convert.ToInt32(match.Groups[3].Value);
                        // A decimal part larger than the size is refused. For example (5,6)
                        // throws; (5,5) is accepted.
                        if (partedecimal > tamanyo)
                        {
                            string tabnombre = "";

                            if (tabla != null)
                                tabnombre = tabla.Nombre + ",";
                            
                             throw new Exception("[" + tabnombre + nombre + "] Es mayor la parte decimal que el tamanyo");
                        }
                        return true;
                    }

                }
                else
                {
                    this.tipo = match.Groups[1].Value;
                    this.tamanyo = 0;
                    this.partedecimal = 0;
                    return true;
                }

            }
            else
            {
                this.tipo = match.Groups[1].Value;
                this.tamanyo = Convert.ToInt32(match.Groups[2].Value);
                this.partedecimal = 0;
                return true;
            }

        }

        /// <summary>
        /// The text is lowercased first, so "int(11) UNSIGNED" counts. The word must end the
        /// string, so "int(11) unsigned zerofill" does not.
        /// </summary>
        private bool esUnsigned(string tipo)
        {
            System.Text.RegularExpressions.Regex expr0 = new System.Text.RegularExpressions.Regex(@"^.*(unsigned)$");
            System.Text.RegularExpressions.Match match;

            match = expr0.Match(tipo.ToLower());
            if (match.Success)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Only int and varchar columns may be primary keys. Any other type throws, and the
        /// exception propagates out of the esPK setter.
        /// </summary>
        private bool puedeSerPK()
        {
            string tabnombre = "";
            if (tabla != null)
                tabnombre = tabla.Nombre + ",";


            if (tipo == "int" || tipo == "varchar")
                return true;
            else throw new Exception("[" + tabnombre + nombre + "]El tipo " + tipo + " no puede ser PK");
        }

        private bool tipoEsCompatible(Campo campo)
        {
            // Equal type and same name (case ignored) always pass. A different name never does.
            if (tipo == campo.tipo && this.nombre.ToLower() == campo.nombre.ToLower())
                return true;
            if (this.nombre.ToLower() != campo.nombre.ToLower())
                return false;
            // Allowed widenings are tinyint to int, int or tinyint to bigint, char to varchar,
            // varchar or char to longtext, timestamp to datetime, and blob to longblob. Moves in
            // the reverse direction fail.
            if (tipo == "tinyint" && campo.tipo == "int")
                return true;
            if ((tipo == "int" || tipo == "tinyint") && campo.tipo == "bigint")
                return true;
            if (tipo == "char" && campo.tipo == "varchar")
                return true;
            if (tipo == "varchar" && campo.tipo == "longtext")
                return true;
            if (tipo == "char" && campo.tipo == "longtext")
                return true;
            if (tipo == "timestamp" && campo.tipo == "datetime")
                return true;
            if (tipo == "blob" && campo.tipo == "longblob")
                return true;

            return false;
        }
    }
}
