using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;


namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Wrappers over the native licence library that checks this machine's network address with a
    /// licence service.
    /// </summary>
    public class AxMacAPI
    {
        public const string C_DllFileName = "AxMacAPI.dll";
        public const string C_DllIniFileName = "AXSeriesClient.ini";

        [DllImport(C_DllFileName, EntryPoint = "InitLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int InitLib(byte[] pIniFileNameBuffer, int nFileNameLength);

        [DllImport(C_DllFileName, EntryPoint = "ConnectToMacDatabaseLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConnectToMacDatabaseLib();

        [DllImport(C_DllFileName, EntryPoint = "GetMACAddressLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetMACAddressLib(byte[] pMacAddressBuffer, int nBufferLength);

        [DllImport(C_DllFileName, EntryPoint = "ConfirmMACAddressLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ConfirmMACAddressLib(byte[] pMacAddressBuffer, int nMacAddressLength, byte[] pProductID, int nProductIDLength);

        [DllImport(C_DllFileName, EntryPoint = "ValidateMACAddressLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidateMACAddressLib(byte[] pMacAddressBuffer, int nMacAddressLength, byte[] pProductID, int nProductIDLength);

        [DllImport(C_DllFileName, EntryPoint = "ValidateCurMACAddressLib", CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public static extern int ValidateCurMACAddressLib(byte[] pProductID, int nProductIDLength);


        //功能: 初始化库
        //RC:   0 - 成功
        //     其他 - 失败
        public static int XInitLib()
        {
            // Path is passed as ASCII bytes with an explicit length, so non-ASCII characters in
            // the startup path become '?'.
            string sFilePath = Application.StartupPath + "\\" + C_DllIniFileName;
            byte[] fileContent = Encoding.ASCII.GetBytes(sFilePath);
            return AxMacAPI.InitLib(fileContent, fileContent.Length);
        }



        //功能: 连接到 MAC ADDRESS 数据库
        //RC: 
        // 0 - 连接数据库失败 - 请关闭程序; 
        // 1 - 连接数据库成功
        public static bool XConnectToMacDatabaseLib()
        {
            int nResult = AxMacAPI.ConnectToMacDatabaseLib();
            // Only a result of 1 means connected; any other value maps to false.
            return nResult == 1;
        }


        //功能: 获取本机的 MAC ADDRESS
        //RC:   成功返回一个MAC地址串, 失败则返回 ""
        public static string XGetMACAddressLib()
        {
            byte[] buff = new byte[256];
            // The native return code is ignored; the result is decided only by the text in the
            // buffer.
            int nResult = AxMacAPI.GetMACAddressLib(buff, buff.Length);
            string sMacAddress = Encoding.ASCII.GetString(buff);
            int index = sMacAddress.IndexOf('\0');
            // A terminator at index 0, or none within the 256 bytes, gives "".
            if (index > 0)
            {
                sMacAddress = sMacAddress.Substring(0, index);
            }
            else
            {
                sMacAddress = "";
            }
            return sMacAddress;
        }


        //功能: 确认 MAC ADDRESS, 若不存在则插入到数据库
        //第一个参数为客户端的 MAC 地址，通过 GetMACAddressLib 获得
        //    第二个参数为 产品ID，即版本号
        //RC:   
        //  1 - 参数错误; (例如 MAC为空串, 或无 客户端没有传递产品ID)
        //  0 - MAC地址已确认通过; 或数据库中没有记录而专门插入到数据库并确认为通过
        // -1 - MAC地址已确认为黑名单; 或不存在此 MAC, 插入时失败
        // -2 - MAC地址已确认是 - 二次销售未授权！; 或不存在此 MAC, 插入时失败 
        // -3 - MAC地址对该产品未授权,请升级版本; 或不存在此 MAC, 插入时失败
        // -4 - 插入数据库失败
        public static bool XConfirmMACAddressLib(string sMacAddress, string sProductID)
        {
            byte[] buff1 = Encoding.ASCII.GetBytes(sMacAddress);
            byte[] buff2 = Encoding.ASCII.GetBytes(sProductID);

            int nResult = AxMacAPI.ConfirmMACAddressLib( buff1, buff1.Length, buff2, buff2.Length);

            // Every non-zero code listed above, including 1, maps to false, so callers cannot tell
            // the reasons apart.
            return nResult == 0;
        }




        //功能: 验证 MAC ADDRESS， MAC地址不会自动插入到数据库
        //第一个参数为客户端的 MAC 地址，通过 GetMACAddressLib 获得
        //第二个参数为 产品ID，即版本号
        //RC:   
        //  1 - 参数错误; (例如 MAC为空串, 或无 客户端没有传递产品ID)
        //  0 - MAC地址已确认通过;
        // -1 - MAC地址已确认为黑名单; 
        // -2 - MAC地址已确认是 - 二次销售未授权！; 
        // -3 - MAC地址对该产品未授权,请升级版本;
        // -4 - Mac未验证, 用户需要验证 Mac 地址。有效期 7 天。
        public static bool XValidateMACAddressLib(string sMacAddress, string sProductID)
        {
            byte[] buff1 = Encoding.ASCII.GetBytes(sMacAddress);
            byte[] buff2 = Encoding.ASCII.GetBytes(sProductID);

            int nResult = AxMacAPI.ValidateMACAddressLib(buff1, buff1.Length, buff2, buff2.Length);

            // As with confirm, only 0 passes; the -4 "not yet validated" state also returns false.
            return nResult == 0;
        }

    }//AxMacAPI

}//DM.JALLAZO
