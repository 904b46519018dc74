/*
 * Shows error, information, warning and confirmation boxes owned by FormMain.Instance, and offers
 * a singleton whose warning methods can be called from any thread. These methods check
 * FormMain.Instance.InvokeRequired and, off the UI thread, marshal themselves through Invoke so
 * the dialog opens on the UI thread. Warnings can be throttled: DictMsg keeps the TickCount of
 * each message text, and a text repeated within REPEAT_INTERVAL is dropped.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace IXRATOR
{
    public class CMsgBox
    {
        private static CMsgBox _instance;

        public static CMsgBox Instance
        {
            get
            {
                if (_instance == null) 
                    _instance = new CMsgBox();
                return _instance;
            }
        }

        public CDelegate.delegateV1S MsgBoxWarnCallback;

        Dictionary<string, int> DictMsg = new Dictionary<string, int>();

        /// <summary>
        /// Milliseconds, matching Environment.TickCount: 2 * 1000 gives a 2 second window.
        /// </summary>
        const int REPEAT_INTERVAL = 2 * 1000;
        public void MsgBoxWarnInstance(string s)
        {
            MsgBoxWarnInstance(s, false);
        }
        /// <summary>
        /// Invoke is synchronous, so a background caller waits until the box is closed. The
        /// marshalled delegate targets the single-argument overload, so the repeat check is not
        /// applied again on the UI thread.
        /// </summary>
        private void MsgBoxWarnInstanceCore(string s)
        {
            MsgBoxWarnCallback = new CDelegate.delegateV1S(this.MsgBoxWarnInstance);
            if (FormMain.Instance.InvokeRequired)
                FormMain.Instance.Invoke(MsgBoxWarnCallback, new Object[] { s });
            else
                MsgBoxWarn(s, "Warning");
        }
        public void MsgBoxWarnInstance(string s, bool preventRepeat)
        {
            bool bRun = true;
            if (preventRepeat)
            {
                // The lock makes the check, the store and the cleanup one step for callers on
                // different threads.
                lock (DictMsg)
                {
                    if (DictMsg.ContainsKey(s))
                    {
                        bRun = RENRITIA.Utils.Util.IsTimeElapsed(DictMsg[s], REPEAT_INTERVAL);
                    }
                    // Stored whether or not the box is shown, so each repeat restarts the window
                    // for that text.
                    DictMsg[s] = Environment.TickCount;

                    // Prunes expired texts so the dictionary does not grow with every distinct
                    // message, still under the lock.
                    ClearOvertimeItem();
                }
            }
            if(bRun)
                MsgBoxWarnInstanceCore(s);
        }
        private void ClearOvertimeItem()
        {
            // Keys are gathered first because removing from a Dictionary while enumerating it
            // throws InvalidOperationException.
            List<string> rm = new List<string>();
            foreach (KeyValuePair<string, int> kvp in DictMsg)
            {
                if (RENRITIA.Utils.Util.IsTimeElapsed(kvp.Value, REPEAT_INTERVAL))
                    rm.Add(kvp.Key);
            }
            foreach (string s in rm)
                DictMsg.Remove(s);
        }

        public void MsgBoxDownloadWarnInstance(string s)
        {
            // Points back at this method, so the marshalled call re-enters on the UI thread and
            // takes the else branch.
            MsgBoxWarnCallback = new CDelegate.delegateV1S(this.MsgBoxDownloadWarnInstance);
            if (FormMain.Instance.InvokeRequired)
                FormMain.Instance.Invoke(MsgBoxWarnCallback, new Object[] { s });
            else
            {
                FormMsgBoxDownload f = new FormMsgBoxDownload();
                f.Msg = s;
                f.Owner = FormMain.Instance;
                f.ShowDialog();
                // Forms shown with ShowDialog are not disposed on close, so the dialog is disposed
                // once it returns.
                f.Dispose();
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

        public static void MsgBox(String s)
        {
            XtraMessageBox.Show(FormMain.Instance, s, "", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static void MsgBoxWarn(String text, String caption)
        {
            XtraMessageBox.Show(FormMain.Instance, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void MsgBoxWarnModaless(IWin32Window owner, String text, String caption)
        {
            FormMsgBoxModaless f = new FormMsgBoxModaless();
            f.Show(owner, text, caption);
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
