/*
 * Appends timestamped lines to one log file that every Logs instance shares. The file and its
 * writer are static and reference-counted. The first instance constructed creates the file under
 * Info.RutaBackup, later instances reuse it, and the last one disposed writes a closing line and
 * closes it. Writes and getLogs both lock semaforo_escritura, so reading never overlaps a write,
 * and getLogs returns lines newest first.
 */
using System;
using System.Collections.Generic;
using System.IO;


namespace LanveMex.Librerias
{
    class Logs:IDisposable
    {
        /// <summary>
        /// Null until the first instance opens it, and null again after the last instance is
        /// disposed.
        /// </summary>
        private static FileStream fichero = null;
        private static StreamWriter escritor = null;
        /// <summary>
        /// Per-instance buffer that is cleared only after a successful write, so text that failed
        /// to write goes out with the next line.
        /// </summary>
        private string texto;
        /// <summary>
        /// Live instance count: the file is created when the count leaves 0 and closed when it
        /// returns to 0.
        /// </summary>
        private static int instanciasabiertas=0;
        private static Object semaforo_fichero=new Object(), semaforo_escritura=new Object();
        
        /// <summary>
        /// Both Dispose and the finalizer run the dispose logic, and this flag keeps it from
        /// running twice.
        /// </summary>
        private volatile bool disposing;

        
        private static FileStream AbrirFichero()
        {
            lock (semaforo_fichero)
            {
                if (instanciasabiertas == 0)
                {
                    string nombre;
                    string msg;
                    DateTime fecha;
                    try
                    {
                        fecha = DateTime.Now;
                        // Parts are not zero-padded, so 9:05 becomes 9;5, and FileMode.Create
                        // overwrites a log opened earlier in the same minute.
                        nombre = "lanvemex_"+Convert.ToString(fecha.Year) + ";" + Convert.ToString(fecha.Month) + ";" + Convert.ToString(fecha.Day) + "_" + Convert.ToString(fecha.Hour) + ";" + Convert.ToString(fecha.Minute) + ".log";
                        fichero = new FileStream(Info.RutaBackup + "\\" + nombre, FileMode.Create);
                        System.GC.SuppressFinalize(fichero);

                        if (fichero != null)
                        {
                            escritor = new StreamWriter(fichero);
                            System.GC.SuppressFinalize(escritor);
                            // Every Write reaches the file at once, so getLogs, which reads the
                            // same stream, sees it.
                            escritor.AutoFlush = true;
                            msg = "Iniciado Log: "+ Convert.ToString(fecha.Year) + "/" + Convert.ToString(fecha.Month) + "/" + Convert.ToString(fecha.Day) + " a las " + Convert.ToString(fecha.Hour) + ":" + Convert.ToString(fecha.Minute);
                            // No trailing newline is written, because each Anyade entry starts
                            // with one.
                            escritor.Write(msg);
                        }

                    }
                    catch
                    {
                        if (escritor != null)
                        {
                            escritor.Close();
                            escritor.Dispose();
                            escritor = null;
                        }
                        if (fichero != null)
                        {
                            fichero.Close();
                            fichero.Dispose();
                            fichero=null;
                        }
                        // Cancels the increment below, so a failed open leaves the count at 0 and
                        // the next constructor tries again.
                        instanciasabiertas--;
                    }
                }
                instanciasabiertas++;
                
            }
            return fichero;
        }

        public Logs()
        {
            texto = "";
            Logs.AbrirFichero();
        }

        public void Anyade(string nuevalinea)
        {
            DateTime fecha = DateTime.Now;
            // The newline goes before each entry, so an entry still buffered from a failed write
            // and the new entry end up on separate lines.
            texto = texto + System.Environment.NewLine;
            texto = texto + '[' + fecha.ToShortDateString() + "," + fecha.ToShortTimeString() + "] " + nuevalinea;
            EscribeEnFichero();
        }
        private bool EscribeEnFichero()
        {
            if (escritor != null)
            {
                try
                {
                    lock (semaforo_escritura)
                    {
                        escritor.Write(this.texto);
                    }
                    texto = "";
                    return true;
                }
                catch
                {
                    return false;

                }
            }
            return false;
        }

        public string getLogs()
        {
            string resultado;
            List<string> lineas;
            StreamReader lector;

            resultado = "";
            lineas = new List<string>();
            lector = null;
            try
            {
                // Reads the shared stream directly; afterwards the position is at the end, so
                // later writes keep appending.
                lector = new StreamReader(fichero);
                lock (semaforo_escritura)
                {
                    fichero.Position = 0;
                    while (!lector.EndOfStream)
                    {
                        lineas.Add(lector.ReadLine());
                    }
                    // Walks backwards so the newest line comes first, with no newline after the
                    // oldest line.
                    for (int i = lineas.Count - 1; i >= 0; i--)
                    {
                        resultado = resultado + lineas[i];
                        if (i != 0)
                        {
                            resultado += System.Environment.NewLine;
                        }
                    }
                }

            }
            catch
            {
                try
                {
                    
                    // Reading fichero.Name throws when fichero is null, and the inner catch then
                    // supplies a second message.
                    resultado = "Error al acceder al log: " + fichero.Name;
                }
                catch
                {
                    resultado = "Error al acceder al log. Posiblemente se ha perdido la conexión con el fichero.";
                }
            }


            return resultado;
        }

        public void Dispose()
        {
            Dispose(true);
        }
        protected virtual void Dispose(bool b)
        {
            if (!disposing)
            {
                disposing = true;
                System.GC.SuppressFinalize(this);
                if (texto != "")
                {
                    EscribeEnFichero();
                }
                lock (semaforo_fichero)
                {
                    instanciasabiertas--;
                    if (instanciasabiertas == 0)
                    {
                        // Written while the writer is still open, right before the shared writer
                        // and stream are closed and set to null.
                        this.Anyade("Se cierra el fichero de logs.");
                        escritor.Close();
                        escritor.Dispose();
                        escritor = null;
                        fichero.Close();
                        fichero.Dispose();
                        fichero = null;
                    }

                    
                }
            }
        }
        ~Logs()
        {
            Dispose(true);
        }
    }

}
