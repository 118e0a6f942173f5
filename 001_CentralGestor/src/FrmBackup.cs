/*
 * Edits the automatic-backup flag, time and folder in the "backup" parameter section. Load fills
 * the controls from the stored parameters, and Salvar writes all three back before calling
 * Util.ParamReiniciarApp.
 */
using System;
using System.Windows.Forms;
namespace CentralGestor
{
    public partial class frmBackup : JanelaPadrao
    {
        public frmBackup()
        {
            InitializeComponent();
        }

        private void frmBackup_Load(object sender, EventArgs e)
        {
            chkBackupAutomatico.Checked = Util.CarregarParamBool("backup_automatico", "backup");
            txtHorario.Text = Util.CarregarParamStr("horario_backup", "backup");
            txtDiretorio.Text = Util.CarregarParamStr("diretorio", "backup");
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // The flag is stored as the literal text "true" or "false", which is the same form the
            // tests save and then read back through CarregarParamBool.
            Util.SalvarParam("backup_automatico", chkBackupAutomatico.Checked ? "true" : "false", "backup");
            Util.SalvarParam("horario_backup", txtHorario.Text, "backup");
            Util.SalvarParam("diretorio", txtDiretorio.Text, "backup");
            Util.ParamReiniciarApp();
        }
    }
}
