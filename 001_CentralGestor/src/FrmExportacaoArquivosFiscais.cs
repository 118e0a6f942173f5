/*
 * A window that only sets its title, inheriting everything else from JanelaPadrao.
 */
namespace CentralGestor
{
    public partial class frmExportacaoArquivosFiscais : JanelaPadrao
    {
        public frmExportacaoArquivosFiscais()
        {
            this.Text = "Exportação de arquivos fiscais";
        }
    }
}
