/*
 * Drives the frPanel and frInstala forms through the Pantallas helpers, with no user input. Each
 * test checks what ends up in Info's local repository, in repositoriolocal.xml, in the registry
 * and in the forms' binding sources. Abre gives each test a panel over an empty local repository
 * and a cleared remote one, failing if opening shows any message. Codigos sorts application codes
 * so assertions do not depend on row order. The tests share static state in Info and process-wide
 * settings such as SystemRoot and the current directory.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LanveMex;
using LanveMex.Librerias;
using Xunit;

namespace Siniestros.Tests.PanelLanveMex
{
    /// <summary>
    /// The panel as Program starts it, with repositorio.xml on this machine's FTP server.
    /// </summary>
    public class PanelTests
    {
        private static frPanel Abre()
        {
            LanveMexPruebas.Configura();
            // File.Delete does nothing when the file is missing, so the panel always starts
            // without a saved local repository.
            File.Delete(Info.RutaAplicacion + @"\repositoriolocal.xml");
            // RepositorioRemoto is static and is cleared so rows loaded by an earlier test don't
            // add to the counts.
            Info.RepositorioRemoto.Clear();
            frPanel panel = new frPanel();
            // Showing the form runs its loading, and the assertion requires that no message was
            // captured meanwhile.
            Assert.Empty(Pantallas.Mensajes(() => panel.Show()));
            return panel;
        }

        [Fact]
        public void L1_ElPanelLeeElRepositorioLocalYDescargaElRemoto()
        {
            using (frPanel panel = Abre())
            {
                // With no saved repository the local list is empty, yet opening writes
                // repositoriolocal.xml, as the last assertion checks.
                Assert.Empty(Pantallas.Control<BindingSource>(panel, "bsRepositorioLocal"));
                BindingSource remoto = Pantallas.Control<BindingSource>(panel, "bsRepositorioRemoto");
                // Two applications come down from the remote repository, with PGASIN first.
                Assert.Equal(2, remoto.Count);
                Assert.Equal("PGASIN", ((System.Data.DataRowView)remoto[0])["Codigo"]);
                Assert.True(File.Exists(Info.RutaAplicacion + @"\repositoriolocal.xml"));
            }
        }

        [Fact]
        public void L2_BuscarAplicacionesLeeLosRutaDat()
        {
            string raiz = Path.Combine(Path.GetTempPath(), "sr" + Guid.NewGuid().ToString("N"));
            // The search looks in System32 under SystemRoot, so a temporary SystemRoot holds the
            // test files.
            string system32 = raiz + @"\System32\";
            Directory.CreateDirectory(system32);
            // Only the first line of each ruta*.dat becomes a code: ruta1 yields C:\PGA\Siniestros
            // and drops "otra linea", and otro.txt is not read.
            File.WriteAllText(Path.Combine(system32, "ruta1.dat"), "C:\\PGA\\Siniestros\notra linea");
            File.WriteAllText(Path.Combine(system32, "ruta2.dat"), "C:\\PGA\\Almacen\n");
            File.WriteAllText(Path.Combine(system32, "otro.txt"), "no");
            Environment.SetEnvironmentVariable("SystemRoot", raiz);
            using (frPanel panel = Abre())
            {
                Pantallas.Pulsa(panel, "button1_Click");
                // Codigos sorts, so Almacen comes before Siniestros whatever order the files were
                // read in.
                Assert.Equal(new[] { "C:\\PGA\\Almacen", "C:\\PGA\\Siniestros" }, Codigos(Info.RepositorioLocal));
                Assert.Equal(2, Pantallas.Control<BindingSource>(panel, "bsRepositorioLocal").Count);
            }
        }

        private static string[] Codigos(Aplicaciones a)
        {
            var l = new System.Collections.Generic.List<string>();
            foreach (Aplicaciones.AplicacionRow f in a.Aplicacion.Rows)
                l.Add(f.Codigo);
            // Sorting makes comparisons independent of the order in which rows were added.
            l.Sort();
            return l.ToArray();
        }

        [Fact]
        public void L3_InstalarUnProductoConSusDependencias()
        {
            // frInstala is opened for PGASIN while the panel stays open, so the panel's binding
            // source can be checked after installing.
            using (frPanel panel = Abre())
            using (frInstala instala = Pantallas.Abre<frInstala>(("codigo", "PGASIN")))
            {
                Assert.Equal("ODBCMY", Pantallas.Control<ListBox>(instala, "lbDependencias").Items[0]);
                Pantallas.Pulsa(instala, "btInstalar_Click");
                // Installing PGASIN also installs its dependency ODBCMY, which adds ODBCMY's ODBC
                // driver row and records one post-install step.
                Assert.Equal(new[] { "ODBCMY", "PGASIN" }, Codigos(Info.RepositorioLocal));
                Assert.Equal("myodbc3.dll", ((Aplicaciones.DriverODBCRow)Info.RepositorioLocal.DriverODBC.Rows[0]).DLL);
                Assert.Single(Info.RepositorioLocal.PostInstalacion.Rows);
                // The open panel shows both new applications without being reopened.
                Assert.Equal(2, Pantallas.Control<BindingSource>(panel, "bsRepositorioLocal").Count);
            }
            // The repository saved to disk after the forms close must match what was installed,
            // and the driver is registered under ODBCINST.INI with its DLL.
            var guardado = new Aplicaciones();
            guardado.ReadXml(Info.RutaAplicacion + @"\repositoriolocal.xml");
            Assert.Equal(new[] { "ODBCMY", "PGASIN" }, Codigos(guardado));
            Assert.Equal("myodbc3.dll", Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\ODBC\\ODBCINST.INI\\ODBCMY").GetValue("Driver"));
        }

        [Fact]
        public void L4_RepositorioDeEjemplo()
        {
            string dir = Path.Combine(Path.GetTempPath(), "l4" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The test reads cosanueva.xml from this fresh folder, so it is made the current
            // directory before button2 runs.
            Environment.CurrentDirectory = dir;
            using (frPanel panel = new frPanel())
                Pantallas.Pulsa(panel, "button2_Click");
            var a = new Aplicaciones();
            a.ReadXml(Path.Combine(dir, "cosanueva.xml"));
            Assert.Equal(new[] { "Cod1", "Cod2" }, Codigos(a));
            // The example's second application carries Version 2. Its dependency row points at
            // Cod2, its driver row names Dll2.dll as setup library, and its post-install row
            // belongs to Cod1.
            Assert.Equal(2, ((Aplicaciones.AplicacionRow)a.Aplicacion.Rows[1]).Version);
            Assert.Equal("Cod2", ((Aplicaciones.DependenciasRow)a.Dependencias.Rows[0]).DependeDe);
            Assert.Equal("Dll2.dll", ((Aplicaciones.DriverODBCRow)a.DriverODBC.Rows[0]).SetupDLL);
            Assert.Equal("Cod1", ((Aplicaciones.PostInstalacionRow)a.PostInstalacion.Rows[0]).Codigo);
        }
    }
}
