using System.Drawing.Text;

using DevExpress.XtraBars;

using Node;
using RENRITIA.DrawLib;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Ties a device record to its diagram node and view; only the record is set at construction.
    /// </summary>
    public class CDevice
    {
        public CDeviceNode Node;
        public ControlDrawView View;
        public CDeviceRec DeviceRec;

        public CDevice(CDeviceRec deviceRec)
        {
            this.DeviceRec = deviceRec;
        }
    }
}
