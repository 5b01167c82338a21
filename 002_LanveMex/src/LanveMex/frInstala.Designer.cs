namespace LanveMex
{
    partial class frInstala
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
            this.lProducto = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lbDependencias = new System.Windows.Forms.ListBox();
            this.btInstalar = new System.Windows.Forms.Button();
            this.btCancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lProducto
            // 
            this.lProducto.Location = new System.Drawing.Point(12, 9);
            this.lProducto.Name = "lProducto";
            this.lProducto.Size = new System.Drawing.Size(360, 23);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 18);
            this.label1.Text = "Depende de:";
            // 
            // lbDependencias
            // 
            this.lbDependencias.Location = new System.Drawing.Point(12, 57);
            this.lbDependencias.Name = "lbDependencias";
            this.lbDependencias.Size = new System.Drawing.Size(360, 95);
            // 
            // btInstalar
            // 
            this.btInstalar.Location = new System.Drawing.Point(216, 162);
            this.btInstalar.Name = "btInstalar";
            this.btInstalar.Size = new System.Drawing.Size(75, 23);
            this.btInstalar.Text = "Instalar";
            this.btInstalar.UseVisualStyleBackColor = true;
            this.btInstalar.Click += new System.EventHandler(this.btInstalar_Click);
            // 
            // btCancelar
            // 
            this.btCancelar.Location = new System.Drawing.Point(297, 162);
            this.btCancelar.Name = "btCancelar";
            this.btCancelar.Size = new System.Drawing.Size(75, 23);
            this.btCancelar.Text = "Cancelar";
            this.btCancelar.UseVisualStyleBackColor = true;
            this.btCancelar.Click += new System.EventHandler(this.btCancelar_Click);
            // 
            // frInstala
            // 
            this.ClientSize = new System.Drawing.Size(384, 197);
            this.Controls.Add(this.lProducto);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbDependencias);
            this.Controls.Add(this.btInstalar);
            this.Controls.Add(this.btCancelar);
            this.Name = "frInstala";
            this.Text = "Instalar";
            this.Load += new System.EventHandler(this.frInstala_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label lProducto;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox lbDependencias;
        private System.Windows.Forms.Button btInstalar;
        private System.Windows.Forms.Button btCancelar;
    }
}
