// Stand-in da barra de navegação DevExpress (XtraNavBar): mostra, por grupo, um botão para cada item
// visível (legenda e LargeImage) e dispara o LinkClicked do item ao clicar.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText }

    public delegate void NavBarLinkEventHandler(object sender, NavBarLinkEventArgs e);

    public class NavBarLinkEventArgs : EventArgs
    {
        public NavBarLinkEventArgs(NavBarItemLink link) { Link = link; }
        public NavBarItemLink Link { get; private set; }
    }

    public class NavBarItem
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public Image LargeImage { get; set; }
        public bool Visible { get; set; } = true;
        public event NavBarLinkEventHandler LinkClicked;

        internal void RaiseLinkClicked(NavBarItemLink link)
        {
            LinkClicked?.Invoke(this, new NavBarLinkEventArgs(link));
        }
    }

    public class NavBarItemLink
    {
        public NavBarItemLink(NavBarItem item) { Item = item; }
        public NavBarItem Item { get; private set; }
    }

    public class NavBarGroup
    {
        public string Caption { get; set; }
        public string Name { get; set; }
        public bool Expanded { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public List<NavBarItemLink> ItemLinks { get; } = new List<NavBarItemLink>();
    }

    public class OptionsNavPane
    {
        public int ExpandedWidth { get; set; }
    }

    public class NavBarControl : FlowLayoutPanel, ISupportInitialize
    {
        public NavBarControl()
        {
            FlowDirection = FlowDirection.TopDown;
            WrapContents = false;
            AutoScroll = true;
        }

        public NavBarGroup ActiveGroup { get; set; }
        public List<NavBarGroup> Groups { get; } = new List<NavBarGroup>();
        public List<NavBarItem> Items { get; } = new List<NavBarItem>();
        public OptionsNavPane OptionsNavPane { get; } = new OptionsNavPane();
        public object View { get; set; }

        public void BeginInit() { }

        /// <summary>
        /// In this stub the buttons are built only here, so changes to groups or items after
        /// EndInit are not shown, unlike DevExpress, which updates its drawing. Expanded,
        /// GroupStyle, ActiveGroup and OptionsNavPane are ignored, so every group appears open.
        /// </summary>
        public void EndInit()
        {
            Controls.Clear();
            foreach (NavBarGroup grupo in Groups)
            {
                Controls.Add(new Label { Text = grupo.Caption, Font = new Font(Font, FontStyle.Bold), Width = Width - 8 });
                foreach (NavBarItemLink link in grupo.ItemLinks)
                {
                    if (!link.Item.Visible)
                        continue;
                    var botao = new Button { Text = link.Item.Caption, Image = link.Item.LargeImage, TextImageRelation = TextImageRelation.ImageBeforeText, TextAlign = ContentAlignment.MiddleLeft, ImageAlign = ContentAlignment.MiddleLeft, FlatStyle = FlatStyle.Flat, Width = Width - 8, Height = 44, Name = link.Item.Name };
                    NavBarItemLink clicado = link;
                    botao.Click += (s, e) => clicado.Item.RaiseLinkClicked(clicado);
                    Controls.Add(botao);
                }
            }
        }
    }
}

namespace DevExpress.XtraNavBar.ViewInfo
{
    public class StandardSkinExplorerBarViewInfoRegistrator
    {
        /// <summary>
        /// The skin name is ignored here, and View stays a plain object, so no skin is ever
        /// applied.
        /// </summary>
        public StandardSkinExplorerBarViewInfoRegistrator(string skinName) { }
    }
}
