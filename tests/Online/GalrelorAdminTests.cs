using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using IXRATOR;
using Firmware.Upgrade;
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
                // Started in factory mode, so the factory test item shows.
                AppSettings.IsFactoryMode = true;
                Main = new FormMain();
                AppSettings.IsFactoryMode = false;
                Main.Show();
                Online.PumpUntil(() => Main.ActiveDesignView != null, 20000);
                Main.StartService();
            }

            public void Dispose()
            {
                Online.StopMonitor(NetService.ClientManager);
                NetService.Instance.StopService();
                foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    f.Dispose();
            }
        }

        readonly FormMain m_Main;
        Process m_Device;

        public GalrelorAdminTests(Window window)
        {
            m_Main = window.Main;
        }

        /// <summary>Connects the device with this ID through the window's Connect item and selects its row.</summary>
        CClient Connect(string id)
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
            m_Device = Online.StartDevice("--model galrelor --id " + id + " " + options);
            try
            {
                test(Connect(id));
            }
            finally
            {
                m_Device.Kill();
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

        /// <summary>Focuses the row of this device in a device grid of the window or of the upgrade manager.</summary>
        static bool Focus(object owner, string id)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)owner.GetType().GetField("gridDeviceView", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
            int index = FormMain.Instance.ListDevice.ToList().FindIndex(r => r.DeviceID == id);
            if (index < 0) return false;
            view.FocusedRowHandle = view.GetRowHandle(index);
            return true;
        }

        /// <summary>
        /// A GALRELOR firmware file: four images (AEC, DSP, FPGA, MCU), odd lengths among them; the FPGA image,
        /// last in part 1, is of even length and ends in a non-zero byte.
        /// </summary>
        static string MakeFirmwareFile(byte[] version)
        {
            CFirmwareFile firmware = new CFirmwareFile();
            firmware.FirmwareVersion = version;
            firmware.FirmwareDescription.Text = "galrelor-admin test";
            for (int i = 0; i < 4; i++)
            {
                CImageInfo image = new CImageInfo();
                image.ImageType = (short)i;
                image.SetImageVersion(version[0], version[1], version[2], (byte)(version[3] + i));
                image.ImageData = Enumerable.Range(0, 1000 + i * 501).Select(k => (byte)(k * (i + 3))).ToArray();
                image.ImageLength = image.ImageData.Length;
                firmware.ImageInfoList[i] = image;
            }
            string path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "galrelor-admin.fw");
            using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(System.IO.File.Create(path)))
                firmware.Write(writer, new global::Node.CWriteArgs(writer, global::Node.lbeRWType.lbeRWType_Device));
            return path;
        }

        [Fact]
        public void FirmwareSentInPartsIsTheDevicesNewVersion()
        {
            WithDevice("ADMIN-FIRMWARE", "", client =>
            {
                string path = MakeFirmwareFile(new byte[] { 3, 1, 2, 5 });
                FormUpgradeManager manager = null;
                FormUpdateFirmware dialog = null;
                CClient booted = null;
                Online.RunModal(() => Click("iUpgradeManager"), 40000,
                    () => (manager = Online.Open<FormUpgradeManager>()) != null && Focus(manager, "ADMIN-FIRMWARE") && Online.Press(manager, "Upgrade..."),
                    () =>
                    {
                        if ((dialog = Online.Open<FormUpdateFirmware>()) == null) return false;
                        ((Control)typeof(FormUpdateFirmware).GetField("editFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                        ((Button)typeof(FormUpdateFirmware).GetField("btnValidate", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
                        return true;
                    },
                    () => Online.Press(dialog, "Upgrade"),
                    () => Online.Answer("Do you really want to upgrade firmware", "Yes"),
                    () => Online.Answer("Firmware upgrade succeed", "OK"),
                    // The device restarts; its boot loader stays while the manager is open and reports the new version.
                    () => (booted = NetService.ClientManager.GetInUseDeviceByID("ADMIN-FIRMWARE")) != null && booted.DeviceState.IsBoot
                        && booted.DeviceInfo.FirmwareVersion == "3.1.2.5" && Focus(manager, "ADMIN-FIRMWARE") && Online.Press(manager, "Run"),
                    () =>
                    {
                        CClient main = NetService.ClientManager.GetInUseDeviceByID("ADMIN-FIRMWARE");
                        if (main == null || !main.DeviceState.IsConnected) return false;
                        manager.Close();
                        return true;
                    });
                Assert.Equal(0x03010205u, NetService.ClientManager.GetInUseDeviceByID("ADMIN-FIRMWARE").FirmwareVersion);
                System.IO.File.Delete(path);
            });
        }

        [Fact]
        public void DeviceStatusMarksNoFirmwareAndShowsHardwareError()
        {
            WithDevice("ADMIN-STATUS", "", client =>
            {
                // The warning comes at most once per 5 minutes, the first counted from TickCount 0: put the last one out of that window, whatever the uptime.
                client.LastTimeNoFirmware = unchecked(Environment.TickCount - 300001);
                Online.RunModal(() => m_Device.StandardInput.WriteLine("status 0"), 20000,
                    () => Online.Answer("Device \"ADMIN-STATUS\" has no firmware.", "OK"));
                Assert.Equal("No firmware.", m_Main.ListDevice.Single(r => r.DeviceID == "ADMIN-STATUS").Status);
                Online.RunModal(() => m_Device.StandardInput.WriteLine("status 2"), 20000,
                    () => Online.Answer("Hardware error.", "OK"));
            });
        }

        [Fact]
        public void PresetSavedOnTheDeviceIsRecalled()
        {
            WithDevice("ADMIN-PRESETS", "", client =>
            {
                ControlDesignView view = GalrelorOnlineTests.Download(m_Main, client, false);
                Decimals level = Galrelor.Data.Field<Decimals>(view.GetModules().Single(m => m.ModuleProto.ModuleType == EnumModuleType.Control_Level).CoreData, "Level_dB");
                Click("iPresetManager");
                FormPresetManager manager = view.PresetManagerForm;
                Online.RunModal(() => Online.Press(manager, "New"), 20000,
                    () => Online.Press(Online.Open<FormNewPreset>(), "OK"),
                    () => Online.Open<FormNewPreset>() == null && Online.Press(manager, "Add All >>"),
                    () => view.ListPreset.Any(p => p.Editing && p.ListModule.Count > 0));
                CPresetRec preset = view.ListPreset.Single(p => p.Editing);
                level[0] = -3;
                // Saved as a preset the device adds; a later change is discarded by the recall.
                Online.RunModal(() => Online.Press(manager, "Save"), 20000, () => !preset.IsNewAdding && !preset.Changed);
                level[0] = -20;
                Online.RunModal(() => Online.Press(manager, "Recall"), 20000,
                    () => Online.Answer("There is unsaved preset", "No"),
                    () => level[0] == -3);

                // A recall made on the device.
                level[0] = -20;
                m_Device.StandardInput.WriteLine("recall " + preset.NPresetID);
                Online.PumpUntil(() => level[0] == -3, 10000);
                manager.Close();
            });
        }

        [Fact]
        public void FactoryRs232TestShowsTheDevicesPortMask()
        {
            WithDevice("ADMIN-FACTORY", "--rs232-mask 0", client =>
            {
                GalrelorOnlineTests.Download(m_Main, client, false);
                FormTest test = null;
                Online.RunModal(() => Click("iFactoryTest"), 20000,
                    () =>
                    {
                        if ((test = Online.Open<FormTest>()) == null) return false;
                        var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(FormTest).GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test);
                        tabs.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)typeof(FormTest).GetField("pageRs232", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test);
                        return true;
                    },
                    () => Online.Press(test, "Test RS232"),
                    () =>
                    {
                        var bulb = (RENRITIA.DrawLib.GraphControls.ControlBulb)typeof(FormTest).GetField("bulbCom1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test);
                        if (bulb.Caption != "COM1 Test Failed.") return false;
                        test.Close();
                        return true;
                    });
            });
        }
    }
}
