#region using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

#endregion using directives

namespace RenlaNor
{
    /// <summary>
    /// Static helpers that convert image formats and move between Base64 text and files or images.
    /// </summary>
    public class Convertir
    {
        #region Métodos

        #region public static

        #region Imagenes ---------------------------------

        /// <summary>
        /// Only pixels that are fully transparent black (A, R, G and B all 0) are replaced by
        /// color_fondo. Transparent pixels with any colour bits set are left as they are.
        /// </summary>
        public static void PNGaBMP(string origen, string destino, Color color_fondo)
        {
            if (String.IsNullOrEmpty(origen))
                throw new ExApp("El campo origen no puede estar vacio");

            if (String.IsNullOrEmpty(destino))
                throw new ExApp("El campo destino no puede estar vacio");

            // These checks only reject a directory. A missing origen file is not checked here and
            // fails inside Image.FromFile.
            if (Directory.Exists(origen))
                throw new ExApp("La dirección de origen es un directorio");

            if (Directory.Exists(destino))
                throw new ExApp("La dirección de destino es un directorio");

            // The cast needs a raster image. The source file stays locked until the bitmap is
            // disposed, so destino must not be the same path as origen.
            using (Bitmap bitmap = (Bitmap) Image.FromFile(origen))
            {
                Color color;
                // GetPixel and SetPixel run once per pixel, so a 1000×1000 image costs a million
                // calls of each.
                for (int y = 0; y < bitmap.Size.Height; y++)
                {
                    for (int x = 0; x < bitmap.Size.Width; x++)
                    {
                        color = bitmap.GetPixel(x, y);
                        if (color.A == 0 && color.B == 0
                            && color.G == 0 && color.R == 0)
                        {
                            bitmap.SetPixel(x, y, color_fondo);
                        }
                    }
                }
                bitmap.Save(destino, ImageFormat.Bmp);
            }
        }

        /// <summary>
        /// Same steps as PNGaBMP, but the result is saved as JPEG.
        /// </summary>
        public static void PNGaJPG(string origen, string destino, Color color_fondo)
        {
            if (String.IsNullOrEmpty(origen))
                throw new ExApp("El campo origen no puede estar vacio");

            if (String.IsNullOrEmpty(destino))
                throw new ExApp("El campo destino no puede estar vacio");

            if (Directory.Exists(origen))
                throw new ExApp("La dirección de origen es un directorio");

            if (Directory.Exists(destino))
                throw new ExApp("La dirección de destino es un directorio");

            using (Bitmap bitmap = (Bitmap) Image.FromFile(origen))
            {
                Color c;
                for (int y = 0; y < bitmap.Size.Height; y++)
                {
                    for (int x = 0; x < bitmap.Size.Width; x++)
                    {
                        c = bitmap.GetPixel(x, y);
                        if (c.A == 0 && c.B == 0 && c.G == 0 && c.R == 0)
                        {
                            bitmap.SetPixel(x, y, color_fondo);
                        }
                    }
                }
                bitmap.Save(destino, ImageFormat.Jpeg);
            }
        }

        #endregion Imagenes ---------------------------------

        #region Base64 -  Archivo  / String - Imagen    ------------------------

        /// <summary>
        /// Convierte una cadena de texto en formato Base64 a un archivo determinado.
        /// </summary>
        /// <param name="cadena"></param>
        /// <param name="ruta"></param>
        /// <returns>Retorna un byte[]</returns>
        public static byte[] StringAArchivo(string cadena, string ruta)
        {
            // Invalid Base64 throws FormatException here, before the file is touched. Only write
            // failures are caught below.
            var bin = Convert.FromBase64String(cadena);
            try
            {
                using (var fs = new FileStream(ruta, FileMode.Create, FileAccess.Write))
                {
                    using (var bw = new BinaryWriter(fs))
                    {
                        bw.Write(bin);
                    }
                }
            }
            catch
            {
                // Any write failure returns null instead of throwing, so callers must check for
                // null.
                bin = null;
            }
            return bin;
        }

        /// <summary>
        /// Convierte un archivo a una cadena de texto en formato Base64.
        /// </summary>
        /// <param name="ruta"></param>
        /// <returns></returns>
        public static string ArchivoAString(string ruta)
        {
            // The whole file is read into memory. Base64 turns every 3 bytes into 4 characters, so
            // 300 KB gives 400 KB of text.
            return Convert.ToBase64String(File.ReadAllBytes(ruta));
        }

        /// <summary>
        /// Convierte una imagen en un string codificado en base64
        /// </summary>
        /// <param name="image">Imagen a codificar</param>
        /// <param name="format">Formato de la imagen</param>
        /// <returns>Un string con la imagen codificada</returns>
        public static string ImageABase64(System.Drawing.Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // saves the image into the memory stream
                image.Save(ms, format);
                // ToArray returns only the bytes written, not the stream's spare capacity.
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        /// <summary>
        /// Convierte una cadena de texto codificada en base64 a imagen
        /// </summary>
        /// <param name="base64String">La imagen codificada como base64</param>
        /// <returns>Una imagen del tipo Image</returns>
        public static Image Base64AImage(string base64String)
        {
            // Convert Base64 String to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            var ms = new MemoryStream(imageBytes, 0, imageBytes.Length);

            // Convert byte[] to Image
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The stream is not disposed because the returned Image needs it open for its whole
            // life. The true argument enables embedded colour management.
            Image image = Image.FromStream(ms, true);
            return image;
        }

        #endregion

        #endregion public static (Estaticos)

        #endregion Métodos
    }
}
