/*
 * Extends DeviceManager with a Test action for this device type. It takes the selected client,
 * stops if CheckClient rejects it, and shows FormTestJALLAZO modally for that client, disposing
 * the form once it closes.
 */
using System.Windows.Forms;
using RENRITIA.Utils;
using DevExpress.XtraGrid;

namespace RENRITIA.Upgrade.JALLAZO
{
    public class DeviceManagerJALLAZO : DeviceManager
    {
        public DeviceManagerJALLAZO(EnumDeviceType deviceType, GridControl deviceGrid, FormUpgradeManager form) : base(deviceType, deviceGrid, form)
        {
        }
        public override void Test()
        {
            CClient client = GetSelectedClient();
            if (!CheckClient(client)) return;
            FormTestJALLAZO form = new FormTestJALLAZO();
            form.Client = client;
            form.ShowDialog();
            form.Dispose();
        }
    }
}
