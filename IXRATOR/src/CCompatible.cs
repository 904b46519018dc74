/*
 * Decides whether this program, a connected device's firmware and a design can work together, and
 * warns the user when they cannot. Versions are packed into uint values and compared by their
 * upper 16 bits. ReadCompatibleList must run first: it fills CompatibleList from
 * compatible8000.xml and sets the supported firmware range in AppSettings. The lookups
 * FoundGUIVersionByFirmware and CompareFirmwareWithGUI search only that list. The Check methods
 * build on those lookups for connect, upload, open and download, and route most warnings through
 * JustShowedSameMsg so the same text is not repeated within its time window.
 */
using RENRITIA.Utils;
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace IXRATOR
{
    public class CCompatible
    {
        /// <summary>
        /// Fixed warning texts shared by the check methods; each is prefixed with the device name
        /// and ID before display.
        /// </summary>
        static string sFirmwareOlderThanSoftware = "Device's firmware is older than software, please upgrade firmware to lastest version.";
        static string sFirmwareNewerThanSoftware = "Device's firmware is newer than software, please upgrade software to lastest version.";
        static string sDesignOlder = "Design is in older format, please open design and compile, download back to device.";
        static string sDesignNewer = "Design is in newer format, please upgrade firmware and software to lastest version, or recreate design.";


        /// <summary>
        /// ReadCompatibleList only adds to this list, so a second call appends duplicate entries.
        /// </summary>
        public static List<CompatibleItem> CompatibleList = new List<CompatibleItem>();

        /// <summary>
        /// Returns true without reading anything when SupportCompatibility is false. Otherwise it
        /// returns true only if it finds an entry whose GUIVersion has the same major version as
        /// AppSettings.VersionBytes. A missing file, an unparsable version or an exception ends in
        /// false.
        /// </summary>
        public static bool ReadCompatibleList()
        {
            try
            {
                if (!AppSettings.SupportCompatibility)
                    return true;
                var path = System.IO.Path.Combine(Application.StartupPath, "compatible8000.xml");
                if (!System.IO.File.Exists(path))
                {
                    CMsgBox.MsgBoxErr("Load compatible data fail:\r\nCan't find compatible8000.xml.");
                    return false;
                }
                var foundMatched = false;
                // XElement.Load throws on a malformed file, and the catch below handles it.
                var xml = XElement.Load(path);
                if (xml != null)
                {
                    foreach (var ele in xml.Elements("Compatible"))
                    {
                        var guiVersionStr = (string)ele.Element("GUIVersion");
                        var firmwareMinVersionStr = (string)ele.Element("SupportFirmwareMinVersion");
                        var firmwareMaxVersionStr = (string)ele.Element("SupportFirmwareMaxVersion");
                        // Each of the three strings must parse through Util.StrToVersionBytes. A
                        // null result stops the whole load with false, even if a matching entry
                        // follows.
                        var guiVersionBytes = Util.StrToVersionBytes(guiVersionStr);
                        if (guiVersionBytes == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nGUIVersion error: " + guiVersionStr);
                            return false;
                        }
                        var minVersionBytes = Util.StrToVersionBytes(firmwareMinVersionStr);
                        if (minVersionBytes == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nSupportFirmwareMinVersion error: " + firmwareMinVersionStr);
                            return false;
                        }
                        var maxVersionBytes = Util.StrToVersionBytes(firmwareMaxVersionStr);
                        if (maxVersionBytes == null)
                        {
                            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nSupportFirmwareMaxVersion error: " + firmwareMaxVersionStr);
                            return false;
                        }
                        // Each entry is added before the match test, so the list ends with the
                        // matched entry and entries after it in the file are never loaded. With no
                        // match, the list holds every entry.
                        CompatibleList.Add(new CompatibleItem(Util.VersionBytesToUInt(guiVersionBytes), Util.VersionBytesToUInt(minVersionBytes), Util.VersionBytesToUInt(maxVersionBytes)));
                        if (Util.IsSameMajorVersion(AppSettings.VersionBytes, guiVersionBytes))
                        {
                            // These replace the defaults in AppSettings with the range from the
                            // file.
                            AppSettings.SupportFirmwareMinVersionBytes = minVersionBytes;
                            AppSettings.SupportFirmwareMaxVersionBytes = maxVersionBytes;
                            foundMatched = true;
                        }
                        // Stops at the first match, so a later entry for the same major version
                        // cannot override the range.
                        if (foundMatched)
                            return true;
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception, control falls through, so the user also sees the no-match
                // message below.
                CMsgBox.MsgBoxErr("Load compatible data fail:\r\n" +ex.ToString());
            }
            CMsgBox.MsgBoxErr("Load compatible data fail:\r\nCan't find matched version.");
            return false;
        }

        /// <summary>
        /// One row of the XML: this program's packed version and the packed firmware range it
        /// supports.
        /// </summary>
        public class CompatibleItem
        {
            public uint GUIVersion;//4 byte
            public uint SupportFirmwareMinVersion;//4 byte
            public uint SupportFirmwareMaxVersion;//4 byte
            public CompatibleItem(uint guiVersion, uint supportFirmwareMinVersion, uint supportFirmwareMaxVersion)
            {
                GUIVersion = guiVersion;
                SupportFirmwareMinVersion = supportFirmwareMinVersion;
                SupportFirmwareMaxVersion = supportFirmwareMaxVersion;
            }
        }

        /// <summary>
        /// Returns the GetMajorVersionStr text of the first entry whose firmware range contains
        /// firmwareVersion, or "" when none does. For example, firmware 0x03010203 reduces to
        /// 0x0301 and matches an entry whose min and max are both 0x03010000.
        /// </summary>
        public static string FoundGUIVersionByFirmware(uint firmwareVersion)
        {
            foreach (var item in CompatibleList)
            {
                // Shifting right by 16 drops the lower two version bytes on both sides of the
                // comparison.
                var ver = firmwareVersion >> 16;
                var tempMin = item.SupportFirmwareMinVersion >> 16;
                var tempMax = item.SupportFirmwareMaxVersion >> 16;
                if (tempMin <= ver && ver <= tempMax)
                    return Util.GetMajorVersionStr(item.GUIVersion);
            }
            return "";
        }

        /// <summary>
        /// Uses the first entry whose GUIVersion has the same upper 16 bits as guiVersion. It
        /// returns 1 when the firmware is above that entry's range, -1 below it and 0 inside. With
        /// min 0x03010000, max 0x03020000 and firmware 0x03030000, 0x0303 &gt; 0x0302 gives 1. If
        /// no entry matches, 0 is returned, so callers treat the pair as compatible.
        /// </summary>
        public static int CompareFirmwareWithGUI(uint firmwareVersion, uint guiVersion)
        {
            foreach (var item in CompatibleList)
            {
                if ((item.GUIVersion >> 16) == (guiVersion >> 16))
                {
                    var ver = firmwareVersion >> 16;
                    if (ver > item.SupportFirmwareMaxVersion >> 16)
                        return 1;
                    else if (ver < item.SupportFirmwareMinVersion >> 16)
                        return -1;
                    else
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Unlike sFirmwareOlderThanSoftware, this message names the program version that matches
        /// the firmware.
        /// </summary>
        static string FirmwareOlderThanSoftware(string matchedGUIVersion)
        {
            return "Device's firmware is older than software, please upgrade firmware to lastest version, "
                + "or use software V" + matchedGUIVersion + " to work with this firmware.";
        }

        /// <summary>
        /// Skips a client whose UpgradeTipShowed is set; most branches that warn also set it, so
        /// that warning is not repeated on later calls. Messages are shown from
        /// Task.Factory.StartNew, so this method returns without waiting on the message box.
        /// </summary>
        public static void CheckCompatibleWhenConnected(CClient client)
        {
            if(!client.UpgradeTipShowed && AppSettings.SupportCompatibility)
            {
                string head = client.DeviceName + "(" + client.DeviceID + "):";
                // Firmware packed below 0x02060000 gets the older-firmware warning without
                // consulting CompatibleList.
                if (client.FirmwareVersion < 0x02060000)
                {
                    client.UpgradeTipShowed = true;
                    var tip = head + "\r\n" +sFirmwareOlderThanSoftware;
                    if(!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                }
                else
                {
                    // Until DesignVersionGot is true nothing is checked and the flag stays clear,
                    // so a later call can still warn.
                    if (client.DesignVersionGot)
                    {
                        var result = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
                        if (result > 0)
                        {
                            // Newer firmware: the flag is set so this warning is given once per
                            // client.
                            client.UpgradeTipShowed = true;
                            var tip = head + "\r\n" + sFirmwareNewerThanSoftware;
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                });
                        }
                        else if (result < 0)
                        {
                            // For older firmware, FoundGUIVersionByFirmware looks for a program
                            // version whose range does cover the firmware, so the message can
                            // suggest it.
                            var matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                            if (!string.IsNullOrEmpty(matchedGUIVersion))
                            {
                                client.UpgradeTipShowed = true;
                                var tip = head + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                            else
                            {
                                // This branch does not set UpgradeTipShowed, so the warning can
                                // come back on a later call once JustShowedSameMsg lets it
                                // through.
                                var tip = head + "\r\n" + sFirmwareOlderThanSoftware;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                        }
                        else
                        {
                            // The firmware is in range, so the design's upper 16 bits are now
                            // compared with this program's. Equal values show nothing and leave
                            // the flag clear, and a DesignVersion of 0 is treated as an older
                            // design.
                            if (client.DesignVersion != 0)
                            {
                                if ((AppSettings.Version >> 16) > (client.DesignVersion >> 16))
                                {
                                    client.UpgradeTipShowed = true;
                                    var tip = head + "\r\n" + sDesignOlder;
                                    if (!JustShowedSameMsg(tip))
                                        Task.Factory.StartNew(() =>
                                        {
                                            CMsgBox.Instance.MsgBoxWarnInstance(tip);
                                        });
                                }
                                else if ((AppSettings.Version >> 16) < (client.DesignVersion >> 16))
                                {
                                    client.UpgradeTipShowed = true;
                                    var tip = head + "\r\n" + sDesignNewer;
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
                                var tip = head + "\r\n" + sDesignOlder;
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
        /// Result of CheckCompatibleWhenUploaded: open normally, open for editing only, or refuse.
        /// </summary>
        public enum EnumDesignOpenState
        {
            Normal,
            AllowEditingOnly,
            CantOpen
        }

        /// <summary>
        /// Follows the same decision path as CheckCompatibleWhenConnected but returns a state and
        /// never touches UpgradeTipShowed. Firmware below 0x02060000 or out of range, and a newer
        /// design, give CantOpen. An older or zero design version, or one not yet received, gives
        /// AllowEditingOnly, and matching major versions give Normal.
        /// </summary>
        public static EnumDesignOpenState CheckCompatibleWhenUploaded(CClient client)
        {
            if (!AppSettings.SupportCompatibility)
                return EnumDesignOpenState.Normal;
            {
                string head = client.DeviceName + "(" + client.DeviceID + "):";
                // Same firmware floor as on connect: the warning is shown and the design cannot be
                // opened.
                if (client.FirmwareVersion < 0x02060000)
                {
                    var tip = head + "\r\n" + sFirmwareOlderThanSoftware;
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
                        var result = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
                        if (result > 0)
                        {
                            var tip = head + "\r\n" + sFirmwareNewerThanSoftware;
                            if (!JustShowedSameMsg(tip))
                                Task.Factory.StartNew(() =>
                                {
                                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                });
                            return EnumDesignOpenState.CantOpen;
                        }
                        else if (result < 0)
                        {
                            var matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                            if (!string.IsNullOrEmpty(matchedGUIVersion))
                            {
                                var tip = head + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                            else
                            {
                                var tip = head + "\r\n" + sFirmwareOlderThanSoftware;
                                if (!JustShowedSameMsg(tip))
                                    Task.Factory.StartNew(() =>
                                    {
                                        CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                    });
                            }
                            return EnumDesignOpenState.CantOpen;
                        }
                        else
                        {
                            if (client.DesignVersion != 0)
                            {
                                if ((AppSettings.Version >> 16) > (client.DesignVersion >> 16))
                                {
                                    var tip = head + "\r\n" + sDesignOlder;
                                    if (!JustShowedSameMsg(tip))
                                        Task.Factory.StartNew(() =>
                                        {
                                            CMsgBox.Instance.MsgBoxWarnInstance(tip, true);
                                        });
                                    return EnumDesignOpenState.AllowEditingOnly;
                                }
                                else if ((AppSettings.Version >> 16) < (client.DesignVersion >> 16))
                                {
                                    var tip = head + "\r\n" + sDesignNewer;
                                    if (!JustShowedSameMsg(tip))
                                        Task.Factory.StartNew(() =>
                                        {
                                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                                        });
                                    return EnumDesignOpenState.CantOpen;
                                }
                                else
                                {
                                    return EnumDesignOpenState.Normal;
                                }
                            }
                            else
                            {
                                var tip = head + "\r\n" + sDesignOlder;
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
                        // Without a received design version, no warning is shown and only editing
                        // is allowed.
                        return EnumDesignOpenState.AllowEditingOnly;
                    }
                }

            }
        }
        
        /// <summary>
        /// Formats from 0x01060000 up are rejected only when the design's major version is newer
        /// than this program's. Older formats must equal one of the five listed values exactly, so
        /// 0x01030001, or anything below 0x01010000, is reported as invalid. The invalid-design
        /// message skips JustShowedSameMsg and may be shown repeatedly.
        /// </summary>
        public static bool CheckDesignCompatible(ControlDesignView view)
        {
            if (view.DesignFormatVersion >= 0x01060000)
            {
                if (Util.IsMajorVersionNewer(view.DesignVersion, Util.VersionBytesToUInt(AppSettings.VersionBytes)))
                {
                    var tip = "Design is in newer format, please use V" + Util.GetMajorVersionStr(view.DesignVersion) + " or newer to open it.";
                    if (!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                    return false;
                }
            }
            else if (view.DesignFormatVersion != 0x01010000
                && view.DesignFormatVersion != 0x01020000
                && view.DesignFormatVersion != 0x01030000
                && view.DesignFormatVersion != 0x01040000
                && view.DesignFormatVersion != 0x01050000)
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
        /// Applies the same rules as the ControlDesignView overload to a version pair not attached
        /// to a view; the two overloads must be changed together.
        /// </summary>
        public static bool CheckDesignCompatible(CDesignVersion oVersion)
        {
            if (oVersion.DesignFormatVersion >= 0x01060000)
            {
                if (Util.IsMajorVersionNewer(oVersion.DesignVersion, Util.VersionBytesToUInt(AppSettings.VersionBytes)))
                {
                    var tip = "Design is in newer format, please use V" + Util.GetMajorVersionStr(oVersion.DesignVersion) + " or newer to open it.";
                    if (!JustShowedSameMsg(tip))
                        Task.Factory.StartNew(() =>
                        {
                            CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                        });
                    return false;
                }
            }
            else if (oVersion.DesignFormatVersion != 0x01010000
                && oVersion.DesignFormatVersion != 0x01020000
                && oVersion.DesignFormatVersion != 0x01030000
                && oVersion.DesignFormatVersion != 0x01040000
                && oVersion.DesignFormatVersion != 0x01050000)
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
        /// Unlike the other checks, this ignores SupportCompatibility and UpgradeTipShowed, and
        /// shows the warning on the calling thread before returning false. It returns true when the
        /// firmware is in range or when no entry matches this program's version.
        /// </summary>
        public static bool CheckCompatibleWhenDownload(CClient client)
        {
            string head = client.DeviceName + "(" + client.DeviceID + "):";
            // Compares against the entry for this program's own version.
            var result = CompareFirmwareWithGUI(client.FirmwareVersion, AppSettings.Version);
            if (result > 0)
            {
                var tip = head+"\r\n" + sFirmwareNewerThanSoftware;
                if (!JustShowedSameMsg(tip))
                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                return false;
            }
            else if (result < 0)
            {
                string tip = "";
                var matchedGUIVersion = FoundGUIVersionByFirmware(client.FirmwareVersion);
                if (!string.IsNullOrEmpty(matchedGUIVersion))
                {
                    tip = head + "\r\n" + FirmwareOlderThanSoftware(matchedGUIVersion);
                }
                else
                {
                    tip = head + "\r\n" + sFirmwareOlderThanSoftware;
                }
                if (!JustShowedSameMsg(tip))
                    CMsgBox.Instance.MsgBoxDownloadWarnInstance(tip);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Maps each recently shown message text to the Environment.TickCount at which it was
        /// shown; access is guarded by locking the dictionary itself.
        /// </summary>
        static Dictionary<string, int> DictMsg = new Dictionary<string, int>();

        /// <summary>
        /// Purges expired entries first, then returns true if the same text is still recorded;
        /// otherwise it records the text and returns false. Callers show the message only on false,
        /// so identical text is shown once until its entry is purged.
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
        /// Keys are gathered before removal because changing a Dictionary while enumerating it
        /// throws. This is called only from JustShowedSameMsg, inside its lock.
        /// </summary>
        private static void CleanOldMsgs()
        {
            List<string> cleanList = new List<string>();
            foreach (var kv in DictMsg)
            {
                var tick = kv.Value;
                // An entry expires once Util.IsTimeElapsed reports 1000 elapsed since its tick.
                if (Util.IsTimeElapsed(tick, 1000))
                    cleanList.Add(kv.Key);
            }
            foreach (var key in cleanList)
                DictMsg.Remove(key);
        }

    }

    /// <summary>
    /// Pairs a design's format version with its design version so CheckDesignCompatible can run
    /// without a ControlDesignView.
    /// </summary>
    public class CDesignVersion
    {
        public uint DesignFormatVersion;
        public uint DesignVersion;
        public CDesignVersion(uint designFormatVersion, uint designVersion)
        {
            DesignFormatVersion = designFormatVersion;
            DesignVersion = designVersion;
        }
    }
}
