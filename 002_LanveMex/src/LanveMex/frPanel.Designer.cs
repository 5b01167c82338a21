namespace LanveMex
{
    partial class frPanel
    {
        private System.ComponentModel.IContainer components = null;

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
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabInstalados = new System.Windows.Forms.TabPage();
            this.dgInstaladas = new System.Windows.Forms.DataGridView();
            this.codigoDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rutaDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsRepositorioLocal = new System.Windows.Forms.BindingSource(this.components);
            this.aplicaciones = new LanveMex.Librerias.Aplicaciones();
            this.botonAsistencia = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.botonSolicitaLicencia = new System.Windows.Forms.Button();
            this.botonActualizar = new System.Windows.Forms.Button();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.btInstalar = new System.Windows.Forms.Button();
            this.dgDisponibles = new System.Windows.Forms.DataGridView();
            this.codigoDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.nombreDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rutaDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.versionDataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bsRepositorioRemoto = new System.Windows.Forms.BindingSource(this.components);
            this.bsDisponibles_old = new System.Windows.Forms.BindingSource(this.components);
            this.bsInstalados_old = new System.Windows.Forms.BindingSource(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lEstado = new System.Windows.Forms.Label();
            this.button2 = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabInstalados.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgInstaladas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRepositorioLocal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aplicaciones)).BeginInit();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgDisponibles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRepositorioRemoto)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisponibles_old)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInstalados_old)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabInstalados);
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(12, 37);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(671, 302);
            this.tabControl1.TabIndex = 0;
            // 
            // tabInstalados
            // 
            this.tabInstalados.Controls.Add(this.dgInstaladas);
            this.tabInstalados.Controls.Add(this.botonAsistencia);
            this.tabInstalados.Controls.Add(this.button1);
            this.tabInstalados.Controls.Add(this.botonSolicitaLicencia);
            this.tabInstalados.Controls.Add(this.botonActualizar);
            this.tabInstalados.Location = new System.Drawing.Point(4, 22);
            this.tabInstalados.Name = "tabInstalados";
            this.tabInstalados.Padding = new System.Windows.Forms.Padding(3);
            this.tabInstalados.Size = new System.Drawing.Size(663, 276);
            this.tabInstalados.TabIndex = 0;
            this.tabInstalados.Text = "Productos instalados";
            this.tabInstalados.UseVisualStyleBackColor = true;
            // 
            // dgInstaladas
            // 
            this.dgInstaladas.AllowUserToAddRows = false;
            this.dgInstaladas.AllowUserToDeleteRows = false;
            this.dgInstaladas.AutoGenerateColumns = false;
            this.dgInstaladas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgInstaladas.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codigoDataGridViewTextBoxColumn,
            this.nombreDataGridViewTextBoxColumn,
            this.rutaDataGridViewTextBoxColumn,
            this.versionDataGridViewTextBoxColumn});
            this.dgInstaladas.DataSource = this.bsRepositorioLocal;
            this.dgInstaladas.Location = new System.Drawing.Point(6, 21);
            this.dgInstaladas.Name = "dgInstaladas";
            this.dgInstaladas.ReadOnly = true;
            this.dgInstaladas.Size = new System.Drawing.Size(524, 249);
            this.dgInstaladas.TabIndex = 5;
            // 
            // codigoDataGridViewTextBoxColumn
            // 
            this.codigoDataGridViewTextBoxColumn.DataPropertyName = "Codigo";
            this.codigoDataGridViewTextBoxColumn.HeaderText = "Codigo";
            this.codigoDataGridViewTextBoxColumn.Name = "codigoDataGridViewTextBoxColumn";
            this.codigoDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // nombreDataGridViewTextBoxColumn
            // 
            this.nombreDataGridViewTextBoxColumn.DataPropertyName = "Nombre";
            this.nombreDataGridViewTextBoxColumn.HeaderText = "Nombre";
            this.nombreDataGridViewTextBoxColumn.Name = "nombreDataGridViewTextBoxColumn";
            this.nombreDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // rutaDataGridViewTextBoxColumn
            // 
            this.rutaDataGridViewTextBoxColumn.DataPropertyName = "Ruta";
            this.rutaDataGridViewTextBoxColumn.HeaderText = "Ruta";
            this.rutaDataGridViewTextBoxColumn.Name = "rutaDataGridViewTextBoxColumn";
            this.rutaDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // versionDataGridViewTextBoxColumn
            // 
            this.versionDataGridViewTextBoxColumn.DataPropertyName = "Version";
            this.versionDataGridViewTextBoxColumn.HeaderText = "Version";
            this.versionDataGridViewTextBoxColumn.Name = "versionDataGridViewTextBoxColumn";
            this.versionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bsRepositorioLocal
            // 
            this.bsRepositorioLocal.DataMember = "Aplicacion";
            this.bsRepositorioLocal.DataSource = this.aplicaciones;
            // 
            // aplicaciones
            // 
            this.aplicaciones.DataSetName = "Aplicaciones";
            this.aplicaciones.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // botonAsistencia
            // 
            this.botonAsistencia.Location = new System.Drawing.Point(536, 162);
            this.botonAsistencia.Name = "botonAsistencia";
            this.botonAsistencia.Size = new System.Drawing.Size(109, 41);
            this.botonAsistencia.TabIndex = 4;
            this.botonAsistencia.Text = "Solicitar asistencia remota";
            this.botonAsistencia.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(536, 115);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(109, 41);
            this.button1.TabIndex = 3;
            this.button1.Text = "Buscar aplicaciones BELLATIX";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // botonSolicitaLicencia
            // 
            this.botonSolicitaLicencia.Location = new System.Drawing.Point(536, 68);
            this.botonSolicitaLicencia.Name = "botonSolicitaLicencia";
            this.botonSolicitaLicencia.Size = new System.Drawing.Size(109, 41);
            this.botonSolicitaLicencia.TabIndex = 2;
            this.botonSolicitaLicencia.Text = "Solicitar nueva licencia";
            this.botonSolicitaLicencia.UseVisualStyleBackColor = true;
            // 
            // botonActualizar
            // 
            this.botonActualizar.Location = new System.Drawing.Point(536, 21);
            this.botonActualizar.Name = "botonActualizar";
            this.botonActualizar.Size = new System.Drawing.Size(109, 41);
            this.botonActualizar.TabIndex = 1;
            this.botonActualizar.Text = "Actualizar";
            this.botonActualizar.UseVisualStyleBackColor = true;
            this.botonActualizar.Click += new System.EventHandler(this.botonActualizar_Click);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.btInstalar);
            this.tabPage1.Controls.Add(this.dgDisponibles);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(663, 276);
            this.tabPage1.TabIndex = 1;
            this.tabPage1.Text = "Productos disponibles";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // btInstalar
            // 
            this.btInstalar.Location = new System.Drawing.Point(536, 21);
            this.btInstalar.Name = "btInstalar";
            this.btInstalar.Size = new System.Drawing.Size(109, 41);
            this.btInstalar.TabIndex = 7;
            this.btInstalar.Text = "Instalar";
            this.btInstalar.UseVisualStyleBackColor = true;
            this.btInstalar.Click += new System.EventHandler(this.btInstalar_Click);
            // 
            // dgDisponibles
            // 
            this.dgDisponibles.AllowUserToAddRows = false;
            this.dgDisponibles.AllowUserToDeleteRows = false;
            this.dgDisponibles.AutoGenerateColumns = false;
            this.dgDisponibles.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgDisponibles.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.codigoDataGridViewTextBoxColumn1,
            this.nombreDataGridViewTextBoxColumn1,
            this.rutaDataGridViewTextBoxColumn1,
            this.versionDataGridViewTextBoxColumn1});
            this.dgDisponibles.DataSource = this.bsRepositorioRemoto;
            this.dgDisponibles.Location = new System.Drawing.Point(6, 21);
            this.dgDisponibles.Name = "dgDisponibles";
            this.dgDisponibles.ReadOnly = true;
            this.dgDisponibles.Size = new System.Drawing.Size(524, 249);
            this.dgDisponibles.TabIndex = 6;
            // 
            // codigoDataGridViewTextBoxColumn1
            // 
            this.codigoDataGridViewTextBoxColumn1.DataPropertyName = "Codigo";
            this.codigoDataGridViewTextBoxColumn1.HeaderText = "Codigo";
            this.codigoDataGridViewTextBoxColumn1.Name = "codigoDataGridViewTextBoxColumn1";
            this.codigoDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // nombreDataGridViewTextBoxColumn1
            // 
            this.nombreDataGridViewTextBoxColumn1.DataPropertyName = "Nombre";
            this.nombreDataGridViewTextBoxColumn1.HeaderText = "Nombre";
            this.nombreDataGridViewTextBoxColumn1.Name = "nombreDataGridViewTextBoxColumn1";
            this.nombreDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // rutaDataGridViewTextBoxColumn1
            // 
            this.rutaDataGridViewTextBoxColumn1.DataPropertyName = "Ruta";
            this.rutaDataGridViewTextBoxColumn1.HeaderText = "Ruta";
            this.rutaDataGridViewTextBoxColumn1.Name = "rutaDataGridViewTextBoxColumn1";
            this.rutaDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // versionDataGridViewTextBoxColumn1
            // 
            this.versionDataGridViewTextBoxColumn1.DataPropertyName = "Version";
            this.versionDataGridViewTextBoxColumn1.HeaderText = "Version";
            this.versionDataGridViewTextBoxColumn1.Name = "versionDataGridViewTextBoxColumn1";
            this.versionDataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // bsRepositorioRemoto
            // 
            this.bsRepositorioRemoto.DataMember = "Aplicacion";
            this.bsRepositorioRemoto.DataSource = this.aplicaciones;
            // 
            // bsDisponibles_old
            // 
            this.bsDisponibles_old.DataMember = "Aplicacion";
            this.bsDisponibles_old.DataSource = this.aplicaciones;
            // 
            // bsInstalados_old
            // 
            this.bsInstalados_old.DataMember = "Aplicacion";
            this.bsInstalados_old.DataSource = this.aplicaciones;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lEstado);
            this.groupBox1.Location = new System.Drawing.Point(16, 345);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(663, 45);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = " Estado: ";
            // 
            // lEstado
            // 
            this.lEstado.AutoSize = true;
            this.lEstado.Location = new System.Drawing.Point(6, 16);
            this.lEstado.Name = "lEstado";
            this.lEstado.Size = new System.Drawing.Size(45, 13);
            this.lEstado.TabIndex = 0;
            this.lEstado.Text = "Inactivo";
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(360, 14);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "button2";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // frPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(695, 402);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tabControl1);
            this.Name = "frPanel";
            this.Text = "Panel BELLATIX";
            this.Shown += new System.EventHandler(this.frPanel_Shown);
            this.Activated += new System.EventHandler(this.button2_Click);
            this.tabControl1.ResumeLayout(false);
            this.tabInstalados.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgInstaladas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRepositorioLocal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aplicaciones)).EndInit();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgDisponibles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsRepositorioRemoto)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsDisponibles_old)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bsInstalados_old)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabInstalados;
        private System.Windows.Forms.Button botonActualizar;
        private System.Windows.Forms.Button botonSolicitaLicencia;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button botonAsistencia;
        private System.Windows.Forms.DataGridView dgInstaladas;
        private LanveMex.Librerias.Aplicaciones aplicaciones;
        private System.Windows.Forms.BindingSource bsInstalados_old;
        private System.Windows.Forms.DataGridViewTextBoxColumn codigoDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombreDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rutaDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn versionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridView dgDisponibles;
        private System.Windows.Forms.DataGridViewTextBoxColumn codigoDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn nombreDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn rutaDataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn versionDataGridViewTextBoxColumn1;
        private System.Windows.Forms.BindingSource bsDisponibles_old;
        private System.Windows.Forms.Button btInstalar;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label lEstado;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.BindingSource bsRepositorioLocal;
        private System.Windows.Forms.BindingSource bsRepositorioRemoto;
    }
}
