namespace CentralGestor
{
    partial class frmInformacoes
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEmpresa = new System.Windows.Forms.Label();
            this.lblCodigoComputador = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblEmpresa
            // 
            this.lblEmpresa.AutoSize = true;
            this.lblEmpresa.Location = new System.Drawing.Point(12, 96);
            this.lblEmpresa.Name = "lblEmpresa";
            this.lblEmpresa.Size = new System.Drawing.Size(120, 13);
            this.lblEmpresa.TabIndex = 1;
            // 
            // lblCodigoComputador
            // 
            this.lblCodigoComputador.AutoSize = true;
            this.lblCodigoComputador.Location = new System.Drawing.Point(12, 122);
            this.lblCodigoComputador.Name = "lblCodigoComputador";
            this.lblCodigoComputador.Size = new System.Drawing.Size(120, 13);
            this.lblCodigoComputador.TabIndex = 2;
            // 
            // frmInformacoes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(600, 391);
            this.Controls.Add(this.lblEmpresa);
            this.Controls.Add(this.lblCodigoComputador);
            this.Name = "frmInformacoes";
            this.Text = "Informações";
            this.Load += new System.EventHandler(this.frmInformacoes_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Label lblEmpresa;
        private System.Windows.Forms.Label lblCodigoComputador;
    }
}
