/*
 * Static byte-array matching helpers: suffix and position checks plus forward substring search,
 * each comparing byte by byte and returning at the first mismatch.
 */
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
            // An empty end always matches. A null data or end throws when its Length is read.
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
            // Tests whether end appears starting at offset, not only at the array's end. Data 41
            // 42 43 44 with end 42 43 and offset 1 returns true.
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
            // The string is encoded as ASCII, so each character outside ASCII becomes a single
            // substitute byte before comparing.
            byte[] endByte = Encoding.ASCII.GetBytes(end);
            return BytesEndWith(data, endByte);
        }


        //获取字符串子串的位置
        //  data: 字符串集合
        //  sub:  字符子串
        //  offset:   起始比较位置
        public static int BytesIndexOf(byte[] data,int offset, byte[] sub)
        {
            // Returns the first match at or after offset, or -1. An empty sub returns offset
            // itself when offset is within the array.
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
                // j reaches sub.Length only when every byte matched, because any mismatch breaks
                // out earlier.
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
            // Searches only within data[start] to data[start+len-1]. For example, start 2, len 5
            // and a 2-byte sub try positions 2 to 5. The caller must keep start+len within the
            // array.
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



    }
}
