/*
 * Shows a product from the remote repository together with everything it depends on, directly or
 * indirectly, and installs whatever is missing locally when the user confirms. On load, the form
 * looks up the product in Info.RepositorioRemoto and lists each dependency, marking those already
 * present in Info.RepositorioLocal. The install button walks the same dependency list and calls
 * Instala for each code not yet local. Instala copies the matching rows and registers their ODBC
 * drivers. After all copies, the local repository is written to repositoriolocal.xml. The
 * constructor is private, so MostrarInstalar is the only way to open the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using EllaRo.Funciones;
using LanveMex.Librerias;

namespace LanveMex
{
    /// <summary>
    /// Instalación de un producto del repositorio remoto y de aquello de lo que depende.
    /// </summary>
    public partial class frInstala : Form
    {
        /// <summary>
        /// Product code set by MostrarInstalar before ShowDialog; both Load and the install button
        /// read it.
        /// </summary>
        private string codigo;

        private frInstala()
        {
            InitializeComponent();
        }

        public static void MostrarInstalar(string codigo)
        {
            using (frInstala f = new frInstala { codigo = codigo })
            {
                f.ShowDialog();
            }
        }

        private void frInstala_Load(object sender, EventArgs e)
        {
            Aplicaciones.AplicacionRow aplicacion = Busca(Info.RepositorioRemoto, codigo);
            lProducto.Text = aplicacion.Nombre + " (" + aplicacion.Codigo + "), versión " + aplicacion.Version;
            foreach (string dependencia in Dependencias(codigo))
            {
                // Dependencias puts the product itself first in its result, so it is skipped here
                // to list only its dependencies.
                if (dependencia != codigo)
                {
                    lbDependencias.Items.Add(dependencia + (Busca(Info.RepositorioLocal, dependencia) != null ? " (instalado)" : ""));
                }
            }
        }

        /// <summary>
        /// Linear scan by Codigo that returns the first match, or null when the code is not in that
        /// repository.
        /// </summary>
        private static Aplicaciones.AplicacionRow Busca(Aplicaciones repositorio, string codigo)
        {
            foreach (Aplicaciones.AplicacionRow fila in repositorio.Aplicacion.Rows)
            {
                if (fila.Codigo == codigo)
                    return fila;
            }
            return null;
        }

        /// <summary>
        /// El producto y todo aquello de lo que depende, directa o indirectamente.
        /// </summary>
        private static List<string> Dependencias(string codigo)
        {
            List<string> lista = new List<string> { codigo };
            // The list grows while it is walked, so Count is re-read each pass, and Contains stops
            // duplicates and cycles. Example: A needs B, and B needs C and A. [A] becomes [A,B],
            // then [A,B,C] with A skipped, and the walk ends there.
            for (int i = 0; i < lista.Count; i++)
            {
                foreach (Aplicaciones.DependenciasRow d in Info.RepositorioRemoto.Dependencias.Rows)
                {
                    if (d.Codigo == lista[i] && !lista.Contains(d.DependeDe))
                        lista.Add(d.DependeDe);
                }
            }
            return lista;
        }

        /// <summary>
        /// Copia al repositorio local las filas del producto que aún no está instalado y registra
        /// sus drivers ODBC.
        /// </summary>
        private static void Instala(string codigo)
        {
            Aplicaciones remoto = Info.RepositorioRemoto;
            Aplicaciones local = Info.RepositorioLocal;
            foreach (DataTable tabla in remoto.Tables)
            {
                foreach (DataRow fila in tabla.Rows)
                {
                    // Every table of the remote dataset is scanned, and matching rows go into the
                    // local table with the same name.
                    if ((string)fila["Codigo"] == codigo)
                        local.Tables[tabla.TableName].ImportRow(fila);
                }
            }
            foreach (Aplicaciones.DriverODBCRow driver in remoto.DriverODBC.Rows)
            {
                // A failed driver registration is only logged, and installing the rest continues.
                if (driver.Codigo == codigo && !Registro.anyadirDriverODBC(driver.Codigo, driver.DLL, driver.SetupDLL))
                    Info.InsertaLog("No se ha podido registrar el driver ODBC de " + codigo);
            }
        }

        private void btInstalar_Click(object sender, EventArgs e)
        {
            // Codes already local are skipped, so pressing install again does not import their
            // rows twice.
            foreach (string c in Dependencias(codigo))
            {
                if (Busca(Info.RepositorioLocal, c) == null)
                    Instala(c);
            }
            // Saved once, after every import, so the file holds the full set of installed
            // products.
            Info.RepositorioLocal.WriteXml(Info.RutaAplicacion + @"\repositoriolocal.xml");
            Close();
        }

        private void btCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
