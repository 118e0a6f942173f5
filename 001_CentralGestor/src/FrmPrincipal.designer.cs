using CentralGestor.Workers;
namespace CentralGestor
{
    public partial class frmPrincipal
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
            this.components = new System.ComponentModel.Container();
            this.navLado = new DevExpress.XtraNavBar.NavBarControl();
            this.navCentral = new DevExpress.XtraNavBar.NavBarGroup();
            this.navInformacoes = new DevExpress.XtraNavBar.NavBarItem();
            this.navAcessoRemoto = new DevExpress.XtraNavBar.NavBarItem();
            this.navBackup = new DevExpress.XtraNavBar.NavBarItem();
            this.navSincronizacao = new DevExpress.XtraNavBar.NavBarItem();
            this.navExportacaoFiscais = new DevExpress.XtraNavBar.NavBarItem();
            this.tabMdi = new DevExpress.XtraTabbedMdi.XtraTabbedMdiManager(this.components);
            this.workerAcessoRemoto = new System.ComponentModel.BackgroundWorker();
            this.memoLog = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.navLado)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMdi)).BeginInit();
            this.SuspendLayout();
            // 
            // navLado
            // 
            this.navLado.ActiveGroup = this.navCentral;
            this.navLado.Dock = System.Windows.Forms.DockStyle.Left;
            this.navLado.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navCentral});
            this.navLado.Items.AddRange(new DevExpress.XtraNavBar.NavBarItem[] {
            this.navInformacoes,
            this.navAcessoRemoto,
            this.navBackup,
            this.navSincronizacao,
            this.navExportacaoFiscais});
            this.navLado.Location = new System.Drawing.Point(0, 0);
            this.navLado.Name = "navLado";
            this.navLado.OptionsNavPane.ExpandedWidth = 224;
            this.navLado.Size = new System.Drawing.Size(224, 569);
            this.navLado.TabIndex = 0;
            this.navLado.Text = "navBarControl1";
            this.navLado.View = new DevExpress.XtraNavBar.ViewInfo.StandardSkinExplorerBarViewInfoRegistrator("Metropolis");
            // 
            // navCentral
            // 
            this.navCentral.Caption = "Central";
            this.navCentral.Expanded = true;
            this.navCentral.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.SmallIconsText;
            this.navCentral.ItemLinks.AddRange(new DevExpress.XtraNavBar.NavBarItemLink[] {
            new DevExpress.XtraNavBar.NavBarItemLink(this.navInformacoes),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navAcessoRemoto),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navBackup),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navSincronizacao),
            new DevExpress.XtraNavBar.NavBarItemLink(this.navExportacaoFiscais)});
            this.navCentral.Name = "navCentral";
            // 
            // navInformacoes
            // 
            this.navInformacoes.Caption = "Informações";
            this.navInformacoes.LargeImage = global::CentralGestor.Properties.Resources.Info_32x32;
            this.navInformacoes.Name = "navInformacoes";
            this.navInformacoes.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navInformacoes_LinkClicked);
            // 
            // navAcessoRemoto
            // 
            this.navAcessoRemoto.Caption = "Info. remoto";
            this.navAcessoRemoto.LargeImage = global::CentralGestor.Properties.Resources.Rede_32x32;
            this.navAcessoRemoto.Name = "navAcessoRemoto";
            this.navAcessoRemoto.Visible = false;
            this.navAcessoRemoto.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navAcessoRemoto_LinkClicked);
            // 
            // navBackup
            // 
            this.navBackup.Caption = "Backup";
            this.navBackup.LargeImage = global::CentralGestor.Properties.Resources.Backup_32x32;
            this.navBackup.Name = "navBackup";
            this.navBackup.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navBackup_LinkClicked);
            // 
            // navSincronizacao
            // 
            this.navSincronizacao.Caption = "Sincronização (PDV)";
            this.navSincronizacao.LargeImage = global::CentralGestor.Properties.Resources.Sincronizacao_32x32;
            this.navSincronizacao.Name = "navSincronizacao";
            this.navSincronizacao.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navSincronizacao_LinkClicked);
            // 
            // navExportacaoFiscais
            // 
            this.navExportacaoFiscais.Caption = "Exp. arquivos fiscais";
            this.navExportacaoFiscais.LargeImage = global::CentralGestor.Properties.Resources.XML_32x32;
            this.navExportacaoFiscais.Name = "navExportacaoFiscais";
            this.navExportacaoFiscais.Visible = false;
            this.navExportacaoFiscais.LinkClicked += new DevExpress.XtraNavBar.NavBarLinkEventHandler(this.navExportacaoFiscais_LinkClicked);
            // 
            // tabMdi
            // 
            this.tabMdi.MdiParent = this;
            // 
            // workerAcessoRemoto
            // 
            this.workerAcessoRemoto.DoWork += new System.ComponentModel.DoWorkEventHandler(this.workerAcessoRemoto_DoWork);
            // 
            // memoLog
            // 
            this.memoLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.memoLog.Location = new System.Drawing.Point(224, 443);
            this.memoLog.Multiline = true;
            this.memoLog.Name = "memoLog";
            this.memoLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.memoLog.Size = new System.Drawing.Size(660, 126);
            this.memoLog.TabIndex = 1;
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(884, 569);
            this.Controls.Add(this.memoLog);
            this.Controls.Add(this.navLado);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IsMdiContainer = true;
            this.MaximizeBox = false;
            this.Name = "frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Painel - Gestor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmPrincipal_FormClosing);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navLado)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabMdi)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public static bool ForcarFechamento = false;
        private DevExpress.XtraNavBar.NavBarControl navLado;
        private DevExpress.XtraNavBar.NavBarGroup navCentral;
        private DevExpress.XtraNavBar.NavBarItem navInformacoes;
        private DevExpress.XtraTabbedMdi.XtraTabbedMdiManager tabMdi;
        private DevExpress.XtraNavBar.NavBarItem navAcessoRemoto;
        private System.ComponentModel.BackgroundWorker workerAcessoRemoto;
        private DevExpress.XtraNavBar.NavBarItem navBackup;
        private DevExpress.XtraNavBar.NavBarItem navSincronizacao;
        private System.Windows.Forms.TextBox memoLog;
        private DevExpress.XtraNavBar.NavBarItem navExportacaoFiscais;
    }
}
