using DevExpress.XtraGrid;

namespace RENRITIA.Upgrade.JALLAZO
{
    public class DeviceManagerCPE8000 : DeviceManager
    {
        public DeviceManagerCPE8000(EnumDeviceType deviceType, GridControl deviceGrid, FormUpgradeManager form) : base(deviceType, deviceGrid, form)
        {
        }
        /// <summary>
        /// Opens the modal screen and key test form for the selected device; the form puts the
        /// device in test mode while it is open.
        /// </summary>
        public override void Test()
        {
            CClient client = GetSelectedClient();
            if (!CheckClient(client)) return;
            FormTestCPE8000 form = new FormTestCPE8000();
            form.Client = client;
            form.ShowDialog();
            form.Dispose();
        }
    }
}
