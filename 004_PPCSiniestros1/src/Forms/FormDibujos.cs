/*
 * Shows a modal canvas on which the user draws a signature or one of two drawings for a SerParte,
 * and stores the result on it as a string. Mostrar sets parte and opcion before ShowDialog, so the
 * Load handler can read them. Load picks the firma or dibujo panel, then either builds a blank
 * Signature over it or rebuilds one from the stored string through a temporary bitmap file. The
 * palette swatches change the pen colour and highlight the chosen swatch, clear wipes the canvas,
 * and accept writes the canvas through the same temporary file back into parte.Firma or
 * parte.Dibujos.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RenlaNor;
using PPCSiniestros1.Core;
using PPCSiniestros1.InterfazSiniestros;

namespace PPCSiniestros1.Forms
{
	public class FormDibujos : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MainMenu mainMenu1;
		private Panel areaFirma;
		private PictureBox bblanco;
		private PictureBox bgris;
		private PictureBox bnegro;
		private PictureBox bmarron;
		private PictureBox brojo;
		private PictureBox brosa;
		private PictureBox bnaranja;
		private PictureBox bamarillo;
		private PictureBox bverde;
		private PictureBox bazul;
		private PictureBox bcancelar;
		private PictureBox blimpiar;
		private PictureBox baceptar;
		private PictureBox pictureBox1;
		private Label ltitulo1;
        private TextBox tbdni;
		private Label label3;
		/// <summary>
		/// Chooses the target: "firma" for the signature and "dibujo1" for Dibujos[0]; Load and
		/// accept treat any other value as Dibujos[1].
		/// </summary>
		private string opcion = "";
		private SerParte parte;
		/// <summary>
		/// The canvas created in Load; the palette, clear and accept handlers all use it, so none
		/// of them can run before Load.
		/// </summary>
		private Signature cSignature;
		/// <summary>
		/// When true, bitmaps are scaled to the panel size on load and to 340 by 240 on save.
		/// </summary>
		private bool reducir;
		/// <summary>
		/// Holds whichever of areaFirma or areaDibujo Load chooses; it sets the canvas size and
		/// must be set before StringToSignature, which reads it.
		/// </summary>
		private Panel area;
        private Panel areaDibujo;

		private FormDibujos()
		{
			InitializeComponent();
            tbdni.TextChanged += new EventHandler(tbdni_TextChanged);
			// reducir is read once here, so a change in App only affects forms opened afterwards.
			Core.App a = new Core.App();
			reducir = a.GetReducirDibujos();
		}

        private void tbdni_TextChanged(object sender, EventArgs e)
        {
            
        }

		/// <summary>
		/// Blocks until the dialog closes, then the using block disposes the form; any result has
		/// already been written into parte by the accept handler.
		/// </summary>
		public static void Mostrar(SerParte parte, string opc)
		{
			using (FormDibujos f = new FormDibujos())
			{
				f.parte = parte;
				f.opcion = opc;
				f.ShowDialog();
			}
		}

		private void bblanco_Click(object sender, System.EventArgs e)
		{

		}

		private void bgris_Click(object sender, System.EventArgs e)
		{

		}

		private void bnegro_Click(object sender, System.EventArgs e)
		{

		}

		private void bmarron_Click(object sender, System.EventArgs e)
		{

		}

		private void brojo_Click(object sender, System.EventArgs e)
		{

		}

		private void brosa_Click(object sender, System.EventArgs e)
		{

		}

		private void bnaranja_Click(object sender, System.EventArgs e)
		{

		}

		private void bamarillo_Click(object sender, System.EventArgs e)
		{

		}

		private void bverde_Click(object sender, System.EventArgs e)
		{

		}

		private void bazul_Click(object sender, System.EventArgs e)
		{

		}

		private void bcancelar_Click(object sender, System.EventArgs e)
		{

		}

		private void blimpiar_Click(object sender, System.EventArgs e)
		{

		}

		private void baceptar_Click(object sender, System.EventArgs e)
		{

		}

		/// <summary>
		/// Marks the selected swatch by making it 23 pixels high while the other nine go back to
		/// the designer height of 17. For example "rojo" grows brojo alone, and an unknown name
		/// leaves all ten at 17.
		/// </summary>
		private void AgrandaCuadro(string color)
		{
			if (color == "azul")
			{
				bazul.Height = 23;
			}
			else
			{
				bazul.Height = 17;
			}
			if (color == "verde")
			{
				bverde.Height = 23;
			}
			else
			{
				bverde.Height = 17;
			}
			if (color == "amarillo")
			{
				bamarillo.Height = 23;
			}
			else
			{
				bamarillo.Height = 17;
			}
			if (color == "naranja")
			{
				bnaranja.Height = 23;
			}
			else
			{
				bnaranja.Height = 17;
			}
			if (color == "rosa")
			{
				brosa.Height = 23;
			}
			else
			{
				brosa.Height = 17;
			}
			if (color == "rojo")
			{
				brojo.Height = 23;
			}
			else
			{
				brojo.Height = 17;
			}
			if (color == "marron")
			{
				bmarron.Height = 23;
			}
			else
			{
				bmarron.Height = 17;
			}
			if (color == "negro")
			{
				bnegro.Height = 23;
			}
			else
			{
				bnegro.Height = 17;
			}
			if (color == "gris")
			{
				bgris.Height = 23;
			}
			else
			{
				bgris.Height = 17;
			}
			if (color == "blanco")
			{
				bblanco.Height = 23;
			}
			else
			{
				bblanco.Height = 17;
			}
		}

		private void bazul_Click_1(object sender, System.EventArgs e)
		{
			// Each swatch handler sets the pen colour first, then passes its colour name to
			// AgrandaCuadro, which must match one of the names tested there.
			cSignature.SetPenColor(Color.Blue);
			AgrandaCuadro("azul");
		}

		private void bverde_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Green);
			AgrandaCuadro("verde");
		}

		private void bamarillo_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Yellow);
			AgrandaCuadro("amarillo");
		}

		private void bnaranja_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Orange);
			AgrandaCuadro("naranja");
		}

		private void brosa_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Pink);
			AgrandaCuadro("rosa");
		}

		private void brojo_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Red);
			AgrandaCuadro("rojo");
		}

		private void bmarron_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Brown);
			AgrandaCuadro("marron");
		}

		private void bnegro_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Black);
			AgrandaCuadro("negro");
		}

		private void bgris_Click_1(object sender, System.EventArgs e)
		{
			cSignature.SetPenColor(Color.Gray);
			AgrandaCuadro("gris");
		}

		private void bblanco_Click_1(object sender, System.EventArgs e)
		{
            cSignature.SetPenColor(Color.White);
			AgrandaCuadro("blanco");
		}

		private void blimpiar_Click_1(object sender, System.EventArgs e)
		{
			VaciaPanel();
		}

		private void bcancelar_Click_1(object sender, System.EventArgs e)
		{
			// Clears the canvas and closes without writing to parte, so any stored signature or
			// drawing stays as it was.
			VaciaPanel();
			this.Close();
		}

		private void VaciaPanel()
		{
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
			cSignature.Clear(true);
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		/// <summary>
		/// Writes the string to aux.bmp under the personal pgasiniestros folder and loads that file
		/// into a new Signature. If StringAArchivo returns null, the signature keeps its default
		/// size and has no image. If loading throws, the error is swallowed and the sized but empty
		/// signature is returned. The method is static, so it reads area and reducir through f.
		/// </summary>
		private static Signature StringToSignature(string s, FormDibujos f)
		{
			string archivoIm = Directorios.GetDirectorioPersonal() + "\\pgasiniestros\\" + "aux.bmp";
			Signature signature = new Signature();
			if (Convertir.StringAArchivo(s, archivoIm) != null)
			{
				signature.Size = f.area.Size;
				if (f.reducir)
				{
					// When reducir is set, the file is scaled to the panel before loading,
					// matching the 340 by 240 scaling done on save.
					Imagen.CambiarTamañoBitMap(archivoIm, f.area.Width, f.area.Height, true);
				}
				try
				{
					signature.LoadImage(archivoIm);
				}
				catch
				{}
			}
			return signature;

		}

		/// <summary>
		/// Uses the same aux.bmp path as StringToSignature, so each call overwrites the file.
		/// </summary>
		private string SignatureToString(Signature s)
		{
			string archivoIm = Directorios.GetDirectorioPersonal() + "\\pgasiniestros\\" + "aux.bmp";
			//estas dos lineas es porque cuando se pide guardar una zona blanca se traba, si pones el cursor
			//de espera. Si guardas dibujo normal no hay problema que tenga el cursor de espera
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			s.Save(archivoIm);
			// Leaves the wait cursor on; baceptar_Click_1 resets it in its finally block.
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;			
			if (reducir)
			{
				RenlaNor.Imagen.CambiarTamaño(System.Drawing.Imaging.ImageFormat.Bmp, archivoIm, 340, 240, false);
			}
			return Convertir.ArchivoAString(archivoIm);
		}

		/// <summary>
		/// Builds a cleared Signature the size of the canvas and serialises it, which gives the
		/// string a blank canvas produces. The temporary signature is disposed even if
		/// serialisation throws.
		/// </summary>
		private string GetDibujoVacio()
		{
			Signature signatureVacia = new Signature();
			try
			{
				signatureVacia.Size = cSignature.Size;
				signatureVacia.Clear(true);
				return SignatureToString(signatureVacia);
			}
			finally
			{
				signatureVacia.Dispose();
			}
		}

		private void baceptar_Click_1(object sender, System.EventArgs e)
		{
			try
			{
				//se guarda aqui para vaciar solo una vez
				if (opcion == "dibujo1" || opcion == "dibujo2")
				{
					// The blank string is cached in App only while the cached value is empty.
					// Drawings and the signature keep separate caches, and their panels are
					// 227x160 and 227x137 in the designer.
					if (Core.App.DibujoVacio == "")
					{
						Core.App.DibujoVacio = GetDibujoVacio();
					}
				}
				if (opcion == "firma")
				{
					if (Core.App.FirmaVacia == "")
					{
						Core.App.FirmaVacia = GetDibujoVacio();
					}
				}

				if (opcion == "firma")
				{
                    // A non-empty DNI is added to the canvas as text before serialising, so it
                    // becomes part of the stored signature image.
                    if (tbdni.Text != "")
                    {
                        cSignature.AnyadirTexto(tbdni.Text);
                    }
					parte.Firma = SignatureToString(cSignature);
				}
				else if (opcion == "dibujo1")
				{
					parte.Dibujos[0] = SignatureToString(cSignature);
				}
				else
				{
					parte.Dibujos[1] = SignatureToString(cSignature);
				}
			}
			catch (System.Exception ex)
			{
				// On any failure the target slot is emptied rather than keeping its old value, the
				// message is shown, and the form still closes below.
				if (opcion == "firma")
				{
					parte.Firma = "";
				}
				else if (opcion == "dibujo1")
				{
					parte.Dibujos[0] = "";
				}
				else
				{
					parte.Dibujos[1] = "";
				}
				Mensajes.Error(ex.Message);
			}
			finally
			{
				// Resets the wait cursor that SignatureToString leaves on.
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			this.Close();
		}

		private void FormFirmar_Load(object sender, System.EventArgs e)
		{
			// area must be chosen before the canvas is built, because the canvas size and
			// StringToSignature both depend on it.
			this.Text = Variables.Titulo;
			if (opcion == "firma")
			{
				area = areaFirma;
			}
			else
			{
				area = areaDibujo;
			}
			area.Visible = true;
			// With no parte, a bare Signature is created but is not sized or added to the form;
			// only its location and pen colour are set below.
			if (parte == null)
			{
				cSignature = new Signature();
			}
			else
			{
				// Makes sure Dibujos exists and that no entry is null, so the checks below only
				// compare strings.
				if (parte.Dibujos == null)
				{
					parte.Dibujos = new string[2];
				}
				for (int i = 0; i < parte.Dibujos.Length; i++)
				{
					if (parte.Dibujos[i] == null)
					{
						parte.Dibujos[i] = "";
					}
				}
				//no hay nada guardado o te has traido desde el diario una imagen vacia
				if ((parte.Firma == "" && opcion == "firma") || (parte.Dibujos[0] == "" && opcion == "dibujo1") || (parte.Dibujos[1] == "" && opcion == "dibujo2"))
				{
					// An empty stored value starts a blank canvas sized to the panel. Only the
					// firma option shows the DNI box.
					cSignature = new Signature();
					if (opcion == "firma")
					{
						ltitulo1.Text = "Firma del cliente";
					    tbdni.Visible = true;
					}
					else
					{
						ltitulo1.Text = "Realizar dibujo";
					}
					cSignature.Size = area.Size;
					this.Controls.Add(cSignature);
					cSignature.BringToFront();
				}
				else
				{
					try
					{
						// Restoring goes through the temporary file, so the wait cursor stays on
						// until the finally block.
						Cursor.Current = Cursors.WaitCursor;
						if (opcion == "firma")
						{
							ltitulo1.Text = "Firma del cliente";

							cSignature = StringToSignature(parte.Firma, this);
							this.Controls.Add(cSignature);

						    tbdni.Visible = true;
							cSignature.BringToFront();
						}
						else if (opcion == "dibujo1")
						{
							ltitulo1.Text = "Realizar dibujo";
							cSignature = StringToSignature(parte.Dibujos[0], this);
							this.Controls.Add(cSignature);
							cSignature.BringToFront();

						}
						else //--- dibujo2
						{
							ltitulo1.Text = "Realizar dibujo";
							cSignature = StringToSignature(parte.Dibujos[1], this);
							this.Controls.Add(cSignature);
							cSignature.BringToFront();
						}
					}
					catch (System.Exception)
					{
						// A blank canvas, laid over the area as the one above.
						cSignature = new Signature();
						cSignature.Size = area.Size;
						this.Controls.Add(cSignature);
						cSignature.BringToFront();
					}
					finally
					{
						Cursor.Current = Cursors.Default;
					}
				}
			}
			// Both panels sit at (5,55) in the designer, so areaFirma's location places the canvas
			// over either panel.
			cSignature.Location = areaFirma.Location;
			// Every open starts with a black pen and the black swatch enlarged, whatever colour
			// was used last time.
			cSignature.SetPenColor(Color.Black);
			AgrandaCuadro("negro");

		}

		private void pictureBox1_Paint(object sender, PaintEventArgs e)
		{
			// ltitulo1 and label3 are hidden in the designer; each time pictureBox1 repaints, they
			// are handed to the RenlaNor helper along with the paint Graphics.
			RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(ltitulo1, pictureBox1, e.Graphics);
			RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(label3, pictureBox1, e.Graphics);
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Código generado por el Diseñador de Windows Forms
		/// <summary>
		/// Método necesario para admitir el Diseñador. No se puede modificar
		/// el contenido del método con el editor de código.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDibujos));
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.areaFirma = new System.Windows.Forms.Panel();
			this.bblanco = new System.Windows.Forms.PictureBox();
			this.bgris = new System.Windows.Forms.PictureBox();
			this.bnegro = new System.Windows.Forms.PictureBox();
			this.bmarron = new System.Windows.Forms.PictureBox();
			this.brojo = new System.Windows.Forms.PictureBox();
			this.brosa = new System.Windows.Forms.PictureBox();
			this.bnaranja = new System.Windows.Forms.PictureBox();
			this.bamarillo = new System.Windows.Forms.PictureBox();
			this.bverde = new System.Windows.Forms.PictureBox();
			this.bazul = new System.Windows.Forms.PictureBox();
			this.bcancelar = new System.Windows.Forms.PictureBox();
			this.blimpiar = new System.Windows.Forms.PictureBox();
			this.baceptar = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.ltitulo1 = new System.Windows.Forms.Label();
			this.tbdni = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.areaDibujo = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// areaFirma
			// 
			this.areaFirma.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.areaFirma.BackColor = System.Drawing.Color.Red;
			this.areaFirma.Location = new System.Drawing.Point(5, 55);
			this.areaFirma.Name = "areaFirma";
			this.areaFirma.Size = new System.Drawing.Size(227, 137);
			this.areaFirma.Visible = false;
			// 
			// bblanco
			// 
			this.bblanco.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bblanco.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bblanco.Image = ((System.Drawing.Image)(resources.GetObject("bblanco.Image")));
			this.bblanco.Location = new System.Drawing.Point(150, 32);
			this.bblanco.Name = "bblanco";
			this.bblanco.Size = new System.Drawing.Size(17, 17);
			this.bblanco.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bblanco.Click += new System.EventHandler(this.bblanco_Click_1);
			// 
			// bgris
			// 
			this.bgris.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bgris.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bgris.Image = ((System.Drawing.Image)(resources.GetObject("bgris.Image")));
			this.bgris.Location = new System.Drawing.Point(129, 32);
			this.bgris.Name = "bgris";
			this.bgris.Size = new System.Drawing.Size(17, 17);
			this.bgris.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bgris.Click += new System.EventHandler(this.bgris_Click_1);
			// 
			// bnegro
			// 
			this.bnegro.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bnegro.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bnegro.Image = ((System.Drawing.Image)(resources.GetObject("bnegro.Image")));
			this.bnegro.Location = new System.Drawing.Point(87, 32);
			this.bnegro.Name = "bnegro";
			this.bnegro.Size = new System.Drawing.Size(17, 17);
			this.bnegro.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bnegro.Click += new System.EventHandler(this.bnegro_Click_1);
			// 
			// bmarron
			// 
			this.bmarron.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bmarron.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bmarron.Image = ((System.Drawing.Image)(resources.GetObject("bmarron.Image")));
			this.bmarron.Location = new System.Drawing.Point(213, 32);
			this.bmarron.Name = "bmarron";
			this.bmarron.Size = new System.Drawing.Size(17, 17);
			this.bmarron.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bmarron.Click += new System.EventHandler(this.bmarron_Click_1);
			// 
			// brojo
			// 
			this.brojo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.brojo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.brojo.Image = ((System.Drawing.Image)(resources.GetObject("brojo.Image")));
			this.brojo.Location = new System.Drawing.Point(66, 32);
			this.brojo.Name = "brojo";
			this.brojo.Size = new System.Drawing.Size(17, 17);
			this.brojo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.brojo.Click += new System.EventHandler(this.brojo_Click_1);
			// 
			// brosa
			// 
			this.brosa.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.brosa.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.brosa.Image = ((System.Drawing.Image)(resources.GetObject("brosa.Image")));
			this.brosa.Location = new System.Drawing.Point(45, 32);
			this.brosa.Name = "brosa";
			this.brosa.Size = new System.Drawing.Size(17, 17);
			this.brosa.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.brosa.Click += new System.EventHandler(this.brosa_Click_1);
			// 
			// bnaranja
			// 
			this.bnaranja.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bnaranja.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bnaranja.Image = ((System.Drawing.Image)(resources.GetObject("bnaranja.Image")));
			this.bnaranja.Location = new System.Drawing.Point(108, 32);
			this.bnaranja.Name = "bnaranja";
			this.bnaranja.Size = new System.Drawing.Size(17, 17);
			this.bnaranja.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bnaranja.Click += new System.EventHandler(this.bnaranja_Click_1);
			// 
			// bamarillo
			// 
			this.bamarillo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bamarillo.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bamarillo.Image = ((System.Drawing.Image)(resources.GetObject("bamarillo.Image")));
			this.bamarillo.Location = new System.Drawing.Point(192, 32);
			this.bamarillo.Name = "bamarillo";
			this.bamarillo.Size = new System.Drawing.Size(17, 17);
			this.bamarillo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bamarillo.Click += new System.EventHandler(this.bamarillo_Click_1);
			// 
			// bverde
			// 
			this.bverde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bverde.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bverde.Image = ((System.Drawing.Image)(resources.GetObject("bverde.Image")));
			this.bverde.Location = new System.Drawing.Point(24, 32);
			this.bverde.Name = "bverde";
			this.bverde.Size = new System.Drawing.Size(17, 17);
			this.bverde.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bverde.Click += new System.EventHandler(this.bverde_Click_1);
			// 
			// bazul
			// 
			this.bazul.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.bazul.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bazul.Image = ((System.Drawing.Image)(resources.GetObject("bazul.Image")));
			this.bazul.Location = new System.Drawing.Point(171, 32);
			this.bazul.Name = "bazul";
			this.bazul.Size = new System.Drawing.Size(17, 17);
			this.bazul.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bazul.Click += new System.EventHandler(this.bazul_Click_1);
			// 
			// bcancelar
			// 
			this.bcancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.bcancelar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.bcancelar.Image = ((System.Drawing.Image)(resources.GetObject("bcancelar.Image")));
			this.bcancelar.Location = new System.Drawing.Point(178, 220);
			this.bcancelar.Name = "bcancelar";
			this.bcancelar.Size = new System.Drawing.Size(45, 45);
			this.bcancelar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.bcancelar.Click += new System.EventHandler(this.bcancelar_Click_1);
			// 
			// blimpiar
			// 
			this.blimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.blimpiar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.blimpiar.Image = ((System.Drawing.Image)(resources.GetObject("blimpiar.Image")));
			this.blimpiar.Location = new System.Drawing.Point(116, 220);
			this.blimpiar.Name = "blimpiar";
			this.blimpiar.Size = new System.Drawing.Size(45, 45);
			this.blimpiar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.blimpiar.Click += new System.EventHandler(this.blimpiar_Click_1);
			// 
			// baceptar
			// 
			this.baceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.baceptar.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(128)), ((System.Byte)(255)));
			this.baceptar.Image = ((System.Drawing.Image)(resources.GetObject("baceptar.Image")));
			this.baceptar.Location = new System.Drawing.Point(51, 220);
			this.baceptar.Name = "baceptar";
			this.baceptar.Size = new System.Drawing.Size(45, 45);
			this.baceptar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.baceptar.Click += new System.EventHandler(this.baceptar_Click_1);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.Location = new System.Drawing.Point(0, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(240, 268);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
			// 
			// ltitulo1
			// 
			this.ltitulo1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.ltitulo1.BackColor = System.Drawing.Color.Black;
			this.ltitulo1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
			this.ltitulo1.ForeColor = System.Drawing.Color.White;
			this.ltitulo1.Location = new System.Drawing.Point(5, 0);
			this.ltitulo1.Name = "ltitulo1";
			this.ltitulo1.Size = new System.Drawing.Size(234, 23);
			this.ltitulo1.Text = "Gestión de baremos";
			this.ltitulo1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.ltitulo1.Visible = false;
			// 
			// tbdni
			// 
			this.tbdni.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.tbdni.Location = new System.Drawing.Point(56, 193);
			this.tbdni.Name = "tbdni";
			this.tbdni.Size = new System.Drawing.Size(176, 21);
			this.tbdni.TabIndex = 16;
			this.tbdni.Visible = false;
			// 
			// label3
			// 
			this.label3.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.label3.BackColor = System.Drawing.Color.SteelBlue;
			this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(5, 195);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 16);
			this.label3.Text = "D.N.I.:";
			this.label3.Visible = false;
			// 
			// areaDibujo
			// 
			this.areaDibujo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.areaDibujo.BackColor = System.Drawing.Color.Red;
			this.areaDibujo.Location = new System.Drawing.Point(5, 55);
			this.areaDibujo.Name = "areaDibujo";
			this.areaDibujo.Size = new System.Drawing.Size(227, 160);
			this.areaDibujo.Visible = false;
			// 
			// FormDibujos
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			// AutoScroll is left off: under Mono it grows the drawing panel past the window.
			this.ClientSize = new System.Drawing.Size(240, 268);
			this.ControlBox = false;
			this.Controls.Add(this.areaDibujo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.tbdni);
			this.Controls.Add(this.areaFirma);
			this.Controls.Add(this.ltitulo1);
			this.Controls.Add(this.bcancelar);
			this.Controls.Add(this.blimpiar);
			this.Controls.Add(this.baceptar);
			this.Controls.Add(this.bblanco);
			this.Controls.Add(this.bgris);
			this.Controls.Add(this.bnegro);
			this.Controls.Add(this.bmarron);
			this.Controls.Add(this.brojo);
			this.Controls.Add(this.brosa);
			this.Controls.Add(this.bnaranja);
			this.Controls.Add(this.bamarillo);
			this.Controls.Add(this.bverde);
			this.Controls.Add(this.bazul);
			this.Controls.Add(this.pictureBox1);
			// The menu is empty, and under Mono it takes the top of the client area, so it is not set.
			this.Name = "FormDibujos";
			this.Text = "FormFirmar";
			this.Load += new System.EventHandler(this.FormFirmar_Load);
			this.ResumeLayout(false);
		}
		#endregion
		#endregion

	}
}
