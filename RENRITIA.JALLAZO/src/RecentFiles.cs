/*
 * Keeps the main form's recent-files list, newest first, and saves it after every change.
 */
using DevExpress.XtraBars;
using RENRITIA.JALLAZO;
using System;
using System.Collections.Generic;

namespace RENRITIA.JALLAZO
{
    public class RecentFiles
    {
        public static Strings Files;

        public static void Add(String filepath)
        {
            // Taking out an existing copy before inserting at the top moves a reopened file to the
            // front.
            FormMain.Instance.iRecentFiles.Strings.Remove(filepath);
            FormMain.Instance.iRecentFiles.Strings.Insert(0, filepath);

            int c = FormMain.Instance.iRecentFiles.Strings.Count;
            // Keeps at most 16 entries. With 17 entries, only index 16 is removed.
            for (int i = c - 1; i >= 16; --i)
                FormMain.Instance.iRecentFiles.Strings.RemoveAt(i);

            //保存最近文件列表
            AppCfg.SaveCfgRecenctFiles(); 
        }

        public static void Remove(String filepath)
        {
            FormMain.Instance.iRecentFiles.Strings.Remove(filepath);

            //保存最近文件列表
            AppCfg.SaveCfgRecenctFiles(); 
        }
    }
}
