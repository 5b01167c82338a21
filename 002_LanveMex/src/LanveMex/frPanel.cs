using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Security;
using System.Windows.Forms;

using LanveMex.Librerias;

namespace LanveMex
{
    public partial class frPanel : Form
    {
        #region Variables
        private Aplicaciones repositoriolocal;
        private Aplicaciones repositorio;
        private readonly string rutaApp = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath);
        #endregion

        #region Delegados
        private delegate void delegadoEstado(string estado);
        private delegate Aplicaciones.AplicacionRow delegadoGetFilaInstalado(string codigo); // Devuelve la aplicación instalada con el código indicado. Si no hay aplicación, devuelve null
        private delegate bool delegadoInstalaAplicacion(Aplicaciones.AplicacionRow aplicacionSeleccionada); // Intenta instalar la aplicación. Devuelve true si lo logra y false en caso contrario
        #endregion

        #region Constructor y métodos privados relacionados
        public frPanel()
        {
            InitializeComponent();
        }
        #endregion

        #region Funciones de manejo de instalados

        private void button1_Click(object sender, EventArgs e)
        {
            // Busco los archivos de ruta... en system32
            ArrayList lSalida = buscaArchivosRuta();

            // Vaciamos el repositorio local
            Info.RepositorioLocal.Clear();

            // Ahora procesamos todos los archivos
            // Leemos los registros, extrayendo la ruta del fichero (que será también el código)
            foreach (string fname in lSalida)
            {
                using (System.IO.FileStream fs = new System.IO.FileStream(fname, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                using (System.IO.StreamReader sr = new System.IO.StreamReader(fs))
                {
                    // Only the first line of each file is used; a file whose first line is empty
                    // adds no row.
                    string s = sr.ReadLine();
                    if (!string.IsNullOrEmpty(s))
                    {
                        Aplicaciones.AplicacionRow fila = Info.RepositorioLocal.Aplicacion.NewAplicacionRow();
                        fila.Ruta = s;
                        fila.Codigo = s;
                        Info.RepositorioLocal.Aplicacion.Rows.Add(fila);
                    }
                }
            }
            // WriteXml overwrites any config.xml already in the executable's folder.
            Info.RepositorioLocal.WriteXml(Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath) + @"\config.xml");
        }

        private ArrayList buscaArchivosRuta()
        {
            // Devolvemos el camino completo con nombre incluido
            string mifichero = System.Environment.GetEnvironmentVariable("SystemRoot") + @"\System32\";            
            ArrayList salida = new ArrayList();
            foreach (string s in Directory.GetFiles(mifichero))
            {
                // Unanchored and case-sensitive, tested against the full path: it matches "ruta"
                // anywhere followed later by ".dat", so ruta01.dat and ruta01.dat.old both match,
                // but RUTA01.DAT does not.
                if (System.Text.RegularExpressions.Regex.IsMatch(s, @"ruta.*\.dat"))
                {
                    salida.Add(s);
                }
            }
            return salida;
        }


        /// <summary>
        /// Obtiene un objeto de Aplicaciones con el repositorio de aplicaciones disponibles
        /// </summary>
        /// <returns></returns>
        private Aplicaciones getInformacionRepositorio()
        {
            // Asumimos que es correcto
            FTPLib.FTP f;
            FileInfo repositorioInfo = new FileInfo(rutaApp + @"\repo.xml");


            // Nos conectamos al FTP y comprobamos si tenemos la última versión, comparando fechas
            f = new FTPLib.FTP("ftp.repositorio.example", "USUARIO_FTP", "PASSWORD_FTP");
            f.Connect();
            try
            {
                // For a missing local repo.xml, FileInfo reports a creation time of 1601-01-01
                // UTC, so any remote date is newer and the download always happens. Delete does
                // not throw when the file is absent.
                if (f.GetFileDate("repo.xml") > repositorioInfo.CreationTimeUtc)
                {
                    // Borramos el archivo antiguo
                    repositorioInfo.Delete();

                    f.OpenDownload("repo.xml");
                    // The empty body keeps pulling data until DoDownload returns zero or less.
                    do
                    {
                    } while (f.DoDownload() > 0);
                }
            }
            finally
            {
                f.Disconnect();
                f = null;
            }

            Aplicaciones dataSet = new Aplicaciones();
            // This reads whatever repo.xml is on disk, whether just downloaded or kept from
            // before; if there is none, ReadXml throws.
            dataSet.ReadXml(rutaApp + @"\repo.xml");
            return dataSet;
        }


        #endregion

        #region Manejo de instalaciones

        /// <summary>
        /// Nos hace la instalación. No debe ser llamado directamente, sino mediante un delegado y, a ser
        /// posible desde un thread para liberar la interfaz.
        /// </summary>
        /// <param name="aplicacionSeleccionada"></param>
        /// <returns></returns>
        private bool InstalaAplicacion(Aplicaciones.AplicacionRow aplicacionSeleccionada)
        {
            return true;
        }


        /// <summary>
        /// Nos busca si una aplicación en concreto está instalada o no
        /// </summary>
        /// <param name="codigo"></param>
        /// <returns></returns>
        private Aplicaciones.AplicacionRow getFilaInstalado(string codigo)
        {
            Aplicaciones.AplicacionRow salida = null;

            // The first row with an equal Codigo wins; null means no installed row has that code.
            foreach (Aplicaciones.AplicacionRow instalada in repositoriolocal.Aplicacion.Rows)
            {
                if (instalada.Codigo == codigo)
                {
                    // Enganchado!
                    salida = instalada;
                    break;
                }
            }

            return salida;
        }

        public Aplicaciones.AplicacionRow filaInstaladoConCodigo(string codigo)
        {
            return null;
        }



        /// <summary>
        /// Asigna al LABEL de estado de forma segura en un thread
        /// </summary>
        /// <param name="nuevoEstado"></param>
        private void cambiaEstado(string nuevoEstado)
        {
            if (this.lEstado.InvokeRequired)
            {
                // Invoke blocks the worker thread until setEstado has run on the UI thread.
                this.lEstado.Invoke(new delegadoEstado(setEstado), new object[] { nuevoEstado });
            }
            else
            {
                setEstado(nuevoEstado);
            }
        }
        /// <summary>
        /// Este método no debe ser llamado directamente, se asigna, de forma insegura a un estado,
        /// por lo que debe ser llamado mediante cambiaEstado
        /// </summary>
        /// <param name="nuevoEstado"></param>
        private void setEstado(string nuevoEstado)
        {
            lEstado.Text = nuevoEstado;
        }


        #endregion

        private void btInstalar_Click(object sender, EventArgs e)
        {
            // Current is null when the grid has no rows, and "as string" yields null for a DBNull
            // Codigo, so both cases take the error path below.
            DataRowView filaActual = bsRepositorioRemoto.Current as DataRowView;
            string codigo = filaActual == null ? null : filaActual.Row["Codigo"] as string;
            if (codigo == null)
            {
                MessageBox.Show("Ocurrió un error.");
                return;
            }
            frInstala.MostrarInstalar(codigo);
        }

        /// <summary>
        /// Punto de inicio de la aplicación. Comprueba los repositorios
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frPanel_Shown(object sender, EventArgs e)
        {
            FTPLib.FTP loFTP;
            FileInfo loFile;

            // Comprobamos que la carpeta temporal exista, sino creamos
            DirectoryInfo loDir = new DirectoryInfo(Info.RutaTemporal);
            if (!loDir.Exists)
            {
                loDir.Create();
            }
            loDir = null;

            // Buscamos y cargamos el repositorio local
            loFile = new FileInfo(Info.RutaAplicacion + @"\repositoriolocal.xml");

            // Si no existe le creamos uno completamente vacio
            if (!loFile.Exists)
            {
                Info.RepositorioLocal.Clear();
                // An empty file is written so the ReadXml below always has a file to open.
                Info.RepositorioLocal.WriteXml(Info.RutaAplicacion + @"\repositoriolocal.xml");
            }

            // FormatException must stay ahead of the general Exception handler; the reverse order
            // does not compile.
            try
            {
                // DataSet.ReadXml merges into the rows already held, so reading again without
                // clearing can add the same rows twice.
                Info.RepositorioLocal.ReadXml(Info.RutaAplicacion + @"\repositoriolocal.xml");
            }
            catch (FormatException)
            {
                MessageBox.Show("No se reconoce el formato del fichero de definiciones locales. [Cod. 001]");
            }
            catch (Exception)
            {
                MessageBox.Show("Ocurrió un error al cargar el fichero de definiciones locales. [Cod. 002]");
            }

            // The binding sits outside the try, so it happens even when loading failed, and the
            // grid shows whatever the read left.
            bsRepositorioLocal.DataSource = Info.RepositorioLocal;


            // Ahora nos conectamos al repositorio y descargamos el repositorio remoto
            loFTP = new FTPLib.FTP(Info.HostFTP, Info.UsuarioFTP, Info.PasswordFTP);
            try
            {
                // Primero eliminamos el antiguo archivo
                loFile = new FileInfo(Info.RutaTemporal + @"\repositorio.xml");
                // The old copy is removed first, so the file read below can only come from this
                // download.
                if(loFile.Exists) loFile.Delete();
                loFile = null;

                loFTP.Connect();
                loFTP.OpenDownload("repositorio.xml", Info.RutaTemporal + @"\repositorio.xml");
                do
                {
                } while (loFTP.DoDownload() > 0);

                Info.RepositorioRemoto.ReadXml(Info.RutaTemporal + @"\repositorio.xml");
                // This rebinding happens only after a successful download and read; otherwise the
                // grid keeps its designer data source.
                bsRepositorioRemoto.DataSource = Info.RepositorioRemoto;
            }
            catch (FormatException)
            {
                MessageBox.Show("No se reconoce el formato del fichero de definiciones locales. [Cod. 004]");
            }
            catch (Exception)
            {
                MessageBox.Show("Ocurrió un error al descargar el archivo de definiciones del servidor. [Cod. 003]");
            }
            finally
            {
                // This runs even when Connect threw.
                loFTP.Disconnect();
                loFTP = null;
            }
        }

        private void botonActualizar_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The designer also hooks this method to the form's Activated event, so it runs on every
        /// activation as well as on click. The relative file name puts cosanueva.xml in the current
        /// working directory.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Aplicaciones a = new Aplicaciones();
            Aplicaciones.AplicacionRow f = a.Aplicacion.NewAplicacionRow();
            f.Codigo = "Cod1";
            f.Nombre = "Nom1";
            f.Ruta = "Ruta1";
            f.Tipo = "Tipo1";
            f.Version = 1;
            a.Aplicacion.AddAplicacionRow(f);
            f = a.Aplicacion.NewAplicacionRow();
            f.Codigo = "Cod2";
            f.Nombre = "Nom2";
            f.Ruta = "Ruta2";
            f.Tipo = "Tipo2";
            f.Version = 2;
            a.Aplicacion.AddAplicacionRow(f);

            Aplicaciones.DependenciasRow ff = a.Dependencias.NewDependenciasRow();
            ff.Codigo = "Cod1";
            ff.DependeDe = "Cod2";
            a.Dependencias.AddDependenciasRow(ff);

            Aplicaciones.DriverODBCRow fff = a.DriverODBC.NewDriverODBCRow();
            fff.Codigo = "Cod2";
            fff.DLL = "Dll1.dll";
            fff.SetupDLL = "Dll2.dll";
            a.DriverODBC.AddDriverODBCRow(fff);

            Aplicaciones.PostInstalacionRow pi = a.PostInstalacion.NewPostInstalacionRow();
            pi.Codigo = "Cod1";
            pi.Comando = "format c:";
            a.PostInstalacion.AddPostInstalacionRow(pi);

            a.WriteXml("cosanueva.xml");
        }
    }
}
