/*
 * Models one table as a list of Campo columns, the subset that forms the primary key, and the
 * column flagged auto_increment. The copy constructors clone every column and point each clone at
 * the new table, and setting esPK on a clone rebuilds the PK list through Campo's setter.
 * getDefinicion renders a CREATE TABLE statement. Alter compares this table with a target table of
 * the same name and returns ALTER TABLE statements for changed and new columns, primary key
 * changes and a new auto_increment column, and compara joins them into one text.
 */
using System;
using System.Collections.Generic;
using System.Collections;


namespace Librerias
{
    public class Tabla
    {

        /// <summary>
        /// Empty table used as a marker. Definicion returns "" for a table equal to it, and new
        /// Campo objects point at it until a table adopts them.
        /// </summary>
        static readonly public Tabla nula = new Tabla();
        /// <summary>
        /// pk holds references to Campo objects that are also in campos. It is filled through
        /// Campo.esPK, in column order.
        /// </summary>
        private ArrayList campos, pk;
        private string nombre;
        /// <summary>
        /// The last column whose extra contained auto_increment, or null when there is none.
        /// </summary>
        private Campo campoautoincrement;

        public string Definicion
        {
            get
            {
                if (this.Equals(nula))
                    return "";
                else
                    return getDefinicion();
            }
        }
        public ArrayList PKs
        {
            get { return pk; }
        }
        public ArrayList Campos
        {
            get { return campos; }
        }

        public Campo AutoIncrement
        {
            get { return campoautoincrement; }
        }

        public string Nombre
        {
            set { nombre = value; }
            get { return nombre; }
        }

        public Tabla()
        {
            campos = new ArrayList();
            pk = new ArrayList();
            this.nombre = "";
            campoautoincrement = null;
        }

        public Tabla(string n)
        {
            campos = new ArrayList();
            pk = new ArrayList();
            this.Nombre = n;
            campoautoincrement = null;
        }

        /// <summary>
        /// Clones every column, points each clone at this table, and rebuilds pk by setting esPK on
        /// the clones. The source table is left as it is.
        /// </summary>
        public Tabla(Tabla t)
        {
            Campo tmp = null;
            this.nombre = t.nombre;

            this.campos = new ArrayList(t.campos.Count);
            this.pk = new ArrayList(t.pk.Count);
            foreach (Campo c in t.campos)
            {
                tmp = new Campo(c);
                tmp.Tabla = this;
                if (c.EsAutoIncrement)
                    campoautoincrement = tmp;

                // Setting the flag through the property rather than the field is what adds the
                // clone to this.pk. It throws for a PK column whose type is not int or varchar.
                if (c.esPK)
                    tmp.esPK = true;
                campos.Add(tmp);
            }
            tmp = null;
        }

        /// <summary>
        /// Does the same cloning as the copy constructor, for a list of Campo such as the one the
        /// loaders build from DESC.
        /// </summary>
        public Tabla(string n, ArrayList c)
        {
            // A null list throws, and only the first element's type name is checked.
            if (c == null || c.Count > 0 && c[0].GetType().Name != "Campo")
                throw new Exception("Tipo no valido lista campo no valido");
            this.nombre = n;

            this.campos = new ArrayList(c.Count);
            pk = new ArrayList();
            Campo tmp;
            foreach (Campo c2 in c)
            {


                tmp = new Campo(c2);
                tmp.Tabla = this;
                if (tmp.EsAutoIncrement)
                    campoautoincrement = tmp;

                if (c2.esPK)
                    tmp.esPK = true;
                campos.Add(tmp);

            }
        }

        /// <summary>
        /// Two tables are equal when the name (case-sensitive), column count, column lists and PK
        /// lists agree through arrayUtils, and either neither has an auto_increment column or both
        /// have one with the same name, ignoring case.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null || GetType() != obj.GetType())
                return false;
            Tabla t = obj as Tabla;
            if (t.nombre != this.nombre)
                return false;
            if (this.campos.Count != t.campos.Count)
                return false;
            if (!arrayUtils.comparaArrayList(campos, t.campos, false))
                return false;
            if (!arrayUtils.comparaArrayList(pk, t.pk, false))
                return false;

            if (campoautoincrement != null && t.campoautoincrement == null)
                return false;
            if (campoautoincrement == null && t.campoautoincrement != null)
                return false;

            if (campoautoincrement != null && t.campoautoincrement != null &&
                campoautoincrement.Nombre.ToLower() != t.campoautoincrement.Nombre.ToLower())
                return false;

            return true;
        }

        public override int GetHashCode()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// For example, table t with id int(11) auto_increment as the key and n varchar(9) NULL
        /// gives "CREATE TABLE `t` (`id` int(11) NOT NULL auto_increment, `n` varchar(9) NULL,
        /// CONSTRAINT `pk_t` PRIMARY KEY (`id`)) ENGINE=MyISAM DEFAULT CHARSET=latin1;".
        /// </summary>
        private string getDefinicion()
        {
            string def = "CREATE TABLE `" + this.nombre + "` (";
            int count = 1;
            foreach (Campo c in campos)
            {
                def += c.Definicion;
                if (campoautoincrement != null && campoautoincrement.Nombre.ToLower() == c.Nombre.ToLower())
                    def += " auto_increment";
                // count runs from 1 to n, so a comma follows every column but the last.
                if (count < campos.Count)
                    def = def + ", ";
                count++;
            }
            if (pk.Count > 0)
            {
                def = def + ", CONSTRAINT `pk_" + nombre + "` PRIMARY KEY (";
                count = pk.Count;
                foreach (Campo c in pk)
                {
                    // count starts at pk.Count and drops after each key, so a comma goes before
                    // every key but the first.
                    if (count != pk.Count)
                        def += ",";
                    def = def + "`" + c.Nombre + "`";
                    count--;
                }
                def += ")";
            }
            def += ") ENGINE=MyISAM DEFAULT CHARSET=latin1;";
            return def;
        }

