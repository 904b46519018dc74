using System.Collections.Generic;
using System.Drawing;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The network map: one device box per device the network service sees, laid out in rows.
    /// A double click on a box opens that device's design (CDeviceNode); a right click opens the
    /// box's menu, or the map's own menu on the background.
    /// </summary>
    public class ControlDeviceView : ControlDrawView
    {
        private const float NodeWidth = 120, NodeHeight = 50, Gap = 25;
        private const int NodesPerRow = 4;

        private readonly Dictionary<string, CDevice> m_Devices = new Dictionary<string, CDevice>();

        public ControlDeviceView()
        {
            this.AllowLink = false;
            this.AllowInsert = false;
        }

        public void OnDeviceChanged(DeviceChangedArgs args)
        {
            // A link that closes before its device has named itself (no CONNECT yet) has no node.
            if (args.DeviceRec != null && args.DeviceRec.DeviceID == null)
                return;
            CDevice device;
            switch (args.ChangedType)
            {
                case EnumChangedType.DeviceAdded:
                    if (args.DeviceRec == null || m_Devices.ContainsKey(args.DeviceRec.DeviceID))
                        break;
                    device = new CDevice(args.DeviceRec);
                    device.View = this;
                    device.Node = new CDeviceNode(args.DeviceRec.DeviceID, args.DeviceRec.Caption, 0, 0, 0, 0);
                    int n = m_Devices.Count;
                    device.Node.Bounds = new RectangleF(Gap + (n % NodesPerRow) * (NodeWidth + Gap),
                        Gap + (n / NodesPerRow) * (NodeHeight + Gap), NodeWidth, NodeHeight);
                    m_Devices.Add(args.DeviceRec.DeviceID, device);
                    Document.Add(device.Node);
                    break;
                case EnumChangedType.DeviceRemoved:
                    if (args.DeviceRec != null && m_Devices.TryGetValue(args.DeviceRec.DeviceID, out device))
                    {
                        Document.Remove(device.Node);
                        m_Devices.Remove(args.DeviceRec.DeviceID);
                    }
                    break;
                case EnumChangedType.DevicePropertiesChanged:
                    if (args.DeviceRec != null && m_Devices.TryGetValue(args.DeviceRec.DeviceID, out device))
                    {
                        device.DeviceRec.CopyFrom(args.DeviceRec);
                        device.Node.Text = device.DeviceRec.Caption;
                    }
                    break;
                case EnumChangedType.AllDevicesRemoved:
                    foreach (CDevice d in m_Devices.Values)
                        Document.Remove(d.Node);
                    m_Devices.Clear();
                    break;
            }
            Invalidate();
        }

        public override void DoContextClick(CInputEventArgs evt, CObject obj)
        {
            base.DoContextClick(evt, obj);
            Point screenPoint = PointToScreen(evt.ViewPoint);
            CDeviceNode deviceNode = obj != null ? obj.TopLevelObject as CDeviceNode : null;
            if (deviceNode != null)
                FormMain.Instance.ShowDeviceNodePopup(deviceNode, screenPoint);
            else if (obj == null)
                FormMain.Instance.popupDeviceBackground.ShowPopup(screenPoint);
        }
    }
}
