using DevExpress.XtraEditors;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Logs a user on to a protected device: the device validates name and password, and the
    /// user's privilege comes from the device's user list. On success Client.LoginUser is set.
    /// </summary>
    public class FormLogin : FormInputDialog
    {
        public CClient Client;
        protected readonly TextEdit m_User;
        protected readonly TextEdit m_Password;

        public FormLogin()
        {
            Text = "Login";
            m_User = AddRow("User name:", new TextEdit());
            m_Password = AddPassword("Password:");
        }

        protected override bool Apply()
        {
            string name = (m_User.Text ?? "").Trim();
            if (!Check(name.Length > 0, "Please input the user name.")) return false;
            if (!Check((m_Password.Text ?? "").Length > 0, "Please input the password.")) return false;
            if (!RunProgress(Client, EnumProgressCmd.ValidateUser, "Login", name, m_Password.Text ?? ""))
                return false;
            EnumPrivilege privilege = name == "admin" ? EnumPrivilege.Administrator : EnumPrivilege.Viewer;
            foreach (CUser u in Client.DeviceUsers)
                if (u.UserName == name) privilege = u.PrivilegeEnum;
            Client.LoginUser = new CUser(name, m_Password.Text ?? "", privilege);
            FormMain.Instance.UpdateDeviceGridProtectionInfo(Client);
            return true;
        }
    }

    /// <summary>A login asked for by an action that needs at least the given privilege.</summary>
    public class FormLoginWithPrivilege : FormLogin
    {
        public FormLoginWithPrivilege(CClient client, EnumPrivilege privilege)
        {
            Client = client;
            Text = "Login (" + privilege + " or above)";
        }
    }

    /// <summary>Protection management: only the device user "admin" may log on.</summary>
    public class FormAdminLogin : FormLogin
    {
        public FormAdminLogin()
        {
            Text = "Administrator Login";
            m_User.Text = "admin";
            m_User.Properties.ReadOnly = true;
        }
    }
}
