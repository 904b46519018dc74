using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using IXRATOR;
using RENRITIA.Utils;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The GALRELOR window's device settings and administration jobs, each from its menu item,
    /// against stubs/Device on loopback. Each test has a device of its own.
    /// </summary>
    public class GalrelorAdminTests : IClassFixture<GalrelorAdminTests.Window>
    {
        /// <summary>The window with its own client manager, its network service started.</summary>
        public class Window : IDisposable
        {
            public readonly FormMain Main;

            public Window()
            {
                NetService.ClientManager = new CClientManager();
                Main = new FormMain();
                Main.Show();
                Online.PumpUntil(() => Main.ActiveDesignView != null, 20000);
                Main.StartService();
            }

            public void Dispose()
            {
                NetService.Instance.StopService();
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    f.Dispose();
            }
        }

        readonly FormMain m_Main;

        public GalrelorAdminTests(Window window)
        {
            m_Main = window.Main;
        }

        /// <summary>Connects the device with this ID through the window's Connect item and selects its row.</summary>
        CClient Connect(Process device, string id)
        {
            CClient client = null;
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID(id)) != null && client.DeviceState.IsReady, 15000);
            Select(id);
            Click("iConnect");
            // The connected device is a new client; its row follows once the window has handled the change.
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID(id)) != null && client.DeviceState.IsConnected
                && m_Main.ListDevice.Any(r => r.DeviceID == id && r.Status == client.DeviceState.StatusDesc), 15000);
            Select(id);
            return client;
        }

        void Select(string id)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)Field("gridDeviceView");
            Online.PumpUntil(() =>
            {
                view.FocusedRowHandle = view.GetRowHandle(m_Main.ListDevice.ToList().FindIndex(r => r.DeviceID == id));
                return UtilClient.GetSelectedDeviceID(view) == id;
            }, 5000);
        }

        object Field(string name)
        {
            return typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(m_Main);
        }

        void Click(string item)
        {
            ((BarItem)Field(item)).PerformClick();
        }

        /// <summary>Runs the test's steps against a device of its own, connected through the window.</summary>
        void WithDevice(string id, string options, Action<CClient> test)
        {
            Process device = Online.StartDevice("--model galrelor --id " + id + " " + options);
            try
            {
                test(Connect(device, id));
            }
            finally
            {
                device.Kill();
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != m_Main && f.Modal).Reverse().ToList())
                    f.Close();
            }
        }

        static T Editor<T>(Form dialog, int index) where T : Control
        {
            return dialog.Controls.OfType<T>().ElementAt(index);
        }

        /// <summary>Fills a login dialog that shows and presses OK.</summary>
        static bool LogIn(string user, string password)
        {
            FormLogin login = Online.Open<FormLogin>();
            if (login == null) return false;
            Editor<DevExpress.XtraEditors.TextEdit>(login, 0).Text = user;
            Editor<DevExpress.XtraEditors.TextEdit>(login, 1).Text = password;
            return Online.Press(login, "OK");
        }

        [Fact]
        public void DeviceNameSetIsShownByDeviceInfo()
        {
            WithDevice("ADMIN-NAME", "", client =>
            {
                Online.RunModal(() => Click("iSetDeviceName"), 20000,
                    () =>
                    {
                        FormSetName dialog = Online.Open<FormSetName>();
                        if (dialog == null) return false;
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 0).Text = "Hall 2";
                        return Online.Press(dialog, "OK");
                    });
                client.DeviceInfo.DeviceName = "";
                Click("iGetDeviceInfo");
                Online.PumpUntil(() => client.DeviceInfoDlg != null && client.DeviceInfoDlg.labelDeviceName.Text == "Hall 2", 10000);
                client.DeviceInfoDlg.Close();
            });
        }

        [Fact]
        public void ProtectedDeviceRefusesAViewerAndLetsTheAdminIn()
        {
            WithDevice("ADMIN-USERS", "", client =>
            {
                FormDeviceProtection protection = null;
                Online.RunModal(() => Click("iDeviceProtection"), 30000,
                    () => (protection = Online.Open<FormDeviceProtection>()) != null && Online.Press(protection, "Enable Protection"),
                    () =>
                    {
                        FormAdminPwd dialog = Online.Open<FormAdminPwd>();
                        if (dialog == null) return false;
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 0).Text = "secret";
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 1).Text = "secret";
                        return Online.Press(dialog, "OK");
                    },
                    () => Online.Open<FormAdminPwd>() == null && Online.Press(protection, "Add User..."),
                    () =>
                    {
                        FormAddUser dialog = Online.Open<FormAddUser>();
                        if (dialog == null) return false;
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 0).Text = "guest";
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 1).Text = "guestpw";
                        Editor<DevExpress.XtraEditors.TextEdit>(dialog, 2).Text = "guestpw";
                        return Online.Press(dialog, "OK");
                    },
                    () =>
                    {
                        if (Online.Open<FormAddUser>() != null) return false;
                        protection.Close();
                        return true;
                    });
                Assert.Equal(EnumProtectionStatus.ProtectionOn, client.ProtectionStatus);
                Click("iLogout");
                Assert.Null(client.LoginUser);

                // A viewer may not rename the device.
                Online.RunModal(() => Click("iSetDeviceName"), 20000,
                    () => LogIn("guest", "guestpw"),
                    () => Online.Answer("You don't have privilege", "OK"));
                Assert.Equal(EnumPrivilege.Viewer, client.LoginUser.PrivilegeEnum);
                Click("iLogout");

                // A wrong password is refused by the device; the admin is let in.
                Online.RunModal(() => Click("iSetDeviceName"), 20000,
                    () => LogIn("admin", "wrong"),
                    () => Online.Answer("Login failed", "OK"),
                    () => LogIn("admin", "secret"),
                    () => Online.Press(Online.Open<FormSetName>(), "Cancel"));
                Assert.Equal("admin", client.LoginUser.UserName);
            });
        }
    }
}
