using System;

namespace RENRITIA.Utils
{
    /// <summary>
    /// Checksums of the device frames and design/firmware files: the word-wise CRC32Mcu and the
    /// 16-bit byte sum of the DM8000 frames.
    /// </summary>
    public static class CRC
    {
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

        public static byte[] CalcChecksum(byte[] data, int offset, int dataLen)
        {
            ushort sum = 0;
            for (int i = offset; i < offset + dataLen; i++)
            {
                sum += data[i];
            }

            return BitConverter.GetBytes(sum);
        }
    }
}
