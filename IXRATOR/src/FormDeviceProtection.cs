using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Linq;
using RENRITIA;
using RENRITIA.Utils;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormDeviceProtection : DevExpress.XtraEditors.XtraForm
    {
        public CClient Client;

        /// <summary>
        /// The grid binds directly to Client.DeviceUsers, so any later change to that list appears
        /// in the grid.
        /// </summary>
        public FormDeviceProtection(CClient client)
        {
            InitializeComponent();

            Client = client;
            labelDeviceName.Text = "Device Name: " + Client.DeviceName;
            gridUser.DataSource = Client.DeviceUsers;

            UpdateProtectionStatus();
        }

        private void UpdateProtectionStatus()
        {
            if (Client.ProtectionStatus == EnumProtectionStatus.ProtectionOn)
            {
                groupProtection.CaptionImage = Properties.Resources.validate;
                groupProtection.Text = "    Device Protection State is ON";
            }
            else if (Client.ProtectionStatus == EnumProtectionStatus.ProtectionOff)
            {
                groupProtection.CaptionImage = Properties.Resources.delete;
                groupProtection.Text = "    Device Protection State is OFF";
            }
            else
            {
                groupProtection.CaptionImage = Properties.Resources.question;
                groupProtection.Text = "    Device Protection State is UNKNOWN";
            }

            // Anything other than ProtectionOn, including the unknown state, enables only the
            // Enable button and disables Add User.
            bool isON = Client.ProtectionStatus == EnumProtectionStatus.ProtectionOn;
            btnEnableProtection.Enabled = !isON;
            btnDisableProtection.Enabled = isON;

            btnAddUser.Enabled = isON;

            CUser user = GetSelectedUser();
            // The "admin" account can never be deleted. Its privilege also cannot be changed, but
            // only UpdateBtnState enforces that rule on the privilege button.
            btnDeleteUser.Enabled = user != null && user.UserName != "admin";
            btnResetPassword.Enabled = user != null;
            btnChangePrivilege.Enabled = user != null;
        }

        private void FormDeviceProtection_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void btnEnableProtection_Click(object sender, EventArgs e)
        {
            // Every device action runs this check first, so a dropped connection shows an error
            // instead of starting a command.
            if (!CheckClient(Client))
                return;

            FormAdminPwd fap = new FormAdminPwd();
            fap.Client = Client;
            fap.ShowDialog(this);
            fap.Dispose();

            // The dialog's result is not checked. The status is re-read from Client instead, so
            // the buttons match whatever state the dialog left behind.
            UpdateProtectionStatus();
        }

        private void btnDisableProtection_Click(object sender, EventArgs e)
        {
            if (!CheckClient(Client))
                return;

            if (Client.LoginUser == null)
            {
                CMsgBox.MsgBoxErr("Please log in to the device again.");
                return;
            }

            string text = "Disable Protection will clear all users of device, continue?";
            DialogResult dlgResult = CMsgBox.ConfirmBox(text, "Confirm");
            if (dlgResult == DialogResult.Yes)
            {
                FormSetProgress fsp = new FormSetProgress();
                fsp.Client = Client;
                // The password is read here because LoginUser is set to null further down, after
                // the device command has run.
                fsp.Args = new object[] { false, Client.LoginUser.Password };
                fsp.ProgressCmd = EnumProgressCmd.SetProtection;
                fsp.Text = "Disable Protection";
                fsp.ShowDialog(this);
                EnumProgressCmdResult result = fsp.Result;
                fsp.Dispose();

                if (result == EnumProgressCmdResult.Success)
                {
                    CMsgBox.MsgBox("Disable protection succeed.");
                    Client.ProtectionStatus = EnumProtectionStatus.ProtectionOff;
                    // The local user list is emptied only after the device confirms success. This
                    // matches the warning that disabling protection clears every user on the
                    // device.
                    Client.DeviceUsers.Clear();
                }
                else
                {
                    CMsgBox.MsgBox("Disable protection failed.");
                }

                UpdateProtectionStatus();

                // The login is cleared whether disabling succeeded or failed, so any later
                // protected action needs a fresh login.
                Client.LoginUser = null;
                FormMain.Instance.UpdateDeviceGridProtectionInfo(Client);
            }
        }

        private void btnAddUser_Click(object sender, EventArgs e)
        {
            if (!CheckClient(Client))
                return;

            FormAddUser fau = new FormAddUser();
            fau.Client = Client;
            fau.ShowDialog(this);
            fau.Dispose();
        }

        private CUser GetSelectedUser()
        {
            if (gridUserView.FocusedRowHandle >= 0)
            {
                int rowIdx = gridUserView.GetDataSourceRowIndex(gridUserView.FocusedRowHandle);
                // DeviceUsers is indexed through the data source row index rather than the row
                // handle, so the lookup stays correct if the grid shows rows in a different order.
                CUser user = Client.DeviceUsers[rowIdx];
                return user;
            }

            return null;
        }

        private void btnDeleteUser_Click(object sender, EventArgs e)
        {
            if (!CheckClient(Client))
                return;

            CUser user = GetSelectedUser();
            if (user == null)
                return;

            // This is checked again here because the button state can lag behind the focused row.
            if (user.UserName == "admin")
                return;

            string text = "Are you sure to delete user " + user.UserName + "?";
            DialogResult dlgResult = CMsgBox.ConfirmBox(text, "Confirm");
            if (dlgResult == DialogResult.Yes)
            {
                FormSetProgress fsp = new FormSetProgress();
                fsp.Client = Client;
                fsp.Args = new object[] { user.UserName };
                fsp.ProgressCmd = EnumProgressCmd.DelUser;
                fsp.Text = "Delete User";
                fsp.ShowDialog(this);
                EnumProgressCmdResult result = fsp.Result;
                fsp.Dispose();

                if (result == EnumProgressCmdResult.Success)
                {
                    CMsgBox.MsgBox("Deleting user succeed.");
                    // The user is removed from the bound list only on success, and the grid
                    // updates from that list. Any failure leaves the list unchanged.
                    Client.DeviceUsers.Remove(user);
                }
                else if (result == EnumProgressCmdResult.ErrNoSuchUser)
                {
                    CMsgBox.MsgBox("Deleting user failed, user \"" + user.UserName + "\" does not exist.");
                }
                else if (result == EnumProgressCmdResult.AdminPwdErr)
                {
                    CMsgBox.MsgBox("admin password is not correct.");
                }
                else
                {
                    CMsgBox.MsgBox("Deleting user failed.");
                }
            }
        }

        private void btnResetPassword_Click(object sender, EventArgs e)
        {
            if (!CheckClient(Client))
                return;

            CUser user = GetSelectedUser();
            if (user == null)
                return;

            FormResetPwd frp = new FormResetPwd();
            frp.Client = Client;
            frp.User = user;
            frp.ShowDialog(this);
            frp.Dispose();
        }

        private void btnChangePrivilege_Click(object sender, EventArgs e)
        {
            if (!CheckClient(Client))
                return;

            CUser user = GetSelectedUser();
            if (user == null)
                return;

            if (user.UserName == "admin")
                return;

            FormChangePrivilege fcp = new FormChangePrivilege();
            fcp.Client = Client;
            fcp.User = user;
            fcp.ShowDialog(this);
            fcp.Dispose();

            // The privilege dialog changes the CUser in place, so the grid must be refreshed to
            // show the new value.
            gridUser.RefreshDataSource();
        }

        public bool CheckClient(CClient client)
        {
            if (client == null || client.TcpClosed)
            {
                CMsgBox.MsgBoxErr("Device is disconnected.");
                return false;
            }

            return true;
        }

        private void gridUserView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            UpdateBtnState();
        }

        private void UpdateBtnState()
        {
            // A negative index means no row is focused, for example after the list becomes empty.
            // In that case the buttons keep whatever state they had before.
            int rowIdx = gridUserView.GetFocusedDataSourceRowIndex();
            if (rowIdx >= 0)
            {
                CUser user = Client.DeviceUsers[rowIdx];
                btnDeleteUser.Enabled = user.UserName != "admin";
                btnResetPassword.Enabled = true;
                btnChangePrivilege.Enabled = user.UserName != "admin";
            }
        }

        /// <summary>
        /// Adding or removing users changes which row is focused without always raising
        /// FocusedRowChanged, so the button state is recalculated here too.
        /// </summary>
        private void gridUserView_RowCountChanged(object sender, EventArgs e)
        {
            UpdateBtnState();
        }
    }
}
