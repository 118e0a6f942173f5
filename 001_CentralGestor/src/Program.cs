/*
 * Application entry point that sets the global visual defaults before any form exists: visual
 * styles, DevExpress bonus skins, a Segoe UI 8 default font and the "Office 2013" skin. It then
 * runs frmPrincipal's message loop until Application.Exit or Restart ends it.
 */
using System;
using System.Windows.Forms;
using NHibernate;
using NHibernate.Linq;
using Gestor;
using Gestor.Modelos;
using DevExpress.XtraEditors;
using DevExpress.LookAndFeel;
using Microsoft.Win32;
using DevExpress.UserSkins;
using DevExpress.Utils;
using System.Drawing;

namespace CentralGestor
{
    static class Program
    {
        /// <summary>
        /// Ponto de entrada principal para o aplicativo.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            BonusSkins.Register();
            AppearanceObject.DefaultFont = new Font("Segoe UI", 8f);
            UserLookAndFeel.Default.SetSkinStyle("Office 2013");
            // frmPrincipal's constructor loads the configuration and registers startup, so those
            // happen before the loop starts.
            Application.Run(new frmPrincipal());
        }
    }
}
