/*
 * Sends the enter-main command to the device picked in the main form's device list. Run turns the
 * list index into a device id, looks up the in-use client with that id, and sends only if
 * UtilClient.CheckClientBoot accepts that client. Both properties read shared state on every
 * access rather than caching it.
 */
using System;
using System.Linq;

using global::RENRITIA.JALLAZO;

namespace RENRITIA.Upgrade.GALRELOR
{
    public class CUpgradeManager
    {
        public CListDevice ListDevice
        {
            get
            {
                return FormMain.Instance.ListDevice;
            }
        }

        public bool EnableSetFactoryInfo
        {
            get
            {
                return AppSettings.IsFactoryMode;
            }
        }

        /// <summary>
        /// 进入主循环
        /// </summary>
        /// <param name="selectedIndex"></param>
        public void Run(int selectedIndex)
        {
            CClient client = GetSelectedClient(selectedIndex);

            if (!UtilClient.CheckClientBoot(client)) return;

            client.CmdSender.SendEnterMain();
        }

        /// <summary>
        /// 获取当前选中的客户端
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns></returns>
        private CClient GetSelectedClient(int selectedIndex)
        {
            string deviceID = GetSelectedDeviceID(selectedIndex);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }

        /// <summary>
        /// 获取当前选中DeviceID值
        /// </summary>
        /// <param name="selectedIndex"></param>
        /// <returns></returns>
        private string GetSelectedDeviceID(int selectedIndex)
        {
            int index = selectedIndex;
            // An index outside the list gives a null id, which still goes on to the client lookup
            // and to CheckClientBoot.
            if (index >= 0 && index < ListDevice.Count)
            {
                CDeviceRec item = ListDevice[index];
                return item.DeviceID;
            }

            return null;
        }
    }
}
