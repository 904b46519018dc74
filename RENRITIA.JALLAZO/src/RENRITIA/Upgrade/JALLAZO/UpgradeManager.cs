using System.Windows.Forms;

namespace RENRITIA.Upgrade.JALLAZO
{
    /// <summary>
    /// Lazily created singleton, not thread-safe; meant for use on the UI thread.
    /// </summary>
    public class UpgradeManager
    {
        private static UpgradeManager _UpgradeManager;
        private static FormUpgradeManager m_FormUpgradeManager;

        private UpgradeManager()
        {
        }

        public static UpgradeManager Instance
        {
            get
            {
                if (_UpgradeManager == null)
                    _UpgradeManager = new UpgradeManager();
                return _UpgradeManager;
            }
        }

        public void ShowWindow()
        {
            if (m_FormUpgradeManager == null)
                m_FormUpgradeManager = new FormUpgradeManager();

            // Modal call; the form is disposed and cleared on close so every ShowWindow opens a
            // fresh one.
            m_FormUpgradeManager.ShowDialog();
            m_FormUpgradeManager.Dispose();
            m_FormUpgradeManager = null;
        }

        /// <summary>
        /// True while the modal window shows (ShowWindow clears the field when it closes).
        /// </summary>
        public bool IsWindowOpen
        {
            get { return m_FormUpgradeManager != null; }
        }

        /// <summary>
        /// The window finds its devices and their versions itself; a device info reply that
        /// reaches the designer meanwhile only refreshes its device grid.
        /// </summary>
        public void UpdateDeviceInfo(string DeviceID,
            string FirmwareVersion, string AECVersion,
            string PPVersion, string FPGAVersion, string MCUVersion)
        {
            if (m_FormUpgradeManager != null)
                m_FormUpgradeManager.gridDevice.RefreshDataSource();
        }
    }
}
