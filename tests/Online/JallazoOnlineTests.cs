using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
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
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        /// <summary>Opens the window, starts the stand-in and the service, and connects the device as iConnect does.</summary>
        CClient Connect()
        {
            // FormMain windows of earlier tests stay subscribed to the shared client manager, and
            // raising its events on their released handles fails; this window gets its own.
            NetService.ClientManager = new CClientManager();
            DesignerSwitcher switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            m_Form = new FormMain();
            switcher.Add(DesignerType.JALLAZO, m_Form);
            m_Answerer = Online.PressOnDialogs("JALLAZO");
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
