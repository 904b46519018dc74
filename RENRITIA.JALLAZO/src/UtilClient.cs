/*
 * Static helpers shared by the device screens. They pick the local listen address from COptions,
 * and they provide guard checks that show an error box and return false when a client is in the
 * wrong state. They map a focused or given grid row to a device ID and then to an in-use client,
 * and they compute a 16-bit additive checksum. The row helpers go from GridView row handle to
 * data-source index into FormMain.Instance.ListDevice, then to DeviceID, then to
 * NetService.ClientManager. They therefore rely on the grid's data-source rows being in ListDevice
 * order.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using DevExpress.XtraGrid.Views.Grid;
using RENRITIA.Utils;
using DevExpress.XtraGrid.Columns;
using System.Net.Sockets;
using System.Windows.Forms;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    public class UtilClient
    {
        public static IPAddress GetLocalListenIPAddress()
        {
            IPAddress ip = IPAddress.Parse("0.0.0.0");

            if (!COptions.Current.UseDefaultNIC)
            {
                IPAddress address = Util.GetNICIP(COptions.Current.ActiveNICName);
                if (address != null)
                    ip = address;
            }
            return ip;
        }


        /// <summary>
        /// Only Connected passes; a null client and every other state show the same message.
        /// </summary>
        public static bool CheckClientConnected(CClient client)
        {
            if (client != null && client.DeviceState.IsConnected)
            {
                return true;
            }
            else
            {
                CMsgBox.MsgBoxErr("Device is not connected.");
                return false;
            }
        }

        /// <summary>
        /// Same as CheckClientConnected, except that Connecting also passes.
        /// </summary>
        public static bool CheckClientConnectedOrConnecting(CClient client)
        {
            if (client != null && (client.DeviceState.IsConnected || client.DeviceState.IsConnecting))
            {
                return true;
            }
            else
            {
                CMsgBox.MsgBoxErr("Device is not connected.");
                return false;
            }
        }

        /// <summary>
        /// A null client and a non-Boot state give different messages; only Boot passes.
        /// </summary>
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
            else
                return true;
        }

        #region get client by row

        public static string GetSelectedDeviceID(GridView gridDeviceView)
        {
            return GetRowDeviceID(gridDeviceView, gridDeviceView.FocusedRowHandle);
        }

        /// <summary>
        /// Row handles are view positions, which differ from data-source indexes once the grid is
        /// sorted or filtered, so the handle is converted first. An invalid handle, such as when no
        /// row is focused, or an out-of-range index returns null.
        /// </summary>
        static string GetRowDeviceID(GridView gridDeviceView, int rowHandle)
        {
            if (gridDeviceView.IsValidRowHandle(rowHandle))
            {
                int index = gridDeviceView.GetDataSourceRowIndex(rowHandle);
                if (index >= 0 && index < FormMain.Instance.ListDevice.Count)
                {
                    return FormMain.Instance.ListDevice[index].DeviceID;
                }
            }
            return null;

        }
        public static CClient GetSelectedClient(GridView gridDeviceView)
        {
            // The ID may be null when no valid row is focused, and it is passed on to
            // GetInUseClientByID unchanged.
            string deviceID = GetSelectedDeviceID(gridDeviceView);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }
        public static CClient GetRowClient(GridView gridDeviceView, int rowHandle)
        {
            string deviceID = GetRowDeviceID(gridDeviceView, rowHandle);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }
        #endregion

        // unsigned short checksum, little endian
        public static byte[] CalcChecksum(byte[] data, int offset, int dataLen)
        {
            // The 16-bit sum wraps modulo 65536 in an unchecked context. Example: bytes 200 and
            // 100 sum to 300 (0x012C), which gives {0x2C, 0x01} on a little-endian machine, since
            // BitConverter uses the machine's byte order.
            UInt16 sum = 0;
            // Reads data[offset] through data[offset + dataLen - 1]; dataLen 0 gives {0, 0}.
            for (int i = offset; i < offset + dataLen; i++)
                sum += data[i];

            return BitConverter.GetBytes(sum);
        }
    }
}
