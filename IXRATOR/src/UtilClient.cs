using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.Utils;

namespace IXRATOR
{
    public class UtilClient
    {
        public static IPAddress GetLocalListenIPAddress()
        {
            IPAddress listenIP = IPAddress.Parse("0.0.0.0");
            if (!COptions.Current.UseDefaultNIC)
            {
                IPAddress ip = Util.GetNICIP(COptions.Current.ActiveNICName);
                if (ip != null) listenIP = ip;
            }
            return listenIP;
        }

        public static bool CheckClientConnected(CClient client)
        {
            if (client != null && client.DeviceState.IsConnected) return true;

            CMsgBox.MsgBoxErr("Device is not connected.");
            return false;
        }

        public static bool CheckClientConnectedOrConnecting(CClient client)
        {
            if (client != null && (client.DeviceState.IsConnected || client.DeviceState.IsConnecting)) return true;

            CMsgBox.MsgBoxErr("Device is not connected.");
            return false;
        }

        public static bool CheckClientBoot(CClient client)
        {
            if (client == null)
            {
                CMsgBox.MsgBoxErr("Device is not connected.");
                return false;
            }
            else if (!client.DeviceState.IsBoot)
            {
                CMsgBox.MsgBoxErr("Device is not in booting.");
                return false;
            }

            return true;
        }

        public static string GetSelectedDeviceID(DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView)
        {
             return GetRowDeviceID(gridDeviceView, gridDeviceView.FocusedRowHandle);
        }

        private static string GetRowDeviceID(DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView, int rowHandle)
        {
            if (gridDeviceView.IsValidRowHandle(rowHandle))
            {
                int dataRowIndex = gridDeviceView.GetDataSourceRowIndex(rowHandle);
                if (dataRowIndex >= 0 && dataRowIndex < FormMain.Instance.ListDevice.Count)
                {
                    return FormMain.Instance.ListDevice[dataRowIndex].DeviceID;
                }
            }

            return null;
        }

        public static CClient GetSelectedClient(DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView)
        {
            string deviceID = UtilClient.GetSelectedDeviceID(gridDeviceView);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }

        public static CClient GetRowClient(DevExpress.XtraGrid.Views.Grid.GridView gridDeviceView, int rowHandle)
        {
            string deviceID = UtilClient.GetRowDeviceID(gridDeviceView, rowHandle);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }
    }
}
