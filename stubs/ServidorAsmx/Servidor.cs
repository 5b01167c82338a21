// Stand-in for the ASP.NET web server that hosts 001_InterfazSiniestros2 (xsp does not start under
// this Mono): an ASP.NET application domain over the application folder, fed by an HttpListener
// on this machine. Usage: mono ServidorAsmx.exe [port] [application folder] [virtual path]
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace ServidorAsmx
{
    public class Servidor : MarshalByRefObject
    {
        private HttpListener escucha;
        private string virtual_dir;

        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8080;
            string fisico = args.Length > 1 ? args[1] : "001_InterfazSiniestros2";
            string virtual_dir = args.Length > 2 ? args[2] : "/InterfazSiniestros2";
            Inicia(puerto, fisico, virtual_dir);
            Console.WriteLine("http://127.0.0.1:{0}{1}/", puerto, virtual_dir);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts the application of that folder (its assemblies in bin/) on 127.0.0.1:puerto.
        /// </summary>
        public static Servidor Inicia(int puerto, string fisico, string virtual_dir)
        {
            fisico = Path.GetFullPath(fisico);
            // The application domain loads this class from the application's bin folder.
            string propio = typeof(Servidor).Assembly.Location;
            File.Copy(propio, Path.Combine(fisico, "bin", Path.GetFileName(propio)), true);
            Servidor s = (Servidor)ApplicationHost.CreateApplicationHost(typeof(Servidor), virtual_dir, fisico);
            s.Escucha(puerto, virtual_dir);
            return s;
        }

        public void Escucha(int puerto, string virtual_dir)
        {
            this.virtual_dir = virtual_dir;
            escucha = new HttpListener();
            escucha.Prefixes.Add(string.Format("http://127.0.0.1:{0}{1}/", puerto, virtual_dir));
            escucha.Start();
            new Thread(Bucle) { IsBackground = true }.Start();
        }

        public void Detiene()
        {
            escucha.Close();
        }

        private void Bucle()
        {
            while (escucha.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = escucha.GetContext(); }
                catch (HttpListenerException) { return; }
                catch (ObjectDisposedException) { return; }
                ThreadPool.QueueUserWorkItem(_ => HttpRuntime.ProcessRequest(new Peticion(ctx, virtual_dir)));
            }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    internal class Peticion : SimpleWorkerRequest
    {
        private readonly HttpListenerContext ctx;
        private readonly byte[] cuerpo;
        private readonly MemoryStream salida = new MemoryStream();

        public Peticion(HttpListenerContext ctx, string virtual_dir)
            : base(ctx.Request.Url.AbsolutePath.Substring(virtual_dir.Length).TrimStart('/'), ctx.Request.Url.Query.TrimStart('?'), null)
        {
            this.ctx = ctx;
            using (var m = new MemoryStream())
            {
                ctx.Request.InputStream.CopyTo(m);
                cuerpo = m.ToArray();
            }
        }

        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        public override string GetHttpVersion() { return "HTTP/1.1"; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetKnownRequestHeader(int index) { return ctx.Request.Headers[GetKnownRequestHeaderName(index)]; }
        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }

        public override string[][] GetUnknownRequestHeaders()
        {
            var lista = new List<string[]>();
            foreach (string nombre in ctx.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(nombre) < 0)
                    lista.Add(new[] { nombre, ctx.Request.Headers[nombre] });
            return lista.ToArray();
        }

        public override byte[] GetPreloadedEntityBody() { return cuerpo; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return cuerpo.Length; }
        public override int GetPreloadedEntityBodyLength() { return cuerpo.Length; }
        /// <summary>
        /// statusDescription is ignored and only the code is set, whereas ASP.NET's own hosts send
        /// the given description as the reason phrase.
        /// </summary>
        public override void SendStatus(int statusCode, string statusDescription) { ctx.Response.StatusCode = statusCode; }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // Content-Length, Transfer-Encoding and Connection from ASP.NET are dropped;
            // HttpListener writes its own, and the length comes from the buffered body.
            if (name.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
                ctx.Response.ContentType = value;
            else if (!name.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)
                     && !name.Equals("Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                     && !name.Equals("Connection", StringComparison.OrdinalIgnoreCase))
                ctx.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { salida.Write(data, 0, length); }

        /// <summary>
        /// Flushes before the last one send nothing: the whole response waits in salida until the
        /// final flush, while ASP.NET's own hosts pass flushed output to the client straight away.
        /// </summary>
        public override void FlushResponse(bool finalFlush)
        {
            if (!finalFlush)
                return;
            ctx.Response.ContentLength64 = salida.Length;
            salida.WriteTo(ctx.Response.OutputStream);
            ctx.Response.Close();
        }

        public override void EndOfRequest() { }
    }
}
