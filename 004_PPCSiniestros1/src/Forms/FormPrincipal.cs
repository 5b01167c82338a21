/*
 * Main window that connects the server, login, synchronization, baremos, option and parte-list
 * controls to App calls, and each handler creates its own App instance. On load it creates the
 * local tables first and stops if that fails. Otherwise it fills the server, saved-user and option
 * fields from stored values and arms the auto-sync timer. Synchronization runs on a background
 * thread and posts its result back with BeginInvoke. bSincronizar stays disabled until that result
 * arrives, which also keeps the timer from starting a second run. Actions that change partes or
 * baremos then reload the list or the summary label.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using PPCSiniestros1.Core;
using PPCSiniestros1.InterfazSiniestros;
using RenlaNor;

namespace PPCSiniestros1.Forms
{
    /// <summary>
    /// Pantalla principal: servidor, usuario, sincronización, partes y opciones.
    /// </summary>
    public partial class FormPrincipal : Form
    {
        public FormPrincipal()
        {
            InitializeComponent();
        }

        private void FormPrincipal_Load(object sender, EventArgs e)
        {
            Text = Variables.Titulo;
            App app = new App();
            SerBase estado = new SerBase();
            // CreaTablas reports its outcome through the SerBase passed in, not through a return
            // value; on failure the early return skips loading stored settings and arming the
            // timer.
            app.CreaTablas(estado);
            if (estado.Estado != SerEstado.OK)
            {
                Mensajes.Error(estado.MensajeEstado);
                return;
            }
            tbHost.Text = app.GetHostServidor();
            tbPuerto.Text = app.GetPuertoServidor();
            Usuario u = app.GetUsuarioGuardado();
            // The saved user is adopted only when its Estado is OK; otherwise Variables.Usuario
            // keeps whatever it held before.
            if (u.Estado == SerEstado.OK)
            {
                Variables.Usuario = u;
                tbUsuario.Text = u.Nombre;
            }
            chkPedirFirma.Checked = app.GetPedirFirma();
            chkReducirDibujos.Checked = app.GetReducirDibujos();
            // Assigning a NumericUpDown Value outside its Minimum..Maximum throws, so the stored
            // numbers must fit the ranges set on these controls.
            nudPartesEnvio.Value = app.GetNumeroMaximoDePartesPorEnvio();
            nudDias.Value = app.GetNumeroDiasAntiguedad();
            nudMinutos.Value = app.GetTiempoAutoSincronizar();
            // Runs after nudMinutos is filled because the timer interval is derived from it.
            ProgramaTemporizador();
            // The items are the TipoListadoParte values themselves, so ListaPartes can cast
            // SelectedItem straight back to the enum.
            cbTipoListado.DataSource = Enum.GetValues(typeof(TipoListadoParte));
            ActualizaCifras();
        }

        private void bComprobar_Click(object sender, EventArgs e)
        {
            // Tests the host and port as typed, without storing them.
            SerBase r = new App().CompruebaConexionConServidor(tbHost.Text, tbPuerto.Text);
            if (r.Estado == SerEstado.OK)
                MessageBox.Show("Conexión correcta", Text);
            else
                Mensajes.Error(r.MensajeEstado);
        }

        private void bGuardarServidor_Click(object sender, EventArgs e)
        {
            new App().SetServidor(tbHost.Text, tbPuerto.Text);
            // Refreshes the summary so the server version shown is read from the server just
            // saved.
            ActualizaCifras();
        }

        private void bEntrar_Click(object sender, EventArgs e)
        {
            Usuario u = new Usuario { Nombre = tbUsuario.Text, Password = tbPassword.Text };
            // On failure HacerLogin leaves its message in MensajeEstado of the same Usuario object
            // passed in.
            if (new App().HacerLogin(u))
                MessageBox.Show("Bienvenido, " + u.Nombre, Text);
            else
                Mensajes.Error(u.MensajeEstado);
        }

        private void bSalir_Click(object sender, EventArgs e)
        {
            // Logging out is done by calling HacerLogin with null; only the password box is
            // cleared and the user name stays.
            new App().HacerLogin(null);
            tbPassword.Text = "";
        }

        private void bSincronizar_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(Variables.Usuario.Nombre))
                Mensajes.Error("Para sincronizar debe haber un usuario logueado");
            else
                Sincroniza();
        }

        private void Sincroniza()
        {
            // Checked again here because the timer calls this method without going through the
            // button handler.
            if (string.IsNullOrEmpty(Variables.Usuario.Nombre))
                return;
            // Stays disabled until MuestraResumen runs; temporizador_Tick tests this flag, so it
            // also keeps two syncs from overlapping.
            bSincronizar.Enabled = false;
            // The hidden progress controls get their window handles on this thread: the sync thread
            // reaches them through Invoke, which Mono sends to the thread that created the handle.
            foreach (Control c in new Control[] { panelProgreso, barraProgreso, lMensaje })
                c.Handle.ToString();
            App app = new App(barraProgreso, panelProgreso, lMensaje);
            // IsBackground lets the process exit even while a sync is still running.
            new Thread(() =>
            {
                PaqueteSincronizacion p = app.Sincronizar();
                // BeginInvoke hands the result to the UI thread without blocking the worker,
                // because MuestraResumen touches controls.
                BeginInvoke(new Action(() => MuestraResumen(p)));
            }) { IsBackground = true }.Start();
        }

        private void MuestraResumen(PaqueteSincronizacion p)
        {
            // Re-enabled before the state check so that a failed sync still allows the next one.
            bSincronizar.Enabled = true;
            if (p.Estado != SerEstado.OK)
            {
                Mensajes.Error(p.MensajeEstado);
                return;
            }
            // With 3 sent (1 with error) and 5 received (0 with error), the first two lines read
            // "Partes enviados: 3 (1 con error)" and "Partes recibidos: 5 (0 con error)".
            string texto = string.Format("Partes enviados: {0} ({1} con error){2}Partes recibidos: {3} ({4} con error)",
                p.numpartenv, p.numpartenverr, Environment.NewLine, p.numpartrec, p.numpartrecerr);
            // Each parte in PartesDesasignados adds one line showing its NumeroAviso.
            foreach (SerParte parte in p.PartesDesasignados)
                texto += Environment.NewLine + "Parte desasignado: " + parte.NumeroAviso;
            if (!string.IsNullOrEmpty(p.Errores))
                texto += Environment.NewLine + p.Errores;
            MessageBox.Show(texto, Text);
            ListaPartes();
        }

        private void bBaremos_Click(object sender, EventArgs e)
        {
            SerBase r = new App(barraProgreso, panelProgreso, lMensaje).CargarBaremos();
            // Advertencia_No_Necesaria_Modificacion counts as success: its own message is shown in
            // a plain box instead of an error.
            if (r.Estado == SerEstado.OK || r.Estado == SerEstado.Advertencia_No_Necesaria_Modificacion)
                MessageBox.Show(r.Estado == SerEstado.OK ? "Baremos actualizados" : r.MensajeEstado, Text);
            else
                Mensajes.Error(r.MensajeEstado);
            // Runs whatever the outcome so the baremo counts are refreshed.
            ActualizaCifras();
        }

        private void cbTipoListado_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListaPartes();
        }

        private void ListaPartes()
        {
            // Nothing is listed until a type is selected; the second argument to ListadoPartes is
            // always false here.
            if (cbTipoListado.SelectedItem != null)
                lbPartes.DataSource = new App().ListadoPartes((TipoListadoParte)cbTipoListado.SelectedItem, false);
        }

        private void lbPartes_Format(object sender, ListControlConvertEventArgs e)
        {
            SerParte p = (SerParte)e.ListItem;
            // A Cita of 5 March 14:30 with Nombre "N" is shown as "05/03 14:30 N".
            e.Value = p.Cita.ToString("dd/MM HH:mm") + " " + p.Nombre;
        }

        private void bResolver_Click(object sender, EventArgs e)
        {
            SerParte p = lbPartes.SelectedItem as SerParte;
            if (p == null)
            {
                Mensajes.Error("No se ha seleccionado ningún parte");
                return;
            }
            FormResolverAviso.Muestra(p);
            // The list is reloaded after FormResolverAviso.Muestra returns.
            ListaPartes();
        }

        private void bCambiarCita_Click(object sender, EventArgs e)
        {
            SerParte p = lbPartes.SelectedItem as SerParte;
            if (p != null)
                p.Cita = dtCita.Value;
            p = new App().ModificarFechaCita(p, tbRazon.Text);
            // ModificarFechaCita returns the parte with the outcome in Estado and MensajeEstado.
            if (p.Estado != SerEstado.OK)
                Mensajes.Error(p.MensajeEstado);
            ListaPartes();
        }

        private void bGuardarOpciones_Click(object sender, EventArgs e)
        {
            App app = new App();
            // Each option is stored separately, and the timer is then rearmed from the new
            // minutes.
            app.SetPedirFirma(chkPedirFirma.Checked);
            app.SetReducirDibujos(chkReducirDibujos.Checked);
            app.SetNumeroMaximoDePartesPorEnvio((int)nudPartesEnvio.Value);
            app.SetNumeroDiasAntiguedad((int)nudDias.Value);
            app.SetTiempoAutoSincronizar((int)nudMinutos.Value);
            ProgramaTemporizador();
        }

        private void ProgramaTemporizador()
        {
            // Zero minutes turns auto-sync off; for example, 15 minutes gives an Interval of 15 *
            // 60000 = 900000 ms.
            temporizador.Enabled = nudMinutos.Value > 0;
            if (temporizador.Enabled)
                temporizador.Interval = (int)nudMinutos.Value * 60000;
        }

        private void temporizador_Tick(object sender, EventArgs e)
        {
            // A tick is skipped while a sync is running, since bSincronizar is disabled then.
            if (bSincronizar.Enabled)
                Sincroniza();
        }

        private void bBorrarAntiguos_Click(object sender, EventArgs e)
        {
            new App().BorrarTemporales();
            // The list is reloaded because the stored partes may have changed.
            ListaPartes();
        }

        private void ActualizaCifras()
        {
            App app = new App();
            string version;
            try
            {
                // Any exception here, such as an unreachable server, is shown as "sin conexión" so
                // the rest of the summary still fills in.
                version = app.GetVersionServidor().ToString();
            }
            catch
            {
                version = "sin conexión";
            }
            // Placeholder {1} is the line break and is used twice, so the label spans three lines.
            lCifras.Text = string.Format("Versión del servidor: {0}{1}Baremos MO: {2}  MAT: {3}{1}Baremos actualizados hoy: {4}",
                version, Environment.NewLine, app.GetNumBaremosMO(), app.GetNumBaremosMAT(), app.BaremosActualizadoHoy() ? "sí" : "no");
        }
    }
}
