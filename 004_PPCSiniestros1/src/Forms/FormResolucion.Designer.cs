namespace PPCSiniestros1.Forms
{
    partial class FormResolucion
    {
        private System.Windows.Forms.MainMenu mainMenu1;
        private System.Windows.Forms.Panel calculadora;
        private System.Windows.Forms.Button bunidad;
        private System.Windows.Forms.ComboBox unidad;
        private System.Windows.Forms.Button bborrar;
        private System.Windows.Forms.Button cancelar;
        private System.Windows.Forms.Button aceptar;
        private System.Windows.Forms.TextBox dato;
        private System.Windows.Forms.Button bdiv;
        private System.Windows.Forms.Button bmas;
        private System.Windows.Forms.Button bmenos;
        private System.Windows.Forms.Button b9;
        private System.Windows.Forms.Button b6;
        private System.Windows.Forms.Button b5;
        private System.Windows.Forms.Button b8;
        private System.Windows.Forms.Button b4;
        private System.Windows.Forms.Button b1;
        private System.Windows.Forms.Button b2;
        private System.Windows.Forms.Button b3;
        private System.Windows.Forms.Button b0;
        private System.Windows.Forms.Button bp;
        private System.Windows.Forms.Button bx;
        private System.Windows.Forms.Button b7;
        private System.Windows.Forms.ComboBox cgremio;
        private System.Windows.Forms.ComboBox clugar;
        private System.Windows.Forms.Button bmedidas;
        private System.Windows.Forms.ComboBox cmaterial;
        private System.Windows.Forms.PictureBox blimpiar;
        private System.Windows.Forms.MainMenu mainMenu2;
        private System.Windows.Forms.ComboBox crespuesta;
        private System.Windows.Forms.PictureBox banadir;
        private System.Windows.Forms.PictureBox bcancelar;
        private System.Windows.Forms.ComboBox cvisita;
        private System.Windows.Forms.TextBox cresolucion;
        private System.Windows.Forms.PictureBox baceptar;
        private System.Windows.Forms.TextBox cunidades;
        private System.Windows.Forms.PictureBox imagenfondo;
        private System.Windows.Forms.ComboBox cbTipoVivienda;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PPCSiniestros1.Forms.FormResolucion));
            this.mainMenu1 = new System.Windows.Forms.MainMenu();
            this.calculadora = new System.Windows.Forms.Panel();
            this.bunidad = new System.Windows.Forms.Button();
            this.unidad = new System.Windows.Forms.ComboBox();
            this.bborrar = new System.Windows.Forms.Button();
            this.cancelar = new System.Windows.Forms.Button();
            this.aceptar = new System.Windows.Forms.Button();
            this.dato = new System.Windows.Forms.TextBox();
            this.bdiv = new System.Windows.Forms.Button();
            this.bmas = new System.Windows.Forms.Button();
            this.bmenos = new System.Windows.Forms.Button();
            this.b9 = new System.Windows.Forms.Button();
            this.b6 = new System.Windows.Forms.Button();
            this.b5 = new System.Windows.Forms.Button();
            this.b8 = new System.Windows.Forms.Button();
            this.b4 = new System.Windows.Forms.Button();
            this.b1 = new System.Windows.Forms.Button();
            this.b2 = new System.Windows.Forms.Button();
            this.b3 = new System.Windows.Forms.Button();
            this.b0 = new System.Windows.Forms.Button();
            this.bp = new System.Windows.Forms.Button();
            this.bx = new System.Windows.Forms.Button();
            this.b7 = new System.Windows.Forms.Button();
            this.cgremio = new System.Windows.Forms.ComboBox();
            this.clugar = new System.Windows.Forms.ComboBox();
            this.bmedidas = new System.Windows.Forms.Button();
            this.cmaterial = new System.Windows.Forms.ComboBox();
            this.blimpiar = new System.Windows.Forms.PictureBox();
            this.mainMenu2 = new System.Windows.Forms.MainMenu();
            this.crespuesta = new System.Windows.Forms.ComboBox();
            this.banadir = new System.Windows.Forms.PictureBox();
            this.bcancelar = new System.Windows.Forms.PictureBox();
            this.cvisita = new System.Windows.Forms.ComboBox();
            this.cresolucion = new System.Windows.Forms.TextBox();
            this.baceptar = new System.Windows.Forms.PictureBox();
            this.cunidades = new System.Windows.Forms.TextBox();
            this.imagenfondo = new System.Windows.Forms.PictureBox();
            this.cbTipoVivienda = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.calculadora.SuspendLayout();

            this.SuspendLayout();


            // 
            // calculadora
            // 
            this.calculadora.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.calculadora.BackColor = System.Drawing.Color.Gray;
            this.calculadora.Controls.Add(this.bunidad);
            this.calculadora.Controls.Add(this.unidad);
            this.calculadora.Controls.Add(this.bborrar);
            this.calculadora.Controls.Add(this.cancelar);
            this.calculadora.Controls.Add(this.aceptar);
            this.calculadora.Controls.Add(this.dato);
            this.calculadora.Controls.Add(this.bdiv);
            this.calculadora.Controls.Add(this.bmas);
            this.calculadora.Controls.Add(this.bmenos);
            this.calculadora.Controls.Add(this.b9);
            this.calculadora.Controls.Add(this.b6);
            this.calculadora.Controls.Add(this.b5);
            this.calculadora.Controls.Add(this.b8);
            this.calculadora.Controls.Add(this.b4);
            this.calculadora.Controls.Add(this.b1);
            this.calculadora.Controls.Add(this.b2);
            this.calculadora.Controls.Add(this.b3);
            this.calculadora.Controls.Add(this.b0);
            this.calculadora.Controls.Add(this.bp);
            this.calculadora.Controls.Add(this.bx);
            this.calculadora.Controls.Add(this.b7);
            this.calculadora.Location = new System.Drawing.Point(5, 140);
            this.calculadora.Name = "calculadora";
            this.calculadora.Size = new System.Drawing.Size(231, 112);
            // 
            // bunidad
            // 
            this.bunidad.BackColor = System.Drawing.Color.CornflowerBlue;
            this.bunidad.Location = new System.Drawing.Point(152, 25);
            this.bunidad.Name = "bunidad";
            this.bunidad.Size = new System.Drawing.Size(75, 20);
            this.bunidad.TabIndex = 64;
            this.bunidad.Text = "Añadir ud.";
            this.bunidad.Click += new System.EventHandler(this.bunidad_Click);
            // 
            // unidad
            // 
            this.unidad.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular);
            this.unidad.Items.Add("uds");
            this.unidad.Items.Add("mms");
            this.unidad.Items.Add("cms");
            this.unidad.Items.Add("mts");
            this.unidad.Items.Add("m2");
            this.unidad.Items.Add("m3");
            this.unidad.Items.Add("mls");
            this.unidad.Items.Add("lts");
            this.unidad.Items.Add("kgs");
            this.unidad.Items.Add("horas");
            this.unidad.Items.Add("mins");
            this.unidad.Location = new System.Drawing.Point(152, 5);
            this.unidad.Name = "unidad";
            this.unidad.Size = new System.Drawing.Size(75, 20);
            this.unidad.TabIndex = 63;
            // 
            // bborrar
            // 
            this.bborrar.BackColor = System.Drawing.Color.IndianRed;
            this.bborrar.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bborrar.Location = new System.Drawing.Point(96, 4);
            this.bborrar.Name = "bborrar";
            this.bborrar.Size = new System.Drawing.Size(30, 20);
            this.bborrar.TabIndex = 18;
            this.bborrar.Text = "<--";
            this.bborrar.Click += new System.EventHandler(this.bborrar_Click);
            // 
            // cancelar
            // 
            this.cancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.cancelar.Location = new System.Drawing.Point(167, 73);
            this.cancelar.Name = "cancelar";
            this.cancelar.Size = new System.Drawing.Size(60, 20);
            this.cancelar.TabIndex = 17;
            this.cancelar.Text = "Cancelar";
            this.cancelar.Click += new System.EventHandler(this.cancelar_Click);
            // 
            // aceptar
            // 
            this.aceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(255)))), ((int)(((byte)(128)))));
            this.aceptar.Location = new System.Drawing.Point(106, 73);
            this.aceptar.Name = "aceptar";
            this.aceptar.Size = new System.Drawing.Size(60, 20);
            this.aceptar.TabIndex = 16;
            this.aceptar.Text = "Aceptar";
            this.aceptar.Click += new System.EventHandler(this.aceptar_Click);
            // 
            // dato
            // 
            this.dato.Location = new System.Drawing.Point(106, 50);
            this.dato.Name = "dato";
            this.dato.ReadOnly = true;
            this.dato.Size = new System.Drawing.Size(121, 21);
            this.dato.TabIndex = 15;
            // 
            // bdiv
            // 
            this.bdiv.BackColor = System.Drawing.Color.YellowGreen;
            this.bdiv.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bdiv.Location = new System.Drawing.Point(73, 73);
            this.bdiv.Name = "bdiv";
            this.bdiv.Size = new System.Drawing.Size(20, 20);
            this.bdiv.TabIndex = 14;
            this.bdiv.Text = "/";
            this.bdiv.Click += new System.EventHandler(this.bdiv_Click);
            // 
            // bmas
            // 
            this.bmas.BackColor = System.Drawing.Color.YellowGreen;
            this.bmas.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bmas.Location = new System.Drawing.Point(73, 4);
            this.bmas.Name = "bmas";
            this.bmas.Size = new System.Drawing.Size(20, 20);
            this.bmas.TabIndex = 13;
            this.bmas.Text = "+";
            this.bmas.Click += new System.EventHandler(this.bmas_Click);
            // 
            // bmenos
            // 
            this.bmenos.BackColor = System.Drawing.Color.YellowGreen;
            this.bmenos.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bmenos.Location = new System.Drawing.Point(73, 27);
            this.bmenos.Name = "bmenos";
            this.bmenos.Size = new System.Drawing.Size(20, 20);
            this.bmenos.TabIndex = 12;
            this.bmenos.Text = "-";
            this.bmenos.Click += new System.EventHandler(this.bmenos_Click);
            // 
            // b9
            // 
            this.b9.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b9.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b9.Location = new System.Drawing.Point(50, 4);
            this.b9.Name = "b9";
            this.b9.Size = new System.Drawing.Size(20, 20);
            this.b9.TabIndex = 11;
            this.b9.Text = "9";
            this.b9.Click += new System.EventHandler(this.b9_Click);
            // 
            // b6
            // 
            this.b6.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b6.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b6.Location = new System.Drawing.Point(50, 27);
            this.b6.Name = "b6";
            this.b6.Size = new System.Drawing.Size(20, 20);
            this.b6.TabIndex = 10;
            this.b6.Text = "6";
            this.b6.Click += new System.EventHandler(this.b6_Click);
            // 
            // b5
            // 
            this.b5.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b5.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b5.Location = new System.Drawing.Point(27, 27);
            this.b5.Name = "b5";
            this.b5.Size = new System.Drawing.Size(20, 20);
            this.b5.TabIndex = 9;
            this.b5.Text = "5";
            this.b5.Click += new System.EventHandler(this.b5_Click);
            // 
            // b8
            // 
            this.b8.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b8.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b8.Location = new System.Drawing.Point(27, 4);
            this.b8.Name = "b8";
            this.b8.Size = new System.Drawing.Size(20, 20);
            this.b8.TabIndex = 8;
            this.b8.Text = "8";
            this.b8.Click += new System.EventHandler(this.b8_Click);
            // 
            // b4
            // 
            this.b4.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b4.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b4.Location = new System.Drawing.Point(4, 27);
            this.b4.Name = "b4";
            this.b4.Size = new System.Drawing.Size(20, 20);
            this.b4.TabIndex = 7;
            this.b4.Text = "4";
            this.b4.Click += new System.EventHandler(this.b4_Click);
            // 
            // b1
            // 
            this.b1.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b1.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b1.Location = new System.Drawing.Point(4, 50);
            this.b1.Name = "b1";
            this.b1.Size = new System.Drawing.Size(20, 20);
            this.b1.TabIndex = 6;
            this.b1.Text = "1";
            this.b1.Click += new System.EventHandler(this.b1_Click);
            // 
            // b2
            // 
            this.b2.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b2.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b2.Location = new System.Drawing.Point(27, 50);
            this.b2.Name = "b2";
            this.b2.Size = new System.Drawing.Size(20, 20);
            this.b2.TabIndex = 5;
            this.b2.Text = "2";
            this.b2.Click += new System.EventHandler(this.b2_Click);
            // 
            // b3
            // 
            this.b3.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b3.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b3.Location = new System.Drawing.Point(50, 50);
            this.b3.Name = "b3";
            this.b3.Size = new System.Drawing.Size(20, 20);
            this.b3.TabIndex = 4;
            this.b3.Text = "3";
            this.b3.Click += new System.EventHandler(this.b3_Click);
            // 
            // b0
            // 
            this.b0.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b0.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b0.Location = new System.Drawing.Point(4, 73);
            this.b0.Name = "b0";
            this.b0.Size = new System.Drawing.Size(43, 20);
            this.b0.TabIndex = 3;
            this.b0.Text = "0";
            this.b0.Click += new System.EventHandler(this.b0_Click);
            // 
            // bp
            // 
            this.bp.BackColor = System.Drawing.Color.CornflowerBlue;
            this.bp.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bp.Location = new System.Drawing.Point(50, 73);
            this.bp.Name = "bp";
            this.bp.Size = new System.Drawing.Size(20, 20);
            this.bp.TabIndex = 2;
            this.bp.Text = ".";
            this.bp.Click += new System.EventHandler(this.bp_Click);
            // 
            // bx
            // 
            this.bx.BackColor = System.Drawing.Color.YellowGreen;
            this.bx.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.bx.Location = new System.Drawing.Point(73, 50);
            this.bx.Name = "bx";
            this.bx.Size = new System.Drawing.Size(20, 20);
            this.bx.TabIndex = 1;
            this.bx.Text = "x";
            this.bx.Click += new System.EventHandler(this.bx_Click);
            // 
            // b7
            // 
            this.b7.BackColor = System.Drawing.Color.CornflowerBlue;
            this.b7.Font = new System.Drawing.Font("Verdana", 10F, System.Drawing.FontStyle.Bold);
            this.b7.ForeColor = System.Drawing.Color.Black;
            this.b7.Location = new System.Drawing.Point(4, 4);
            this.b7.Name = "b7";
            this.b7.Size = new System.Drawing.Size(20, 20);
            this.b7.TabIndex = 0;
            this.b7.Text = "7";
            this.b7.Click += new System.EventHandler(this.b7_Click);
            // 
            // cgremio
            // 
            this.cgremio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cgremio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cgremio.Location = new System.Drawing.Point(57, 119);
            this.cgremio.Name = "cgremio";
            this.cgremio.Size = new System.Drawing.Size(110, 20);
            this.cgremio.TabIndex = 86;
            // 
            // clugar
            // 
            this.clugar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.clugar.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.clugar.Items.Add("Asegurado");
            this.clugar.Items.Add("Perjudicado");
            this.clugar.Location = new System.Drawing.Point(172, 119);
            this.clugar.Name = "clugar";
            this.clugar.Size = new System.Drawing.Size(64, 20);
            this.clugar.TabIndex = 87;
            // 
            // bmedidas
            // 
            this.bmedidas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bmedidas.Location = new System.Drawing.Point(6, 212);
            this.bmedidas.Name = "bmedidas";
            this.bmedidas.Size = new System.Drawing.Size(63, 20);
            this.bmedidas.TabIndex = 88;
            this.bmedidas.Text = "Medidas";
            this.bmedidas.Click += new System.EventHandler(this.bmedidas_Click);
            // 
            // cmaterial
            // 
            this.cmaterial.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmaterial.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular);
            this.cmaterial.Location = new System.Drawing.Point(3, 190);
            this.cmaterial.Name = "cmaterial";
            this.cmaterial.Size = new System.Drawing.Size(233, 19);
            this.cmaterial.TabIndex = 85;
            // 
            // blimpiar
            // 
            this.blimpiar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.blimpiar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.blimpiar.Image = ((System.Drawing.Image)(resources.GetObject("blimpiar.Image")));
            this.blimpiar.Location = new System.Drawing.Point(6, 232);
            this.blimpiar.Name = "blimpiar";
            this.blimpiar.Size = new System.Drawing.Size(66, 34);
            this.blimpiar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.blimpiar.Click += new System.EventHandler(this.blimpiar_Click);
            // 
            // crespuesta
            // 
            this.crespuesta.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.crespuesta.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular);
            this.crespuesta.Location = new System.Drawing.Point(3, 155);
            this.crespuesta.Name = "crespuesta";
            this.crespuesta.Size = new System.Drawing.Size(233, 19);
            this.crespuesta.TabIndex = 84;
            // 
            // banadir
            // 
            this.banadir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.banadir.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.banadir.Image = ((System.Drawing.Image)(resources.GetObject("banadir.Image")));
            this.banadir.Location = new System.Drawing.Point(73, 232);
            this.banadir.Name = "banadir";
            this.banadir.Size = new System.Drawing.Size(66, 34);
            this.banadir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.banadir.Click += new System.EventHandler(this.banadir_Click);
            // 
            // bcancelar
            // 
            this.bcancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.bcancelar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.bcancelar.Image = ((System.Drawing.Image)(resources.GetObject("bcancelar.Image")));
            this.bcancelar.Location = new System.Drawing.Point(188, 224);
            this.bcancelar.Name = "bcancelar";
            this.bcancelar.Size = new System.Drawing.Size(48, 43);
            this.bcancelar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.bcancelar.Click += new System.EventHandler(this.bcancelar_Click);
            // 
            // cvisita
            // 
            this.cvisita.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cvisita.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular);
            this.cvisita.Items.Add("");
            this.cvisita.Items.Add("Aviso no atendido");
            this.cvisita.Items.Add("Primera visita");
            this.cvisita.Items.Add("Aviso atendido");
            this.cvisita.Location = new System.Drawing.Point(68, 22);
            this.cvisita.Name = "cvisita";
            this.cvisita.Size = new System.Drawing.Size(104, 20);
            this.cvisita.TabIndex = 83;
            this.cvisita.SelectedIndexChanged += new System.EventHandler(this.cvisita_SelectedIndexChanged);
            // 
            // cresolucion
            // 
            this.cresolucion.Anchor = (System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.cresolucion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cresolucion.Location = new System.Drawing.Point(3, 60);
            this.cresolucion.Multiline = true;
            this.cresolucion.Name = "cresolucion";
            this.cresolucion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.cresolucion.Size = new System.Drawing.Size(233, 58);
            this.cresolucion.TabIndex = 82;
            // 
            // baceptar
            // 
            this.baceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.baceptar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.baceptar.Image = ((System.Drawing.Image)(resources.GetObject("baceptar.Image")));
            this.baceptar.Location = new System.Drawing.Point(144, 224);
            this.baceptar.Name = "baceptar";
            this.baceptar.Size = new System.Drawing.Size(43, 43);
            this.baceptar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.baceptar.Click += new System.EventHandler(this.baceptar_Click);
            // 
            // cunidades
            // 
            this.cunidades.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cunidades.Font = new System.Drawing.Font("Verdana", 7F, System.Drawing.FontStyle.Regular);
            this.cunidades.Location = new System.Drawing.Point(73, 213);
            this.cunidades.Name = "cunidades";
            this.cunidades.ReadOnly = true;
            this.cunidades.Size = new System.Drawing.Size(63, 18);
            this.cunidades.TabIndex = 90;
            // 
            // imagenfondo
            // 
            this.imagenfondo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imagenfondo.Image = ((System.Drawing.Image)(resources.GetObject("imagenfondo.Image")));
            this.imagenfondo.Location = new System.Drawing.Point(0, 0);
            this.imagenfondo.Name = "imagenfondo";
            this.imagenfondo.Size = new System.Drawing.Size(240, 268);
            this.imagenfondo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // cbTipoVivienda
            // 
            this.cbTipoVivienda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.cbTipoVivienda.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Regular);
            this.cbTipoVivienda.Items.Add("");
            this.cbTipoVivienda.Items.Add("Vivienda");
            this.cbTipoVivienda.Items.Add("Comunidad");
            this.cbTipoVivienda.Items.Add("Local");
            this.cbTipoVivienda.Location = new System.Drawing.Point(172, 22);
            this.cbTipoVivienda.Name = "cbTipoVivienda";
            this.cbTipoVivienda.Size = new System.Drawing.Size(64, 20);
            this.cbTipoVivienda.TabIndex = 94;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.BackColor = System.Drawing.Color.SteelBlue;
            this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(3, -2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(234, 23);
            this.label2.Text = "Resolución del aviso";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.label2.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(3, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(63, 16);
            this.label1.Text = "Tipo visita:";
            this.label1.Visible = false;
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SteelBlue;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(3, 41);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(63, 16);
            this.label3.Text = "Resolución:";
            this.label3.Visible = false;
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label4.BackColor = System.Drawing.Color.SteelBlue;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(3, 121);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 16);
            this.label4.Text = "Gremio:";
            this.label4.Visible = false;
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label5.BackColor = System.Drawing.Color.SteelBlue;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(3, 139);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 16);
            this.label5.Text = "Seleccionar respuesta:";
            this.label5.Visible = false;
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label6.BackColor = System.Drawing.Color.SteelBlue;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(3, 174);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(124, 16);
            this.label6.Text = "Seleccione material:";
            this.label6.Visible = false;
            // 
            // FormResolucion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.ControlBox = false;
            this.Controls.Add(this.calculadora);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbTipoVivienda);
            this.Controls.Add(this.bmedidas);
            this.Controls.Add(this.cmaterial);
            this.Controls.Add(this.blimpiar);
            this.Controls.Add(this.crespuesta);
            this.Controls.Add(this.banadir);
            this.Controls.Add(this.bcancelar);
            this.Controls.Add(this.cvisita);
            this.Controls.Add(this.cresolucion);
            this.Controls.Add(this.baceptar);
            this.Controls.Add(this.cunidades);
            this.Controls.Add(this.cgremio);
            this.Controls.Add(this.clugar);
            this.Controls.Add(this.imagenfondo);
            // The menu is empty, and under Mono it takes the top of the client area, so it is not set.
            this.Name = "FormResolucion";
            this.Text = "FormResolucion";
            this.Load += new System.EventHandler(this.FormResolucion_Load);
            this.calculadora.ResumeLayout(false);
            

            this.ResumeLayout(false);

        }

        #endregion
    }
}
