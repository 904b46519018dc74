/*
 * Holds UI helpers and shared enums. CImage hands out bitmaps from the resources, and CMsgBox
 * shows DevExpress XtraMessageBox dialogs owned by FormUpgradeManager.Instance. The enums name
 * device types, progress commands and their results. EnumDeviceType values are what NetServer
 * writes into its broadcast frame and compares against replies.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Security.Cryptography;


namespace RENRITIA.Upgrade.JALLAZO
{
    // all image is here.
    public class CImage
    {
        public static Image NetIsConnected() { return Properties.Resources.NetIsConnected; }
        public static Image NetNotConnected() { return Properties.Resources.NetNotConnected; }
    }

    public class CMsgBox
    {
        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static CMsgBox Instance { get { if (_instance == null) _instance = new CMsgBox(); return _instance; } }
        private static CMsgBox _instance;
        
        public CDelegate.delegateV1S MsgBoxWarnCallback;
        /// <summary>
        /// Off the UI thread, the method hands itself to the form through Invoke, which blocks
        /// until the call returns. On the UI thread InvokeRequired is false, and the warning is
        /// shown with the caption Warning.
        /// </summary>
        public void MsgBoxWarnInstance(string s)
        {
            MsgBoxWarnCallback = new CDelegate.delegateV1S(MsgBoxWarnInstance);
            if (FormUpgradeManager.Instance.InvokeRequired)
                FormUpgradeManager.Instance.Invoke(MsgBoxWarnCallback, new object[] { s });
            else
                MsgBoxWarn(s, "Warning");
        }

        public static void MsgBoxErr(string text) { MsgBoxErr(text, "Error"); }
        public static void MsgBoxErr(string text, string caption)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(FormUpgradeManager.Instance, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        public static void MsgBox(string s)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(FormUpgradeManager.Instance, s, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        public static void MsgBoxWarn(string text, string caption)
        {
            DevExpress.XtraEditors.XtraMessageBox.Show(FormUpgradeManager.Instance, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }
        /// <summary>
        /// Returns DialogResult.Yes, No or Cancel, matching the button chosen.
        /// </summary>
        public static DialogResult ConfirmBoxWithCancel(string text, string caption)
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show(FormUpgradeManager.Instance, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }
        public static DialogResult ConfirmBox(string text, string caption)
        {
            return DevExpress.XtraEditors.XtraMessageBox.Show(FormUpgradeManager.Instance, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }

    /// <summary>
    /// The values skip 1. NetServer sends them as an Int32 but matches replies on the first byte
    /// only.
    /// </summary>
    public enum EnumDeviceType : int
    {
        Unknown = 0,
        DM801 = 2,
        CPE8000 = 3,
        JALLAZO = 4,
    }

    public enum EnumProgressCmd
    {
        Unknown = 0,
        SetDeviceName = 1,
        SetInternalIP = 2, // get all ip, up/down usb/eth , enable/disable dhcp , up/down vlan
        Reboot = 3,
        SetFactoryInfo = 4,
        SetProtection = 5,
        AddUser = 6,
        DelUser = 7,
        ChangePwd = 8,
        ResetPwd = 9,
        ResetAdminPwd = 10,
        ChangeUserPrivilege = 11,
        ValidateUser = 12,
        RestoreFactoryDefaults = 13,  // 远程恢复出厂设置
        RS232Test = 14 // Std8500
    }
    /// <summary>
    /// None sits apart at 99, away from the 0/1 pass and fail codes.
    /// </summary>
    public enum EnumProgressCmdResult
    {
        Success = 0,
        Fail = 1,
        None = 99,
    }
}
