/*
 * Shows the configured company's CNPJ/CPF and the computer code derived from it, or a notice when
 * AppInfo.Configuracao is null.
 */
using System;
using Gestor;

namespace CentralGestor
{
    public partial class frmInformacoes : JanelaPadrao
    {
        public frmInformacoes()
        {
            InitializeComponent();
        }

        private void frmInformacoes_Load(object sender, EventArgs e)
        {
            // Configuracao fica nula quando a tabela do Gestor não tem nenhuma empresa.
            if (AppInfo.Configuracao == null)
            {
                lblEmpresa.Text = "Nenhuma empresa configurada no Gestor.";
                lblCodigoComputador.Text = "";
                return;
            }

            lblEmpresa.Text = "CNPJ/CPF da empresa: " + AppInfo.Configuracao.CNPJ_CPF;
            // Util computes the computer code from the company's CNPJ/CPF on every load. The form
            // does not keep it.
            lblCodigoComputador.Text = "Código deste computador: " + Util.RetornarCodigoComputador(AppInfo.Configuracao.CNPJ_CPF);
        }
    }
}
