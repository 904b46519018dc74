/*
 * Stores user settings under HKEY_CURRENT_USER as single values, as booleans written as text, and
 * as string lists kept as a count plus numbered entries. Every method except
 * DeleteRegistrySubKeyTree builds its key path with GetVersionSectionName. Writers make sure the
 * key exists, then reopen it for writing. Readers open it read-only and return an empty list, an
 * empty string or the default when it is missing. Every method that touches the registry catches
 * all exceptions, so a failure shows only as a missing or default result.
 */
using System;
using RENRITIA.Utils;
using Node.Comm;
using System.Windows.Forms;
using System.Collections.Generic;
using Microsoft.Win32;
namespace IXRATOR
{
    public class CRegistryHelper
    {
        public const int C_Registry_WR_Version = 2;
        /// <summary>
        /// Upper bound on entries read back; a stored ItemCount of 5000 reads only SubItem1 to
        /// SubItem1000.
        /// </summary>
        private const int C_MaxChildrenCount = 1000;
        public static void WriteSectionChildren(string sSectionName,List<string> sValueList)
        {
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                // Opens read-only just to test whether the key exists; CreateSubKey also creates
                // any missing parent keys in the path.
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section);
                if (oRootKey == null)
                {
                    oRootKey = Registry.CurrentUser.CreateSubKey(version_section);
                    oRootKey.Close();
                }
                else
                {
                    oRootKey.Close();
                }

                // Reopened with write access, because the handle from the check above was
                // read-only and is already closed.
                oRootKey = Registry.CurrentUser.OpenSubKey(version_section, true); //打开子分支，写时必须要true

                // Entries are numbered from 1, so a list of "a" and "b" gives ItemCount 2,
                // SubItem1 "a" and SubItem2 "b". Entries left from a longer earlier list stay, but
                // readers stop at ItemCount.
                oRootKey.SetValue("ItemCount", sValueList.Count);
                int i = 0;
                foreach (string s in sValueList)
                {
                    i++;
                    oRootKey.SetValue("SubItem" + i.ToString(), s);
                }
                oRootKey.Close();
            }
            catch (Exception ex)
            {
                string aa = ex.ToString();
            }
        }
        public static List<string> ReadSectionChildren(string sSectionName)
        {
            List<string> sValueList = new List<string>();
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section, false); //true 支持写
                if (oRootKey == null)
                {
                    return sValueList; // no found
                }

                // A missing ItemCount unboxes null and throws, and a count stored as text fails
                // the cast; either way the catch returns the still-empty list.
                int count = (int)oRootKey.GetValue("ItemCount");
                if (count > CRegistryHelper.C_MaxChildrenCount) count = CRegistryHelper.C_MaxChildrenCount;
                string sValue = "";
                for (int i = 0; i < count; i++)
                {
                    // A missing SubItem adds null to the list, so later entries keep their
                    // positions.
                    sValue = (string)oRootKey.GetValue("SubItem" + (i + 1).ToString());
                    sValueList.Add(sValue);
                }
                oRootKey.Close();
            }
            catch (Exception ex)
            {
            }
            return sValueList;
        }
        public static string GetVersionSectionName(string sSectionName)
        {
            // All sections share this one fixed path under Software; a section name containing
            // backslashes nests deeper keys.
            return "Software\\FendeLix\\DM8000V" + 256.ToString() + "\\" + sSectionName;
        }
        public static void WriteKeyValue(string sSectionName, string sKey, object value)
        {
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section);
                if (oRootKey == null)
                {
                    oRootKey = Registry.CurrentUser.CreateSubKey(version_section);
                    oRootKey.Close();
                }
                else
                {
                    oRootKey.Close();
                }

                oRootKey = Registry.CurrentUser.OpenSubKey(version_section, true); //打开子分支，写时必须要true
                // SetValue picks the kind from the value: an int becomes a DWORD and a string
                // becomes text. ReadKeyValue reads back only text, and a stored int gives an empty
                // string there.
                oRootKey.SetValue(sKey, value);
                oRootKey.Close();
            }
            catch(Exception ex)
            {
            }
        }
        public static void WriteKeyBoolean(string sSectionName, string sKey, bool value)
        {
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section);
                if (oRootKey == null)
                {
                    oRootKey = Registry.CurrentUser.CreateSubKey(version_section);
                    oRootKey.Close();
                }
                else
                {
                    oRootKey.Close();
                }

                oRootKey = Registry.CurrentUser.OpenSubKey(version_section, true); //打开子分支，写时必须要true
                // Booleans are written as the text True or False, which ReadKeyBoolean parses.
                string sVal = "False";
                if (value) sVal = "True";
                oRootKey.SetValue(sKey, sVal);
                oRootKey.Close();
            }
            catch (Exception ex)
            {
            }
        }
        
        public static object ReadKeyValue(string sSectionName, string sKey)
        {
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section, false); //true 支持写
                if (oRootKey == null)
                {
                    // A missing section gives an empty string, while a missing key in an existing
                    // section gives null from the cast below.
                    return "";
                }

                oRootKey = Registry.CurrentUser.OpenSubKey(version_section,false);
                string value = (string)oRootKey.GetValue(sKey);
                oRootKey.Close();
                return value;
            }
            catch(Exception ex)
            {
            }
            return "";
        }
        public static bool ReadKeyBoolean(string sSectionName, string sKey,bool defaultValue = false)
        {
            try
            {
                string version_section = GetVersionSectionName(sSectionName);
                RegistryKey oRootKey = Registry.CurrentUser.OpenSubKey(version_section, false); //true 支持写
                if (oRootKey == null)
                {
                    return defaultValue;
                }

                oRootKey = Registry.CurrentUser.OpenSubKey(version_section, false);
                string value = (string)oRootKey.GetValue(sKey);
                oRootKey.Close();
                // The comparison ignores case, so true, True and YES give true, while any other
                // text, such as 1, gives false.
                if (string.IsNullOrEmpty(value)) return defaultValue;
                value = value.ToUpper();
                if (value == "TRUE" || value == "YES") return true;
                else return false;
            }
            catch (Exception ex)
            {
            }
            // Reached only after an exception, and it returns false whatever defaultValue is.
            return false;
        }
        public static bool DeleteRegistrySubKeyTree(string sSectionName)
        {
            try
            {
                RegistryKey AppU;
                string[] strK;

                // Deletes every subkey below the given key but keeps the key and its own values; a
                // missing key leaves AppU null, and the next call throws into the catch.
                AppU = Registry.CurrentUser.OpenSubKey(sSectionName, true);
                strK = AppU.GetSubKeyNames();
                foreach(string s in strK)
                {  
                    //s=每个subkey，例如Run
                    AppU.DeleteSubKeyTree(s);    //erase per subkey
                }
            }
            catch(Exception ex)
            {
                string str = ex.Message;
            }
            return false;
        }
    }
}
