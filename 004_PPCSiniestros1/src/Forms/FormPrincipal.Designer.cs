namespace PPCSiniestros1.Forms
{
    partial class FormPrincipal
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabs;
        private System.Windows.Forms.TabPage tabPartes;
        private System.Windows.Forms.TabPage tabConexion;
        private System.Windows.Forms.TabPage tabOpciones;
        private System.Windows.Forms.ComboBox cbTipoListado;
        private System.Windows.Forms.ListBox lbPartes;
        private System.Windows.Forms.Button bResolver;
        private System.Windows.Forms.Button bSincronizar;
        private System.Windows.Forms.DateTimePicker dtCita;
        private System.Windows.Forms.TextBox tbRazon;
        private System.Windows.Forms.Button bCambiarCita;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox tbHost;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox tbPuerto;
        private System.Windows.Forms.Button bComprobar;
        private System.Windows.Forms.Button bGuardarServidor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox tbUsuario;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox tbPassword;
        private System.Windows.Forms.Button bEntrar;
        private System.Windows.Forms.Button bSalir;
        private System.Windows.Forms.Button bBaremos;
        private System.Windows.Forms.Label lCifras;
        private System.Windows.Forms.CheckBox chkPedirFirma;
        private System.Windows.Forms.CheckBox chkReducirDibujos;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.NumericUpDown nudPartesEnvio;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown nudDias;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.NumericUpDown nudMinutos;
        private System.Windows.Forms.Button bGuardarOpciones;
        private System.Windows.Forms.Button bBorrarAntiguos;
        private System.Windows.Forms.Panel panelProgreso;
        private System.Windows.Forms.ProgressBar barraProgreso;
        private System.Windows.Forms.Label lMensaje;
        private System.Windows.Forms.Timer temporizador;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabs = new System.Windows.Forms.TabControl();
            this.tabPartes = new System.Windows.Forms.TabPage();
            this.tabConexion = new System.Windows.Forms.TabPage();
            this.tabOpciones = new System.Windows.Forms.TabPage();
            this.cbTipoListado = new System.Windows.Forms.ComboBox();
            this.lbPartes = new System.Windows.Forms.ListBox();
            this.bResolver = new System.Windows.Forms.Button();
            this.bSincronizar = new System.Windows.Forms.Button();
            this.dtCita = new System.Windows.Forms.DateTimePicker();
            this.tbRazon = new System.Windows.Forms.TextBox();
            this.bCambiarCita = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tbHost = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tbPuerto = new System.Windows.Forms.TextBox();
            this.bComprobar = new System.Windows.Forms.Button();
            this.bGuardarServidor = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.tbUsuario = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.tbPassword = new System.Windows.Forms.TextBox();
            this.bEntrar = new System.Windows.Forms.Button();
            this.bSalir = new System.Windows.Forms.Button();
            this.bBaremos = new System.Windows.Forms.Button();
            this.lCifras = new System.Windows.Forms.Label();
            this.chkPedirFirma = new System.Windows.Forms.CheckBox();
            this.chkReducirDibujos = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.nudPartesEnvio = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.nudDias = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.nudMinutos = new System.Windows.Forms.NumericUpDown();
            this.bGuardarOpciones = new System.Windows.Forms.Button();
            this.bBorrarAntiguos = new System.Windows.Forms.Button();
            this.panelProgreso = new System.Windows.Forms.Panel();
            this.barraProgreso = new System.Windows.Forms.ProgressBar();
            this.lMensaje = new System.Windows.Forms.Label();
            this.temporizador = new System.Windows.Forms.Timer(this.components);
            this.tabs.SuspendLayout();
            this.tabPartes.SuspendLayout();
            this.tabConexion.SuspendLayout();
            this.tabOpciones.SuspendLayout();
            this.panelProgreso.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabs
            // 
            this.tabs.Controls.Add(this.tabPartes);
            this.tabs.Controls.Add(this.tabConexion);
            this.tabs.Controls.Add(this.tabOpciones);
            this.tabs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabs.Name = "tabs";
            // 
            // tabPartes
            // 
            this.tabPartes.Controls.Add(this.cbTipoListado);
            this.tabPartes.Controls.Add(this.lbPartes);
            this.tabPartes.Controls.Add(this.bResolver);
            this.tabPartes.Controls.Add(this.bSincronizar);
            this.tabPartes.Controls.Add(this.dtCita);
            this.tabPartes.Controls.Add(this.tbRazon);
            this.tabPartes.Controls.Add(this.bCambiarCita);
            this.tabPartes.Name = "tabPartes";
            this.tabPartes.Text = "Partes";
            // 
            // cbTipoListado
            // 
            this.cbTipoListado.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTipoListado.Location = new System.Drawing.Point(3, 3);
            this.cbTipoListado.Name = "cbTipoListado";
            this.cbTipoListado.Size = new System.Drawing.Size(226, 22);
            this.cbTipoListado.SelectedIndexChanged += new System.EventHandler(this.cbTipoListado_SelectedIndexChanged);
            // 
            // lbPartes
            // 
            this.lbPartes.FormattingEnabled = true;
            this.lbPartes.Location = new System.Drawing.Point(3, 29);
            this.lbPartes.Name = "lbPartes";
            this.lbPartes.Size = new System.Drawing.Size(226, 134);
            this.lbPartes.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.lbPartes_Format);
            // 
            // bResolver
            // 
            this.bResolver.Location = new System.Drawing.Point(3, 168);
            this.bResolver.Name = "bResolver";
            this.bResolver.Size = new System.Drawing.Size(110, 24);
            this.bResolver.Text = "Resolver";
            this.bResolver.Click += new System.EventHandler(this.bResolver_Click);
            // 
            // bSincronizar
            // 
            this.bSincronizar.Location = new System.Drawing.Point(119, 168);
            this.bSincronizar.Name = "bSincronizar";
            this.bSincronizar.Size = new System.Drawing.Size(110, 24);
            this.bSincronizar.Text = "Sincronizar";
            this.bSincronizar.Click += new System.EventHandler(this.bSincronizar_Click);
            // 
            // dtCita
            // 
            this.dtCita.CustomFormat = "dd/MM/yyyy HH:mm";
            this.dtCita.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtCita.Location = new System.Drawing.Point(3, 198);
            this.dtCita.Name = "dtCita";
            this.dtCita.Size = new System.Drawing.Size(226, 22);
            // 
            // tbRazon
            // 
            this.tbRazon.Location = new System.Drawing.Point(3, 224);
            this.tbRazon.Name = "tbRazon";
            this.tbRazon.Size = new System.Drawing.Size(130, 21);
            // 
            // bCambiarCita
            // 
            this.bCambiarCita.Location = new System.Drawing.Point(139, 222);
            this.bCambiarCita.Name = "bCambiarCita";
            this.bCambiarCita.Size = new System.Drawing.Size(90, 24);
            this.bCambiarCita.Text = "Cambiar cita";
            this.bCambiarCita.Click += new System.EventHandler(this.bCambiarCita_Click);
            // 
            // tabConexion
            // 
            this.tabConexion.Controls.Add(this.label1);
            this.tabConexion.Controls.Add(this.tbHost);
            this.tabConexion.Controls.Add(this.label2);
            this.tabConexion.Controls.Add(this.tbPuerto);
            this.tabConexion.Controls.Add(this.bComprobar);
            this.tabConexion.Controls.Add(this.bGuardarServidor);
            this.tabConexion.Controls.Add(this.label3);
            this.tabConexion.Controls.Add(this.tbUsuario);
            this.tabConexion.Controls.Add(this.label4);
            this.tabConexion.Controls.Add(this.tbPassword);
            this.tabConexion.Controls.Add(this.bEntrar);
            this.tabConexion.Controls.Add(this.bSalir);
            this.tabConexion.Controls.Add(this.bBaremos);
            this.tabConexion.Controls.Add(this.lCifras);
            this.tabConexion.Name = "tabConexion";
            this.tabConexion.Text = "Conexión";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Size = new System.Drawing.Size(70, 16);
            this.label1.Text = "Servidor:";
            // 
            // tbHost
            // 
            this.tbHost.Location = new System.Drawing.Point(79, 3);
            this.tbHost.Name = "tbHost";
            this.tbHost.Size = new System.Drawing.Size(150, 21);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 33);
            this.label2.Size = new System.Drawing.Size(70, 16);
            this.label2.Text = "Puerto:";
            // 
            // tbPuerto
            // 
            this.tbPuerto.Location = new System.Drawing.Point(79, 30);
            this.tbPuerto.Name = "tbPuerto";
            this.tbPuerto.Size = new System.Drawing.Size(150, 21);
            // 
            // bComprobar
            // 
            this.bComprobar.Location = new System.Drawing.Point(3, 57);
            this.bComprobar.Name = "bComprobar";
            this.bComprobar.Size = new System.Drawing.Size(110, 24);
            this.bComprobar.Text = "Comprobar";
            this.bComprobar.Click += new System.EventHandler(this.bComprobar_Click);
            // 
            // bGuardarServidor
            // 
            this.bGuardarServidor.Location = new System.Drawing.Point(119, 57);
            this.bGuardarServidor.Name = "bGuardarServidor";
            this.bGuardarServidor.Size = new System.Drawing.Size(110, 24);
            this.bGuardarServidor.Text = "Guardar";
            this.bGuardarServidor.Click += new System.EventHandler(this.bGuardarServidor_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(3, 93);
            this.label3.Size = new System.Drawing.Size(70, 16);
            this.label3.Text = "Usuario:";
            // 
            // tbUsuario
            // 
            this.tbUsuario.Location = new System.Drawing.Point(79, 90);
            this.tbUsuario.Name = "tbUsuario";
            this.tbUsuario.Size = new System.Drawing.Size(150, 21);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(3, 120);
            this.label4.Size = new System.Drawing.Size(70, 16);
            this.label4.Text = "Contraseña:";
            // 
            // tbPassword
            // 
            this.tbPassword.Location = new System.Drawing.Point(79, 117);
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.PasswordChar = '*';
            this.tbPassword.Size = new System.Drawing.Size(150, 21);
            // 
            // bEntrar
            // 
            this.bEntrar.Location = new System.Drawing.Point(3, 144);
            this.bEntrar.Name = "bEntrar";
            this.bEntrar.Size = new System.Drawing.Size(110, 24);
            this.bEntrar.Text = "Entrar";
            this.bEntrar.Click += new System.EventHandler(this.bEntrar_Click);
            // 
            // bSalir
            // 
            this.bSalir.Location = new System.Drawing.Point(119, 144);
            this.bSalir.Name = "bSalir";
            this.bSalir.Size = new System.Drawing.Size(110, 24);
            this.bSalir.Text = "Salir";
            this.bSalir.Click += new System.EventHandler(this.bSalir_Click);
            // 
            // bBaremos
            // 
            this.bBaremos.Location = new System.Drawing.Point(3, 174);
            this.bBaremos.Name = "bBaremos";
            this.bBaremos.Size = new System.Drawing.Size(226, 24);
            this.bBaremos.Text = "Cargar baremos";
            this.bBaremos.Click += new System.EventHandler(this.bBaremos_Click);
            // 
            // lCifras
            // 
            this.lCifras.Location = new System.Drawing.Point(3, 204);
            this.lCifras.Name = "lCifras";
            this.lCifras.Size = new System.Drawing.Size(226, 48);
            // 
            // tabOpciones
            // 
            this.tabOpciones.Controls.Add(this.chkPedirFirma);
            this.tabOpciones.Controls.Add(this.chkReducirDibujos);
            this.tabOpciones.Controls.Add(this.label5);
            this.tabOpciones.Controls.Add(this.nudPartesEnvio);
            this.tabOpciones.Controls.Add(this.label6);
            this.tabOpciones.Controls.Add(this.nudDias);
            this.tabOpciones.Controls.Add(this.label7);
            this.tabOpciones.Controls.Add(this.nudMinutos);
            this.tabOpciones.Controls.Add(this.bGuardarOpciones);
            this.tabOpciones.Controls.Add(this.bBorrarAntiguos);
            this.tabOpciones.Name = "tabOpciones";
            this.tabOpciones.Text = "Opciones";
            // 
            // chkPedirFirma
            // 
            this.chkPedirFirma.Location = new System.Drawing.Point(3, 3);
            this.chkPedirFirma.Name = "chkPedirFirma";
            this.chkPedirFirma.Size = new System.Drawing.Size(226, 20);
            this.chkPedirFirma.Text = "Pedir firma";
            // 
            // chkReducirDibujos
            // 
            this.chkReducirDibujos.Location = new System.Drawing.Point(3, 26);
            this.chkReducirDibujos.Name = "chkReducirDibujos";
            this.chkReducirDibujos.Size = new System.Drawing.Size(226, 20);
            this.chkReducirDibujos.Text = "Reducir dibujos";
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(3, 54);
            this.label5.Size = new System.Drawing.Size(150, 16);
            this.label5.Text = "Partes por envío:";
            // 
            // nudPartesEnvio
            // 
            this.nudPartesEnvio.Location = new System.Drawing.Point(159, 51);
            this.nudPartesEnvio.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.nudPartesEnvio.Name = "nudPartesEnvio";
            this.nudPartesEnvio.Size = new System.Drawing.Size(70, 21);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(3, 81);
            this.label6.Size = new System.Drawing.Size(150, 16);
            this.label6.Text = "Días que se guardan:";
            // 
            // nudDias
            // 
            this.nudDias.Location = new System.Drawing.Point(159, 78);
            this.nudDias.Maximum = new decimal(new int[] { 365, 0, 0, 0 });
            this.nudDias.Name = "nudDias";
            this.nudDias.Size = new System.Drawing.Size(70, 21);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(3, 108);
            this.label7.Size = new System.Drawing.Size(150, 16);
            this.label7.Text = "Sincronizar cada (min):";
            // 
            // nudMinutos
            // 
            this.nudMinutos.Location = new System.Drawing.Point(159, 105);
            this.nudMinutos.Maximum = new decimal(new int[] { 1440, 0, 0, 0 });
            this.nudMinutos.Name = "nudMinutos";
            this.nudMinutos.Size = new System.Drawing.Size(70, 21);
            // 
            // bGuardarOpciones
            // 
            this.bGuardarOpciones.Location = new System.Drawing.Point(3, 135);
            this.bGuardarOpciones.Name = "bGuardarOpciones";
            this.bGuardarOpciones.Size = new System.Drawing.Size(226, 24);
            this.bGuardarOpciones.Text = "Guardar opciones";
            this.bGuardarOpciones.Click += new System.EventHandler(this.bGuardarOpciones_Click);
            // 
            // bBorrarAntiguos
            // 
            this.bBorrarAntiguos.Location = new System.Drawing.Point(3, 165);
            this.bBorrarAntiguos.Name = "bBorrarAntiguos";
            this.bBorrarAntiguos.Size = new System.Drawing.Size(226, 24);
            this.bBorrarAntiguos.Text = "Borrar antiguos";
            this.bBorrarAntiguos.Click += new System.EventHandler(this.bBorrarAntiguos_Click);
            // 
            // panelProgreso
            // 
            this.panelProgreso.Controls.Add(this.lMensaje);
            this.panelProgreso.Controls.Add(this.barraProgreso);
            this.panelProgreso.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelProgreso.Name = "panelProgreso";
            this.panelProgreso.Size = new System.Drawing.Size(240, 40);
            this.panelProgreso.Visible = false;
            // 
            // lMensaje
            // 
            this.lMensaje.Dock = System.Windows.Forms.DockStyle.Top;
            this.lMensaje.Name = "lMensaje";
            this.lMensaje.Size = new System.Drawing.Size(240, 18);
            // 
            // barraProgreso
            // 
            this.barraProgreso.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barraProgreso.Name = "barraProgreso";
            this.barraProgreso.Size = new System.Drawing.Size(240, 20);
            // 
            // temporizador
            // 
            this.temporizador.Tick += new System.EventHandler(this.temporizador_Tick);
            // 
            // FormPrincipal
            // 
            this.ClientSize = new System.Drawing.Size(240, 320);
            this.Controls.Add(this.tabs);
            this.Controls.Add(this.panelProgreso);
            this.Name = "FormPrincipal";
            this.Load += new System.EventHandler(this.FormPrincipal_Load);
            this.tabs.ResumeLayout(false);
            this.tabPartes.ResumeLayout(false);
            this.tabConexion.ResumeLayout(false);
            this.tabOpciones.ResumeLayout(false);
            this.panelProgreso.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
