/*
 * Shows one SerParte's photos in a modal dialog. A grid lists each photo's comment, a picture box
 * previews the selected photo, and picture boxes act as buttons to capture, remove and close. Each
 * change to p.ListaFotos is followed by EnlazaFotos and then MuestraFoto, so the grid is rebound
 * before the preview reads the binding's current row. Double-clicking a row opens the comment
 * editor for that photo.
 */
namespace PPCSiniestros1.Forms
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using PPCSiniestros1.Core;
    using PPCSiniestros1.InterfazSiniestros;
    using RenlaNor;

    public class FormFotografia : Form
    {
        /// <summary>
        /// The part being edited. Removing a photo replaces its ListaFotos array, so the caller's
        /// SerParte holds the result after the dialog closes.
        /// </summary>
        private SerParte p;
        private System.ComponentModel.IContainer components;
        private DataGrid dgFotos;
        private PictureBox fotografia;
        private PictureBox bcapturar;
        private PictureBox bcancelar;
        private PictureBox baceptar;
        private PictureBox imagenfondo;
        private MainMenu mainMenu1;
        private BindingSource serFotoBindingSource;
        private DataGridTextBoxColumn dataGridTextBoxColumn1;
        private DataGridTableStyle dataGridTableStyle1;
        private Label ltitulo1;

        /// <summary>
        /// Private, so the form is opened only through Muestra, which supplies p.
        /// </summary>
        private FormFotografia()
        {
            this.InitializeComponent();
            this.Text = Core.Variables.Titulo;
            // ltitulo1 is kept hidden, and its text is drawn onto the background picture on each
            // Paint instead.
            this.imagenfondo.Paint += new PaintEventHandler(this.imagenfondo_Paint);
        }

        private void imagenfondo_Paint(object sender, PaintEventArgs e)
        {
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.ltitulo1, sender as PictureBox, e.Graphics);
        }

        public static void Muestra(SerParte parte)
        {
            if (parte == null)
            {
                RenlaNor.Mensajes.Error("No se ha seleccionado ningún parte");
            }
            else
            {
                using (FormFotografia fotografia = new FormFotografia())
                {
                    // p must be set before ShowDialog, because the Load handler reads
                    // p.ListaFotos.
                    fotografia.p = parte;
                    fotografia.ShowDialog();
                }
            }
        }

        private void dgFotos_Click(object sender, EventArgs e)
        {
        }

        private void bcapturar_Click(object sender, EventArgs e)
        {
        }

        private void bcancelar_Click(object sender, EventArgs e)
        {
        }

        private void baceptar_Click(object sender, EventArgs e)
        {
        }

        private void FormFotografia_Load(object sender, EventArgs e)
        {
            this.serFotoBindingSource.DataSource = this.p.ListaFotos;
            // Shows the first photo if there is one; with no photos, MuestraFoto clears the
            // preview.
            this.MuestraFoto();
        }

        /// <summary>
        /// Loads the current row's photo into the preview by writing its Foto string to a scratch
        /// file and building a Bitmap from that file. No current row, a null return from
        /// StringAArchivo, or any failure while writing or loading all end in the catch, which
        /// clears the preview. The previous preview is disposed first, which frees the scratch file.
        /// </summary>
        private void MuestraFoto()
        {
            Image anterior = this.fotografia.Image;
            this.fotografia.Image = null;
            if (anterior != null)
                anterior.Dispose();
            string ruta = RenlaNor.Directorios.GetDirectorioAplicacion() + "\\\\aux.jpg";
            object current = this.serFotoBindingSource.Current;
            try
            {
                if (current != null)
                {
                    Cursor.Current = Cursors.WaitCursor;
                    if (RenlaNor.Convertir.StringAArchivo((current as SerFoto).Foto, ruta) != null)
                    {
                        this.fotografia.Image = new Bitmap(ruta);
                    }
                    else
                    {
                        throw new Exception();
                    }
                }
                else
                {
                    throw new Exception();
                }
            }
            catch
            {
                this.fotografia.Image = null;
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Binds p.ListaFotos again with the grid unbound meanwhile: Mono's DataGrid fails when its
        /// bound list goes from no rows to some.
        /// </summary>
        private void EnlazaFotos()
        {
            this.dgFotos.DataSource = null;
            this.serFotoBindingSource.DataSource = this.p.ListaFotos;
            this.dgFotos.DataSource = this.serFotoBindingSource;
        }

        private void dgFotos_Click_1(object sender, EventArgs e)
        {
            this.MuestraFoto();
        }

        private void bcapturar_Click_1(object sender, EventArgs e)
        {
            // InsertaFotografia works on p, so the grid is rebound to whatever p.ListaFotos holds
            // after the call.
            new App().InsertaFotografia(this.p, this);
            this.EnlazaFotos();
            this.MuestraFoto();
        }

        private void bcancelar_Click_1(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Removes the selected photo. Example: with three photos and the second one selected,
        /// ListaFotos becomes a two-entry array holding the first and the third. Nothing happens
        /// when there are no photos or no current row.
        /// </summary>
        private void baceptar_Click_1(object sender, EventArgs e)
        {
            if (this.p.ListaFotos != null && this.p.ListaFotos.Length != 0)
            {
                SerFoto seleccionada = this.serFotoBindingSource.Current as SerFoto;
                if (seleccionada != null)
                {
                    // The new array is one shorter: the selected entry is an element of ListaFotos
                    // through the binding, and only that one is skipped.
                    SerFoto[] fotos = new SerFoto[this.p.ListaFotos.Length - 1];
                    int index = 0;
                    foreach (SerFoto foto in this.p.ListaFotos)
                    {
                        // Matched by reference, so an entry holding the same Foto as the selected one stays.
                        if (foto != seleccionada)
                        {
                            fotos[index++] = foto;
                        }
                    }
                    // This is a new array rather than a change to the old one, so the binding has
                    // to be pointed at it again.
                    this.p.ListaFotos = fotos;
                    this.EnlazaFotos();
                    this.MuestraFoto();
                }
            }
        }

        private void dgFotos_DoubleClick(object sender, EventArgs e)
        {
            if ((this.p.ListaFotos != null) && (this.p.ListaFotos.Length != 0))
            {
                SerFoto current = this.serFotoBindingSource.Current as SerFoto;
                if (current != null)
                {
                    // The editor also receives the part's Perjudicados; Refresh then redraws the
                    // Comentario column with whatever the dialog left on the photo.
                    FormComentarioFoto.Mostrar(current, this.p.Perjudicados);
                    this.dgFotos.Refresh();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The grid has one style with a single column bound to Comentario. An empty comment shows
        /// the prompt to double-click, which dgFotos_DoubleClick answers. AllowNew is off, so rows
        /// come only from p.ListaFotos.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormFotografia));
            this.serFotoBindingSource = new BindingSource(this.components);
            this.dgFotos = new DataGrid();
            this.dataGridTableStyle1 = new DataGridTableStyle();
            this.dataGridTextBoxColumn1 = new DataGridTextBoxColumn();
            this.fotografia = new PictureBox();
            this.bcapturar = new PictureBox();
            this.bcancelar = new PictureBox();
            this.baceptar = new PictureBox();
            this.imagenfondo = new PictureBox();
            this.mainMenu1 = new MainMenu();
            this.ltitulo1 = new Label();
            ((System.ComponentModel.ISupportInitialize)this.serFotoBindingSource).BeginInit();
            base.SuspendLayout();
            this.serFotoBindingSource.AllowNew = false;
            this.serFotoBindingSource.DataSource = typeof(SerFoto);
            this.dgFotos.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgFotos.BackgroundColor = Color.FromArgb(128, 128, 128);
            this.dgFotos.DataSource = this.serFotoBindingSource;
            this.dgFotos.Location = new Point(3, 147);
            this.dgFotos.Name = "dgFotos";
            this.dgFotos.Size = new Size(234, 71);
            this.dgFotos.TabIndex = 11;
            this.dgFotos.TableStyles.Add(this.dataGridTableStyle1);
            this.dgFotos.DoubleClick += new EventHandler(this.dgFotos_DoubleClick);
            this.dgFotos.Click += new EventHandler(this.dgFotos_Click_1);
            this.dataGridTableStyle1.GridColumnStyles.Add(this.dataGridTextBoxColumn1);
            this.dataGridTableStyle1.MappingName = "SerFoto";
            this.dataGridTextBoxColumn1.Format = "";
            this.dataGridTextBoxColumn1.FormatInfo = null;
            this.dataGridTextBoxColumn1.HeaderText = "Comentario";
            this.dataGridTextBoxColumn1.MappingName = "Comentario";
            this.dataGridTextBoxColumn1.NullText = "Doble clic para comentar";
            this.dataGridTextBoxColumn1.Width = 192;
            this.fotografia.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.fotografia.BackColor = Color.FromArgb(192, 192, 255);
            this.fotografia.Location = new Point(3, 27);
            this.fotografia.Name = "fotografia";
            this.fotografia.Size = new Size(234, 119);
            this.fotografia.SizeMode = PictureBoxSizeMode.CenterImage;
            this.bcapturar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bcapturar.BackColor = Color.FromArgb(128, 128, 255);
            this.bcapturar.Image = (Image)resources.GetObject("bcapturar.Image");
            this.bcapturar.Location = new Point(56, 220);
            this.bcapturar.Name = "bcapturar";
            this.bcapturar.Size = new Size(45, 45);
            this.bcapturar.SizeMode = PictureBoxSizeMode.StretchImage;
            this.bcapturar.Click += new EventHandler(this.bcapturar_Click_1);
            this.bcancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.bcancelar.BackColor = Color.FromArgb(128, 128, 255);
            this.bcancelar.Image = (Image)resources.GetObject("bcancelar.Image");
            this.bcancelar.Location = new Point(186, 220);
            this.bcancelar.Name = "bcancelar";
            this.bcancelar.Size = new Size(46, 45);
            this.bcancelar.SizeMode = PictureBoxSizeMode.StretchImage;
            this.bcancelar.Click += new EventHandler(this.bcancelar_Click_1);
            this.baceptar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.baceptar.BackColor = Color.FromArgb(128, 128, 255);
            this.baceptar.Image = (Image)resources.GetObject("baceptar.Image");
            this.baceptar.Location = new Point(107, 220);
            this.baceptar.Name = "baceptar";
            this.baceptar.Size = new Size(39, 45);
            this.baceptar.SizeMode = PictureBoxSizeMode.StretchImage;
            this.baceptar.Click += new EventHandler(this.baceptar_Click_1);
            this.imagenfondo.Dock = DockStyle.Fill;
            this.imagenfondo.Image = (Image)resources.GetObject("imagenfondo.Image");
            this.imagenfondo.Location = new Point(0, 0);
            this.imagenfondo.Name = "imagenfondo";
            this.imagenfondo.Size = new Size(240, 268);
            this.imagenfondo.SizeMode = PictureBoxSizeMode.StretchImage;
            this.ltitulo1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ltitulo1.BackColor = Color.Black;
            this.ltitulo1.Font = new Font("Tahoma", 11f, FontStyle.Bold);
            this.ltitulo1.ForeColor = Color.White;
            this.ltitulo1.Location = new Point(3, 1);
            this.ltitulo1.Name = "ltitulo1";
            this.ltitulo1.Size = new Size(234, 23);
            this.ltitulo1.Text = "Fotografias";
            this.ltitulo1.TextAlign = ContentAlignment.TopCenter;
            this.ltitulo1.Visible = false;
            base.AutoScaleDimensions = new SizeF(96f, 96f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.ClientSize = new Size(240, 268);
            base.ControlBox = false;
            base.Controls.Add(this.ltitulo1);
            base.Controls.Add(this.dgFotos);
            base.Controls.Add(this.fotografia);
            base.Controls.Add(this.bcapturar);
            base.Controls.Add(this.bcancelar);
            base.Controls.Add(this.baceptar);
            base.Controls.Add(this.imagenfondo);
            // The menu is empty, and under Mono a form that holds both a menu and a DataGrid fails
            // to open (its window is lost while the grid is created), so it is not set.
            base.Name = "FormFotografia";
            this.Text = "FormFotografia";
            base.Load += new EventHandler(this.FormFotografia_Load);
            ((System.ComponentModel.ISupportInitialize)this.serFotoBindingSource).EndInit();
            base.ResumeLayout(false);
        }
    }
}
