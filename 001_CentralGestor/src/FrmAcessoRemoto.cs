/*
 * A window that only sets its title over JanelaPadrao.
 */
namespace CentralGestor
{
    public partial class frmAcessoRemoto : JanelaPadrao
    {
        public frmAcessoRemoto()
        {
            this.Text = "Acesso remoto";
        }
    }
}
