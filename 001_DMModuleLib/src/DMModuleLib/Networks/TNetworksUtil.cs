using System;
using System.Text;

namespace DMModuleLib.Networks
{
    public class TNetworksUtil
    {
        //Byte数组判断是否后台包含参数
        //  Data:     当前数据
        //  end:      末尾的比较数据
        public static bool BytesEndWith(byte[] data, byte[] end)
        {
            if (end.Length > data.Length) return false;
            for (int i = 0; i < end.Length; i++)
            {
                if (data[data.Length - end.Length + i] != end[i]) return false;
            }
            return true;
        }


        //Byte数组判断是否后台包含参数（指定位置）
        //  Data:     当前数据
        //  end:      比较数据
        //  offset:   起始比较位置
        public static bool BytesEndWith(byte[] data, byte[] end, int offset)
        {
            // This overload looks for end at offset, not at the end of data. It returns false when
            // fewer than end.Length bytes remain after offset.
            if (end.Length > data.Length - offset) return false;
            for (int i = 0; i < end.Length; ++i)
            {
                if (data[offset + i] != end[i]) return false;
            }
            return true;
        }

        //Byte数组判断是否后台包含参数
        //  data:     当前数据
        //  end:      末尾的比较数据
        public static bool BytesEndWith(byte[] data, string end)
        {
            // Encoding.ASCII turns each non-ASCII character into '?'.
            byte[] endByte = Encoding.ASCII.GetBytes(end);
            return BytesEndWith(data, endByte);
        }


        //获取字符串子串的位置
        //  data: 字符串集合
        //  sub:  字符子串
        //  offset:   起始比较位置
        public static int BytesIndexOf(byte[] data,int offset, byte[] sub)
        {
            // Returns the first match at or after offset, or -1. An empty sub matches at offset.
            if (data.Length - offset < sub.Length) return -1;
            for (int i = offset; i <= data.Length - sub.Length; i++)
            {
                int j = 0;
                for (;j<sub.Length; j++)
                {
                    if (data[i + j] != sub[j])
                    {
                        break;
                    }
                }
                if(j== sub.Length)return i;
            }
            return -1;
        }
        //获取字符串子串的位置（指定数据长度）
        //  start: 开始比较位置
        //  data: 字符串集合字节流
        //  len：最大长度，避免越界
        //  sub:  字符子串
        public static int BytesIndexOf(byte[] data, int start,int len, byte[] sub)
        {
            // Only the window from start to start+len is searched. len is not checked against
            // data.Length, so the window must fit inside data.
            if (len < sub.Length) return -1;
            for (int i = start; i <= (start + len - sub.Length); i++)
            {
                int j = 0;
                for (; j < sub.Length; j++)
                {
                    if (data[i + j] != sub[j])
                    {
                        break;
                    }
                }
                if (j == sub.Length) return i;
            }
            return -1;
        }

        //U8转换成u32,会进行补位
        //  Data: 要转换的值
        public static uint CRC32Mcu(byte[] data)
        {
            return CRC32Mcu(data,0,data.Length);
        }

        /// <summary>
        /// Reads 32-bit words in BitConverter byte order. A tail of 1..3 bytes is zero-padded into
        /// one more word. Example: len 10 gives 2 full words plus one word holding bytes 8..9 and
        /// two zeros. So appending zero bytes up to the next multiple of 4 does not change the
        /// result.
        /// </summary>
        public static uint CRC32Mcu(byte[] data, int offset, int len)
        {
            int arrLen = len / 4;
            int remainLen = len % 4;
            uint[] arr;
            if (remainLen > 0)
                arr = new uint[arrLen + 1];
            else
                arr = new uint[arrLen];
            for (int i = 0; i < arrLen; i++)
            {
                arr[i] = BitConverter.ToUInt32(data,offset+i*4);
            }
            if (remainLen > 0)
            {
                byte[] rData = new byte[4];
                System.Array.Copy(data, (offset + 4 * arrLen), rData, 0, remainLen);
                arr[arrLen] = BitConverter.ToUInt32(rData,0);
            }

            return CRC32Mcu(arr);
        }


        //CRC32校验
        public static uint CRC32Mcu(uint[] arr)
        {
            // Works MSB-first on whole 32-bit words, with no reflection and no final XOR. It
            // therefore differs from the byte-wise CRC-32 used by zlib. An empty array returns
            // 0xFFFFFFFF.
            uint poly = 0x04C11DB7;
            uint data;
            uint crc = 0xFFFFFFFF;  /*CRC cumulative value*/

            for (int i = 0; i < arr.Length; i++)
            {
                data = arr[i];

                crc = crc ^ data;
                for (uint bits = 0; bits < 32; bits++)
                {
                    if ((crc & 0x80000000) != 0)
                        crc = (crc << 1) ^ poly;
                    else
                        crc <<= 1;
                }
            }
            return crc;
        }
    }
}
