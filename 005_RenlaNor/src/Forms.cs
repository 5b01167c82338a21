using System.Drawing;
using System.Windows.Forms;

namespace RenlaNor
{
    public static class Forms
    {
        /// <summary>
        /// Dibuja el texto de la etiqueta sobre la imagen, en el sitio que la etiqueta ocupa encima de
        /// ella, para que se vea el fondo de la imagen a través del texto.
        /// </summary>
        public static void DibujaUnLabelSobreUnPictureBox(Label etiqueta, PictureBox imagen, Graphics g)
        {
            if (etiqueta == null || imagen == null)
                return;
            using (var pincel = new SolidBrush(etiqueta.ForeColor))
                g.DrawString(etiqueta.Text, etiqueta.Font, pincel, new RectangleF(etiqueta.Left - imagen.Left, etiqueta.Top - imagen.Top, etiqueta.Width, etiqueta.Height));
        }
    }
}
