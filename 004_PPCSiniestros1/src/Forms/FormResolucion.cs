/*
 * Lets the user edit the resolution of the part passed to Muestra, which sets parte before
 * ShowDialog raises Load, where parte is first read. Load fills the gremio combo, then loads
 * labour and material entries for the selected gremio and maps the part's resolution type and
 * property type onto combo indices. The user builds the resolution text by hand or with banadir,
 * which appends the chosen entries and a measure string typed on the hidden keypad panel. baceptar
 * validates and writes back into parte, while bcancelar closes without writing. The index mappings
 * in Load and baceptar_Click depend on the item order given to cvisita and cbTipoVivienda in
 * InitializeComponent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PPCSiniestros1.Core;

namespace PPCSiniestros1.Forms
{
    public partial class FormResolucion : System.Windows.Forms.Form
    {
        #region DEFINICION VARIABLES
        /// <summary>
        /// The part being edited: assigned by Muestra, read in Load and changed only in
        /// baceptar_Click, directly on the caller's object.
        /// </summary>
        private PPCSiniestros1.InterfazSiniestros.SerParte parte;
        #endregion


        #region CONSTRUCTORES
        /// <summary>
        /// Private, so every instance comes from Muestra with parte set; the labels start hidden
        /// and are instead passed to the drawing helper on each paint of the background picture.
        /// </summary>
        private FormResolucion()
        {
            InitializeComponent();
            this.imagenfondo.Paint += new PaintEventHandler(imagenfondo_Paint);

        }

        private void imagenfondo_Paint(object sender, PaintEventArgs e)
        {
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label1, sender as PictureBox, e.Graphics);
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label2, sender as PictureBox, e.Graphics);
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label3, sender as PictureBox, e.Graphics);
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label4, sender as PictureBox, e.Graphics);
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label5, sender as PictureBox, e.Graphics);
            RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(this.label6, sender as PictureBox, e.Graphics);
        }
       
       
        /// <summary>
        /// Blocks until baceptar or bcancelar calls Close; the using block then disposes the form
        /// and its controls.
        /// </summary>
        public static void Muestra(PPCSiniestros1.InterfazSiniestros.SerParte parte)
        {
            using (var f = new FormResolucion()
            {
                parte = parte
            })
            {
                f.ShowDialog();
            }
        }
        #endregion

        /// <summary>
        /// Index -1 (nothing selected) skips the reload; otherwise the selected SerGremio's ID
        /// refills crespuesta with "MO" entries and cmaterial with "MAT" entries.
        /// </summary>
        private void cgremio_SelectedIndexChanged(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            PPCSiniestros1.Core.App app = new PPCSiniestros1.Core.App();

            if (this.cgremio.SelectedIndex >= 0)
            {
                int idgremio = (cgremio.Items[this.cgremio.SelectedIndex] as InterfazSiniestros.SerGremio).ID;
                app.CargaBaremosEnComboBox(crespuesta, "MO", idgremio);
                app.CargaBaremosEnComboBox(cmaterial, "MAT", idgremio);
            }

            Cursor.Current = Cursors.Default;
        }

        private void FormResolucion_Load(object sender, EventArgs e)
        {
            this.Text = Variables.Titulo;

            calculadora.Visible = false;

            var app = new App();

            // The handler is attached only after the combo is filled, so changes made while
            // filling do not trigger it; it is then called once by hand so both entry combos match
            // the initial gremio.
            app.CargaGremiosEnComboBox(cgremio, parte.IDGremio);
            this.cgremio.SelectedIndexChanged += new EventHandler(cgremio_SelectedIndexChanged);
            if (this.cgremio.Items.Count > 0) { 
                cgremio_SelectedIndexChanged(null, new EventArgs()); 
            }
            
            //Visitas
            if (this.parte.TipoResolucion == PPCSiniestros1.InterfazSiniestros.SerResoParte.AvisoNoAtendido)
            {
                // Indices follow cvisita's items: 0 blank, 1 Aviso no atendido, 2 Primera visita,
                // 3 Aviso atendido, which pairs with Resuelto. Any other value falls to 0. Each
                // assignment raises cvisita_SelectedIndexChanged, which greys or enables the entry
                // controls.
                this.cvisita.SelectedIndex = 1;
            }
            else if (this.parte.TipoResolucion == PPCSiniestros1.InterfazSiniestros.SerResoParte.PrimeraVisita)
            {
                this.cvisita.SelectedIndex = 2;
            }
            else if (this.parte.TipoResolucion == PPCSiniestros1.InterfazSiniestros.SerResoParte.Resuelto)
            {
                this.cvisita.SelectedIndex = 3;
            }
            else
            {
                this.cvisita.SelectedIndex = 0;
            }

            // Indices follow cbTipoVivienda's items (blank, Vivienda, Comunidad, Local); a value
            // outside these four branches leaves the selection as it was.
            if (this.parte.TipoInmueble == InterfazSiniestros.SerTipoInmueble.Sin_Definir)
            {
                this.cbTipoVivienda.SelectedIndex = 0;
            }
            else if (this.parte.TipoInmueble == InterfazSiniestros.SerTipoInmueble.Vivienda)
            {
                this.cbTipoVivienda.SelectedIndex = 1;
            }
            else if (this.parte.TipoInmueble == InterfazSiniestros.SerTipoInmueble.Comunidad)
            {
                this.cbTipoVivienda.SelectedIndex = 2;
            }
            else if (this.parte.TipoInmueble == InterfazSiniestros.SerTipoInmueble.Local)
            {
                this.cbTipoVivienda.SelectedIndex = 3;
            }

            this.cresolucion.Text = this.parte.Resolucion;
        }

        /// <summary>
        /// Shows or hides the keypad panel in turn.
        /// </summary>
        private void bmedidas_Click(object sender, EventArgs e)
        {
            if(calculadora.Visible==true){
                calculadora.Visible = false;
                return;
            }
            calculadora.Visible = true;
        }

        /// <summary>
        /// Appending an int to a string concatenates its digit: "12" followed by 7 gives "127".
        /// dato is read-only, so these buttons are the only way to fill it, and the text is never
        /// evaluated.
        /// </summary>
        private void b7_Click(object sender, EventArgs e)
        {
            dato.Text += 7;
        }

        private void b8_Click(object sender, EventArgs e)
        {
            dato.Text += 8;
        }

        private void b9_Click(object sender, EventArgs e)
        {
            dato.Text += 9;
        }

        private void bmas_Click(object sender, EventArgs e)
        {
            this.dato.Text += "+";
        }

        /// <summary>
        /// The empty check matters: Substring(0, -1) on an empty string would throw.
        /// </summary>
        private void bborrar_Click(object sender, EventArgs e)
        {
            if(this.dato.Text!=""){
                this.dato.Text=this.dato.Text.Substring(0,this.dato.Text.Length-1);
            }
        }

        private void b4_Click(object sender, EventArgs e)
        {
            dato.Text += 4;
        }

        private void b5_Click(object sender, EventArgs e)
        {
            dato.Text += 5;
        }

        private void b6_Click(object sender, EventArgs e)
        {
            dato.Text += 6;
        }

        private void bmenos_Click(object sender, EventArgs e)
        {
           dato.Text += "-";
        }

        private void b1_Click(object sender, EventArgs e)
        {
            dato.Text += 1;
        }

        private void b2_Click(object sender, EventArgs e)
        {
            dato.Text += 2;
        }

        private void b3_Click(object sender, EventArgs e)
        {
            dato.Text += 3;
        }

        private void bx_Click(object sender, EventArgs e)
        {
            dato.Text += "x";
        }

        private void b0_Click(object sender, EventArgs e)
        {
            dato.Text += 0;
        }

        private void bp_Click(object sender, EventArgs e)
        {
            dato.Text += ".";
        }

        private void bdiv_Click(object sender, EventArgs e)
        {
            dato.Text += "/";
        }

        /// <summary>
        /// Adds the chosen unit after the typed figures, for example "2x3" plus "m2" gives "2x3m2";
        /// nothing happens when no unit is chosen.
        /// </summary>
        private void bunidad_Click(object sender, EventArgs e)
        {
            if (this.unidad.SelectedIndex >=0)
            {
                this.dato.Text += this.unidad.Items[this.unidad.SelectedIndex] as String;
            }
        }

        /// <summary>
        /// Clears both the keypad text and any measure already accepted into cunidades.
        /// </summary>
        private void cancelar_Click(object sender, EventArgs e)
        {
            calculadora.Visible = false;
            dato.Text = "";
            cunidades.Text = "";
        }

        /// <summary>
        /// Moves the keypad text into read-only cunidades, where banadir picks it up, and empties
        /// the keypad for the next measure.
        /// </summary>
        private void aceptar_Click(object sender, EventArgs e)
        {
            cunidades.Text = dato.Text;
            calculadora.Visible = false;
            dato.Text = "";
        }

        /// <summary>
        /// Appends up to three lines in fixed order: labour entry name, material entry name, then
        /// the measure. A newline goes first only when text already exists, so "" plus labour "A"
        /// and measure "2x3m2" becomes "A" newline "2x3m2". Index 0 counts as no selection, and
        /// each source is reset afterwards so a second press does not repeat it.
        /// </summary>
        private void banadir_Click(object sender, EventArgs e)
        {
            //Trabajo Mano
            if (this.crespuesta.SelectedIndex != 0)
            {
                if (this.cresolucion.Text != "")
                {
                    this.cresolucion.Text += Environment.NewLine;
                }
                this.cresolucion.Text += (this.crespuesta.Items[this.crespuesta.SelectedIndex] as InterfazSiniestros.SerBaremo).Nombre;
                this.crespuesta.SelectedIndex = 0;
            }

            //Material
            if (this.cmaterial.SelectedIndex != 0)
            {
                if (this.cresolucion.Text != "")
                {
                    this.cresolucion.Text += Environment.NewLine;
                }
                this.cresolucion.Text += (this.cmaterial.Items[this.cmaterial.SelectedIndex] as InterfazSiniestros.SerBaremo).Nombre;
                this.cmaterial.SelectedIndex = 0;
            }

            //Unidades
            if (this.cunidades.Text != "")
            {
                if (this.cresolucion.Text != "")
                {
                    this.cresolucion.Text += Environment.NewLine;
                }
                this.cresolucion.Text += this.cunidades.Text;
                this.cunidades.Text = "";
            }
        }

        private void cvisita_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 (no resolution type) greys and disables the entry controls and the measure
            // button; cresolucion and banadir stay enabled.
            if (this.cvisita.SelectedIndex == 0)
            {
                this.cmaterial.BackColor = Color.Gray;
                this.crespuesta.BackColor = Color.Gray;
                this.cunidades.BackColor = Color.Gray;

                this.bmedidas.Enabled = false;
                this.cmaterial.Enabled = false;
                this.crespuesta.Enabled = false;
                this.cunidades.Enabled = false;
            }
            else
            {
                this.cmaterial.BackColor = Color.White;
                this.crespuesta.BackColor = Color.White;
                this.cunidades.BackColor = Color.White;

                this.bmedidas.Enabled = true;
                this.cmaterial.Enabled = true;
                this.crespuesta.Enabled = true;
                this.cunidades.Enabled = true;
            }

            
        }

        /// <summary>
        /// Clears the whole resolution text, including lines added by banadir.
        /// </summary>
        private void blimpiar_Click(object sender, EventArgs e)
        {
            this.cresolucion.Text = "";
        }

        /// <summary>
        /// The checks run in order (text, property type, resolution type), and the first failure
        /// shows its message and keeps the form open with parte unchanged.
        /// </summary>
        private void baceptar_Click(object sender, EventArgs e)
        {
            if (cresolucion.Text == "")
            {
                RenlaNor.Mensajes.Error("Debe de insertar un comentario en la resolución");
                return;
            }

            if (this.cbTipoVivienda.SelectedIndex == 0)
            {
                RenlaNor.Mensajes.Error("No se ha seleccionado el tipo de inmueble");
                return;
            }

            if (this.cvisita.SelectedIndex == 0)
            {
                RenlaNor.Mensajes.Error("No se ha seleccionado el tipo de resolución");
                return;
            }

            // Index 3 maps back to Resuelto and 1 and 2 to their own values, the reverse of the
            // mapping done in Load.
            parte.Resolucion = this.cresolucion.Text;
            if (this.cvisita.SelectedIndex == 0)
            {
                parte.TipoResolucion = InterfazSiniestros.SerResoParte.Ninguna;
            }
            else if (this.cvisita.SelectedIndex == 1)
            {
                parte.TipoResolucion = InterfazSiniestros.SerResoParte.AvisoNoAtendido;
            }
            else if (this.cvisita.SelectedIndex == 2)
            {
                parte.TipoResolucion = InterfazSiniestros.SerResoParte.PrimeraVisita;
            }
            else if (this.cvisita.SelectedIndex == 3)
            {
                parte.TipoResolucion = InterfazSiniestros.SerResoParte.Resuelto;
            }

            // Past the validation above, the index is 1, 2 or 3 and one of these branches sets the
            // property type.
            if (this.cbTipoVivienda.SelectedIndex == 1)
            {
                parte.TipoInmueble = InterfazSiniestros.SerTipoInmueble.Vivienda;
            }
            else if (this.cbTipoVivienda.SelectedIndex == 2)
            {
                parte.TipoInmueble = InterfazSiniestros.SerTipoInmueble.Comunidad;
            }
            else if (this.cbTipoVivienda.SelectedIndex == 3)
            {
                parte.TipoInmueble = InterfazSiniestros.SerTipoInmueble.Local;
            }
            
            

            // Closing ends the ShowDialog call inside Muestra.
            this.Close();
        }

        /// <summary>
        /// Closes without touching parte, so every edit made on the form is discarded.
        /// </summary>
        private void bcancelar_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
