using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The program's start: both designers in one process, the JALLAZO window as the main window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The skin assembly is registered as AppCfg.InitCustomSkins does, when it ships beside the exe.
            if (File.Exists(Path.Combine(Application.StartupPath, "Default.dll")))
                AppCfg.InitCustomSkins();
            // The JALLAZO window closes the splash when it is first shown.
            SplashScreenManager.ShowForm(typeof(IXRATOR.FormSplash));

            // Factory mode comes from the start option "--factory"; it only shows the factory test screens.
            AppSettings.IsFactoryMode = Array.IndexOf(args, "--factory") >= 0;
            IXRATOR.AppSettings.IsFactoryMode = AppSettings.IsFactoryMode;
            // The upgrade library's discovery goes where "--broadcast <address>" points it (start.sh: 127.0.0.1).
            int broadcast = Array.IndexOf(args, "--broadcast");
            if (broadcast >= 0 && broadcast + 1 < args.Length)
                RENRITIA.Upgrade.JALLAZO.Properties.Settings.Default.BroadcastAddress = args[broadcast + 1];
            CCompatible.ReadCompatibleList();
            IXRATOR.CCompatible.ReadCompatibleList();

            DesignerSwitcher switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            Global.DanteConfigurator = new Dante.DanteConfigurator();
            FormMain jallazo = new FormMain();
            IXRATOR.FormMain galrelor = new IXRATOR.FormMain();
            switcher.Add(DesignerType.JALLAZO, jallazo);
            switcher.Add(DesignerType.GALRELOR, galrelor);
            Application.Run(jallazo);
        }
    }
}
