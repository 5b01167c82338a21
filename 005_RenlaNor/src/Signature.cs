/*
 * The drawing lives in an off-screen bitmap, lienzo, that mouse strokes draw onto and OnPaint
 * copies to the screen. Mouse down records the starting point. Each move with a button held draws
 * a segment from the last point and moves that point on. Mouse up ends the stroke. Resizing swaps
 * in a bitmap of the new size that keeps the old drawing at the top left. Clear, LoadImage,
 * AnyadirTexto and Save all work on that same bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace RenlaNor
{
    /// <summary>
    /// Control para firmar o dibujar con el ratón o el lápiz sobre un fondo blanco.
    /// </summary>
    public class Signature : Control
    {
        private Bitmap lienzo;
        private Pen lapiz = new Pen(Color.Black, 2);
        /// <summary>
        /// Null when no stroke is in progress.
        /// </summary>
        private Point? anterior;

        public Signature()
        {
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and double
            // buffering avoids flicker.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer, true);
            // Width and Height can be 0 before layout, so the bitmap is at least 1x1 pixels.
            lienzo = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            Clear(false);
        }

        public void SetPenColor(Color color)
        {
            lapiz.Color = color;
        }

        /// <summary>
        /// Deja el lienzo en blanco; con repintar, lo vuelve a mostrar.
        /// </summary>
        public void Clear(bool repintar)
        {
            using (Graphics g = Graphics.FromImage(lienzo))
                g.Clear(Color.White);
            if (repintar)
                Invalidate();
        }

        /// <summary>
        /// Carga la imagen del archivo en el lienzo, sin dejar el archivo abierto.
        /// </summary>
        public void LoadImage(string archivo)
        {
            // The MemoryStream must stay open while the image is in use, which is why it is
            // disposed last.
            using (var ms = new MemoryStream(File.ReadAllBytes(archivo)))
            using (Image imagen = Image.FromStream(ms))
            using (Graphics g = Graphics.FromImage(lienzo))
            {
                g.Clear(Color.White);
                // Drawn at its own size from the top left; anything larger than the canvas is cut
                // off.
                g.DrawImage(imagen, 0, 0, imagen.Width, imagen.Height);
            }
            Invalidate();
        }

        /// <summary>
        /// Guarda el lienzo como mapa de bits.
        /// </summary>
        public void Save(string archivo)
        {
            lienzo.Save(archivo, ImageFormat.Bmp);
        }

        /// <summary>
        /// Escribe el texto en la esquina inferior izquierda del lienzo.
        /// </summary>
        public void AnyadirTexto(string texto)
        {
            using (Graphics g = Graphics.FromImage(lienzo))
            using (var pincel = new SolidBrush(lapiz.Color))
                g.DrawString(texto, Font, pincel, 2, lienzo.Height - Font.Height - 2);
            Invalidate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            var nuevo = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1));
            using (Graphics g = Graphics.FromImage(nuevo))
            {
                g.Clear(Color.White);
                // A smaller size crops the old drawing, and a larger one leaves white space to the
                // right and below.
                g.DrawImage(lienzo, 0, 0, lienzo.Width, lienzo.Height);
            }
            // The old bitmap is freed only after it has been copied into the new one.
            lienzo.Dispose();
            lienzo = nuevo;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            anterior = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Moves before a mouse down, or with no button pressed, draw nothing.
            if (anterior == null || e.Button == MouseButtons.None)
                return;
            using (Graphics g = Graphics.FromImage(lienzo))
                g.DrawLine(lapiz, anterior.Value, e.Location);
            anterior = e.Location;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            anterior = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the bitmap is drawn and the base painting is not called, so lienzo is the whole
            // visible content.
            e.Graphics.DrawImage(lienzo, 0, 0);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The bitmap and pen are freed only on an explicit Dispose, not from the
                // finalizer.
                lienzo.Dispose();
                lapiz.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
