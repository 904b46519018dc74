/*
 * Keeps user options and the recent-files list in step with the store behind CRegistryHelper,
 * using the sections general, display, network and recentfiles. AppCfg reads into and writes from
 * the shared COptions.Current and the recent-file strings of FormMain.Instance, so that form must
 * exist before any of these calls. RecentFiles edits that list most-recent-first and saves it
 * after each change. SkinCfg holds the default colors, and InitCustomSkins registers the skin
 * assembly with the DevExpress skin manager.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using IXRATOR;
using DevExpress.Skins;
using System.Reflection;

namespace IXRATOR
{
    class AppCfg
    {
        private static string _SkinName = "Default";
        public static string SkinName
        {
            get
            {
                return _SkinName;
            }
            set
            {
                // Null and empty both store "", so once set the getter returns "" rather than
                // null; the initial value is "Default".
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

        public static void ReadRunCfg()
        {
            try
            {
                // Items are appended to whatever the list already holds, so calling this twice
                // repeats each entry.
                List<String> listRecentFiles = CRegistryHelper.ReadSectionChildren("recentfiles");
                foreach (var item in listRecentFiles)
                {
                    FormMain.Instance.iRecentFiles.Strings.Add(item);
                }
                COptions.Current.EnableToolbarCustomization = CRegistryHelper.ReadKeyBoolean("general", "EnableToolbarCustomization", false);
                COptions.Current.LogOn = CRegistryHelper.ReadKeyBoolean("general", "LogOn", false);
                // The fallback for PortsAlignTopLeft is true, while a new COptions starts at
                // false, so a missing key turns it on.
                COptions.Current.PortsAlignTopLeft = CRegistryHelper.ReadKeyBoolean("display", "PortsAlignTopLeft", true);
                COptions.Current.EnableLineHeader = CRegistryHelper.ReadKeyBoolean("display", "EnableLineHeader", false);
                COptions.Current.UseDefaultNIC = CRegistryHelper.ReadKeyBoolean("network", "UseDefaultNIC", true);
                // The cast throws InvalidCastException if the stored value is not a string, and
                // null passes through. Any exception lands in the catch below, and options already
                // read keep their new values.
                COptions.Current.ActiveNICName = (string)CRegistryHelper.ReadKeyValue("network", "ActiveNICName");
            }
            catch (Exception e)
            {
                CMsgBox.MsgBoxErr(e.ToString());
            }
        }

        public static void SaveCfgRecenctFiles()
        {
            try
            {
                List<String> listRecentFiles = new List<string>();
                foreach (string file in FormMain.Instance.iRecentFiles.Strings)
                {
                    listRecentFiles.Add(file);
                };
                // The whole section is written from the list in its current order, most recent
                // first as RecentFiles keeps it.
                CRegistryHelper.WriteSectionChildren("recentfiles", listRecentFiles);
            }
            catch (Exception e)
            {
                CMsgBox.MsgBoxErr(e.ToString());
            }
        }

        /// <summary>
        /// Section and key names here must match those in ReadRunCfg, or saved values will not be
        /// read back.
        /// </summary>
        public static void SaveRunCfg()
        {
            try
            {
                CRegistryHelper.WriteKeyBoolean("general", "EnableToolbarCustomization", COptions.Current.EnableToolbarCustomization);
                CRegistryHelper.WriteKeyBoolean("general", "LogOn", COptions.Current.LogOn);
                CRegistryHelper.WriteKeyBoolean("display", "PortsAlignTopLeft", COptions.Current.PortsAlignTopLeft);
                CRegistryHelper.WriteKeyBoolean("display", "EnableLineHeader", COptions.Current.EnableLineHeader);
                CRegistryHelper.WriteKeyBoolean("network", "UseDefaultNIC", COptions.Current.UseDefaultNIC);
                CRegistryHelper.WriteKeyValue("network", "ActiveNICName", COptions.Current.ActiveNICName);
            }
            catch (Exception e)
            {
                CMsgBox.MsgBoxErr(e.ToString());
            }
        }

        public static void InitCustomSkins()
        {
            string startupPath = Application.StartupPath;
            // There is no try block, so a missing or unloadable Default.dll raises an exception to
            // the caller.
            Assembly lAssembly = Assembly.LoadFile(startupPath + @"\Default.dll");
            SkinManager.Default.RegisterAssembly(lAssembly);
        }
    }

    // 配置数据
    public class COptions
    {
        private static COptions _Current;
        /// <summary>
        /// Created on first read without locking; the setter replaces the shared object that all
        /// later reads return.
        /// </summary>
        public static COptions Current
        {
            get
            {
                if (_Current == null)
                    _Current = new COptions();
                return _Current;
            }
            set { _Current = value; }
        }
        public bool EnableToolbarCustomization;
        public bool EnableLineHeader = false;
        public bool LogOn;
        public bool PortsAlignTopLeft = false;
        public bool UseDefaultNIC;
        public string ActiveNICName;
        public COptions()
        {
            LogOn = false;
            UseDefaultNIC = true;
            ActiveNICName = "";
        }
        /// <summary>
        /// MemberwiseClone makes a shallow copy, but every field is a bool or a string, so editing
        /// the copy leaves the original unchanged.
        /// </summary>
        public COptions Clone()
        {
            COptions _Copy = (COptions)MemberwiseClone();
            return _Copy;
        }
    }

    // 最近文档
    public class RecentFiles
    {
        public static DevExpress.XtraBars.Strings Files;
        public static void Add(string filepath)
        {
            // Removing first moves an existing path to the front instead of listing it twice.
            FormMain.Instance.iRecentFiles.Strings.Remove(filepath);
            FormMain.Instance.iRecentFiles.Strings.Insert(0, filepath);
            int _Count = FormMain.Instance.iRecentFiles.Strings.Count;
            // Trims from the end down to 16 entries. After inserting into a full list of 16 the
            // count is 17, so only index 16 is removed.
            for (int i = _Count - 1; i >= 16; i--)
                FormMain.Instance.iRecentFiles.Strings.RemoveAt(i);
            // Each change is saved at once through SaveCfgRecenctFiles, which reports its own
            // failures.
            AppCfg.SaveCfgRecenctFiles();
        }

        public static void Remove(string filepath)
        {
            FormMain.Instance.iRecentFiles.Strings.Remove(filepath);
            AppCfg.SaveCfgRecenctFiles();
        }
    }

    // 皮肤参数
    public class SkinCfg
    {
        /// <summary>
        /// These colors are fixed initial values. Graph_ fields style the graph, and Design_ fields
        /// style the design surface, with separate editmode and runmode sets.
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
}
