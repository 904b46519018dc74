/*
 * Holds the color palette and application-wide settings. SkinCfg is a set of named colors with
 * defaults. AppCfg keeps one shared SkinCfg in Current, holds the skin name and registers the skin
 * assembly. It also moves the recent-files list and the COptions.Current flags to and from the
 * registry through CRegistryHelper. ReadRunCfg and both save methods catch every exception and
 * show it in an error box, while InitCustomSkins lets failures propagate. ReadRunCfg needs
 * FormMain.Instance in place, since it fills that form's recent-files list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using RENRITIA;
using System.Drawing;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.LookAndFeel;
using DevExpress.Skins;

namespace RENRITIA.JALLAZO
{
    public class SkinCfg
    {
        /// <summary>
        /// Three-argument FromArgb gives fully opaque colors. Each new SkinCfg starts from these
        /// values, and AppCfg.Current is the instance shared by the application.
        /// </summary>
        public Color Main_backcolor = Color.FromArgb(45, 45, 45);
        public Color Graph_backcolor = Color.FromArgb(74, 112, 133);
        public Color Graph_gridcolor = Color.FromArgb(124, 152, 167);
        public Color Graph_active_curvecolor = Color.FromArgb(255, 255, 0);
        public Color Graph_inactive_curvecolor = Color.FromArgb(200, 200, 200);
        public Color Graph_active_pointcolor = Color.FromArgb(255, 255, 0);
        public Color Graph_inactive_pointcolor = Color.FromArgb(255, 255, 255);
        public Color Graph_bordercolor = Color.FromArgb(66, 66, 66);
        public Color Graph_inner_bordercolor = Color.FromArgb(255, 255, 255);
        public Color Graph_scale_textcolor = Color.FromArgb(255, 255, 255);
        public Color Graph_scale_backcolor = Color.FromArgb(114, 114, 114);
        public Color Design_intersect_backcolor = Color.FromArgb(45, 45, 45);
        public Color Design_ruler_cursorcolor = Color.White;
        public Color Design_linkcolor = Color.White;
        public Color Design_nodecolor = Color.FromArgb(70, 70, 70);
        public Color Design_nodeForecolor = Color.FromArgb(111, 111, 111);
        public Color Design_nodeTextcolor = Color.White;
        public Color Design_editmode_backcolor = Color.FromArgb(52, 52, 52);
        public Color Design_editmode_gridcolor = Color.FromArgb(40, 40, 40);
        public Color Design_editmode_ruler_backcolor = Color.FromArgb(45, 45, 45);
        public Color Design_editmode_ruler_scalecolor = Color.White;
        public Color Design_editmode_ruler_textcolor = Color.White;
        public Color Design_runmode_backcolor = Color.FromArgb(100, 100, 135);
        public Color Design_runmode_gridcolor = Color.FromArgb(95, 95, 95);
        public Color Design_runmode_ruler_backcolor = Color.FromArgb(45, 45, 45);
        public Color Design_runmode_ruler_scalecolor = Color.FromArgb(150, 150, 150);
        public Color Design_runmode_ruler_textcolor = Color.FromArgb(150, 150, 150);
    }

    class AppCfg
    {
        static string _SkinName = "Default";
        public static string SkinName
        {
            get { return _SkinName; }
            set
            {
                // Both null and the empty string are stored as the empty string, so the getter
                // never returns null. The initial value is Default.
                if (value == null || value == "")
                {
                    _SkinName = "";
                }
                else
                {
                    _SkinName = value;
                }
            }
        }


        public static SkinCfg Current = new SkinCfg();

        public static void InitCustomSkins()
        {
            //注册Default
            string path = Application.StartupPath;
            // The skin file is expected next to the executable. A missing or unloadable file
            // throws out of this method, which has no catch.
            Assembly assm = Assembly.LoadFile(path + @"\Default.dll");
            DevExpress.Skins.SkinManager.Default.RegisterAssembly(assm);
        }

        public static void ReadRunCfg()
        {
            // An exception at any read stops the remaining reads, leaving the later options at
            // their current values.
            try
            {
                var recentFiles = CRegistryHelper.ReadSectionChildren("recentfiles");
                // Entries are appended to whatever the list already holds, so a second call
                // repeats them.
                foreach(var filePath in recentFiles)
                {
                    FormMain.Instance.iRecentFiles.Strings.Add(filePath);
                }
                COptions.Current.EnableToolbarCustomization=CRegistryHelper.ReadKeyBoolean("general", "EnableToolbarCustomization", false);
                COptions.Current.LogOn = CRegistryHelper.ReadKeyBoolean("general", "LogOn", false);
                // The value passed here, true, differs from COptions' declared default of false
                // for PortsAlignTopLeft. The values passed for the other booleans match their
                // field defaults.
                COptions.Current.PortsAlignTopLeft =CRegistryHelper.ReadKeyBoolean("display", "PortsAlignTopLeft", true);
                COptions.Current.EnableLineHeader = CRegistryHelper.ReadKeyBoolean("display", "EnableLineHeader", false);
                COptions.Current.UseDefaultNIC = CRegistryHelper.ReadKeyBoolean("network", "UseDefaultNIC", true);
                // The cast keeps a null result as null. A value of another type throws
                // InvalidCastException, which the catch below reports.
                COptions.Current.ActiveNICName = (string)CRegistryHelper.ReadKeyValue("network", "ActiveNICName");//注意转换，不然默认是object类型
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.ToString());
            }
        }
        public static void SaveCfgRecenctFiles()
        {
            try
            {
                List<string>files=new List<string>();
                // The entries are copied into a List<string> and written as the whole recentfiles
                // section at once.
                foreach(var filePath in FormMain.Instance.iRecentFiles.Strings)
                {
                    files.Add(filePath);
                }
                CRegistryHelper.WriteSectionChildren("recentfiles", files);
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.ToString());
            }
        }


        public static void SaveRunCfg()
        {
            try
            {
                // Writes the same six section and key names that ReadRunCfg reads. Recent files
                // are saved separately by SaveCfgRecenctFiles.
                CRegistryHelper.WriteKeyBoolean("general", "EnableToolbarCustomization", COptions.Current.EnableToolbarCustomization);
                CRegistryHelper.WriteKeyBoolean("general", "LogOn", COptions.Current.LogOn);
                CRegistryHelper.WriteKeyBoolean("display", "PortsAlignTopLeft", COptions.Current.PortsAlignTopLeft);
                CRegistryHelper.WriteKeyBoolean("display", "EnableLineHeader", COptions.Current.EnableLineHeader);
                CRegistryHelper.WriteKeyBoolean("network", "UseDefaultNIC", COptions.Current.UseDefaultNIC);
                CRegistryHelper.WriteKeyValue("network", "ActiveNICName", COptions.Current.ActiveNICName);
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr(ex.ToString());
            }
        }
    }
}
