using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>The logged-in user changes his password.</summary>
    public class FormChangePwd : FormInputDialog
    {
        public CClient Client;
        public CUser User;
        private readonly TextEdit m_Old, m_New, m_Confirm;

        public FormChangePwd()
        {
            Text = "Change Password";
            m_Old = AddPassword("Old password:");
            m_New = AddPassword("New password:");
            m_Confirm = AddPassword("Confirm password:");
        }

        protected override bool Apply()
        {
            if (!Check((m_New.Text ?? "").Length > 0, "Please input the new password.")) return false;
            if (!Check(m_New.Text == m_Confirm.Text, "The new passwords don't match.")) return false;
            if (!RunProgress(Client, EnumProgressCmd.ChangePwd, "Change password", User.UserName, m_Old.Text ?? "", m_New.Text ?? ""))
                return false;
            User.Password = m_New.Text ?? "";
            return true;
        }
    }

    /// <summary>Enables protection with the password of the user "admin".</summary>
    public class FormAdminPwd : FormInputDialog
    {
        public CClient Client;
        private readonly TextEdit m_Password, m_Confirm;

        public FormAdminPwd()
        {
            Text = "Enable Protection";
            m_Password = AddPassword("admin password:");
            m_Confirm = AddPassword("Confirm password:");
        }

        protected override bool Apply()
        {
            if (!Check((m_Password.Text ?? "").Length > 0, "Please input the password.")) return false;
            if (!Check(m_Password.Text == m_Confirm.Text, "The passwords don't match.")) return false;
            if (!RunProgress(Client, EnumProgressCmd.SetProtection, "Enable protection", true, m_Password.Text)) return false;
            Client.ProtectionStatus = EnumProtectionStatus.ProtectionOn;
            Client.LoginUser = new CUser("admin", m_Password.Text, EnumPrivilege.Administrator);
            FormMain.Instance.UpdateDeviceGridProtectionInfo(Client);
            return true;
        }
    }

    /// <summary>Adds a device user; the logged-in admin's password authorises it.</summary>
    public class FormAddUser : FormInputDialog
    {
        public CClient Client;
        private readonly TextEdit m_User, m_Password, m_Confirm;
        private readonly ComboBoxEdit m_Privilege;

        public FormAddUser()
        {
            Text = "Add User";
            m_User = AddRow("User name:", new TextEdit());
            m_Password = AddPassword("Password:");
            m_Confirm = AddPassword("Confirm password:");
            m_Privilege = AddRow("Privilege:", new ComboBoxEdit());
            m_Privilege.Properties.Items.AddRange(new object[] { EnumPrivilege.Designer, EnumPrivilege.Controller, EnumPrivilege.Viewer });
            m_Privilege.SelectedIndex = 2;
        }

        protected override bool Apply()
        {
            string name = (m_User.Text ?? "").Trim();
            if (!Check(name.Length > 0 && name.Length <= 32, "Please input a user name of 1 to 32 characters.")) return false;
            if (!Check((m_Password.Text ?? "").Length > 0, "Please input the password.")) return false;
            if (!Check(m_Password.Text == m_Confirm.Text, "The passwords don't match.")) return false;
            foreach (CUser u in Client.DeviceUsers)
                if (!Check(u.UserName != name, "User \"" + name + "\" exists already.")) return false;
            EnumPrivilege privilege = (EnumPrivilege)m_Privilege.SelectedItem;
            if (!RunProgress(Client, EnumProgressCmd.AddUser, "Add user", name, m_Password.Text ?? "", (byte)privilege, Client.LoginUser.Password))
                return false;
            Client.DeviceUsers.Add(new CUser(name, null, privilege));
            return true;
        }
    }

    /// <summary>The admin gives a user a new password.</summary>
    public class FormResetPwd : FormInputDialog
    {
        public CClient Client;
        public CUser User;
        private readonly TextEdit m_Password, m_Confirm;

        public FormResetPwd()
        {
            Text = "Reset Password";
            m_Password = AddPassword("New password:");
            m_Confirm = AddPassword("Confirm password:");
        }

        protected override bool Apply()
        {
            if (!Check((m_Password.Text ?? "").Length > 0, "Please input the password.")) return false;
            if (!Check(m_Password.Text == m_Confirm.Text, "The passwords don't match.")) return false;
            return RunProgress(Client, EnumProgressCmd.ResetPwd, "Reset password", User.UserName, m_Password.Text ?? "", Client.LoginUser.Password);
        }
    }

    /// <summary>The admin changes a user's privilege; the user record is changed in place.</summary>
    public class FormChangePrivilege : FormInputDialog
    {
        public CClient Client;
        public CUser User;
        private readonly ComboBoxEdit m_Privilege;

        public FormChangePrivilege()
        {
            Text = "Change Privilege";
            m_Privilege = AddRow("Privilege:", new ComboBoxEdit());
            m_Privilege.Properties.Items.AddRange(new object[] { EnumPrivilege.Designer, EnumPrivilege.Controller, EnumPrivilege.Viewer });
            Shown += (s, e) => m_Privilege.SelectedItem = User.PrivilegeEnum;
        }

        protected override bool Apply()
        {
            EnumPrivilege privilege = (EnumPrivilege)m_Privilege.SelectedItem;
            if (!RunProgress(Client, EnumProgressCmd.ChangeUserPrivilege, "Change privilege", User.UserName, (byte)privilege, Client.LoginUser.Password))
                return false;
            User.PrivilegeEnum = privilege;
            return true;
        }
    }
}
