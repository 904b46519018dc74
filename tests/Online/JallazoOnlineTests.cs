using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using Node;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The JALLAZO window's network service against stubs/Device on loopback, through the window's
    /// own handlers: the device announces itself, is listed, connects, ticks, is dropped.
    /// </summary>
    public class JallazoOnlineTests
    {
        const string ID = "ONLINE-1";

        FormMain m_Form;
        Process m_Device;
        Timer m_Answerer;

        static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length
                    && m.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i])).All(b => b))
                .Invoke(target, args);
        }

        /// <summary>Opens the window, starts the stand-in and the service, and connects the device as iConnect does.</summary>
        CClient Connect()
        {
            m_Form = Online.OpenJallazoWindow();
            m_Answerer = Online.PressOnDialogs("JALLAZO", "OK", "Download");
            m_Device = Online.StartDevice("--model jallazo --id " + ID);
            m_Form.Show();
            Online.PumpUntil(() => m_Form.ActiveDesignView != null, 20000);
            m_Form.StartService();

            CClient client = null;
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID(ID)) != null && client.DeviceState.IsReady, 15000);
            Online.PumpUntil(() => m_Form.ListDevice.Any(d => d.DeviceID == ID), 5000);
            Call(m_Form, "SetDeviceGridFocus", ID);
            Call(m_Form, "Connect");
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID(ID)) != null && client.DeviceState.IsConnected, 15000);
            return client;
        }

        void Close()
        {
            if (m_Form != null)
                m_Form.StopService();
            Online.StopMonitor(NetService.ClientManager);
            if (m_Device != null)
                m_Device.Kill();
            if (m_Answerer != null)
                m_Answerer.Dispose();
            if (m_Form != null)
                m_Form.Dispose();
        }

        [Fact]
        public void DeviceConnectsTicksAndGoesWithTheService()
        {
            try
            {
                CClient client = Connect();
                Online.PumpUntil(() => Online.DeviceLogged("tick answered"), 8000);
                Assert.True(client.DeviceState.IsConnected);
                Assert.Contains(m_Form.ListDevice, d => d.DeviceID == ID && d.Status == client.DeviceState.StatusDesc);
                Assert.NotEqual(0, m_Form.DevicesView.Document.DefaultLayer.Count);

                m_Form.StopService();
                Online.PumpUntil(() => Online.DeviceLogged("tcp closed"), 5000);
                Assert.Empty(m_Form.ListDevice);
                Assert.Equal(0, m_Form.DevicesView.Document.DefaultLayer.Count);
                Assert.Equal(0, m_Form.iStatusbarDeviceList.ItemLinks.Count);
            }
            finally
            {
                Close();
            }
        }

        static CModule Insert(ControlDesignView view, EnumModuleType type, float x)
        {
            Assert.True(view.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(x, 100)));
            return view.GetModules().Last();
        }

        static object Level(ControlDesignView view)
        {
            object data = view.FindModule(EnumModuleType.Control_Level)[0].CoreData;
            object levels = data.GetType().GetField("Level_dB", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(data);
            return levels.GetType().GetProperty("Item").GetValue(levels, new object[] { 0 });
        }

        static string Describe(ControlDesignView view)
        {
            return string.Join(" ", view.GetModules().OrderBy(m => m.ID).Select(m => m.ID + ":" + m.ModuleProto.ModuleType + ":" + m.Node.Location))
                + " | " + view.GetAllLinks().Count() + " links | " + string.Join(" ", view.ListPreset.Select(p => p.NPresetID + "=" + p.PresetName + ":" + p.ListModule.Count)) + " | " + Level(view);
        }

        /// <summary>A level block linked to a peak meter, the level at -12.5 dB, one preset holding it, in the window's first tab.</summary>
        ControlDesignView BuildDesign()
        {
            ControlDesignView view = m_Form.ActiveDesignView;
            CModule level = Insert(view, EnumModuleType.Control_Level, 0);
            CModule meter = Insert(view, EnumModuleType.Meter_Peak, 300);
            CLink link = new CPolygonLink();
            link.FromPort = level.Node.RightPorts[0];
            link.ToPort = meter.Node.LeftPorts[0];
            view.Document.Add(link);
            object levels = level.CoreData.GetType().GetField("Level_dB", BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(level.CoreData);
            levels.GetType().GetProperty("Item").SetValue(levels, -12.5m, new object[] { 0 });
            Call(m_Form, "iPresetManager_ItemClick", null, null);
            Call(view.PresetManagerForm, "btnNew_Click", null, EventArgs.Empty);
            Call(view.PresetManagerForm, "btnAddAll_Click", null, EventArgs.Empty);
            Call(view.PresetManagerForm, "btnSave_Click", null, EventArgs.Empty);
            return view;
        }

        [Fact]
        public void DownloadedDesignComesBackFromTheDevice()
        {
            try
            {
                CClient client = Connect();
                ControlDesignView view = BuildDesign();
                string sent = Describe(view);

                // iDownloadDesign: compile, the device chosen in the download dialog, the progress dialog.
                m_Form.DoDownload();
                Assert.True(Online.DeviceLogged("design stored"));
                Assert.Same(view, client.DesignView);
                Assert.True(view.RunMode);

                // The run-mode tab closed, iOpenDesign uploads the design the device holds.
                Call(m_Form, "CloseDesign", view);
                Assert.Null(client.DesignView);
                Call(m_Form, "OpenDesignCore", client);
                ControlDesignView uploaded = client.DesignView;
                Assert.NotNull(uploaded);
                Assert.NotSame(view, uploaded);
                Assert.True(uploaded.RunMode);
                Assert.Same(uploaded, m_Form.ActiveDesignView);
                Assert.Equal(sent, Describe(uploaded));
            }
            finally
            {
                Close();
            }
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(owner);
        }

        static string Hex(float value)
        {
            return BitConverter.ToString(BitConverter.GetBytes(value)).Replace("-", "");
        }

        [Fact]
        public void RunModeDialogsSendAndShowParametersAndMeters()
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            try
            {
                CClient client = Connect();
                ControlDesignView view = BuildDesign();
                m_Form.DoDownload();
                Assert.Same(view, client.DesignView);

                CModule level = view.FindModule(EnumModuleType.Control_Level)[0];
                level.Node.ShowControlDlg();
                DevExpress.XtraEditors.SpinEdit spin = Field<DevExpress.XtraEditors.SpinEdit[]>(level.ControlDlg, "spinLevels")[0];
                spin.Value = -3;
                int type = (int)EnumModuleType.Control_Level, attr = (int)EnumAttrType.Level_dB;
                Online.PumpUntil(() => Online.DeviceLogged("attr type=" + type + " id=" + level.ID + " attr=" + attr + " value=" + Hex(-3f)), 5000);

                m_Device.StandardInput.WriteLine("attr " + type + " " + level.ID + " " + attr + " " + Hex(-20f));
                Online.PumpUntil(() => spin.Value == -20, 5000);

                // The module picked on the sheet shows in the property grid, whose edits go out too.
                view.Selection.Select(level.Node);
                Assert.Same(level, m_Form.propertyGrid.SelectedObject);
                System.ComponentModel.TypeDescriptor.GetProperties(level)["Level (dB)"].SetValue(level, -6m);
                Online.PumpUntil(() => Online.DeviceLogged("attr type=" + type + " id=" + level.ID + " attr=" + attr + " value=" + Hex(-6f)), 5000);

                CModule peak = view.FindModule(EnumModuleType.Meter_Peak)[0];
                peak.Node.ShowControlDlg();
                Online.PumpUntil(() => Online.DeviceLogged("tcp recv 00 30"), 5000);
                ControlVolumeBar bar = Field<ControlVolumeBar[]>(peak.ControlDlg, "status")[0];
                Online.PumpUntil(() => bar.Value > -100, 5000);
                float first = bar.Value;
                Online.PumpUntil(() => bar.Value != first, 5000);
                peak.ControlDlg.Close();
                Online.PumpUntil(() => Online.DeviceLogged("tcp recv 00 31"), 5000);
            }
            finally
            {
                foreach (Form dialog in Application.OpenForms.Cast<Form>().Except(before).Where(f => f != m_Form).ToList())
                    dialog.Dispose();
                Close();
            }
        }

        [Fact]
        public void DeviceThatStopsTickingIsDropped()
        {
            try
            {
                CClient client = Connect();
                m_Device.StandardInput.WriteLine("hang");
                // The window allows a connected device 30 s of silence.
                Online.PumpUntil(() => NetService.ClientManager.GetClientByID(ID) == null, 40000);
                Assert.True(client.TcpClosed);
                Assert.Empty(m_Form.ListDevice);
            }
            finally
            {
                Close();
            }
        }
    }
}
