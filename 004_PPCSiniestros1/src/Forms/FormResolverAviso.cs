/*
 * Shows one SerParte for resolving: its resolution text and buttons that open the resolution
 * editor, signature, drawing and photo forms on that same object. The static Muestra sets the
 * parte before the modal dialog opens, so Load can read it. Load refreshes the form and starts the
 * parte through Core.App. Accept refuses to save a Resuelto or PrimeraVisita parte without a
 * signature, and otherwise passes it to ModificarParte.
 */
using System;
using System.Windows.Forms;
using PPCSiniestros1.InterfazSiniestros;
using RenlaNor;

namespace PPCSiniestros1.Forms {
  public partial class FormResolverAviso : Form {
    //Atributos
    private SerParte parte;

    #region Constructores, eventos, implementación y liberación de recursos

    //Constructores, eventos e implementación
    private FormResolverAviso() {
      InitializeComponent();
      // label2 is set invisible in the designer, so its text is drawn onto the background picture
      // on each repaint instead.
      imagenfondo.Paint += imagenfondo_Paint;
    }

    //Evento Paint de imagenfondo
    private void imagenfondo_Paint(object sender, PaintEventArgs e) {
      RenlaNor.Forms.DibujaUnLabelSobreUnPictureBox(label2, sender as PictureBox, e.Graphics);
    }

    //Métodos
    //Muestra el form
    public static void Muestra(SerParte p) {
      Cursor.Current = Cursors.WaitCursor;
      // The object initializer sets parte before ShowDialog raises Load. The using block disposes
      // the form after the dialog closes. Load restores the wait cursor.
      using (var formResolverAviso = new FormResolverAviso { parte = p })
        formResolverAviso.ShowDialog();
    }
    #endregion

    #region Manejadores de eventos sobre el formulario

    private void bcamara_Click(object sender, EventArgs e) {
    }

    private void bdibujar2_Click(object sender, EventArgs e) {
    }

    private void bescribir_Click(object sender, EventArgs e) {
    }

    private void bdibujar_Click(object sender, EventArgs e) {
    }

    private void bfirmar_Click(object sender, EventArgs e) {
    }

    private void bcancelar_Click(object sender, EventArgs e) {
    }

    private void baceptar_Click(object sender, EventArgs e) {
    }

    #endregion

    #region Otros

    private void FormResolverAviso_Load(object sender, EventArgs e) {
      //Ponemos el título
      Text = Core.Variables.Titulo;
      // The form is filled before ComenzarParte runs. Any exception from ComenzarParte is
      // discarded, so the form still opens.
      ActualizaForm();

      try {
        var app = new Core.App();
        app.ComenzarParte(parte);
      }
        // ReSharper disable once EmptyGeneralCatchClause
      catch {
      }

      Cursor.Current = Cursors.Default;
    }

    private void baceptar_Click_1(object sender, EventArgs e) {
      //Acutalizamos el parte

      if ((parte.TipoResolucion.Equals(SerResoParte.Resuelto) || parte.TipoResolucion.Equals(SerResoParte.PrimeraVisita)) && string.IsNullOrEmpty(parte.Firma)) {
        Mensajes.Error("El campo de la firma está vacio");
        return;
      }
      // A stored signature equal to the blank-signature value counts as unsigned. The non-empty
      // guard keeps an empty FirmaVacia from matching everything.
      if ((parte.TipoResolucion.Equals(SerResoParte.Resuelto) || parte.TipoResolucion.Equals(SerResoParte.PrimeraVisita)) && Core.App.FirmaVacia != "" &&
          Core.App.FirmaVacia.Equals(parte.Firma)) {
        Mensajes.Error("El campo de la firma está vacio");
        return;
      }

      var app = new Core.App();
      try {
        Cursor.Current = Cursors.WaitCursor;
        app.ModificarParte(parte);
      }
      catch (Exception ex) {
        Mensajes.Error(ex.Message);
      }
      finally {
        Cursor.Current = Cursors.Default;
      }
      // Close runs even after ModificarParte fails, so the error message is the only sign that
      // nothing was saved.
      Close();
    }

    private void bcancelar_Click_1(object sender, EventArgs e) {
      Close();
    }

    private void bescribir_Click_1(object sender, EventArgs e) {
      try {
        FormResolucion.Muestra(parte);
        // The type is checked after FormResolucion returns because that form may change it. The
        // signature form then opens on its own only when GetPedirFirma is true.
        if (parte.TipoResolucion.Equals(SerResoParte.Resuelto) || parte.TipoResolucion.Equals(SerResoParte.PrimeraVisita)) {
          //Se la ponemos
          var app = new Core.App();
          if (app.GetPedirFirma()) {
            FormDibujos.Mostrar(parte, "firma");
          }
        }
        // Refreshes the signature button and the text after the child forms have edited parte.
        ActualizaForm();
      }
      catch (Exception ex) {
        Mensajes.Error(ex.Message);
      }
    }

    private void bfirmar_Click_1(object sender, EventArgs e) {
      FormDibujos.Mostrar(parte, "firma");
    }

    private void bdibujar_Click_1(object sender, EventArgs e) {
      FormDibujos.Mostrar(parte, "dibujo1");
    }

    private void bdibujar2_Click_1(object sender, EventArgs e) {
      FormDibujos.Mostrar(parte, "dibujo2");
    }

    private void ActualizaForm() {
      // Keeps the signature button in step with the types that accept demands a signature for.
      if (parte.TipoResolucion.Equals(SerResoParte.Resuelto) || parte.TipoResolucion.Equals(SerResoParte.PrimeraVisita)) {
        bfirmar.Visible = true;
      }
      else {
        bfirmar.Visible = false;
      }
      cresolucion.Text = parte.Resolucion;
    }

    private void bcamara_Click_1(object sender, EventArgs e) {
      FormFotografia.Muestra(parte);
    }


    #endregion

  }
}
