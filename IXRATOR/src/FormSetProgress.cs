using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Sends one set command (ProgressCmd with its Args) when shown and waits for the device's
    /// reply: status 1 is Success, any other Fail; no reply within 10 s leaves Result None.
    /// </summary>
    public class FormSetProgress : XtraForm
    {
        public CClient Client;
        public object[] Args = new object[0];
        public EnumProgressCmd ProgressCmd;
        public EnumProgressCmdResult Result = EnumProgressCmdResult.None;

        private readonly Timer m_Timer = new Timer();

        public FormSetProgress()
        {
            Text = "Please wait";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 70);
            LabelControl label = new LabelControl();
            label.Text = "Waiting for the device...";
            label.Location = new Point(20, 28);
            Controls.Add(label);
            m_Timer.Interval = 10000;
            m_Timer.Tick += (s, e) => { m_Timer.Stop(); Close(); };
            Shown += (s, e) => Send();
            FormClosing += (s, e) => { m_Timer.Stop(); if (Client != null) Client.CmdProcessor.SetProgressCallback = null; };
        }

        private void Send()
        {
            Client.CmdProcessor.SetProgressCallback = OnReply;
            m_Timer.Start();
            object[] a = Args;
            switch (ProgressCmd)
            {
                case EnumProgressCmd.SetDeviceName: Client.CmdProcessor.SendSetName((string)a[0], (string)a[1]); break;
                case EnumProgressCmd.SetInternalIP: Client.CmdProcessor.SendSetIP((byte[])a[0], (byte[])a[1], (byte[])a[2], (bool)a[3]); break;
                case EnumProgressCmd.Reboot: Client.CmdProcessor.SendReboot(); break;
                case EnumProgressCmd.SetPortInfo: Client.CmdProcessor.SendSetPortInfo((int)a[0], (EnumSerialPortUsage)a[1]); break;
                case EnumProgressCmd.SetProtection: Client.CmdProcessor.SendSetProtect((bool)a[0], (string)a[1]); break;
                case EnumProgressCmd.AddUser: Client.CmdProcessor.SendAddUser((string)a[0], (string)a[1], Convert.ToByte(a[2]), (string)a[3]); break;
                // The delete button gives only the user; the logged-in admin's password goes with it.
                case EnumProgressCmd.DelUser: Client.CmdProcessor.SendDelUser((string)a[0], a.Length > 1 ? (string)a[1] : Client.LoginUser.Password); break;
                case EnumProgressCmd.ChangePwd: Client.CmdProcessor.SendChangePwd((string)a[0], (string)a[1], (string)a[2]); break;
                case EnumProgressCmd.ResetPwd: Client.CmdProcessor.SendResetPwd((string)a[0], (string)a[1], (string)a[2]); break;
                case EnumProgressCmd.ChangeUserPrivilege: Client.CmdProcessor.SendChangePrivilege((string)a[0], Convert.ToByte(a[1]), (string)a[2]); break;
                case EnumProgressCmd.ValidateUser: Client.CmdProcessor.SendValidateUser((string)a[0], (string)a[1]); break;
#if JALLAZO
                case EnumProgressCmd.Set_Telnet_3rd_Party: Client.CmdSender.Set_Telnet_3rd_Party((bool)a[0]); break;
                case EnumProgressCmd.Set_SSH_3rd_Party: Client.CmdSender.Set_SSH_3rd_Party((bool)a[0]); break;
#endif
                default: Result = EnumProgressCmdResult.Fail; Close(); break;
            }
        }

        private void OnReply(int status, EnumProgressCmd cmd)
        {
            if (cmd != ProgressCmd) return;
            BeginInvoke(new MethodInvoker(() =>
            {
                Result = status == 1 ? EnumProgressCmdResult.Success : EnumProgressCmdResult.Fail;
                Close();
            }));
        }
    }
}
