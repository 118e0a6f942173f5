// Stand-in da DevExpress (XtraEditors, LookAndFeel, UserSkins, Utils, XtraTabbedMdi): controles
// simples do System.Windows.Forms com os membros que a Central usa. Skins e aparência não mudam nada.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private bool carregado;

        // O Mono dispara Load de novo a cada vez que a janela é recriada (ShowInTaskbar); o WinForms, uma vez só.
        protected override void OnLoad(System.EventArgs e)
        {
            if (carregado)
                return;
            carregado = true;
            base.OnLoad(e);
        }
    }

    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit dono;
        internal RepositoryItemCheckEdit(CheckEdit dono) { this.dono = dono; }
        public string Caption { get { return dono.Text; } set { dono.Text = value; } }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }
        public RepositoryItemCheckEdit Properties { get; private set; }
    }

    public class TextEdit : TextBox
    {
        public RepositoryItem Properties { get; } = new RepositoryItem();
    }

    public class SimpleButton : Button
    {
        public SimpleButton() { TextImageRelation = TextImageRelation.ImageBeforeText; }
    }

    public class GroupControl : GroupBox, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.LookAndFeel
{
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public void SetSkinStyle(string skinName) { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.Utils
{
    public class AppearanceObject
    {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
    }
}

namespace DevExpress.XtraTabbedMdi
{
    public class XtraTabbedMdiManager : Component, ISupportInitialize
    {
        public XtraTabbedMdiManager(IContainer container) { container.Add(this); }
        /// <summary>
        /// Setting MdiParent here only stores the form. The DevExpress manager shows that form's
        /// MDI children as tabs, but this stub leaves them as ordinary MDI windows.
        /// </summary>
        public Form MdiParent { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
