/*
 * Keeps the application resident in the notification area and starts its background workers. The
 * constructor loads the first Configuracao row into AppInfo, creates the backup, sync and
 * fiscal-document workers, captures the command line, builds the tray icon and registers the
 * executable in the Windows Run key with "/silencioso". On Load that flag either hides the window
 * or opens the information child. Each worker then starts on its own thread, and its log lines
 * reach memoLog through AddMemo, which marshals them to the UI thread. Closing the window is
 * cancelled and turned into hiding, unless the static ForcarFechamento was set first by the tray
 * "Finalizar" item or by Util.ParamReiniciarApp.
 */
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CentralGestor.Workers;
using Gestor;
using Gestor.Modelos;
using NHibernate.Linq;
using System.Security.Principal;
using System.Threading;

namespace CentralGestor
{
    public partial class frmPrincipal : XtraForm
    {
        #region Propriedades

        /// <summary>
        /// Keeps the application reachable while the form is hidden; it is shown in the constructor
        /// and hidden again only on a forced close.
        /// </summary>
        private System.Windows.Forms.NotifyIcon trayIcon;
        private ContextMenu trayMenu;
        /// <summary>
        /// Filled in the constructor and started in Load, which casts each entry to Worker, so
        /// anything added here must derive from Worker.
        /// </summary>
        private List<IWorker> listaWorkers = new List<IWorker>();
        /// <summary>
        /// GetCommandLineArgs puts the program name first, so Load searches the whole array for the
        /// flag rather than a fixed position.
        /// </summary>
        private string[] parametros = new string[] { };
        /// <summary>
        /// Makes the explanatory close message appear only once per run; later close attempts hide
        /// the window silently.
        /// </summary>
        private bool alertaFechar = false;

        #endregion
        public frmPrincipal()
        {
            InitializeComponent();

			// Take(1) plus SingleOrDefault yields the first Configuracao row, or null on an empty
			// table; it is set before the workers are built and before UploadArquivo reads
			// CNPJ_CPF from it.
			AppInfo.Configuracao = SessionFactory.GetSession().QueryOver<Configuracao>().Take(1).SingleOrDefault();

            listaWorkers.Add(new BackupWorker());
            listaWorkers.Add(new SincronizacaoWorker());
            listaWorkers.Add(new DocFiscalWorker());

            parametros = Environment.GetCommandLineArgs();

            //Configura o icone da bandeja de notificação
            trayMenu = new ContextMenu();
            trayMenu.MenuItems.Add("Exibir", OnExibirItemClick);
            trayMenu.MenuItems.Add("Finalizar", OnFinalizarItemClick);
            trayIcon = new System.Windows.Forms.NotifyIcon();
            trayIcon.Text = "Central Gestor";
            // The tray icon is the executable's own associated icon.
            trayIcon.Icon = System.Drawing.Icon.ExtractAssociatedIcon(System.Reflection.Assembly.GetExecutingAssembly().Location);
            trayIcon.ContextMenu = trayMenu;
            trayIcon.Visible = true;

            // A double-click does the same as the "Exibir" menu item.
            this.trayIcon.DoubleClick += new EventHandler(TrayIcon_DoubleClick);
            // Runs on every start, before Load; SetValue overwrites the same value name, so the
            // Run key keeps a single entry.
            VerificarInicializacaoWindows();
        }
        void TrayIcon_DoubleClick(object sender, EventArgs e)
        {
            ExibirPainel();
        }

        /// <summary>
        /// Restores the window and its taskbar button, then opens or focuses the information child.
        /// </summary>
        void ExibirPainel()
        {
            this.Visible = true;
            this.ShowInTaskbar = true;
            AbrirJanela(typeof(frmInformacoes));
        }

        void OnExibirItemClick(object sender, EventArgs e)
        {
            ExibirPainel();
        }

        /// <summary>
        /// Forms are collected first because closing them while iterating Application.OpenForms
        /// would change the collection during the foreach.
        /// </summary>
        void EsconderPainel()
        {
            var janelas = new List<Form>();
            foreach (Form f in Application.OpenForms)
            {
                if (!(f is frmPrincipal))
                    janelas.Add(f);
            }

            foreach (var f in janelas)
                f.Close();

            this.Visible = false;
            this.ShowInTaskbar = false;
        }