        /// <summary>
        /// Joins Alter's statements, one per line.
        /// </summary>
        public string compara(Tabla t)
        {

            string salida = "";

            foreach (string s in Alter(t))
            {
                salida = salida + s + Environment.NewLine;
            }

            return salida;
        }
        /// <summary>
        /// this is the current table and t is the target, which must have the same name or the
        /// method throws. Statements come in this order: CHANGE for columns in both that differ,
        /// ADD COLUMN for columns only in t, DROP PRIMARY KEY when the key changes and this has
        /// one, ADD CONSTRAINT for t's key, then MODIFY COLUMN for a new or renamed auto_increment
        /// column. Columns only in this are never dropped.
        /// </summary>
        public ArrayList Alter(Tabla t)
        {


            string salida, comandopk = "";
            ArrayList alter;
            bool cambios = false;
            bool cambiopk = false;


            if (t == null || t.nombre != this.nombre)
                throw new Exception("Tipo de tabla no valido");
            alter = new ArrayList();
            salida = "ALTER TABLE `" + nombre + "` ";
            // Works on a copy so matched columns can be removed from local.campos while t stays
            // intact.
            Tabla local = new Tabla(t);
            {
                cambiopk = !(arrayUtils.comparaArrayPK(this.pk, local.pk));
                if (local.campoautoincrement != null)
                {
                    // Only an auto_increment column in the target can trigger this change. When t
                    // has none, no statement is produced.
                    if (this.campoautoincrement == null || this.campoautoincrement.Nombre.ToLower() != local.campoautoincrement.Nombre.ToLower())
                        cambios = true;
                }
                if (!(arrayUtils.comparaArrayList(campos, local.campos, false)))
                {
                    string salida2;
                    foreach (Campo c0 in this.campos)
                    {
                        foreach (Campo c1 in local.campos)
                        {
                            if (c0.Nombre.ToLower() == c1.Nombre.ToLower())
                            {
                                if (!c0.Equals(c1))
                                {
                                    salida2 = c0.Alter(c1);
                                    alter.Add(salida + salida2+";" );
                                }
                                // A matched column is removed, so what remains in local.campos are
                                // the columns only t has. The break right after the removal keeps
                                // the inner loop from going on over the changed list.
                                local.campos.Remove(c1);
                                break;
                            }
                        }
                    }
                    foreach (Campo c in local.campos)
                    {
                        alter.Add(salida + c.Anyade()+";" );
                    }
                }
                // The old key is dropped before the new one is added, since a table holds one
                // primary key.
                if (cambiopk && this.PKs.Count > 0)
                {
                    alter.Add(salida + "DROP PRIMARY KEY;");
                }
                if (cambiopk && local.pk.Count > 0)
                {
                    comandopk = "ADD CONSTRAINT `pk_" + nombre + "` PRIMARY KEY (";
                    // j counts down from the key size, so a comma follows every key but the last.
                    // t.pk and local.pk have the same count because local is t's copy.
                    int j = local.pk.Count;
                    foreach (Campo c in t.pk)
                    {
                        comandopk = comandopk + "`" + c.Nombre + "`";
                        j--;
                        if (j > 0)
                            comandopk += ",";
                    }

                    comandopk += ");";
                    alter.Add(salida + comandopk);
                }
                if (cambios)
                {
                    // Uses the target's auto_increment column name and type.
                    comandopk = salida + " MODIFY COLUMN `" + t.campoautoincrement.Nombre + "` " + local.campoautoincrement.Tipo + " AUTO_INCREMENT;";
                    alter.Add(comandopk);

                }

            }
            return alter;
        }
        private bool Buscar(string nombre)
        {
            if (campos != null)
                foreach (Campo c in campos)
                {
                    if (c.Nombre == nombre)
                        return true;
                }
            return false;
        }

        private string gAlterMAL(Tabla t)
        {
            if (t == null || t.nombre != this.nombre)
                throw new Exception("Tipo de tabla no valido");
            string salida = "";
            salida = "ALTER TABLE `" + nombre + "` ";
            bool encontrado;
            int count = 1;
            bool final = false;
            foreach (Campo c1 in t.campos)
            {
                encontrado = false;
                foreach (Campo c2 in campos)
                {
                    if (c1.Nombre == c2.Nombre)
                    {
                        if (!c2.Equals(c1))
                        {
                            if (t.campos.Count > count && count > 1)
                                salida += ", ";
                            salida += c2.Alter(c1);
                            encontrado = true;
                            break;
                        }
                        else
                        {
                            final = true;
                            break;
                        }
                    }
                }
                if (!final)
                {
                    if (!encontrado)
                    {
                        if (t.campos.Count > count && count > 1)
                            salida += ", ";
                        salida += c1.Anyade();
                        encontrado = true;
                    }
                    final = false;
                }
                count++;
            }
            salida += ";";
            return salida;
        }
    }
}
