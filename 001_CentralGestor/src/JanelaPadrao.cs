/*
 * Base form that gives derived child windows a logo banner docked at the top.
 */
using System.Windows.Forms;
namespace CentralGestor
{
    public partial class JanelaPadrao : DevExpress.XtraEditors.XtraForm
    {
        public JanelaPadrao()
        {
            InitializeComponent();
        }
    }
}
