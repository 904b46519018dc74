/*
 * Stores and reads application settings under HKEY_CURRENT_USER, with each section a subkey of one
 * fixed base path built by GetVersionSectionName. Lists are stored as an ItemCount value plus
 * SubItem1..SubItemN strings, single settings as named values, and booleans as the strings "True"
 * or "False". Writers create a missing section key, then reopen it writable. Exceptions are caught
 * inside each method, so callers get an empty list, "" or a fallback value in place of an error.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Win32;

namespace RENRITIA.JALLAZO
{
    public class CRegistryHelper
    {
        public const int C_Registry_WR_Version = 2;

        /// <summary>
        /// Upper bound on the entries ReadSectionChildren reads back.
        /// </summary>
        private const int C_MaxChildrenCount = 1000;

        /// <summary>
        /// Writes the count, then each entry under a 1-based name: the list {"a","b"} gives
        /// ItemCount=2, SubItem1="a", SubItem2="b". Entries left over from an earlier, longer list
        /// stay in the key, but the new ItemCount keeps them from being read.
        /// </summary>
        public static void WriteSectionChildren(string sSectionName, List<string> sValueList)
        {
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);

                // The read-only open only checks whether the section exists; a missing key is
                // created and closed before the writable open below.
                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath);
                if (rk_Version == null)
                {
                    rk_Version = Registry.CurrentUser.CreateSubKey(sVersionPath);
                    rk_Version.Close();
                }
                else
                {
                    rk_Version.Close();
                }

                rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, true);
                rk_Version.SetValue("ItemCount", sValueList.Count);

                int index = 0;
                foreach (string sValue in sValueList)
                {
                    index++;
                    rk_Version.SetValue("SubItem" + index.ToString(), sValue);
                }
                rk_Version.Close();



            }
            catch (Exception ex)
            {
                // A failure ends the write without notice, and values set before it stay in the
                // key.
                string sException = ex.ToString();
            }
        }

        public static List<string> ReadSectionChildren(string sSectionName)
        {
            List<string> sValueList = new List<string>();
            
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);

                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, false);
                if (rk_Version == null)
                {
                    return sValueList;
                }

                // The int cast throws when ItemCount is missing or not an integer, and the catch
                // then returns the list as collected so far, empty at this point.
                int nPresetItemCount = (int)(rk_Version.GetValue("ItemCount"));
                // Example: a stored count of 1500 reads only SubItem1 to SubItem1000.
                if (nPresetItemCount > C_MaxChildrenCount)
                    nPresetItemCount = C_MaxChildrenCount;       //容错，最多1000

                string sValue = "";
                for (int i = 0; i < nPresetItemCount; i++)
                {
                    // A missing SubItem value reads as null and is added to the list as null.
                    sValue = (string)rk_Version.GetValue("SubItem" + (i + 1).ToString());
                    sValueList.Add( sValue);
                }

                rk_Version.Close();                
            }
            catch (Exception  )
            {//有异常表示没有指定注册表项，会自动返回 sValueList 的初始状态：一个空的 List<string>
            }
            return sValueList;
        }

        public static string GetVersionSectionName(string sSectionName)
        {
            // The section name is appended to a fixed base path, so every section is a subkey of
            // the same parent.
            return "Software\\FendeLix\\DM8000V" + 1280.ToString () + "\\" + sSectionName;
        }

        /// <summary>
        /// Stores value under sKey after creating the section as WriteSectionChildren does; errors
        /// are ignored.
        /// </summary>
        public static void WriteKeyValue(string sSectionName, string sKey, object value)
        {
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);
                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath);
                if (rk_Version == null)
                {
                    rk_Version = Registry.CurrentUser.CreateSubKey(sVersionPath);
                    rk_Version.Close();
                }
                else
                {
                    rk_Version.Close();
                }
                rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, true);
                rk_Version.SetValue(sKey, value);
                rk_Version.Close();
            }
            catch (Exception) 
            {
            }
        }

        public static void WriteKeyBoolean(string sSectionName, string sKey, bool value)
        {
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);
                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath);
                if (rk_Version == null)
                {
                    rk_Version = Registry.CurrentUser.CreateSubKey(sVersionPath);
                    rk_Version.Close();
                }
                else
                {
                    rk_Version.Close();
                }
                rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, true);

                // Booleans are stored as text so that ReadKeyBoolean can parse them without regard
                // to case.
                string sValue = "False";
                if (value)
                    sValue = "True";
                rk_Version.SetValue(sKey, sValue);
                rk_Version.Close();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns "" when the section is missing, on any error, or when the stored value is not a
        /// string, since the cast then throws; returns null when the section exists but sKey does
        /// not.
        /// </summary>
        public static object ReadKeyValue(string sSectionName, string sKey)
        {
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);

                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, false);
                if (rk_Version == null)
                {
                    return "";
                }

                rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, false);

                string sValue = (string)(rk_Version.GetValue(sKey));
                rk_Version.Close();
                return sValue;
            }
            catch (Exception ex)
            {
                string sException = ex.ToString();
            }
            return "";

        }

        /// <summary>
        /// Only "TRUE" or "YES", in any case, gives true; a missing or empty value gives
        /// defaultValue and any other text false. After an exception the result is false, not
        /// defaultValue.
        /// </summary>
        public static bool ReadKeyBoolean(string sSectionName, string sKey, bool defaultValue = false)
        {
            try
            {
                string sVersionPath = GetVersionSectionName(sSectionName);

                RegistryKey rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, false);
                if (rk_Version == null)
                {
                    return defaultValue;
                }

                rk_Version = Registry.CurrentUser.OpenSubKey(sVersionPath, false);

                string sValue = (string)(rk_Version.GetValue(sKey));
                rk_Version.Close();
                if (string.IsNullOrEmpty(sValue))
                    return defaultValue;

                sValue = sValue.ToUpper();
                if (sValue == "TRUE" || sValue == "YES")
                    return true;
                return false;
            }
            catch (Exception ex)
            {
                string sException = ex.ToString();
            }
            return false;
        }


        //删除项及项内的所有二级子项名
        public static bool DeleteRegistrySubKeyTree(string sSectionName)
        {
            try
            {
                // sSectionName is opened directly under HKEY_CURRENT_USER, without
                // GetVersionSectionName; each child subtree is deleted and the key itself is kept.
                RegistryKey root = Registry.CurrentUser.OpenSubKey(sSectionName, true);
                string[] all = root.GetSubKeyNames();
                foreach (var child in all)
                {
                    root.DeleteSubKeyTree(child);
                }
            }
            catch (Exception ex)
            {
                string s = ex.Message;
            }
            // The result is false whether the deletion succeeded or not.
            return false;
        }
    }//CRegistryHelper
}
