/*
 * Tests the RenlaNor helpers for Base64 images and files, image scaling, PNG to BMP conversion,
 * MD5 hashing, the PDA count check and INI files. Each test works on new temporary files.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using RenlaNor;
using Xunit;

namespace Siniestros.Tests.Utilidades
{
    public class ImagenesYCifradoTests
    {
        [Fact]
        public void R6_ImagenesYArchivosBase64()
        {
            string dir = Path.Combine(Path.GetTempPath(), "r6_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            using (var bmp = new Bitmap(800, 600))
            {
                bmp.SetPixel(1, 1, Color.Red);
                string b64 = Convertir.ImageABase64(bmp, ImageFormat.Png);
                using (Image vuelta = Convertir.Base64AImage(b64))
                using (Image escalada = Imagenes.ScaleImage(vuelta, 400, 400))
                {
                    // An 800×600 image scaled to fit 400×400 keeps its 4:3 ratio: the width limit
                    // gives a factor of 0.5, so 400×300.
                    Assert.Equal(new Size(400, 300), escalada.Size);
                    // PNG is lossless, so the red pixel survives the Base64 round trip exactly.
                    Assert.Equal(Color.Red.ToArgb(), ((Bitmap)vuelta).GetPixel(1, 1).ToArgb());
                }
                string archivo = Path.Combine(dir, "a.png");
                Assert.NotNull(Convertir.StringAArchivo(b64, archivo));
                // Reading the written file back must give the identical Base64 text.
                Assert.Equal(b64, Convertir.ArchivoAString(archivo));

                string bmpArchivo = Path.Combine(dir, "a.bmp");
                // Transparent pixels become the given background. Pixel (0,0) of a new Bitmap was
                // never set, so it is transparent and comes out white, while (1,1) stays red.
                Convertir.PNGaBMP(archivo, bmpArchivo, Color.White);
                using (var b = new Bitmap(bmpArchivo))
                {
                    Assert.Equal(Color.White.ToArgb(), b.GetPixel(0, 0).ToArgb());
                    Assert.Equal(Color.Red.ToArgb(), b.GetPixel(1, 1).ToArgb());
                }
                // PNGaJPG given a directory as its source throws ExApp.
                Assert.Throws<ExApp>(() => Convertir.PNGaJPG(dir, bmpArchivo, Color.White));
            }
        }

        [Fact]
        public void StringAArchivo_UnArchivoCortoSobreOtroMasLargo()
        {
            // Short content written over a ten-byte file must leave exactly the three expected
            // bytes, so the file is truncated and no old tail remains.
            string archivo = Path.Combine(Path.GetTempPath(), "r6_" + Guid.NewGuid().ToString("N"));
            File.WriteAllBytes(archivo, new byte[10]);
            Convertir.StringAArchivo("AQID", archivo);
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(archivo));
        }

        [Fact]
        public void R7_HashMD5YNumeroDePDAs()
        {
            // The MD5 of "abc" in hex, uppercase by default and lowercase when false is passed.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", uCrypt.CreateMD5Hash("abc"));
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", uCrypt.CreateMD5Hash("abc", false));
            // DesencriptaPDA recovers the digits 0042 from the uppercase hash of the count text.
            Assert.Equal("0042", uCrypt.DesencriptaPDA(uCrypt.CreateMD5Hash("Numero de PDAS BELLATIX-Software:0042")));
        }

        [Fact]
        public void DesencriptaPDA_SinCoincidenciaLanzaExApp()
        {
            // The lowercase hash of the same text matches no count and throws ExApp.
            Assert.Throws<ExApp>(() => uCrypt.DesencriptaPDA(uCrypt.CreateMD5Hash("Numero de PDAS BELLATIX-Software:0042", false)));
        }

        [Fact]
        public void R8_ArchivoIni()
        {
            // The file does not exist yet, and reading a key from it gives an empty string.
            string ruta = Path.Combine(Path.GetTempPath(), "r8_" + Guid.NewGuid().ToString("N") + ".ini");
            var ini = new IniFile(ruta);
            Assert.Equal("", ini.IniReadValue("General", "Servidor"));
            ini.IniWriteValue("General", "Servidor", "localhost");
            ini.IniWriteValue("General", "Puerto", "80");
            ini.IniWriteValue("Otra", "Puerto", "21");
            ini.IniWriteValue("General", "Servidor", "127.0.0.1");
            Assert.Equal("127.0.0.1", ini.IniReadValue("General", "Servidor"));
            // Section and key names match regardless of case.
            Assert.Equal("80", ini.IniReadValue("general", "PUERTO"));
            Assert.Equal("21", ini.IniReadValue("Otra", "Puerto"));
            Assert.Equal("", ini.IniReadValue("Otra", "Servidor"));
            // Rewriting an existing key replaces its value in place, new sections are appended,
            // and lines end in \n.
            Assert.Equal("[General]\nServidor=127.0.0.1\nPuerto=80\n[Otra]\nPuerto=21\n", File.ReadAllText(ruta));
        }

        [Fact]
        public void IniFile_ValorNuloBorraLaClaveYClaveNulaLaSeccion()
        {
            string ruta = Path.Combine(Path.GetTempPath(), "r8_" + Guid.NewGuid().ToString("N") + ".ini");
            File.WriteAllText(ruta, "[General]\nServidor=localhost\nPuerto=80\n[Otra]\nPuerto=21\n");
            var ini = new IniFile(ruta);
            // A null value removes that key, and a null key with a null value removes the whole
            // section.
            ini.IniWriteValue("General", "Servidor", null);
            ini.IniWriteValue("Otra", null, null);
            Assert.Equal("[General]\nPuerto=80\n", File.ReadAllText(ruta));
        }
    }
}
