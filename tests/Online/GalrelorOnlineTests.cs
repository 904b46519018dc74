using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using IXRATOR;
using Node;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The GALRELOR window's network service (dialect A) against stubs/Device on loopback, through the
    /// window's own NetService, UDP/TCP servers and clients.
    /// </summary>
    public class GalrelorOnlineTests : IClassFixture<GalrelorOnlineTests.Window>
    {
        /// <summary>
        /// One window for all (FormMain is a single instance) with its own client manager: windows of earlier
        /// tests stay subscribed to the old one, and the manager's sender thread shares static flags with any other.
        /// </summary>
        public class Window : IDisposable
        {
            public readonly FormMain Main;

            public Window()
            {
                NetService.ClientManager = new CClientManager();
                Main = new FormMain();
                Main.Show();
                Online.PumpUntil(() => Main.ActiveDesignView != null, 20000);
            }

            public void Dispose()
            {
                Online.StopMonitor(NetService.ClientManager);
                Main.Dispose();
            }
        }

        readonly FormMain m_Form;

        public GalrelorOnlineTests(Window window)
        {
            m_Form = window.Main;
        }

        /// <summary>Runs a test with the stand-in started under this ID, then closes the dialogs it left open, stops the service and the stand-in.</summary>
        void WithDevice(string id, Action<FormMain, Process> test)
        {
            Process device = Online.StartDevice("--model galrelor --id " + id);
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            try
            {
                test(m_Form, device);
            }
            finally
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(before).Reverse().ToList())
                    dialog.Dispose();
                m_Form.StopService();
                device.Kill();
            }
        }

        static void Menu(FormMain form, string handler)
        {
            typeof(FormMain).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, null });
        }

        /// <summary>The device IDs the device menu, the status bar's device list and the network map show.</summary>
        static string[] Listed(FormMain form)
        {
            var menus = new[] { "mOpenDeviceDesign", "iStatusbarDeviceList" }.SelectMany(
                m => Galrelor.Data.Field<DevExpress.XtraBars.BarSubItem>(form, m).ItemLinks.Cast<DevExpress.XtraBars.BarItemLink>().Select(l => (string)l.Item.Tag));
            var map = Galrelor.Data.Field<ControlDeviceView>(form, "DevicesView").Document.DefaultLayer.OfType<CDeviceNode>().Select(n => n.DeviceID);
            return menus.Concat(map).ToArray();
        }

        /// <summary>Starts the service and connects the device as the grid's Connect item does, up to Connected.</summary>
        static CClient Connect(FormMain form, string id)
        {
            Menu(form, "iStartService_ItemClick");
            Online.PumpUntil(() => form.ListDevice.Any(d => d.DeviceID == id && d.IsReadyOrConnected), 15000);
            typeof(FormMain).GetMethod("SetDeviceGridFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { id });
            Menu(form, "iConnect_ItemClick");
            CClient client = null;
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID(id)) != null && client.DeviceState.IsConnected, 15000);
            return client;
        }

        [Fact]
        public void StartedServiceListsTheDeviceAndStopRemovesIt()
        {
            WithDevice("GAL-LIST", (form, device) =>
            {
                Menu(form, "iStartService_ItemClick");
                Online.PumpUntil(() => form.ListDevice.Any(r => r.DeviceID == "GAL-LIST"), 15000);
                CClient client = NetService.ClientManager.GetInUseDeviceByID("GAL-LIST");
                Assert.True(client.DeviceState.IsReady);
                Assert.Equal("3.1", client.DeviceInfo.FirmwareVersion);
                Assert.Contains(Listed(form), id => id == "GAL-LIST");

                Menu(form, "iStopService_ItemClick");
                Assert.Empty(form.ListDevice);
                Assert.Empty(Listed(form));
                Assert.Null(NetService.ClientManager.GetInUseDeviceByID("GAL-LIST"));
            });
        }

        [Fact]
        public void ConnectReachesConnectedAndTheTickKeepsIt()
        {
            WithDevice("GAL-TICK", (form, device) =>
            {
                CClient client = Connect(form, "GAL-TICK");
                Online.PumpUntil(() => Online.DeviceLogged("tick answered"), 8000);
                Assert.True(client.DeviceState.IsConnected);
                Assert.Contains(form.ListDevice, d => d.DeviceID == "GAL-TICK" && d.Status == client.DeviceState.StatusDesc);
            });
        }

        /// <summary>
        /// A new design: a level linked to a peak meter, the level at -12 dB, one preset or none; File > Download sends
        /// it to the device (the download dialog's button pressed, its message answered) and the tab goes to run mode.
        /// </summary>
        internal static ControlDesignView Download(FormMain form, CClient client, bool withPreset)
        {
            Menu(form, "iNew_ItemClick");
            ControlDesignView view = form.ActiveDesignView;
            CModule level = new CModule(EnumModuleType.Control_Level);
            CModule peak = new CModule(EnumModuleType.Meter_Peak);
            Assert.True(view.AddModule(level, new PointF(50, 50)));
            Assert.True(view.AddModule(peak, new PointF(250, 50)));
            CLink link = new CPolygonLink();
            link.FromPort = level.Node.RightPorts[0];
            link.ToPort = peak.Node.LeftPorts[0];
            view.Document.Add(link);
            Galrelor.Data.Field<Decimals>(level.CoreData, "Level_dB")[0] = -12;
            if (withPreset)
            {
                CPresetRec preset = new CPresetRec(view) { NPresetID = view.NextPresetID, PresetName = "Quiet" };
                preset.ListModule.Add(new CPresetModuleRec(level));
                view.AddPreset(preset);
            }

            List<string> messages;
            using (Timer pressDownload = Online.PressOnDialogs("Download"))
                messages = Galrelor.MessageBoxes.Answer(() => Menu(form, "iDownloadDesign_ItemClick"));
            Assert.Equal(new[] { "Download succeed." }, messages);
            Assert.True(view.RunMode);
            Assert.Same(view, client.DesignView);
            return view;
        }

        static CModule Module(ControlDesignView view, EnumModuleType type)
        {
            return view.GetModules().Single(m => m.ModuleProto.ModuleType == type);
        }

        [Fact]
        public void DownloadedDesignComesBackOnUpload()
        {
            WithDevice("GAL-LOAD", (form, device) =>
            {
                CClient client = Connect(form, "GAL-LOAD");
                ControlDesignView view = Download(form, client, true);
                Assert.True(Online.DeviceLogged("design stored: " + view.CompileResult.DesignData.Length + " bytes, 1 presets"));

                // The run tab closed, Open Design uploads what the device holds into a new run tab.
                Menu(form, "iClose_ItemClick");
                Assert.Null(client.DesignView);
                form.OpenDesign(client);
                ControlDesignView uploaded = client.DesignView;
                Assert.True(uploaded.RunMode);
                Assert.Same(uploaded, form.ActiveDesignView);
                Assert.Equal(-12m, Galrelor.Data.Field<Decimals>(Module(uploaded, EnumModuleType.Control_Level).CoreData, "Level_dB")[0]);
                Assert.NotNull(Module(uploaded, EnumModuleType.Meter_Peak));
                Assert.Equal(1, uploaded.GetAllLinks().Count);
                Assert.Equal("Quiet", uploaded.ListPreset.Single().PresetName);
                CDesignCompile.CompileView(uploaded, false);
                Assert.Equal(view.CompileResult.DesignData, uploaded.CompileResult.DesignData);
            });
        }

        /// <summary>
        /// A design without presets downloaded; in run mode the level dialog's spin becomes SEND_ATTR on the device, a change the device pushes
        /// shows in the dialog; the peak meter's dialog opens its status stream, its meter moves, edit mode stops it.
        /// </summary>
        [Fact]
        public void RunModeDialogsSendAndShowParametersAndMeters()
        {
            WithDevice("GAL-LIVE", (form, device) =>
            {
                CClient client = Connect(form, "GAL-LIVE");
                ControlDesignView view = Download(form, client, false);
                CModule level = Module(view, EnumModuleType.Control_Level);
                level.Node.ShowControlDlg();
                DevExpress.XtraEditors.SpinEdit spin = Galrelor.Data.Field<DevExpress.XtraEditors.SpinEdit[]>(level.ControlDlg, "spinLevels")[0];
                spin.Value = -3;
                string attr = "type=" + (int)EnumModuleType.Control_Level + " id=" + level.ID + " attr=" + (int)EnumAttrType.Level_dB;
                Online.PumpUntil(() => Online.DeviceLogged("attr " + attr + " value=" + BitConverter.ToString(BitConverter.GetBytes(-3f)).Replace("-", "")), 5000);

                device.StandardInput.WriteLine("attr " + (int)EnumModuleType.Control_Level + " " + level.ID + " " + (int)EnumAttrType.Level_dB + " "
                    + BitConverter.ToString(BitConverter.GetBytes(-20f)).Replace("-", ""));
                Online.PumpUntil(() => spin.Value == -20, 5000);
                Assert.Equal(-20m, Galrelor.Data.Field<Decimals>(level.CoreData, "Level_dB")[0]);

                CModule peak = Module(view, EnumModuleType.Meter_Peak);
                float[] status = Galrelor.Data.Field<float[]>(peak.CoreData, "Status");
                peak.Node.ShowControlDlg();
                Online.PumpUntil(() => Online.DeviceLogged("tcp recv 00 30"), 5000);
                Online.PumpUntil(() => status[0] > -100, 5000);
                float first = status[0];
                Online.PumpUntil(() => status[0] != first, 5000);
                // System > Enter Editing Mode with the meter open: its stream is closed, the Modules items are back.
                Menu(form, "iEditMode_ItemClick");
                Online.PumpUntil(() => Online.DeviceLogged("tcp recv 00 31"), 5000);
                Assert.True(Galrelor.Data.Field<DevExpress.XtraBars.BarButtonItem>(form, "iLevel").Enabled);
            });
        }
    
        [Fact]
        public void DeviceThatStopsTickingIsDropped()
        {
            WithDevice("GAL-DROP", (form, device) =>
            {
                CClient client = Connect(form, "GAL-DROP");
                device.StandardInput.WriteLine("hang");
                // The window allows a connected device 30 s without TCP data; no setting shortens it.
                Stopwatch silence = Stopwatch.StartNew();
                Online.PumpUntil(() => NetService.ClientManager.GetClientByID("GAL-DROP") == null, 40000);
                Assert.True(silence.ElapsedMilliseconds > 25000);
                Assert.True(client.TcpClosed);
                Assert.Empty(form.ListDevice);
                Assert.Empty(Listed(form));
            });
        }
    }
}
