/*
 * Edits the PDV sync settings kept in the "sincronizacao_pdv" section of the INI file through
 * Util. Load fills the controls, and Save writes them back and offers a restart through
 * Util.ParamReiniciarApp.
 */
using System;
using System.Windows.Forms;
namespace CentralGestor
{
    public partial class frmSincronizacaoPDV : JanelaPadrao
    {
        public frmSincronizacaoPDV()
        {
            InitializeComponent();
        }

        private void frmSincronizacaoPDV_Load(object sender, EventArgs e)
        {
            // A missing or non-boolean value leaves the box unchecked.
            chkHabilitarSincronizacao.Checked = Util.CarregarParamBool("habilitar", "sincronizacao_pdv");
            txtIntervalo.Text = Util.CarregarParamStr("intervalo", "sincronizacao_pdv");
        }

        private void btnSalvar_Click(object sender, EventArgs e)
        {
            // Written in lower case, which bool.TryParse in CarregarParamBool reads back
            // correctly.
            Util.SalvarParam("habilitar", chkHabilitarSincronizacao.Checked ? "true" : "false", "sincronizacao_pdv");
            // The interval text is stored exactly as typed, with no numeric check here.
            Util.SalvarParam("intervalo", txtIntervalo.Text, "sincronizacao_pdv");
            Util.ParamReiniciarApp();
        }
    }
}
