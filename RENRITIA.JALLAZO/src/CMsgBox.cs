/*
 * Shows modal and modeless message boxes owned by FormMain.Instance, with warnings optionally
 * rate-limited per message text. The instance warning path runs the repeat check on the calling
 * thread, then marshals to the UI thread through FormMain.Instance.Invoke. On the UI thread it
 * re-enters through the one-argument overload, so the check is not repeated there. The static
 * helpers call XtraMessageBox directly and do no thread marshalling.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace RENRITIA.JALLAZO
{
    public class CMsgBox
    {
        /// <summary>
        /// Created on first access to Instance and reused afterwards.
        /// </summary>
        static CMsgBox _instance;

        public static CMsgBox Instance
        {
            get { if (_instance == null) _instance = new CMsgBox(); return _instance; }
        }

        /// <summary>
        /// Overwritten by each marshalled call with the method that Invoke should re-enter on the
        /// UI thread.
        /// </summary>
        public CDelegate.delegateV1S MsgBoxWarnCallback;

        /// <summary>
        /// Maps message text to the Environment.TickCount of its latest request; guarded by locking
        /// the dictionary itself.
        /// </summary>
        Dictionary<string, int> DictMsg = new Dictionary<string, int>();
        private const int REPEAT_INTERVAL = 2000; //Do not repeat showing the same message until tick count bypass this interval
        public void MsgBoxWarnInstance(string s)
        {
            MsgBoxWarnInstance(s, false);
        }

        void MsgBoxWarnInstanceCore(string s)
        {
            // Re-entry through the one-argument overload passes preventRepeat false, so the
            // marshalled call reaches MsgBoxWarn without touching DictMsg again.
            MsgBoxWarnCallback = MsgBoxWarnInstance;
            if (FormMain.Instance.InvokeRequired)
                FormMain.Instance.Invoke(MsgBoxWarnCallback, new object[] { s });
            else
                MsgBoxWarn(s, "Warning");
        }

        public void MsgBoxWarnInstance(string s, bool preventRepeat)
        {
            bool allowed = true;
            if (preventRepeat)
                lock (DictMsg)
                {
                    if (DictMsg.ContainsKey(s))
                    {
                        allowed = RENRITIA.Utils.Util.IsTimeElapsed(DictMsg[s], REPEAT_INTERVAL);
                    }
                    // The stamp is refreshed even when the message is suppressed, so calls at 0,
                    // 1500 and 3000 ms show the text only once, if IsTimeElapsed measures from the
                    // stored tick.
                    DictMsg[s] = Environment.TickCount;

                    ClearOvertimeItem();
                }
            if (allowed)
                MsgBoxWarnInstanceCore(s);

        }

        void ClearOvertimeItem()
        {
            // Keys are gathered first because removing from a Dictionary while enumerating it
            // throws; the entry just stamped is recent and stays.
            List<string> keys = new List<string>();
            foreach (KeyValuePair<string, int> pair in DictMsg)
            {
                if (RENRITIA.Utils.Util.IsTimeElapsed(pair.Value, REPEAT_INTERVAL))
                    keys.Add(pair.Key);
            }

            foreach (string key in keys)
                DictMsg.Remove(key);
        }

        public void MsgBoxDownloadWarnInstance(string s)
        {
            MsgBoxWarnCallback = MsgBoxDownloadWarnInstance;
            if (FormMain.Instance.InvokeRequired)
                FormMain.Instance.Invoke(MsgBoxWarnCallback, new object[] { s });
            else
            {
                FormMsgBoxDownload formMsgBoxDownload = new FormMsgBoxDownload();
                formMsgBoxDownload.Msg = s;
                formMsgBoxDownload.Owner = FormMain.Instance;
                // Blocks until the dialog closes; a form shown with ShowDialog is not disposed on
                // close, hence the explicit Dispose.
                formMsgBoxDownload.ShowDialog();
                formMsgBoxDownload.Dispose();
            }
        }

        public static void MsgBoxErr(String text)
        {
            MsgBoxErr(text, "Error");

        }
        public static void MsgBoxErr(String text, String caption)
        {
            XtraMessageBox.Show(FormMain.Instance, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void MsgBox(string s)
        {
            XtraMessageBox.Show(FormMain.Instance, s, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgBoxWarn(String text, String caption)
        {
            XtraMessageBox.Show(FormMain.Instance, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MsgBoxWarnModaless(IWin32Window owner, String text, String caption)
        {
            FormMsgBoxModaless frm = new FormMsgBoxModaless();
            frm.Show(owner, text, caption);
        }

        public static DialogResult ConfirmBoxWithCancel(String text, String caption)
        {
            return XtraMessageBox.Show(FormMain.Instance, text, caption, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
        }

        public static DialogResult ConfirmBox(String text, String caption)
        {
            return XtraMessageBox.Show(FormMain.Instance, text, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }
    }
}
