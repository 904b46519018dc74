/*
 * Wraps a native library loaded from AxMacAPI.dll, whose cdecl exports take byte buffers with
 * explicit lengths and return int codes. The X-prefixed helpers turn strings into ASCII byte
 * arrays, call the matching export, and turn the code into a bool or a string. XInitLib passes the
 * path of AXSeriesClient.ini in the program's startup folder.
 */
using System;
using System.Runtime.InteropServices; //1.在要使用DLL函数的类里面，先写一句using System.Runtime.InteropServices;
using System.Text;

namespace RENRITIA.Upgrade.JALLAZO
{
    public class AxMacAPI
    {
        public const string C_DllFileName = "AxMacAPI.dll";
        public const string C_DllIniFileName = "AXSeriesClient.ini";

        //2. 声明函数
        //加关键字static, extern, 普通的函数,默认为extern 

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int InitLib(byte[] pIniFileNameBuffer, int nFileNameLength);

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int ConnectToMacDatabaseLib();

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int GetMACAddressLib(byte[] pMacAddressBuffer, int nBufferLength);

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int ConfirmMACAddressLib(byte[] pMacAddressBuffer, int nMacAddressLength, byte[] pProductID, int nProductIDLength);

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int ValidateMACAddressLib(byte[] pMacAddressBuffer, int nMacAddressLength, byte[] pProductID, int nProductIDLength);

        [DllImport(C_DllFileName, CharSet = CharSet.Auto, CallingConvention = CallingConvention.Cdecl)]
        public extern static int ValidateCurMACAddressLib(byte[] pProductID, int nProductIDLength);

    
        public static int XInitLib()
        {
            // Encoding.ASCII turns any non-ASCII character in the path into '?'. No NUL terminator
            // is appended, so the native side has only the length argument to know where the name
            // ends.
            string sFileName = System.Windows.Forms.Application.StartupPath + "\\" + C_DllIniFileName; // AXSeriesClient.ini
            Byte[] _FileName = Encoding.ASCII.GetBytes(sFileName);
            int nRet = InitLib(_FileName, _FileName.Length);
            return nRet;
        }

        public static bool XConnectToMacDatabaseLib()
        {
            int nRet = ConnectToMacDatabaseLib();
            // Success here is a return of 1. The confirm and validate wrappers below use the
            // opposite convention, where 0 means success; any other code gives false.
            if (nRet == 1) return true;
            return false;
        }

        public static string XGetMACAddressLib()
        {
            // The result is read from this fixed 256-byte buffer alone; nRet plays no part in what
            // is returned.
            Byte[] pMacAddressBuffer = new Byte[256];
            
            int nRet = GetMACAddressLib(pMacAddressBuffer, pMacAddressBuffer.Length);
            // 将字节转化为String时，用GB2312转化会出现汉字，改为ASCII即可   
            string sResult = Encoding.ASCII.GetString(pMacAddressBuffer);  
            // The text is cut at the first NUL. When the buffer starts with NUL (i is 0) or holds
            // none at all (i is -1, e.g. 256 non-zero bytes), the method returns an empty string.
            int i = sResult.IndexOf('\0');
            if(i > 0) 
            {
                sResult = sResult.Substring(0, i);
            }
            else
            {
                sResult = "";
            }


            return sResult;
        }

        public static bool XConfirmMACAddressLib(string sMacAddress, string sProductID)
        {
            Byte[] _sMacAddress = Encoding.ASCII.GetBytes(sMacAddress);
            Byte[] _sProductID = Encoding.ASCII.GetBytes(sProductID);

            int nRet = ConfirmMACAddressLib(_sMacAddress, _sMacAddress.Length, _sProductID, _sProductID.Length);
            // 0 is success here, so a return of 1 from the library reads as false.
            if (nRet == 0)
                return true;
            return false;
        }
        public static bool XValidateMACAddressLib(string sMacAddress, string sProductID)
        {
            Byte[] _sMacAddress = Encoding.ASCII.GetBytes(sMacAddress);
            Byte[] _sProductID = Encoding.ASCII.GetBytes(sProductID);

            int nRet = ValidateMACAddressLib(_sMacAddress, _sMacAddress.Length, _sProductID, _sProductID.Length);
            if (nRet == 0)
                return true;
            return false;
        }
        


    }


}
