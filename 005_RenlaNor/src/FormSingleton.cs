using System;
using System.Windows.Forms;

namespace RenlaNor {
   /// <summary>
   /// Mapa de memoria del formulario, no permite mas de una instancia por formulario.
   /// </summary>
   /// <typeparam name="TForm"></typeparam>
   public static class FormSingleton<TForm>
      where TForm : Form, new() {
      /// <summary>
      /// Static fields in a generic class exist once per closed type, so each TForm type gets its
      /// own single instance.
      /// </summary>
      private static volatile TForm formsingleton;
      private static object semaforo = new object();

      /// <summary>
      /// Exclusión mutua
      /// </summary>
      /// <param name="padre"></param>
      public static void Muestra(Form padre) {
         // primero verificamos la variable estatica para evitar bloqueos
         if (formsingleton == null || formsingleton.IsDisposed) {
            // en caso de ser nulo usamos el bloqueo
            lock (semaforo) {
               // Checked again inside the lock because another thread may have created the form
               // between the first check and acquiring the lock.
               if (formsingleton == null || formsingleton.IsDisposed) {
                  formsingleton = new TForm();
                  // Because this handler cancels the user's close, closing the form only hides it,
                  // and the same instance comes back on the next call.
                  formsingleton.FormClosing += formsingleton_FormClosing;
               }
               else {
                  formsingleton.Focus();
                  formsingleton.BringToFront();
               }
            }
         }
         else {
            formsingleton.Focus();
            formsingleton.BringToFront();
         }

         // por ultimo mostramos el formulario para que lo lleve al frente
         formsingleton.MdiParent = padre;
         // MdiParent is reassigned on every call, so a reused form moves under the latest padre
         // before it is shown.
         formsingleton.Visible = true;
         formsingleton.Show();
      }

      private static void formsingleton_FormClosing(Object sender, FormClosingEventArgs e) {
         // Evitamos que el formulario se cierre
         // lo hacemos aqui, para permitir cierre de formularios mdiparentchild
         // Only the user's close of this form is cancelled; closing the MDI parent or the
         // application goes through.
         if (e.CloseReason != CloseReason.UserClosing)
            return;
         formsingleton.Visible = false;
         // The form is only hidden, so IsDisposed stays false and its state survives.
         e.Cancel = true;
      }

   }
}
