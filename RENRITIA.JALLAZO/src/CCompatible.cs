/*
 * Checks whether a connected device's firmware, the design stored on it, and design files fit this
 * software, and warns the user when they do not. ReadCompatibleList loads rows from an XML file
 * next to the executable into the shared static CompatibleList, and it must run first because the
 * comparison helpers only see rows it has loaded. The connect, upload and download checks combine
 * CompareFirmwareWithGUI and FoundGUIVersionByFirmware with the design version to choose a message
 * and, for uploads, an open state. Most warnings pass through JustShowedSameMsg, which drops
 * identical text repeated within a short window, and most are shown from a background task so the
 * caller is not held up.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using RENRITIA.JALLAZO;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public class CCompatible
    {
        /// <summary>
        /// Returned by CheckCompatibleWhenUploaded: Normal only when the firmware and the design's
        /// version both match this software, and CantOpen or AllowEditingOnly for the mismatch
        /// cases it detects.
        /// </summary>
        public enum EnumDesignOpenState
        {
            Normal = 0,
            AllowEditingOnly,
            CantOpen
        };



        /// <summary>
        /// One row of the compatibility table: a software version and the firmware range it
        /// accepts, all packed in the layout noted on GUIVersion.
        /// </summary>
        public class CompatibleItem
        {
            public uint GUIVersion;                                 //[Major 8bit][Minor 8bit][Patch 16bit]
            /// <summary>
            /// Inclusive bounds of the firmware range. Only their upper 16 bits (major and minor)
            /// are ever compared, so the patch part never changes a result.
            /// </summary>
            public uint SupportFirmwareMinVersion;
            public uint SupportFirmwareMaxVersion;

            public CompatibleItem(uint guiVersion, uint supportFirmwareMinVersion, uint supportFirmwareMaxVersion)
            {
                GUIVersion = guiVersion;
                SupportFirmwareMinVersion = supportFirmwareMinVersion;
                SupportFirmwareMaxVersion = supportFirmwareMaxVersion;
            }
        }

        /// <summary>
        /// Filled by ReadCompatibleList in file order and never cleared there, so a second call
        /// appends the rows again. Lookups scan it front to back and stop at the first hit.
        /// </summary>
        public static List<CCompatible.CompatibleItem> CompatibleList = new List<CCompatible.CompatibleItem>();

        /// <summary>
        /// Fixed tip texts. The check methods put a line with the device name and ID in front of
        /// each one.
        /// </summary>
        private static string sFirmwareOlderThanSoftware = "Device's firmware is older than software, please upgrade firmware to lastest version.";
        private static string sFirmwareNewerThanSoftware = "Device's firmware is newer than software, please upgrade software to lastest version.";
        private static string sDesignOlder = "Design is in older format, please open design and compile, download back to device.";
        private static string sDesignNewer = "Design is in newer format, please upgrade firmware and software to lastest version, or recreate design.";

        /// <summary>
        /// Maps message text to the Environment.TickCount at which it was last let through. Only
        /// touched while its own lock is held.
        /// </summary>
        private static Dictionary<string, int> DictMsg = new Dictionary<string, int>();
        /// <summary>
        /// Adds each Compatible element to CompatibleList and stops at the first row whose software
        /// version Util.IsSameMajorVersion pairs with the app's own version, copying that row's
        /// firmware range into AppSettings. Returns true on that match, or when compatibility
        /// checking is off. Returns false after showing an error when the file is absent, a version
        /// string fails to parse, loading throws, or no row matches. Rows after the match are never
        /// read.
        /// </summary>
        public static bool ReadCompatibleList()
        {
            try
            {
                // With checking off the list stays empty, so CompareFirmwareWithGUI later returns
                // 0 and every firmware counts as compatible.
                if (!AppSettings.SupportCompatibility)
                {
                    return true;
                }

                string sCompatibleXmlFilePath;
                sCompatibleXmlFilePath = Path.Combine(Application.StartupPath, "compatible8500.xml");
                if (!File.Exists(sCompatibleXmlFilePath))
                {
                    CMsgBox.MsgBoxErr("Load compatible data fail:\r\nCan't find compatible.xml.");
                    return false;
                }

                bool bMatched = false;
                XElement root = XElement.Load(sCompatibleXmlFilePath);
                if (root != null)
                {
                    foreach (XElement item3 in root.Elements("Compatible"))
                    {
                        string sGUIVersion, sFirmwareMinVersion, sFirmwareMaxVersion;
                        byte[] byGUIVersion;
                        byte[] byFirmwareMinVersion;
                        byte[] byFirmwareMaxVersion;

                        // The explicit string cast yields null when a child element is absent. A
                        // null from StrToVersionBytes aborts the whole load, but rows already
                        // added stay in CompatibleList.
                        sGUIVersion = (string)item3.Element("GUIVersion");
                        sFirmwareMinVersion = (string)item3.Element("SupportFirmwareMinVersion");
                        sFirmwareMaxVersion = (string)item3.Element("SupportFirmwareMaxVersion");

                        byGUIVersion = Util.StrToVersionBytes(sGUIVersion);
                        if (byGUIVersion == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nGUIVersion error: " + sGUIVersion);
                            return false;
                        }
                        byFirmwareMinVersion = Util.StrToVersionBytes(sFirmwareMinVersion);
                        if (byFirmwareMinVersion == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nSupportFirmwareMinVersion error: " + sFirmwareMinVersion);
                            return false;
                        }
                        byFirmwareMaxVersion = Util.StrToVersionBytes(sFirmwareMaxVersion);
                        if (byFirmwareMaxVersion == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nSupportFirmwareMaxVersion error: " + sFirmwareMaxVersion);
                            return false;
                        }
                        // The row is added before the match test, so the list ends with the
                        // matched row and holds every row that came before it.
                        CompatibleList.Add(new CCompatible.CompatibleItem(Util.VersionBytesToUInt(byGUIVersion), Util.VersionBytesToUInt(byFirmwareMinVersion), Util.VersionBytesToUInt(byFirmwareMaxVersion)));

                        if (Util.IsSameMajorVersion(AppSettings.VersionBytes, byGUIVersion))
                        {
                            AppSettings.SupportFirmwareMinVersionBytes = byFirmwareMinVersion;
                            AppSettings.SupportFirmwareMaxVersionBytes = byFirmwareMaxVersion;
                            bMatched = true;
                        }
                        // Returning inside the loop means a later row with the same major version
                        // never replaces the first match.
                        if (bMatched)
                        {
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                CMsgBox.MsgBoxErr("Load compatible data fail:\r\n" + ex.ToString());
            }
            // Reached when the loop ends without a match, including a file with no Compatible
            // elements, and also right after the catch block has shown its own error.
            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nCan't find matched version.");
            return false;
        }

        /// <summary>
        /// Returns Util.GetMajorVersionStr of the first row whose firmware range contains the given
        /// firmware, comparing only the upper 16 bits, or an empty string when no row does.
        /// Example: firmware 0x01030007 shifts to 0x0103, which lies inside a row spanning
        /// 0x01020000 to 0x01040000 (0x0102 to 0x0104), so that row is chosen.
        /// </summary>
        public static string FoundGUIVersionByFirmware(uint firmwareVersion)
        {
            foreach (CCompatible.CompatibleItem item3 in CompatibleList)
            {
                uint firmwareVersionX = firmwareVersion >> 16;
                uint supportFirmwareMinVersionX = item3.SupportFirmwareMinVersion >> 16;
                uint supportFirmwareMaxVersionX = item3.SupportFirmwareMaxVersion >> 16;

                if (supportFirmwareMinVersionX <= firmwareVersionX && firmwareVersionX <= supportFirmwareMaxVersionX)
                {
                    return Util.GetMajorVersionStr(item3.GUIVersion);
                }
            }
            return "";
        }

        /// <summary>
        /// Finds the first row whose software version equals guiVersion in its upper 16 bits.
        /// Returns 1 when the firmware is above that row's range, -1 when it is below, and 0 when
        /// it is inside. Also returns 0 when no row matches or the list is empty, so an unlisted
        /// software version is treated as compatible. Example: for a range of 0x0102 to 0x0104,
        /// firmware 0x01050000 shifts to 0x0105 and returns 1.
        /// </summary>
        public static int CompareFirmwareWithGUI(uint firmwareVersion, uint guiVersion)
        {
            foreach (CCompatible.CompatibleItem item3 in CompatibleList)
            {
                if (item3.GUIVersion >> 16 == guiVersion >> 16)
                {
                    if (firmwareVersion >> 16 > item3.SupportFirmwareMaxVersion >> 16)
                    {
                        return 1;
                    }
                    else if (firmwareVersion >> 16 < item3.SupportFirmwareMinVersion >> 16)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Variant of the older-firmware text that names a software version whose table row covers
        /// this firmware.
        /// </summary>
        private static string FirmwareOlderThanSoftware(string matchedGUIVersion)
        {
            return "Device's firmware is older than software, please upgrade firmware to lastest version, or use software V" + matchedGUIVersion + " to work with this firmware.";
        }

        /// <summary>
        /// Does nothing once UpgradeTipShowed is set, so a client gets at most one tip from the
        /// branches that set it. Checks run in this order: firmware below a fixed minimum, then
        /// firmware against this software via the table, then the design's version against the
        /// software. Until DesignVersionGot is true only the minimum check can fire, so calling
        /// again after the design version arrives still acts.
        /// </summary>
        public static void CheckCompatibleWhenConnected(CClient client)
        {
            if (!client.UpgradeTipShowed && AppSettings.SupportCompatibility)
            {
                string tip0 = client.DeviceName + "(" + client.DeviceID + "):";
                // Firmware below this fixed threshold gets the generic older-firmware tip without
                // consulting the table.
                if (client.FirmwareVersion < 33947648u)
                {
                    client.UpgradeTipShowed = true;
                    string tip = tip0 + "\r\n" + sFirmwareOlderThanSoftware;
                    // The text begins with the device name and ID, so the dedupe only suppresses
                    // the same warning for the same device.
                    if (!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                }
                else
                {
                    if (client.DesignVersionGot)
                    {
                        //固件和软件不兼容
                        int r = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
                        if (r > 0)
                        {
                            client.UpgradeTipShowed = true;
                            string tip = tip0 + "\r\n" + sFirmwareNewerThanSoftware;
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                });
                        }
                        else if (r < 0)
                        {
                            // The firmware is older than the table allows for this software. If
                            // some row's range covers it, the tip names that row's software
                            // version.
                            string matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                            if (!string.IsNullOrEmpty(matchedGUIVersion))
                            {
                                client.UpgradeTipShowed = true;
                                string tip = tip0 + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                            else
                            {
                                // UpgradeTipShowed stays false on this path, so a later call can
                                // show this tip again once the dedupe window has passed.
                                string tip = tip0 + "\r\n" + sFirmwareOlderThanSoftware;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                        }
                        else        //软件和固件兼容
                        {          
                            // A design version of 0 gets the older-design tip. Equal upper 16 bits
                            // show nothing and leave UpgradeTipShowed unset.
                            if (client.DesignVersion != 0)
                            {
                                // Example: software 0x01040002 against design 0x01030009 compares
                                // 0x0104 with 0x0103, so the design counts as older.
                                if (AppSettings.Version >> 16 > client.DesignVersion >> 16)
                                {
                                    client.UpgradeTipShowed = true;
                                    string tip = tip0 + "\r\n" + sDesignOlder;
                                    if (!JustShowedSameMsg(tip))
                                        Task.Factory.StartNew(() =>
                                        {
                                            CMsgBox.Instance.MsgBoxWarnInstance(tip);
                                        });
                                }
                                else if (AppSettings.Version >> 16 < client.DesignVersion >> 16)
                                {
                                    client.UpgradeTipShowed = true;
                                    string tip = tip0 + "\r\n" + sDesignNewer;
                                    if (!JustShowedSameMsg(tip))
                                        Task.Factory.StartNew(() =>
                                        {
                                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                        });
                                }
                            }
                            else
                            {
                                client.UpgradeTipShowed = true;
                                string tip = tip0 + "\r\n" + sDesignOlder;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxWarnInstance(tip, true);
                                    });
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same decision tree as CheckCompatibleWhenConnected, but ignores
        /// UpgradeTipShowed, never sets it, and returns how the uploaded design may be opened. With
        /// checking off it returns Normal without any tip. When the design version has not been
        /// read it returns AllowEditingOnly silently.
        /// </summary>
        public static EnumDesignOpenState CheckCompatibleWhenUploaded(CClient client)
        {
            if (!AppSettings.SupportCompatibility)
            {
                return EnumDesignOpenState.Normal;
            }
            string tip0 = client.DeviceName + "(" + client.DeviceID + "):";
            if (client.FirmwareVersion < 33947648u)
            {
                string tip = tip0 + "\r\n" + sFirmwareOlderThanSoftware;
                if (!JustShowedSameMsg(tip))
                    Task.Factory.StartNew(() =>
                    {
                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                    });
                return EnumDesignOpenState.CantOpen;
            }
            else
            {
                if (client.DesignVersionGot)
                {
                    //固件和软件不兼容
                    int r = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
                    if (r > 0)
                    {
                        string tip = tip0 + "\r\n" + sFirmwareNewerThanSoftware;
                        if (!JustShowedSameMsg(tip))
                            Task.Factory.StartNew(() =>
                            {
                                CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                            });
                        return EnumDesignOpenState.CantOpen;
                    }
                    else if (r < 0)
                    {
                        string matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                        if (!string.IsNullOrEmpty(matchedGUIVersion))
                        {
                            string tip = tip0 + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                });
                            // With out-of-range firmware, a design older than this software in its
                            // upper 16 bits may still be edited, while a same or newer one cannot
                            // be opened. A DesignVersion of 0 also lands on the editable branch
                            // whenever the software's upper 16 bits are nonzero.
                            if (AppSettings.Version >> 16 > client.DesignVersion >> 16) //软件版本高于芯片中的内容版本
                            {
                                return EnumDesignOpenState.AllowEditingOnly;
                            }
                            else
                                return EnumDesignOpenState.CantOpen;
                        }
                        else
                        {
                            string tip = tip0 + "\r\n" + sFirmwareOlderThanSoftware;
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                });
                            return EnumDesignOpenState.CantOpen;
                        }
                    }
                    else        //软件和固件兼容
                    {
                        if (client.DesignVersion != 0)
                        {
                            if (AppSettings.Version >> 16 > client.DesignVersion >> 16) //软件版本高于芯片中的内容版本
                            {
                                string tip = tip0 + "\r\n" + sDesignOlder;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxWarnInstance(tip, true);
                                    });
                                return EnumDesignOpenState.AllowEditingOnly;
                            }
                            else if (AppSettings.Version >> 16 < client.DesignVersion >> 16)     //芯片中的内容版本高于软件版本
                            {
                                string tip = tip0 + "\r\n" + sDesignNewer;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                                return EnumDesignOpenState.CantOpen;
                            }
                            else
                            {
                                // Only a design whose major and minor match this software, on
                                // compatible firmware, opens normally.
                                return EnumDesignOpenState.Normal;
                            }
                        }
                        else
                        {
                            string tip = tip0 + "\r\n" + sDesignOlder;
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxWarnInstance(tip, true);
                                });
                            return EnumDesignOpenState.AllowEditingOnly;
                        }
                    }
                }
                else
                {
                    return EnumDesignOpenState.AllowEditingOnly;
                }
            }
        }

        /// <summary>
        /// Accepts a design whose format version is at least the threshold and whose design version
        /// Util.IsMajorVersionNewer does not rate above the running app. It also accepts five
        /// listed older format values without comparing the design version. Any other format shows
        /// "Invalid design!" and returns false, and that message bypasses JustShowedSameMsg.
        /// </summary>
        public static bool CheckDesignCompatible(ControlDesignView view)
        {
            if (view.DesignFormatVersion >= 17170432u)
            {
                // The app's version bytes are packed with VersionBytesToUInt so both sides share
                // one uint layout before comparison.
                if (Util.IsMajorVersionNewer(view.DesignVersion, Util.VersionBytesToUInt(AppSettings.VersionBytes)))
                {
                    string tip = "Design is in newer format, please use V" + Util.GetMajorVersionStr(view.DesignVersion) + " or newer to open it.";
                    if (!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                    return false;
                }
            }
            else if (view.DesignFormatVersion == 16842752u ||
                view.DesignFormatVersion == 16908288u ||
                view.DesignFormatVersion == 16973824u ||
                view.DesignFormatVersion == 17039360u ||
                view.DesignFormatVersion == 17104896u)
            {

            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    CMsgBox.Instance.MsgBoxWarnInstance("Invalid design!");
                });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Same rules as the ControlDesignView overload, but first rejects designs made for the
        /// GALRELOR.
        /// </summary>
        public static bool CheckDesignCompatible(CDesignVersion oVersion)
        {
            // The device-type test runs before any version test, so a GALRELOR design is rejected
            // even when its versions would pass. That warning is not deduplicated.
            if (oVersion.DesignDeviceType == EnumDesignDeviceType.GALRELOR)
            {
                Task.Factory.StartNew(() =>
                {
                    CMsgBox.Instance.MsgBoxWarnInstance("This design is for " + "GALRELOR" + ", please switch to designer for " + "GALRELOR" + ".");
                });
                return false;
            }
            if (oVersion.DesignFormatVersion >= 17170432u)
            {
                if (Util.IsMajorVersionNewer(oVersion.DesignVersion, Util.VersionBytesToUInt(AppSettings.VersionBytes)))
                {
                    string tip = "Design is in newer format, please use V" + Util.GetMajorVersionStr(oVersion.DesignVersion) + " or newer to open it.";
                    if (!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                    return false;
                }
            }
            else if (oVersion.DesignFormatVersion == 16842752u ||
                oVersion.DesignFormatVersion == 16908288u ||
                oVersion.DesignFormatVersion == 16973824u ||
                oVersion.DesignFormatVersion == 17039360u ||
                oVersion.DesignFormatVersion == 17104896u)
            {

            }
            else
            {
                Task.Factory.StartNew(() =>
                {
                    CMsgBox.Instance.MsgBoxWarnInstance("Invalid design!");
                });
                return false;
            }
            return true;
        }

        /// <summary>
        /// Unlike the connect and upload checks, this ignores AppSettings.SupportCompatibility and
        /// the design version. It calls the message box on the calling thread, so the result comes
        /// back only after that call returns. Returns true only when CompareFirmwareWithGUI gives
        /// 0, which includes an empty table.
        /// </summary>
        public static bool CheckCompatibleWhenDownload(CClient client)
        {
            string tip0 = client.DeviceName + "(" + client.DeviceID + "):";
            //固件和软件不兼容
            int r = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
            if (r > 0)
            {
                string tip = tip0 + "\r\n" + sFirmwareNewerThanSoftware;
                if (!JustShowedSameMsg(tip))
                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                return false;
            }
            else if (r < 0)
            {
                string tip;
                string matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                if (!string.IsNullOrEmpty(matchedGUIVersion))
                {
                    tip = tip0 + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                }
                else
                {
                    tip = tip0 + "\r\n" + sFirmwareOlderThanSoftware;
                }

                if (!JustShowedSameMsg(tip))
                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                return false;
            }
            else        //软件和固件兼容
            {
                return true;
            }
        }





        /// <summary>
        /// Returns true if the same text was let through recently. Otherwise it records the text
        /// with the current tick count and returns false, so the first caller shows the message and
        /// repeats inside the window are dropped. The lock keeps purge, lookup and insert together,
        /// so two concurrent callers cannot both get false for the same text.
        /// </summary>
        private static bool JustShowedSameMsg(string msg)
        {
            lock (DictMsg)
            {
                CleanOldMsgs();

                if (DictMsg.ContainsKey(msg))
                    return true;

                DictMsg.Add(msg, Environment.TickCount);
                return false;
            }
        }

        /// <summary>
        /// Expired keys are gathered first and removed afterwards, because changing a Dictionary
        /// while enumerating it can invalidate the enumerator. An entry expires once
        /// Util.IsTimeElapsed reports 1000 passed since its stored tick count. Must be called with
        /// DictMsg locked.
        /// </summary>
        private static void CleanOldMsgs()
        {
            List<string> lstForRemoveKeys = new List<string>();

            foreach (KeyValuePair<string, int> pair in DictMsg)
            {
                int key = pair.Value;
                if (Util.IsTimeElapsed(key, 1000))
                    lstForRemoveKeys.Add(pair.Key);
            }

            foreach (string item in lstForRemoveKeys)
                DictMsg.Remove(item);
        }
    }
}
