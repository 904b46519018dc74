using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using RENRITIA.Utils;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The JALLAZO window's device settings, users, presets and firmware upgrade, each from its menu
    /// item, against stubs/Device on loopback.
    /// </summary>
    public class JallazoAdminTests : IDisposable
    {
        const string ID = "ADMIN-1";
        readonly FormMain form;
        readonly Process device;
        readonly Timer answerer;
        CClient client;

        public JallazoAdminTests()
        {
            form = Online.OpenJallazoWindow();
            answerer = Online.PressOnDialogs("JALLAZO");
            device = Online.StartDevice("--model jallazo --id " + ID);
            form.Show();
            Online.PumpUntil(() => form.ActiveDesignView != null, 20000);
            Assert.True(NetService.Instance.StartService());
            // The rows follow the device once the window has handled its changes on its own thread.
            Online.PumpUntil(() => form.ListDevice.Count == 1 && form.ListDevice[0].IsReadyOrConnected, 15000);
            MenuItem("iConnect").PerformClick();
            Online.PumpUntil(() => form.ListDevice.Any(r => r.Status.StartsWith("Connected")), 15000);
            client = NetService.ClientManager.GetConnectedClientByID(ID);
        }

        public void Dispose()
        {
            NetService.Instance.StopService();
            Online.StopMonitor(NetService.ClientManager);
            device.Kill();
            answerer.Dispose();
            form.Dispose();
        }

        DevExpress.XtraBars.BarItem MenuItem(string name)
        {
            return (DevExpress.XtraBars.BarItem)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        static T Editor<T>(Form dialog, int index) where T : Control
        {
            return dialog.Controls.OfType<T>().ElementAt(index);
        }

        [Fact]
        public void SetNameIsReadBackThroughDeviceInfo()
        {
            Online.RunModal(() => MenuItem("iSetDeviceName").PerformClick(), 20000,
                () =>
                {
                    FormSetName dialog = Online.Open<FormSetName>();
                    if (dialog == null) return false;
                    Editor<TextEdit>(dialog, 0).Text = "Renamed 8500";
                    return Online.Press(dialog, "OK");
                });
            MenuItem("iGetDeviceInfo").PerformClick();
            FormDeviceInfo8500 info = null;
            Online.PumpUntil(() => (info = Online.Open<FormDeviceInfo8500>()) != null, 10000);
            Assert.Equal("Renamed 8500", info.labelDeviceName.Text);
            info.Close();
        }

        [Fact]
        public void FirmwareSentThroughTheUpgradeManagerIsTheDevicesNewVersion()
        {
            RENRITIA.Upgrade.JALLAZO.Properties.Settings.Default.BroadcastAddress = "127.0.0.1";
            byte[] file = new byte[144 + 3000];
            BitConverter.GetBytes(file.Length).CopyTo(file, 0);
            BitConverter.GetBytes((int)RENRITIA.Upgrade.JALLAZO.EnumDeviceType.JALLAZO).CopyTo(file, 8);
            byte[] version = { 3, 2, 1, 7 };
            version.CopyTo(file, 12);
            version.CopyTo(file, 144);
            for (int i = 148; i < file.Length; i++)
                file[i] = (byte)(i * 13);
            BitConverter.GetBytes(RENRITIA.Utils.CRC.CRC32Mcu(file, 8, file.Length - 8)).CopyTo(file, 4);
            string folder = System.IO.Path.Combine(Application.StartupPath, "FirmwareFiles");
            System.IO.Directory.CreateDirectory(folder);
            string path = System.IO.Path.Combine(folder, "jallazo-admin.bin");
            System.IO.File.WriteAllBytes(path, file);
            // The same file with one byte changed after its CRC was taken.
            file[200] ^= 0xFF;
            System.IO.File.WriteAllBytes(path + ".bad.bin", file);
            RENRITIA.Upgrade.JALLAZO.FormUpgradeManager manager = null;
            Func<string, bool> upgrade = name =>
            {
                var dialog = Online.Open<RENRITIA.Upgrade.JALLAZO.FormUpdateFirmware>();
                if (dialog == null) return false;
                var tree = (DevExpress.XtraTreeList.TreeList)dialog.Controls.Find("treeFile", true)[0];
                var files = (System.Collections.IList)tree.DataSource;
                tree.FocusedNode = tree.Nodes[files.Cast<object>().ToList().FindIndex(f => (string)f.GetType().GetProperty("FileName").GetValue(f) == name)];
                return Online.Press(dialog, "Upgrade");
            };
            try
            {
                Online.RunModal(() => MenuItem("iUpgradeManager").PerformClick(), 40000,
                    () =>
                    {
                        manager = Online.Open<RENRITIA.Upgrade.JALLAZO.FormUpgradeManager>();
                        return manager != null && manager.Manager.ListDevice.Count == 1 && Online.Press(manager, "Connect");
                    },
                    () => manager.Manager.ListDevice[0].Status == "Connected" && Online.Press(manager, "Upgrade Firmware"),
                    () => upgrade("jallazo-admin.bin.bad.bin"),
                    () => Online.Answer("Invalid firmware file", "OK"),
                    () => upgrade("jallazo-admin.bin"),
                    () => Online.Answer("Do you really want to upgrade firmware", "Yes"),
                    () => Online.Answer("Firmware upgrade succeed", "OK"),
                    () => {
                        if (Online.Open<RENRITIA.Upgrade.JALLAZO.FormUpdateFirmware>() != null) return false;
                        manager.Close();
                        return true;
                    });
            }
            finally
            {
                System.IO.File.Delete(path);
                System.IO.File.Delete(path + ".bad.bin");
            }
            MenuItem("iGetDeviceInfo").PerformClick();
            FormDeviceInfo8500 info = null;
            Online.PumpUntil(() => (info = Online.Open<FormDeviceInfo8500>()) != null, 10000);
            Assert.Equal("3.2.1.7", info.labelFirmwareVer.Text);
            info.Close();
        }

        [Fact]
        public void ThirdPartySettingsSwitchTheDevicesSshAndShowItReadBack()
        {
            Func<bool, bool, bool> setPort = (ssh, press) =>
            {
                FormSetPort dialog = Online.Open<FormSetPort>();
                if (dialog == null) return false;
                Assert.All(dialog.Controls.OfType<ComboBoxEdit>(), c => Assert.Equal(TextEditStyles.DisableTextEditor, c.Properties.TextEditStyle));   // a typed baud rate would leave no pick
                CheckEdit[] switches = dialog.Controls.OfType<CheckEdit>().ToArray();
                Assert.Equal(new[] { false, ssh }, switches.Select(c => c.Checked));
                Assert.Equal(new[] { "", "" }, switches.Select(c => c.Text));   // the row labels name them
                switches[1].Checked = !ssh;
                return Online.Press(dialog, press ? "OK" : "Cancel");
            };
            Online.RunModal(() => MenuItem("pSetSerialPort").PerformClick(), 20000,
                () => setPort(false, true),
                () => Online.Open<FormSetPort>() == null);
            Assert.True(Online.DeviceLogged("tcp recv 00 6B"));

            // Read again from the device as the connect reads it, and shown.
            client.SSH_3rd_Party_State = false;
            client.CmdSender.SendGet_3rd_Configs_Info();
            Online.PumpUntil(() => client.SSH_3rd_Party_State, 5000);
            Online.RunModal(() => MenuItem("pSetSerialPort").PerformClick(), 20000,
                () => setPort(true, false),
                () => Online.Open<FormSetPort>() == null);
            Assert.False(Online.DeviceLogged("tcp recv 00 6A"));
        }

        [Fact]
        public void DeviceStatusMarksNoFirmwareWarnsOnceAndShowsHardwareError()
        {
            CDeviceRec row = form.ListDevice.Single(r => r.DeviceID == ID);
            // The warning comes at most once per 5 minutes, the first counted from TickCount 0: put the last one out of that window, whatever the uptime.
            client.LastTimeNoFirmware = unchecked(Environment.TickCount - 300001);
            Online.RunModal(() => device.StandardInput.WriteLine("status 0"), 20000,
                () => Online.Answer("Device \"" + ID + "\" has no firmware.", "OK"));
            Assert.True(row.IsWarning);
            Assert.Equal("No firmware.", row.WarningString);

            // Within 5 minutes a second report marks the row without a warning: the next box is the hardware error's.
            row.WarningString = null;
            Online.RunModal(() => device.StandardInput.WriteLine("status 0"), 20000,
                () =>
                {
                    if (row.WarningString != "No firmware.") return false;
                    device.StandardInput.WriteLine("status 2");
                    return true;
                },
                () => Online.Answer("Hardware error.", "OK"));
        }

        static bool Fill<T>(params string[] texts) where T : Form
        {
            T dialog = Online.Open<T>();
            if (dialog == null)
                return false;
            TextEdit[] edits = dialog.Controls.OfType<TextEdit>().ToArray();
            for (int i = 0; i < texts.Length; i++)
                edits[i].Text = texts[i];
            return Online.Press(dialog, "OK");
        }

        [Fact]
        public void ProtectionRefusesAViewerTheRenameAndLetsTheAdminIn()
        {
            Online.RunModal(() => MenuItem("iDeviceProtection").PerformClick(), 20000,
                () => Online.Press(Online.Open<FormDeviceProtection>(), "Enable Protection"),
                () => Fill<FormAdminPwd>("s3cret", "s3cret"),
                () => Online.Open<FormAdminPwd>() == null && Online.Press(Online.Open<FormDeviceProtection>(), "Add User..."),
                () => Fill<FormAddUser>("viewer1", "pw", "pw"),
                () =>
                {
                    if (Online.Open<FormAddUser>() != null) return false;
                    Online.Open<FormDeviceProtection>().Close();
                    return true;
                });
            Assert.Equal(EnumProtectionStatus.ProtectionOn, client.ProtectionStatus);
            Assert.Equal(EnumPrivilege.Viewer, client.DeviceUsers.Single(u => u.UserName == "viewer1").PrivilegeEnum);
            MenuItem("iLogout").PerformClick();

            Online.RunModal(() => MenuItem("iSetDeviceName").PerformClick(), 20000,
                () => Fill<FormLoginWithPrivilege>("viewer1", "pw"),
                () => Online.Answer("You don't have privilege", "OK"));
            Assert.Null(Online.Open<FormSetName>());
            Assert.Equal("viewer1", client.LoginUser.UserName);
            MenuItem("iLogout").PerformClick();

            Online.RunModal(() => MenuItem("iSetDeviceName").PerformClick(), 20000,
                () => Fill<FormLoginWithPrivilege>("admin", "s3cret"),
                () => Fill<FormSetName>("Named by admin"),
                () => Online.Open<FormSetName>() == null);
            Assert.Equal("Named by admin", client.DeviceInfo.DeviceName);
        }

        [Fact]
        public void PresetSavedOnTheDeviceIsRecalled()
        {
            // The live tests' design (a level, a meter, a preset), built in this window.
            JallazoOnlineTests live = new JallazoOnlineTests();
            typeof(JallazoOnlineTests).GetField("m_Form", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(live, form);
            ControlDesignView view;
            using (Online.PressOnDialogs("OK", "Download"))
            {
                view = (ControlDesignView)typeof(JallazoOnlineTests).GetMethod("BuildDesign", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(live, null);
                form.DoDownload();
            }
            Assert.True(view.RunMode);
            object levels = view.FindModule(EnumModuleType.Control_Level)[0].CoreData;
            levels = levels.GetType().GetField("Level_dB", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(levels);
            PropertyInfo item = levels.GetType().GetProperty("Item");
            Action<decimal> setLevel = value => item.SetValue(levels, value, new object[] { 0 });
            Func<bool> recalled = () => (decimal)item.GetValue(levels, new object[] { 0 }) == -3;
            MenuItem("iPresetManager").PerformClick();
            FormPresetManager manager = view.PresetManagerForm;
            try
            {
                Online.RunModal(() => Online.Press(manager, "New"), 20000,
                    () => Online.Press(Online.Open<FormNewPreset>(), "OK"),
                    () => Online.Open<FormNewPreset>() == null && Online.Press(manager, "Add All >>"),
                    () => view.ListPreset.Any(p => p.Editing && p.ListModule.Count > 0));
                CPresetRec preset = view.ListPreset.Single(p => p.Editing);
                setLevel(-3);
                // Saved as a preset the device adds; a later change is discarded by the recall.
                Online.RunModal(() => Online.Press(manager, "Save"), 20000, () => !preset.IsNewAdding && !preset.Changed);
                setLevel(-20);
                Online.RunModal(() => Online.Press(manager, "Recall"), 20000,
                    () => Online.Answer("There is unsaved preset", "No"),
                    recalled);

                // A recall made on the device.
                setLevel(-20);
                device.StandardInput.WriteLine("recall " + preset.NPresetID);
                Online.PumpUntil(recalled, 10000);
            }
            finally
            {
                manager.Dispose();
            }
        }

        [Fact]
        public void FactoryGpioOutputAutoTestDrivesEachOutputHighAndLow()
        {
            // What iFactoryTest opens on the connected design's device.
            FormTest test = new FormTest();
            test.Client = client;
            Online.RunModal(() => test.ShowDialog(), 60000,
                () =>
                {
                    if (!test.Visible) return false;
                    var tabs = (DevExpress.XtraTab.XtraTabControl)typeof(FormTest).GetField("tabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test);
                    tabs.SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)typeof(FormTest).GetField("pageGpioOutput", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(test);
                    return Online.Press(test, "Auto Test GPIO Output");
                },
                () => Online.Press(Online.Open<FormTestGpioOutput>(), "Pass"),
                () =>
                {
                    if (Online.Open<FormTestGpioOutput>() != null) return false;
                    test.Close();
                    return true;
                });
            test.Dispose();
            for (int gpio = 1; gpio <= 6; gpio++)
                Assert.True(Online.DeviceLogged("gpio output " + gpio + " high"));
            Assert.True(Online.DeviceLogged("gpio output 6 low, high mask 0"));
        }
    }
}
