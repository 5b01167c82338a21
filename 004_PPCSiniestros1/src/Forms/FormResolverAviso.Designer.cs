namespace PPCSiniestros1.Forms {
  partial class FormResolverAviso {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.PictureBox imagenfondo;
    private System.Windows.Forms.PictureBox bcamara;
    private System.Windows.Forms.PictureBox bdibujar2;
    private System.Windows.Forms.PictureBox bescribir;
    private System.Windows.Forms.PictureBox bdibujar;
    private System.Windows.Forms.PictureBox bfirmar;
    private System.Windows.Forms.PictureBox bcancelar;
    private System.Windows.Forms.PictureBox baceptar;
    private System.Windows.Forms.TextBox cresolucion;
    private System.Windows.Forms.Label label2;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Código generado por el Diseñador de Windows Forms

    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormResolverAviso));
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.imagenfondo = new System.Windows.Forms.PictureBox();
      this.bcamara = new System.Windows.Forms.PictureBox();
      this.bdibujar2 = new System.Windows.Forms.PictureBox();
      this.bescribir = new System.Windows.Forms.PictureBox();
      this.bdibujar = new System.Windows.Forms.PictureBox();
      this.bfirmar = new System.Windows.Forms.PictureBox();
      this.bcancelar = new System.Windows.Forms.PictureBox();
      this.baceptar = new System.Windows.Forms.PictureBox();
      this.cresolucion = new System.Windows.Forms.TextBox();
      this.label2 = new System.Windows.Forms.Label();
      this.SuspendLayout();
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
      // bcamara
      // 
      this.bcamara.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bcamara.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bcamara.Image = ((System.Drawing.Image)(resources.GetObject("bcamara.Image")));
      this.bcamara.Location = new System.Drawing.Point(169, 181);
      this.bcamara.Name = "bcamara";
      this.bcamara.Size = new System.Drawing.Size(60, 43);
      this.bcamara.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bcamara.Click += new System.EventHandler(this.bcamara_Click_1);
      // 
      // bdibujar2
      // 
      this.bdibujar2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bdibujar2.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bdibujar2.Image = ((System.Drawing.Image)(resources.GetObject("bdibujar2.Image")));
      this.bdibujar2.Location = new System.Drawing.Point(128, 178);
      this.bdibujar2.Name = "bdibujar2";
      this.bdibujar2.Size = new System.Drawing.Size(41, 46);
      this.bdibujar2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bdibujar2.Click += new System.EventHandler(this.bdibujar2_Click_1);
      // 
      // bescribir
      // 
      this.bescribir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bescribir.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bescribir.Image = ((System.Drawing.Image)(resources.GetObject("bescribir.Image")));
      this.bescribir.Location = new System.Drawing.Point(4, 178);
      this.bescribir.Name = "bescribir";
      this.bescribir.Size = new System.Drawing.Size(40, 46);
      this.bescribir.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bescribir.Click += new System.EventHandler(this.bescribir_Click_1);
      // 
      // bdibujar
      // 
      this.bdibujar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bdibujar.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bdibujar.Image = ((System.Drawing.Image)(resources.GetObject("bdibujar.Image")));
      this.bdibujar.Location = new System.Drawing.Point(84, 178);
      this.bdibujar.Name = "bdibujar";
      this.bdibujar.Size = new System.Drawing.Size(43, 46);
      this.bdibujar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bdibujar.Click += new System.EventHandler(this.bdibujar_Click_1);
      // 
      // bfirmar
      // 
      this.bfirmar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bfirmar.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bfirmar.Image = ((System.Drawing.Image)(resources.GetObject("bfirmar.Image")));
      this.bfirmar.Location = new System.Drawing.Point(45, 178);
      this.bfirmar.Name = "bfirmar";
      this.bfirmar.Size = new System.Drawing.Size(37, 46);
      this.bfirmar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bfirmar.Click += new System.EventHandler(this.bfirmar_Click_1);
      // 
      // bcancelar
      // 
      this.bcancelar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.bcancelar.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.bcancelar.Image = ((System.Drawing.Image)(resources.GetObject("bcancelar.Image")));
      this.bcancelar.Location = new System.Drawing.Point(190, 225);
      this.bcancelar.Name = "bcancelar";
      this.bcancelar.Size = new System.Drawing.Size(46, 42);
      this.bcancelar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.bcancelar.Click += new System.EventHandler(this.bcancelar_Click_1);
      // 
      // baceptar
      // 
      this.baceptar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.baceptar.BackColor = System.Drawing.Color.FromArgb(128, 128, 255);
      this.baceptar.Image = ((System.Drawing.Image)(resources.GetObject("baceptar.Image")));
      this.baceptar.Location = new System.Drawing.Point(147, 225);
      this.baceptar.Name = "baceptar";
      this.baceptar.Size = new System.Drawing.Size(42, 42);
      this.baceptar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.baceptar.Click += new System.EventHandler(this.baceptar_Click_1);
      // 
      // cresolucion
      // 
      this.cresolucion.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                  | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.cresolucion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
      this.cresolucion.Location = new System.Drawing.Point(3, 26);
      this.cresolucion.Multiline = true;
      this.cresolucion.Name = "cresolucion";
      this.cresolucion.ReadOnly = true;
      this.cresolucion.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.cresolucion.Size = new System.Drawing.Size(234, 146);
      this.cresolucion.TabIndex = 46;
      // 
      // label2
      // 
      this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                  | System.Windows.Forms.AnchorStyles.Right)));
      this.label2.BackColor = System.Drawing.Color.SteelBlue;
      this.label2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
      this.label2.ForeColor = System.Drawing.Color.White;
      this.label2.Location = new System.Drawing.Point(2, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(234, 23);
      this.label2.Text = "Resumen de la intervención";
      this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      this.label2.Visible = false;
      // 
      // FormResolverAviso
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoScroll = true;
      this.ClientSize = new System.Drawing.Size(240, 268);
      this.ControlBox = false;
      this.Controls.Add(this.label2);
      this.Controls.Add(this.bcamara);
      this.Controls.Add(this.bdibujar2);
      this.Controls.Add(this.bescribir);
      this.Controls.Add(this.bdibujar);
      this.Controls.Add(this.bfirmar);
      this.Controls.Add(this.bcancelar);
      this.Controls.Add(this.baceptar);
      this.Controls.Add(this.cresolucion);
      this.Controls.Add(this.imagenfondo);
      // The menu is empty, and under Mono it takes the top of the client area, so it is not set.
      this.Name = "FormResolverAviso";
      this.Text = "FormResolverAviso";
      this.Load += new System.EventHandler(this.FormResolverAviso_Load);
      this.ResumeLayout(false);
    }

    #endregion
  }
}
