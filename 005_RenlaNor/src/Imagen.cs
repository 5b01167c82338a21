using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace RenlaNor
{
    /// <summary>
    /// Cambia el tamaño de un archivo de imagen en su sitio, manteniendo la proporción.
    /// </summary>
    public static class Imagen
    {
        /// <summary>
        /// Ajusta la imagen a ancho x alto; una imagen que ya cabe sólo se agranda con ampliar.
        /// </summary>
        public static void CambiarTamaño(ImageFormat formato, string archivo, int ancho, int alto, bool ampliar)
        {
            Image nueva;
            using (var ms = new MemoryStream(File.ReadAllBytes(archivo)))
            using (Image original = Image.FromStream(ms))
            {
                if (!ampliar && original.Width <= ancho && original.Height <= alto)
                    return;
                nueva = Imagenes.ScaleImage(original, ancho, alto);
            }
            using (nueva)
                nueva.Save(archivo, formato);
        }

        public static void CambiarTamañoBitMap(string archivo, int ancho, int alto, bool ampliar)
        {
            CambiarTamaño(ImageFormat.Bmp, archivo, ancho, alto, ampliar);
        }
    }
}
