/*
 * Modal dialog that edits a photo's comment and whom it shows. In the combo, index 0 is the
 * insured and index i+1 is perjudicados[i]. Load turns the photo's Perjudicado ID into that index,
 * and Aceptar turns the selection back and writes straight into the SerFoto. Cancelar closes
 * without touching it.
 */
using System;
using System.Windows.Forms;
using PPCSiniestros1.InterfazSiniestros;

namespace PPCSiniestros1.Forms
{
    /// <summary>
    /// Comentario de una foto y a quién muestra: al asegurado o a uno de los perjudicados.
    /// </summary>
    public class FormComentarioFoto : Form
    {
        private Label label1;
        private TextBox tbComentario;
        private Label label2;
        private ComboBox cbCliente;
        private Button baceptar;
        private Button bcancelar;
        private SerFoto foto;
        private SerPerjudicado[] perjudicados;

        private FormComentarioFoto()
        {
            InitializeComponent();
        }

        public static void Mostrar(SerFoto f, SerPerjudicado[] p)
        {
            // A null list becomes an empty array, so Load and Aceptar can loop and index without
            // checks.
            using (var form = new FormComentarioFoto { foto = f, perjudicados = p ?? new SerPerjudicado[0] })
                form.ShowDialog();
        }

        private void FormComentarioFoto_Load(object sender, EventArgs e)
        {
            Text = Core.Variables.Titulo;
            tbComentario.Text = foto.Comentario;
            cbCliente.Items.Add("Asegurado");
            foreach (SerPerjudicado per in perjudicados)
                cbCliente.Items.Add(per.Nombre);
            cbCliente.SelectedIndex = 0;
            if (foto.Tipo == SerTipoCliente.Perjudicado)
                cbCliente.SelectedIndex = Array.FindIndex(perjudicados, per => per.ID == foto.Perjudicado) + 1;
        }

        private void baceptar_Click(object sender, EventArgs e)
        {
            foto.Comentario = tbComentario.Text;
            // Index 0 means the insured, so Perjudicado is reset to 0 in the other branch.
            if (cbCliente.SelectedIndex > 0)
            {
                foto.Tipo = SerTipoCliente.Perjudicado;
                foto.Perjudicado = perjudicados[cbCliente.SelectedIndex - 1].ID;
            }
            else
            {
                foto.Tipo = SerTipoCliente.Asegurado;
                foto.Perjudicado = 0;
            }
            Close();
        }

        private void bcancelar_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.tbComentario = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbCliente = new System.Windows.Forms.ComboBox();
            this.baceptar = new System.Windows.Forms.Button();
            this.bcancelar = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 5);
            this.label1.Size = new System.Drawing.Size(234, 16);
            this.label1.Text = "Comentario:";
            // 
            // tbComentario
            // 
            this.tbComentario.Location = new System.Drawing.Point(3, 24);
            this.tbComentario.Multiline = true;
            this.tbComentario.Name = "tbComentario";
            this.tbComentario.Size = new System.Drawing.Size(234, 80);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(3, 110);
            this.label2.Size = new System.Drawing.Size(234, 16);
            this.label2.Text = "Muestra a:";
            // 
            // cbCliente
            // 
            this.cbCliente.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCliente.Location = new System.Drawing.Point(3, 129);
            this.cbCliente.Name = "cbCliente";
            this.cbCliente.Size = new System.Drawing.Size(234, 22);
            // 
            // baceptar
            // 
            this.baceptar.Location = new System.Drawing.Point(3, 160);
            this.baceptar.Name = "baceptar";
            this.baceptar.Size = new System.Drawing.Size(110, 26);
            this.baceptar.Text = "Aceptar";
            this.baceptar.Click += new System.EventHandler(this.baceptar_Click);
            // 
            // bcancelar
            // 
            this.bcancelar.Location = new System.Drawing.Point(127, 160);
            this.bcancelar.Name = "bcancelar";
            this.bcancelar.Size = new System.Drawing.Size(110, 26);
            this.bcancelar.Text = "Cancelar";
            this.bcancelar.Click += new System.EventHandler(this.bcancelar_Click);
            // 
            // FormComentarioFoto
            // 
            this.ClientSize = new System.Drawing.Size(240, 194);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbComentario);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cbCliente);
            this.Controls.Add(this.baceptar);
            this.Controls.Add(this.bcancelar);
            this.Name = "FormComentarioFoto";
            this.Load += new System.EventHandler(this.FormComentarioFoto_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
