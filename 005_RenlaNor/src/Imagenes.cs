/*
 * Resizes an image to fit inside a bounding box while keeping its aspect ratio, returning a new
 * Bitmap.
 */
using System;
using System.Linq;
using System.Drawing;
namespace RenlaNor {
   public class Imagenes {
      /// <summary>
      /// Escala una imágen
      /// </summary>
      /// <param name="image"></param>
      /// <param name="maxWidth"></param>
      /// <param name="maxHeight"></param>
      /// <returns></returns>
      public static Image ScaleImage(Image image, Int32 maxWidth, Int32 maxHeight) {
         var ratioX = (Double)maxWidth / image.Width;
         var ratioY = (Double)maxHeight / image.Height;
         // The smaller ratio makes the tighter side fit. For 800x600 into 400x400 the ratios are
         // 0.5 and 0.667, so 0.5 wins and the result is 400x300. Images smaller than the box are
         // enlarged.
         var ratio = Math.Min(ratioX, ratioY);

         // The casts truncate, so both sizes round down.
         var newWidth = (Int32)(image.Width * ratio);
         var newHeight = (Int32)(image.Height * ratio);

         Image newImage = new Bitmap(newWidth, newHeight);

         using (Graphics g = Graphics.FromImage(newImage))
            g.DrawImage(image, 0, 0, newWidth, newHeight);

         return newImage;
      }
   }
}
