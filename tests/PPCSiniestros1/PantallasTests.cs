/*
 * Drives the app's resolution, drawing, photo and main screens through Pantallas. Each form is
 * built with its private fields set, such as the parte, and its click handlers are invoked by
 * name. The message-box texts a press produced are the result to assert on. Most tests first call
 * PdaPruebas.Nueva or ConUsuario to reset the local database and point the app at the test
 * service, so App and the forms must not be touched before that. Results are read back from the
 * SerParte handed to a form, or listed again through App. The last helpers use a WinForms timer to
 * press and close modal dialogs, so that calls blocking in ShowDialog can return.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PPCSiniestros1.Core;
using PPCSiniestros1.Forms;
using PPCSiniestros1.InterfazSiniestros;
using Xunit;

namespace Siniestros.Tests.PPCSiniestros1
{
    /// <summary>
    /// P7: the screens that resolve a parte.
    /// </summary>
    public class PantallasTests
    {
        /// <summary>
        /// Builds a minimal parte with an empty resolution and signature and no resolution or
        /// property type chosen, so each screen's checks have something to reject.
        /// </summary>
        private static SerParte Parte()
        {
            return new SerParte { ID = 1, IDGremio = 1, Resolucion = "", Firma = "", TipoResolucion = SerResoParte.Ninguna, TipoInmueble = SerTipoInmueble.Sin_Definir };
        }

        /// <summary>
        /// FormResolucion's accept handler checks the comment, then the property type, then the
        /// resolution type, and each failing press gives exactly one message.
        /// </summary>
        [Fact]
        public void FormResolucion_RechazaLoIncompletoYEscribeLaEleccion()
        {
            // Baremos are loaded before the form opens because the items of crespuesta are read as
            // SerBaremo below.
            PdaPruebas.ConUsuario().CargarBaremos();
            SerParte parte = Parte();
            using (var f = Pantallas.Abre<FormResolucion>(("parte", parte)))
            {
                Assert.Equal(new[] { "Debe de insertar un comentario en la resolución" }, Pantallas.Pulsa(f, "baceptar_Click"));
                // Index 3 of cvisita is a resolution choice, yet the first press still fails on
                // the empty comment.
                Pantallas.Control<ComboBox>(f, "cvisita").SelectedIndex = 3;
                ComboBox respuesta = Pantallas.Control<ComboBox>(f, "crespuesta");
                respuesta.SelectedIndex = 1;
                string baremo = ((SerBaremo)respuesta.SelectedItem).Nombre;
                // banadir copies the chosen baremo's Nombre into the resolution box, which
                // satisfies the comment check on the next press.
                Pantallas.Pulsa(f, "banadir_Click");
                Assert.Equal(baremo, Pantallas.Control<TextBox>(f, "cresolucion").Text);
                Assert.Equal(new[] { "No se ha seleccionado el tipo de inmueble" }, Pantallas.Pulsa(f, "baceptar_Click"));
                Pantallas.Control<ComboBox>(f, "cbTipoVivienda").SelectedIndex = 3;
                // With comment and property type now set, moving cvisita back to index 0 leaves
                // the resolution-type check as the one that fails.
                Pantallas.Control<ComboBox>(f, "cvisita").SelectedIndex = 0;
                Assert.Equal(new[] { "No se ha seleccionado el tipo de resolución" }, Pantallas.Pulsa(f, "baceptar_Click"));
                // A rejected press must not have written the resolution text back to the parte.
                Assert.Equal("", parte.Resolucion);
                Pantallas.Control<ComboBox>(f, "cvisita").SelectedIndex = 3;
                Assert.Empty(Pantallas.Pulsa(f, "baceptar_Click"));
            }
            // These checks run after the using block disposed the form, so the values were written
            // on accept: cvisita index 3 became Resuelto and cbTipoVivienda index 3 became Local.
            Assert.Equal(SerResoParte.Resuelto, parte.TipoResolucion);
            Assert.Equal(SerTipoInmueble.Local, parte.TipoInmueble);
            Assert.NotEqual("", parte.Resolucion);
        }

        /// <summary>
        /// FormResolverAviso refuses to store a resolved parte whose signature is empty or is only
        /// the blank placeholder from FormDibujos, and stores it once another signature value is
        /// present.
        /// </summary>
        [Fact]
        public void FormResolverAviso_NoGuardaUnParteResueltoSinFirma()
        {
            App app = PdaPruebas.ConUsuario();
            // Syncing brings partes from the test service so there is an unresolved one at index
            // 0.
            app.Sincronizar();
            SerParte parte = app.ListadoPartes(TipoListadoParte.NoResueltos, false)[0];
            parte.Resolucion = "Hecho";
            parte.TipoResolucion = SerResoParte.Resuelto;
            using (var f = Pantallas.Abre<FormResolverAviso>(("parte", parte)))
                Assert.Equal(new[] { "El campo de la firma está vacio" }, Pantallas.Pulsa(f, "baceptar_Click_1"));
            // No resolved parte in the list means the rejected press did not store it.
            Assert.Empty(app.ListadoPartes(TipoListadoParte.Resueltos, false));
            // A signature accepted blank, without signing.
            using (var f = Pantallas.Abre<FormDibujos>(("parte", parte), ("opcion", "firma")))
                Assert.Empty(Pantallas.Pulsa(f, "baceptar_Click_1"));
            // Accepting FormDibujos without drawing stores App.FirmaVacia, not an empty string,
            // and the next press must still treat that as missing.
            Assert.Equal(App.FirmaVacia, parte.Firma);
            using (var f = Pantallas.Abre<FormResolverAviso>(("parte", parte)))
                Assert.Equal(new[] { "El campo de la firma está vacio" }, Pantallas.Pulsa(f, "baceptar_Click_1"));
            Assert.Empty(app.ListadoPartes(TipoListadoParte.Resueltos, false));
            // Any value other than the blank placeholder is set here so the save can go through.
            parte.Firma = "RklSTUE=";
            using (var f = Pantallas.Abre<FormResolverAviso>(("parte", parte)))
                Assert.Empty(Pantallas.Pulsa(f, "baceptar_Click_1"));
            // The single resolved parte read back carries the resolution text set before the form
            // opened.
            Assert.Equal("Hecho", Assert.Single(app.ListadoPartes(TipoListadoParte.Resueltos, false)).Resolucion);
        }

        /// <summary>
        /// FormDibujos stores the signature in Firma and the two drawings in Dibujos[0] and
        /// Dibujos[1], each as Base64 text of a BMP image.
        /// </summary>
        [Fact]
        public void FormDibujos_GuardaLaFirmaYCadaDibujoEnElParte()
        {
            PdaPruebas.Nueva();
            SerParte parte = Parte();
            foreach (string opcion in new[] { "firma", "dibujo1", "dibujo2" })
                using (var f = Pantallas.Abre<FormDibujos>(("parte", parte), ("opcion", opcion)))
                {
                    // Only the signature screen gets a DNI value, and the drawing screens are
                    // accepted with nothing set.
                    if (opcion == "firma")
                        Pantallas.Control<TextBox>(f, "tbdni").Text = "12345678Z";
                    Assert.Empty(Pantallas.Pulsa(f, "baceptar_Click_1"));
                }
            // Each stored string must decode back into an image whose raw format is BMP.
            foreach (string imagen in new[] { parte.Firma, parte.Dibujos[0], parte.Dibujos[1] })
                using (Image i = global::RenlaNor.Convertir.Base64AImage(imagen))
                    Assert.Equal(ImageFormat.Bmp, i.RawFormat);
            // Firma and Dibujos[0] must differ, although neither was drawn on and only the
            // signature screen received a DNI.
            Assert.NotEqual(parte.Firma, parte.Dibujos[0]);
            // An untouched second drawing equals the App.DibujoVacio constant.
            Assert.Equal(App.DibujoVacio, parte.Dibujos[1]);
            // A stored signature that cannot be read: a blank canvas is shown in its place.
            parte.Firma = "FIRMA";
            using (var f = Pantallas.Abre<FormDibujos>(("parte", parte), ("opcion", "firma")))
                Assert.Contains(Pantallas.Control<global::RenlaNor.Signature>(f, "cSignature"), f.Controls.Cast<Control>());
        }

        /// <summary>
        /// Pressing the white swatch sets the signature control's pen, read through its private
        /// lapiz field, to white. The white swatch is then expected at 23 pixels high and the blue
        /// one at 17.
        /// </summary>
        [Fact]
        public void FormDibujos_ElCuadroBlancoPintaEnBlanco()
        {
            PdaPruebas.Nueva();
            using (var f = Pantallas.Abre<FormDibujos>(("parte", Parte()), ("opcion", "dibujo1")))
            {
                Pantallas.Pulsa(f, "bblanco_Click_1");
                var firma = Pantallas.Control<global::RenlaNor.Signature>(f, "cSignature");
                var lapiz = (Pen)firma.GetType().GetField("lapiz", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(firma);
                Assert.Equal(Color.White, lapiz.Color);
                Assert.Equal(23, Pantallas.Control<PictureBox>(f, "bblanco").Height);
                Assert.Equal(17, Pantallas.Control<PictureBox>(f, "bazul").Height);
            }
        }

        /// <summary>
        /// Two photos are previewed in turn, and after accepting with the second one selected the
        /// parte keeps only the first.
        /// </summary>
        [Fact]
        public void FormFotografia_QuitaLaFotoSeleccionada()
        {
            PdaPruebas.Nueva();
            SerParte parte = Parte();
            // Two 4×4 JPEG photos that differ only in their top-left pixel, so each is
            // recognisable by its Base64 text.
            parte.ListaFotos = new[] { new SerFoto { Foto = Foto(Color.Red) }, new SerFoto { Foto = Foto(Color.Blue) } };
            using (var f = Pantallas.Abre<FormFotografia>(("p", parte)))
            {
                // The binding source position chooses the grid row that dgFotos_Click_1 then
                // previews.
                Pantallas.Control<BindingSource>(f, "serFotoBindingSource").Position = 0;
                Pantallas.Pulsa(f, "dgFotos_Click_1");
                Image primera = Pantallas.Control<PictureBox>(f, "fotografia").Image;
                Assert.NotNull(primera);
                Pantallas.Control<BindingSource>(f, "serFotoBindingSource").Position = 1;
                // Previewing the second photo disposes the first preview image, and reading Width
                // of a disposed GDI+ image throws ArgumentException.
                Pantallas.Pulsa(f, "dgFotos_Click_1");
                // The previous preview is released when another photo is shown.
                Assert.Throws<ArgumentException>(() => primera.Width);
                // Accepting happens inside the using block; the parte is inspected after the form
                // is disposed.
                Pantallas.Pulsa(f, "baceptar_Click_1");
            }
            // Foto(Color.Red) is rebuilt and compared as text, which relies on the same bitmap
            // encoding to the same Base64 each time.
            Assert.Equal(Foto(Color.Red), Assert.Single(parte.ListaFotos).Foto);
        }

        /// <summary>
        /// Every listed button must lie wholly inside its form's client area on both resolution
        /// screens and on the signature screen.
        /// </summary>
        [Fact]
        public void PantallasDeResolucion_MuestranSusBotonesEnteros()
        {
            PdaPruebas.Nueva();
            using (var f = Pantallas.Abre<FormResolverAviso>(("parte", Parte())))
                Enteros(f, "baceptar", "bcancelar");
            using (var f = Pantallas.Abre<FormResolucion>(("parte", Parte())))
                Enteros(f, "baceptar", "bcancelar");
            using (var f = Pantallas.Abre<FormDibujos>(("parte", Parte()), ("opcion", "firma")))
                Enteros(f, "baceptar", "blimpiar", "bcancelar", "bverde", "bmarron");
        }

        /// <summary>
        /// Compares each named control's Bounds with the client rectangle, and the failure message
        /// names the form type and the control.
        /// </summary>
        private static void Enteros(Form f, params string[] controles)
        {
            foreach (string c in controles)
                Assert.True(f.ClientRectangle.Contains(Pantallas.Control<Control>(f, c).Bounds), f.GetType().Name + "." + c);
        }

        /// <summary>
        /// Changing the appointment of parte 3 gives one message and must leave its previous Cita
        /// in the list.
        /// </summary>
        [Fact]
        public void FormPrincipal_CitaNegadaDejaLaHoraAnteriorEnLaLista()
        {
            App app = PdaPruebas.Nueva();
            // Logs in as fijo rather than the ConUsuario user; that user's synced list must
            // contain a parte with ID 3.
            Assert.True(app.HacerLogin(new Usuario { Nombre = "fijo", Password = "clave" }));
            app.Sincronizar();
            using (var f = Pantallas.Abre<FormPrincipal>())
            {
                // Choosing NoResueltos fills lbPartes with SerParte items, which the lookups below
                // cast to.
                Pantallas.Control<ComboBox>(f, "cbTipoListado").SelectedItem = TipoListadoParte.NoResueltos;
                ListBox lista = Pantallas.Control<ListBox>(f, "lbPartes");
                lista.SelectedItem = lista.Items.Cast<SerParte>().Single(x => x.ID == 3);
                DateTime antes = ((SerParte)lista.SelectedItem).Cita;
                // The new time is put in the picker before the handler that reads it runs.
                Pantallas.Control<DateTimePicker>(f, "dtCita").Value = new DateTime(2030, 5, 6, 9, 30, 0);
                Assert.Single(Pantallas.Pulsa(f, "bCambiarCita_Click"));
                // The parte is looked up again in the list items, and its Cita must still equal
                // the value read before the press.
                Assert.Equal(antes, lista.Items.Cast<SerParte>().Single(x => x.ID == 3).Cita);
            }
        }

        /// <summary>
        /// With no user logged in, the sync button's only message states why it cannot sync.
        /// </summary>
        [Fact]
        public void FormPrincipal_SincronizarSinUsuarioDiceElMotivo()
        {
            PdaPruebas.Nueva();
            using (var f = Pantallas.Abre<FormPrincipal>())
                Assert.Equal(new[] { "Para sincronizar debe haber un usuario logueado" }, Pantallas.Pulsa(f, "bSincronizar_Click"));
        }

        /// <summary>
        /// Syncing twice in a row must re-enable the sync button each time within 20 seconds.
        /// </summary>
        [Fact]
        public void FormPrincipal_SincronizaDosVecesSeguidas()
        {
            PdaPruebas.ConUsuario();
            using (var f = Pantallas.Abre<FormPrincipal>())
            {
                Button boton = Pantallas.Control<Button>(f, "bSincronizar");
                for (int i = 0; i < 2; i++)
                    Pantallas.Mensajes(() =>
                    {
                        // Mensajes wraps the whole wait, so message boxes shown while the sync
                        // runs are closed too instead of blocking the loop.
                        Pantallas.Pulsa(f, "bSincronizar_Click");
                        // Polls every 20 ms and pumps messages with DoEvents so work queued on the
                        // UI thread can run. The 20-second limit stops a stuck sync from hanging
                        // the test, and the assert then fails.
                        for (DateTime fin = DateTime.Now.AddSeconds(20); !boton.Enabled && DateTime.Now < fin; System.Threading.Thread.Sleep(20))
                            Application.DoEvents();
                        Assert.True(boton.Enabled);
                    });
            }
        }

        /// <summary>
        /// Opens FormResolverAviso modally three times while the timer presses the buttons that
        /// open further screens and closes them, then opens the photo-comment dialog once.
        /// </summary>
        [Fact]
        public void PantallasModales_SeCierranVariasVecesSinQueTermineElProceso()
        {
            PdaPruebas.Nueva();
            // Each button is pressed once per round, and whatever modal screen it opens is then
            // closed by the timer.
            for (int i = 0; i < 3; i++)
                Cerrando(() => FormResolverAviso.Muestra(Parte()), "bescribir_Click_1", "bfirmar_Click_1", "bdibujar_Click_1", "bdibujar2_Click_1", "bcamara_Click_1");
            // Mostrar gets null as its second argument, and the timer closes the dialog because it
            // is not a FormResolverAviso.
            Cerrando(() => FormComentarioFoto.Mostrar(new SerFoto { Comentario = "" }, null));
            // Two rounds of collection with pending finalizers run the closed forms' finalizers
            // within this test; the second round collects what the first round's finalizers
            // released.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        /// <summary>
        /// Runs the action while a timer presses the given buttons of FormResolverAviso, one at a
        /// time, and closes every other modal form it finds on top, then FormResolverAviso itself.
        /// </summary>
        private static void Cerrando(Action muestra, params string[] botones)
        {
            // Buttons still to press, taken in the order given.
            var pendientes = new Queue<string>(botones);
            // True while a press is queued or running, so the timer neither closes
            // FormResolverAviso nor queues another press before that button's own dialog is on
            // top.
            bool pulsando = false;
            // A WinForms timer ticks on the UI thread, so it keeps firing inside the nested
            // message loop of the modal form that muestra shows.
            using (var t = new Timer { Interval = 100 })
            {
                t.Tick += (s, e) =>
                {
                    Form arriba = null;
                    // The last modal form in OpenForms is taken as the one on top.
                    foreach (Form f in Application.OpenForms)
                        if (f.Modal)
                            arriba = f;
                    // Nothing modal is open yet, or a press is under way and its dialog has not
                    // appeared, so the handler waits for the next tick.
                    if (arriba == null || (arriba is FormResolverAviso && pulsando))
                        return;
                    // When buttons remain and FormResolverAviso is on top, the next one is
                    // pressed. Any other modal form is closed, and so is FormResolverAviso once
                    // the queue is empty, which lets muestra return.
                    if (arriba is FormResolverAviso && pendientes.Count > 0)
                    {
                        pulsando = true;
                        string boton = pendientes.Dequeue();
                        // BeginInvoke defers the press to the message loop, so this tick returns
                        // and the timer keeps running while the pressed button's modal dialog is
                        // open.
                        arriba.BeginInvoke(new Action(() =>
                        {
                            Pantallas.Pulsa(arriba, boton);
                            pulsando = false;
                        }));
                    }
                    else
                        arriba.Close();
                };
                t.Start();
                // muestra blocks until its modal form is closed, and the timer is disposed only
                // after it returns.
                muestra();
            }
        }

        /// <summary>
        /// Builds a 4×4 bitmap with one coloured pixel and returns it as Base64 JPEG text, so two
        /// calls with the same colour can be compared as strings.
        /// </summary>
        private static string Foto(Color c)
        {
            using (var b = new Bitmap(4, 4))
            {
                b.SetPixel(0, 0, c);
                return global::RenlaNor.Convertir.ImageABase64(b, ImageFormat.Jpeg);
            }
        }
    }
}