        void OnFinalizarItemClick(object sender, EventArgs e)
        {
            // Only Yes ends the application; both No and Cancel leave it running.
            if (MessageBox.Show("Confirma finalização do aplicativo?", "Gestor", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Must be set before Exit so frmPrincipal_FormClosing lets the close through
                // instead of cancelling it.
                ForcarFechamento = true;
                Application.Exit();
            }
        }

        /// <summary>
        /// Abre a janela informada, da forma padrão.
        /// </summary>
        /// <param name="tipoJanela">Tipo da janela a ser criada</param>
        public void AbrirJanela(Type tipoJanela)
        {
            //Verifica se a janela já foi aberta antes
            foreach (Form f in Application.OpenForms)
            {
                // Exact type match, so a window of a subclass of tipoJanela does not count as
                // already open.
                if (f.GetType() == tipoJanela)
                {
                    f.Focus();
                    return;
                }
            }

            //Cria a janela a partir do tipo informado
            Form novaJanela = (Form)Activator.CreateInstance(tipoJanela);
            // As an MDI child, the window is shown by tabMdi as a tab inside this form; tipoJanela
            // needs a parameterless constructor for CreateInstance.
            novaJanela.MdiParent = this;
            novaJanela.Show();
        }

        private void frmPrincipal_Load(object sender, EventArgs e)
        {
            // Case-sensitive exact match on "/silencioso", the same flag
            // VerificarInicializacaoWindows writes, so a Windows logon start stays in the tray.
            if (parametros != null && parametros.Count() > 0 && Array.IndexOf(parametros, "/silencioso") >= 0)
            {
                this.Visible = false;
                this.ShowInTaskbar = false;
            }
            else
            {
                AbrirJanela(typeof(frmInformacoes));
            }
            foreach (Worker w in listaWorkers)
            {
                // IniciarWorker runs on this new thread, so OnLog fires off the UI thread.
                Thread thr = new Thread(w.IniciarWorker);
                // The handler is attached before Start so log lines raised as soon as the worker
                // begins are not lost.
                w.OnLog += Worker_OnLog;
                thr.Start();
            }
        }

        private void AddMemo(string txt)
        {
            // When called from a worker thread, it re-enters itself on the UI thread through
            // Invoke, which blocks the worker until the line is appended.
            if (memoLog.InvokeRequired)
            {
                MemoCallback d = new MemoCallback(AddMemo);
                memoLog.Invoke(d, new object[] { txt });
            }
            else
                memoLog.AppendText(DateTime.Now.ToString() + " - " + txt + "\n");
        }
        /// <summary>
        /// Matches AddMemo's signature so it can be passed to Invoke.
        /// </summary>
        private delegate void MemoCallback(string txt);

        private void Worker_OnLog(object sender, EventArgs e, string txtLog)
        {
            AddMemo(txtLog);
        }

        private void navInformacoes_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AbrirJanela(typeof(frmInformacoes));
        }

        private void navAcessoRemoto_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AbrirJanela(typeof(frmAcessoRemoto));
        }

        /// <summary>
        /// Runs on the BackgroundWorker's thread when workerAcessoRemoto is started, so
        /// AguardarConexao blocks that thread and not the UI.
        /// </summary>
        private void workerAcessoRemoto_DoWork(object sender, DoWorkEventArgs e)
        {
            ServidorRemotoWorker servidor = new ServidorRemotoWorker();
            servidor.AguardarConexao();
        }

        private void navBackup_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AbrirJanela(typeof(frmBackup));
        }

        private void navSincronizacao_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AbrirJanela(typeof(frmSincronizacaoPDV));
        }

        private void frmPrincipal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Set by Finalizar and Util.ParamReiniciarApp so the form can close; the tray icon is
            // hidden first so no stale icon stays in the notification area.
            if (ForcarFechamento)
            {
                trayIcon.Visible = false;
                return;
            }

            if (!alertaFechar)
            {
                MessageBox.Show("Atenção: o Central Gestor é necessário para a sincronização dos dados entre o PDV e Gestor, backup automático entre outras opções, fechar o aplicativo poderá prejudicar o funcionamento de algumas funcionalidades. O aplicativo será apenas minimizado para a bandeja do sistema, caso precise realmente finalizar o aplicativo, clique com o 'botão direito' em cima do ícone na bandeja do sistema e utilize a opção 'Sair'", "Gestor", MessageBoxButtons.OK, MessageBoxIcon.Information);
                alertaFechar = true;
            }
                

            //Cancela o fechamento
            e.Cancel = true;

            // After the close is cancelled, this hides the window and closes the child windows, so
            // the X button acts as "minimize to tray".
            EsconderPainel();
        }

        private void VerificarInicializacaoWindows()
        {
            try
            {
                // Opened writable because SetValue needs write access to the HKLM Run key.
                var chave = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);
                chave.SetValue("CentralGestor", Application.ExecutablePath + " /silencioso");
                chave.Close();
                AddMemo("Adicionado aplicativo na inicialização do Windows");
            }
            catch (Exception ex)
            {
                // Only an access-denied failure is logged; any other exception is swallowed with
                // no message.
                if (ex is UnauthorizedAccessException)
                    AddMemo("Erro ao adicionar aplicativo na inicialização do Windows, tente novamente com usuário Administrador.");
            }
        }

        private void navExportacaoFiscais_LinkClicked(object sender, DevExpress.XtraNavBar.NavBarLinkEventArgs e)
        {
            AbrirJanela(typeof(frmExportacaoArquivosFiscais));
        }
    }
}
