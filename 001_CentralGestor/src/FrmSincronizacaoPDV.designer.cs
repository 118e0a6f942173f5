namespace CentralGestor
{
    partial class frmSincronizacaoPDV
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSincronizacaoPDV));
            this.chkHabilitarSincronizacao = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtIntervalo = new DevExpress.XtraEditors.TextEdit();
            this.btnSalvar = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label3 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chkHabilitarSincronizacao.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkHabilitarSincronizacao
            // 
            this.chkHabilitarSincronizacao.Location = new System.Drawing.Point(12, 84);
            this.chkHabilitarSincronizacao.Name = "chkHabilitarSincronizacao";
            this.chkHabilitarSincronizacao.Properties.Caption = "Habilitar sincronização de vendas";
            this.chkHabilitarSincronizacao.Size = new System.Drawing.Size(198, 19);
            this.chkHabilitarSincronizacao.TabIndex = 3;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "Intervalo (segundos):";
            // 
            // txtIntervalo
            // 
            this.txtIntervalo.Location = new System.Drawing.Point(12, 129);
            this.txtIntervalo.Name = "txtIntervalo";
            this.txtIntervalo.Size = new System.Drawing.Size(109, 20);
            this.txtIntervalo.TabIndex = 8;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Image = global::CentralGestor.Properties.Resources.Ok_32x32;
            this.btnSalvar.Location = new System.Drawing.Point(489, 338);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(99, 41);
            this.btnSalvar.TabIndex = 9;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Location = new System.Drawing.Point(12, 245);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(325, 134);
            this.groupControl1.TabIndex = 11;
            this.groupControl1.Text = "Ajuda";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(14, 30);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(273, 78);
            this.label3.TabIndex = 0;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // frmSincronizacaoPDV
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(600, 391);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.txtIntervalo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkHabilitarSincronizacao);
            this.Name = "frmSincronizacaoPDV";
            this.Text = "Sincronização de dados";
            this.Load += new System.EventHandler(this.frmSincronizacaoPDV_Load);
            this.Controls.SetChildIndex(this.chkHabilitarSincronizacao, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.txtIntervalo, 0);
            this.Controls.SetChildIndex(this.btnSalvar, 0);
            this.Controls.SetChildIndex(this.groupControl1, 0);
            ((System.ComponentModel.ISupportInitialize)(this.chkHabilitarSincronizacao.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtIntervalo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit chkHabilitarSincronizacao;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtIntervalo;
        private DevExpress.XtraEditors.SimpleButton btnSalvar;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label3;
    }
}
