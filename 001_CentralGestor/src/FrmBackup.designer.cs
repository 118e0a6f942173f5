namespace CentralGestor
{
    partial class frmBackup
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
            this.chkBackupAutomatico = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.txtHorario = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.txtDiretorio = new DevExpress.XtraEditors.TextEdit();
            this.btnSalvar = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.chkBackupAutomatico.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorario.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiretorio.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // chkBackupAutomatico
            // 
            this.chkBackupAutomatico.Location = new System.Drawing.Point(12, 84);
            this.chkBackupAutomatico.Name = "chkBackupAutomatico";
            this.chkBackupAutomatico.Properties.Caption = "Habilitar backup automático";
            this.chkBackupAutomatico.Size = new System.Drawing.Size(198, 19);
            this.chkBackupAutomatico.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 113);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Horário do backup (HH:mm):";
            // 
            // txtHorario
            // 
            this.txtHorario.Location = new System.Drawing.Point(12, 129);
            this.txtHorario.Name = "txtHorario";
            this.txtHorario.Size = new System.Drawing.Size(109, 20);
            this.txtHorario.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 159);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Diretório do backup:";
            // 
            // txtDiretorio
            // 
            this.txtDiretorio.Location = new System.Drawing.Point(12, 175);
            this.txtDiretorio.Name = "txtDiretorio";
            this.txtDiretorio.Size = new System.Drawing.Size(400, 20);
            this.txtDiretorio.TabIndex = 5;
            // 
            // btnSalvar
            // 
            this.btnSalvar.Image = global::CentralGestor.Properties.Resources.Ok_32x32;
            this.btnSalvar.Location = new System.Drawing.Point(489, 338);
            this.btnSalvar.Name = "btnSalvar";
            this.btnSalvar.Size = new System.Drawing.Size(99, 41);
            this.btnSalvar.TabIndex = 6;
            this.btnSalvar.Text = "Salvar";
            this.btnSalvar.Click += new System.EventHandler(this.btnSalvar_Click);
            // 
            // frmBackup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(600, 391);
            this.Controls.Add(this.btnSalvar);
            this.Controls.Add(this.txtDiretorio);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtHorario);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.chkBackupAutomatico);
            this.Name = "frmBackup";
            this.Text = "Backup";
            this.Load += new System.EventHandler(this.frmBackup_Load);
            ((System.ComponentModel.ISupportInitialize)(this.chkBackupAutomatico.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtHorario.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDiretorio.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private DevExpress.XtraEditors.CheckEdit chkBackupAutomatico;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit txtHorario;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit txtDiretorio;
        private DevExpress.XtraEditors.SimpleButton btnSalvar;
    }
}
