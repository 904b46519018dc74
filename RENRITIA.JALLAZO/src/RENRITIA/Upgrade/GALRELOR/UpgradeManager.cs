/*
 * Keeps one upgrade-manager dialog and pushes refreshes into it. ShowWindow builds the form, shows
 * it modally, then disposes it and clears the field, so IsWindowOpen is true only while the dialog
 * is up. UpdateWindow and UpdateDeviceInfo forward to their forms only when those are set. The
 * form field is static, so it is shared by every instance.
 */
using global::RENRITIA.JALLAZO;

namespace RENRITIA.Upgrade.GALRELOR
{
    /// <summary>
    /// Singleton for the upgrade windows, built like the JALLAZO one but with no private
    /// constructor.
    /// </summary>
    public class UpgradeManager
    {
        #region "升级界面单例管理"

        private static UpgradeManager _UpgradeManager;
        private static FormUpgradeManager m_FormUpgradeManager;
        /// <summary>
        /// Public and per-instance; nothing in this class assigns it, so UpdateDeviceInfo does
        /// nothing until other code sets it.
        /// </summary>
        public FormUpdateFirmware m_FormUpdateFirmware;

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

            // ShowDialog blocks until the window closes; the next call then builds a new form.
            m_FormUpgradeManager.ShowDialog();
            m_FormUpgradeManager.Dispose();
            m_FormUpgradeManager = null;
        }

        /// <summary>
        /// 窗口是否已经打开了
        /// </summary>
        public bool IsWindowOpen
        {
            get
            {
                return m_FormUpgradeManager != null;
            }
        }

        public void UpdateWindow()
        {
            if (m_FormUpgradeManager != null)
                m_FormUpgradeManager.gridDevice.RefreshDataSource();
        }

        public void UpdateDeviceInfo(string DeviceID, 
            string FirmwareVersion, string AECVersion, 
            string PPVersion, string FPGAVersion, string MCUVersion)
        {
            if (m_FormUpdateFirmware != null)
            {
                m_FormUpdateFirmware.UpdateDeviceInfo(DeviceID, 
                    FirmwareVersion, AECVersion,
                    PPVersion, FPGAVersion, MCUVersion);
            }
        }

        #endregion
    }
}
