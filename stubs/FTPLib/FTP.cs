// Stand-in for the FTP client library that LanveMex's panel uses (no registry serves it): the
// members frPanel calls, handing on to FtpWebRequest.
using System;
using System.IO;
using System.Net;

namespace FTPLib
{
    public class FTP
    {
        private readonly string servidor;
        private readonly NetworkCredential credenciales;
        private Stream origen;
        private FileStream destino;
        private readonly byte[] bloque = new byte[8192];

        public FTP(string servidor, string usuario, string password)
        {
            this.servidor = servidor;
            credenciales = new NetworkCredential(usuario, password);
        }

        private FtpWebRequest Peticion(string archivo, string metodo)
        {
            var p = (FtpWebRequest)WebRequest.Create("ftp://" + servidor + "/" + archivo);
            p.Method = metodo;
            p.Credentials = credenciales;
            p.UseBinary = true;
            return p;
        }

        /// <summary>
        /// Checks that the server accepts the credentials.
        /// </summary>
        public void Connect()
        {
            Peticion("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse().Close();
        }

        public DateTime GetFileDate(string archivo)
        {
            using (var r = (FtpWebResponse)Peticion(archivo, WebRequestMethods.Ftp.GetDateTimestamp).GetResponse())
                return r.LastModified.ToUniversalTime();
        }

        /// <summary>
        /// Starts downloading the remote file into a local file of the same name.
        /// </summary>
        public void OpenDownload(string remoto)
        {
            OpenDownload(remoto, Path.GetFileName(remoto));
        }

        public void OpenDownload(string remoto, string local)
        {
            origen = Peticion(remoto, WebRequestMethods.Ftp.DownloadFile).GetResponse().GetResponseStream();
            destino = new FileStream(local, FileMode.Create);
        }

        /// <summary>
        /// Downloads the next block; the number of bytes of this step, 0 when the file is complete.
        /// </summary>
        public long DoDownload()
        {
            int leidos = origen.Read(bloque, 0, bloque.Length);
            if (leidos > 0)
            {
                destino.Write(bloque, 0, leidos);
                return leidos;
            }
            destino.Close();
            origen.Close();
            return 0;
        }

        public void Disconnect()
        {
            if (destino != null)
                destino.Close();
            if (origen != null)
                origen.Close();
        }
    }
}
