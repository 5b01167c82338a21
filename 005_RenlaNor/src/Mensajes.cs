/*
 * Shows an error message box titled "Error" with an OK button and the error icon.
 */
using System.Windows.Forms;

namespace RenlaNor
{
    public static class Mensajes
    {
        public static void Error(string mensaje)
        {
            MessageBox.Show(mensaje, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
