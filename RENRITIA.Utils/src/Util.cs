/*
 * Static helpers for code that exchanges binary commands and shows them in logs. They compare,
 * search, slice and grow byte arrays, and render bytes as hex or as ASCII and UTF-8 text. They
 * also parse and format 4-byte version numbers, IPv4 and MAC addresses, convert to decibels, clone
 * and resize arrays, time intervals with the tick count, list network adapters, and run an RC4
 * stream cipher. Most byte helpers come in pairs: a short overload forwards offset 0 and the full
 * array length to an (offset, len) overload. The class holds no state. RC4Encrypt(string) pads or
 * truncates the text to 32 bytes, derives a key from the tick tag in ProduceKey, and then calls
 * RC4.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.Diagnostics;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text.RegularExpressions;

namespace RENRITIA.Utils
{
    /// <summary>
    /// 其他零散功能
    /// </summary>

    public class Util
    {
        #region Byte Related Functions

        /// <summary>
        /// 判断字节数组是否全为0
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static bool BytesIsAllZero(byte[] data)
        {
            // Forwards the whole array. An empty array counts as all zero because the loop body
            // never runs.
            return BytesIsAllZero(data, 0, data.Length);
        }
        public static bool BytesIsAllZero(byte[] data, int offset,int len)
        {
            // There is no bounds check here, so the caller must keep offset + len within data. A
            // len of zero or less returns true.
            for (int i = 0; i < len; i++)
            {
                if (data[offset+i] != 0) return false;
            }
            return true;
        }
        /// <summary>
        /// 判断字节数组的开始部分是否满足给定的字节数组条件
        /// </summary>
        /// <param name="data"></param>
        /// <param name="head"></param>
        /// <returns></returns>
        public static bool BytesStartWith(byte[] data, byte[] head)
        {
            return BytesStartWith(data, 0, head);
        }
        public static bool BytesStartWith(byte[] data, int offset, byte[] head)
        {
            // Returns false before the loop if fewer than head.Length bytes remain after offset,
            // so the loop never reads past the end. For example, data of 5 bytes with offset 3 and
            // a 3-byte head gives 3 > 2, so the result is false. An empty head matches any data.
            if (head.Length > data.Length - offset) return false;
            for (int i = 0; i < head.Length; i++)
            {
                if (data[i + offset] != head[i]) return false;
            }
            return true;

        }
        public static bool BytesStartWith(byte[] data, string head)
        {
            // Encoding.ASCII replaces each non-ASCII character with '?', so the head should be
            // plain ASCII.
            byte[] bHead = System.Text.Encoding.ASCII.GetBytes(head);
            return BytesStartWith(data, bHead);
        }
        public static bool BytesEndWith(byte[] data, byte[] end)
        {
            // A tail longer than the data cannot match, and this guard also keeps the index below
            // non-negative.
            if (end.Length> data.Length) return false;
            for (int i = 0; i < end.Length; i++)
            {
                // Lines the tail up against the end of data. With 10 bytes of data and a 3-byte
                // end, indexes 7, 8 and 9 are compared with end[0..2].
                if (data[data.Length - end.Length+i] != end[i]) return false;
            }
            return true;
        }
        public static bool BytesEndWith(byte[] data, string end)
        {
            byte[] bEnd = System.Text.Encoding.ASCII.GetBytes(end);
            return BytesEndWith(data, bEnd);
        }
        /// <summary>
        /// 将字节数组转换成有意义的描述字符串（有的内容成为ASCII,其它的转换位16进制）
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToStrHex(byte[] bytes)
        {
            return BytesToStrHex(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// 将字节数组转换成有意义的描述字符串（有的内容成为ASCII,其它的转换位16进制）
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToStrHex(byte[] bytes, int offset, int len)
        {
            // Works on a copy so that zeros can be replaced with '.' without changing the caller's
            // buffer.
            byte[] bHead = new byte[len];
            Array.Copy(bytes, offset, bHead, 0, len);

            string s;
            for (int i = 0; i < len; i++)
            {
                // A NUL byte would end or hide the text in log output, so each NUL is shown as
                // '.'.
                if (bHead[i] == 0)
                {
                    bHead[i] = (byte)'.';
                }
            }

            // Slices shorter than 200 bytes are shown in full. Longer ones show the first 20 bytes
            // and the 20 bytes at indexes len-21 to len-2. For len 300 that is indexes 279 to 298.
            // Bytes 0x80 and above decode as '?'.
            if (len < 200)
            {
                s = System.Text.Encoding.ASCII.GetString(bHead);
            }
            else
            {
                s = System.Text.Encoding.ASCII.GetString(bHead, 0, 20) + " Text to long, not fully shown. " + System.Text.Encoding.ASCII.GetString(bHead, len - 21, 20);
            }


            // The hex part reads the original bytes, so a zero shows as '.' in the text part but
            // as 00 in the hex part. The hex part always covers the whole slice.
            return s + " " + BytesToHex(bytes,offset,len);

        }

        /// <summary>
        /// Same output as BytesToStrHex, except the text part is never shortened, whatever the
        /// length.
        /// </summary>
        public static string BytesToFullStrHex(byte[] bytes, int offset, int len)
        {
            byte[] bHead = new byte[len];
            Array.Copy(bytes, offset, bHead, 0, len);


            for (int i = 0; i < len; i++)
            {
                if (bHead[i] == 0)
                {
                    bHead[i] = (byte)'.';
                }
            }
            string s = System.Text.Encoding.ASCII.GetString(bHead);


            return s + " " + BytesToHex(bytes, offset, len);

        }
        /// <summary>
        /// 将直接转换成16进制显示的字符成，每个字节后用空格分开
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToHex(byte[] bytes)
        {
            return BytesToHex(bytes, 0, bytes.Length);
        }
        /// <summary>
        /// 将直接转换成16进制显示的字符成，每个字节后用空格分开
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToHex(byte[] bytes,int offset, int len)
        {
            // A range running past the end returns an empty string instead of throwing.
            if (offset + len > bytes.Length)
                return "";

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                // "X2" gives two uppercase hex digits per byte, each followed by a space, so the
                // result has a trailing space. For example, {0x0A, 0xFF} becomes "0A FF ".
                sb.Append(bytes[offset + i].ToString("X2") + " ");
            }

            return sb.ToString();
        }

        /// <summary>
        /// 将字符串转换为UTF8格式的二进制数组
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static byte[] UTF8StrToBytes(string s)
        {
            // A null or empty string gives an empty array, not null, so callers can read Length
            // safely.
            if (string.IsNullOrEmpty(s))
                return new byte[] { };

            return System.Text.Encoding.UTF8.GetBytes(s);
        }
        /// <summary>
        /// 将二进制数据直接转换成16进制标志
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string HexText(byte[] bytes)
        {
            return HexText(bytes, 0, bytes.Length);
        }
        public static string HexText(byte[] bytes, int offset, int len)
        {
            // Output is identical to BytesToHex for the same range, including the empty result on
            // overrun and the trailing space.
            if (offset + len > bytes.Length)
                return "";

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len; i++)
            {
                sb.Append(bytes[offset + i].ToString("X2") + " ");
            }

            return sb.ToString();
		}
		///<summary>
		///nxm样式的字符解析成int数组
		///</summary>
		///<returns>int数组</returns>
		///
		public static int[] ParseNxm(string nxm) 
		{
			// Only a lowercase 'x' separates the parts. "640x480" gives {640, 480}. "640X480",
			// "640" and "1x2x3" all give {0, 0}. A non-numeric part such as "ax480" makes
			// int.Parse throw FormatException.
			if (nxm.Contains("x")) 
			{
				string[] chars = nxm.Split(new char[]{'x'});
				if (chars.Length == 2)
				{
					int width = int.Parse(chars[0]);
					int height = int.Parse(chars[1]);
					return new int[]{width,height};
				}
			}
			return new int[2];
		}

        #endregion


        /// <summary>
        /// 从data数组的offset处开始，查找sub[]数组的起始位置
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <param name="sub"></param>
        /// <returns></returns>
        public static int BytesIndexOf(byte[] data, int offset, byte[] sub)
        {
            // Fails fast when the bytes left after offset are fewer than the pattern length.
            if (data.Length - offset < sub.Length)
            {
                return -1;
            }
            // Brute-force scan. The last candidate start is data.Length - sub.Length, so the inner
            // loop never reads past the end. With 10 bytes of data and a 3-byte sub, i runs up to
            // 7. An empty sub returns offset.
            for (int i = offset; i <= data.Length - sub.Length; i++)
            {
                int j = 0;
                for (; j < sub.Length; j++)
                {
                    if (data[i + j] != sub[j])
                    {
                        break;
                    }
                }
                // j reaches sub.Length only when no byte mismatched and broke out early, so this
                // marks a full match at i.
                if (j == sub.Length)
                {
                    return i;
                }
            }
            return -1;
        }


        /// <summary>
        /// 从data数组的start处开始的len个字符里，查找sub[]数组的起始位置
        /// </summary>
        /// <param name="data"></param>
        /// <param name="start"></param>
        /// <param name="len"></param>
        /// <param name="sub"></param>
        /// <returns></returns>
        public static int BytesIndexOf(byte[] data, int start,int len, byte[] sub)
        {
            // The search stays inside [start, start+len). The caller must keep start + len within
            // data, because only len is checked against sub.
            if (len < sub.Length)
            {
                return -1;
            }
            // The last candidate start is start + len - sub.Length. With start 4, len 6 and a
            // 2-byte sub, i runs from 4 to 8, so the match ends by index 9.
            for (int i = start; i <= start + len - sub.Length; i++)
            {
                int j = 0;
                for (; j < sub.Length; j++)
                {
                    if (data[i + j] != sub[j])
                    {
                        break;
                    }
                }
                if (j == sub.Length)
                {
                    return i;
                }
            }
            return -1;
        } 

        /// <summary>
        ///  dB = 20lg(value)，value不大于0时返回-1e12
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static float DB20(float value)
        {
            // Math.Log10 gives -Infinity for 0 and NaN for negatives. Returning -1e12 instead
            // keeps the result a finite number. For example, 10 gives 20 dB and 0.5 gives about
            // -6.02 dB.
            if (value <= 0)
            {
                return -(float)1e12;
            }
            return (float)(20 * Math.Log10(value ));
        }

        /// <summary>
        /// The power-ratio form. 100 gives 20 dB and 2 gives about 3.01 dB. A value of zero or less
        /// returns the same -1e12.
        /// </summary>
        public static float DB10(float value)
        {
            if (value <= 0)
            {
                return -(float)1e12;
            }
            return (float)(10 * Math.Log10(value));
        }

        #region Check Float and byte math
        /// <summary>
        /// 检查是否是Db
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool IsDbFloat(float value)
        {
            // NaN is tested first because NaN < 0 is false, so NaN would otherwise pass the next
            // check.
            if (float.IsNaN(value))
            {
                Log.Error("float is NaN");//等同于 if( value != value ) 
                return false;
            }

            // Zero is accepted. Only negative values and NaN are rejected, and each is logged.
            if (value < 0)
            {
                Log.Error("float " + value + " < 0");
                return false;
            }

            return true;
        }
        public static bool CheckNaN(byte[] data, int offset, string name, out float value)
        {
            // Reads 4 bytes at offset in the machine's byte order, which is BitConverter's order.
            value = BitConverter.ToSingle(data, offset);


            // On NaN, the raw 4 bytes are logged as hex and value is set to 1e-12. The caller gets
            // false but still has a usable positive number.
            if (float.IsNaN(value))
            {
                Log.Error(name + " is NaN: " + Util.BytesToHex(data, offset, 4));
                value = (float)1e-12;
                return false;
            }

            return true;
        }

        #endregion



        #region Byte compare opration

        /// <summary>
        /// 两个字节数组是否相等
        /// </summary>
        /// <param name="b1"></param>
        /// <param name="b2"></param>
        /// <returns></returns>
        public static bool BytesEqual(byte[] b1, byte[] b2)
        {
            // Two nulls are equal. A single null is unequal to anything else.
            if (b1 == null && b2 == null) return true;
            if (b1 == null || b2 == null) return false;

            if (b1.Length != b2.Length)
                return false;

            for (int i = 0; i < b1.Length; i++)
            {
                if (b1[i] != b2[i])
                    return false;
            }

            return true;
        }

        public static bool IsSerializable(object obj)
        {
            // Serializes the whole object graph into memory with BinaryFormatter. Any exception,
            // such as a type not marked serializable, is reported as false.
            MemoryStream mStream = new MemoryStream();
            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
            try
            {
                bf.Serialize(mStream, obj);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }



        /// <summary>
        /// 将srcArr数组中的内容，写到dstIndex开始的dstArr数组里，
        /// 如果dstArr数组长度不够大，会增加 dstArr的大小
        /// </summary>
        /// <param name="srcArr"></param>
        /// <param name="dstArr"></param>
        /// <param name="dstIndex"></param>
        public static void BytesCopy(byte[] srcArr, ref byte[] dstArr,int dstIndex)
        {
            // Copies all of srcArr. dstArr is passed by ref because it may be replaced with a
            // larger array.
            BytesCopy(srcArr, 0, ref dstArr, dstIndex, srcArr.Length);
        }


        public static void BytesCopy(byte[] srcArr, int srcIndex, ref byte[] dstArr, int dstIndex, int length)
        {
            // When there is not enough room, the new size is the larger of (needed + 102400) and
            // twice the current length. For example, length 1000, dstIndex 900 and length 200 need
            // 1100, so the new size is max(103500, 2000) = 103500. Array.Resize keeps the old
            // contents and gives the caller, through ref, a new array; other references still
            // point at the old one.
            if (dstArr.Length < dstIndex + length)
            {
                int dNewSize = Math.Max(dstIndex + length + 1024 * 100, dstArr.Length * 2);
                Array.Resize(ref dstArr, dNewSize);

            }
            Array.Copy(srcArr, srcIndex, dstArr, dstIndex, length);
        }
        public static void ByteCopy(byte srcByte, ref byte[] dstArr, int dstIndex)
        {
            if (dstArr.Length < dstIndex + 1)
            {
                // Grows the same way as BytesCopy. dstIndex + 102400 is always larger than the
                // dstIndex + 1 needed.
                int dNewSize = Math.Max(dstIndex + 1024 * 100, dstArr.Length * 2);
                Array.Resize(ref dstArr, dNewSize);

            }
            dstArr[dstIndex] = srcByte;
        }

        /// <summary>
        /// 字节数组取子序列，如果index或length超出数组范围，返回null
        /// </summary>
        /// <param name="data"></param>
        /// <param name="index"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        public static byte[] BytesSub(byte[] data, int index, int length)
        {
            // Returns null when data is null or index + length runs past the end. For example, 10
            // bytes with index 8 and length 3 gives 11 > 10, so the result is null.
            if (data == null || data.Length < index + length)
                return null;
            byte[] b = new byte[length];
            Array.Copy(data, index, b, 0, length);
            return b;
        }

        #endregion


        #region Clone


        public static bool[][] CloneBoolss(bool[][] boolss)
        {
            // Deep copy: each row gets its own new array of the same length, so ragged row lengths
            // are kept. A null row throws.
            bool[][] cloned = new bool[boolss.Length][];
            for (int i = 0; i < boolss.Length; i++)
            {
                int j_len = boolss[i].Length;
                cloned[i] = new bool[j_len];
                for (int j = 0; j < j_len; j++)
                {
                    cloned[i][j] = boolss[i][j];
                }
            }
            return cloned;
        }


        public static bool CopyBoolss(bool[][] boolssSrc, bool[][] boolssDst)
        {
            // Only the outer lengths are compared. Each destination row must be at least as long
            // as the matching source row, or indexing throws partway through the copy. On a length
            // mismatch it returns false and copies nothing.
            if (boolssSrc.Length != boolssDst.Length)
                return false;
            int j_len;
            for (int i = 0; i < boolssSrc.Length; i++)
            {
                j_len = boolssSrc[i].Length;
                for (int j = 0; j < j_len; j++)
                {
                    boolssDst[i][j] = boolssSrc[i][j];
                }
            }
            return true;
        }


        public static bool[] CloneBools(bool[] array)
        {
            // Array.Clone makes a shallow copy. For these element types that is a full independent
            // copy, and the shared string references are immutable.
            return (bool[])array.Clone();
        }


        public static decimal[] CloneDecimals(decimal[] array)
        {
            return (decimal[])array.Clone();
        }

        public static int[] CloneInts(int[] array)
        {
            return (int[])array.Clone();
        }

        public static string[] CloneStrings(string[] array)
        {
            return (string[])array.Clone();
        }

        #endregion

        #region Judge

        public static bool IsAllTrue(bool[][] boolss)
        {
            // An empty outer array, or one whose rows are all empty, counts as all true.
            bool ret = true; ;
            for (int i = 0; i < boolss.Length; i++)
            {
                int j_len = boolss[i].Length;
                for (int j = 0; j < j_len; j++)
                {
                    if (boolss[i][j] == false)
                    {
                        return false;
                    }
                }
            }
            return ret;
        }

        #endregion

        #region Array size operation

        public static void ResizeTo<T>(ref T[] array, int newSize)
        {
            // New slots get default(T), and shrinking drops the tail.
            Array.Resize(ref array, newSize);
        }

        /// <summary>
        /// 扩充数组空间，新增的元素使用默认值。
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="array"></param>
        /// <param name="newSize"></param>
        /// <param name="defaultValue"></param>
        public static void ResizeTo<T>(ref T[] array, int newSize, T defaultValue)
        {
            // The old length is saved before resizing so that only the newly added slots get
            // defaultValue. An unchanged size returns without reallocating.
            int rd = array.Length;

            if (rd == newSize) return;

            Array.Resize(ref array, newSize);

            if (newSize > rd)
            {
                for (int i = rd; i < newSize; i++)
                    array[i] = defaultValue;
            }
        }

        
        public static void ResizeTo<T>(ref T[] array, int newSize,T[] defaultValue)
        {
            int rd = array.Length;

            if (rd == newSize) return;

            Array.Resize(ref array, newSize);

            // New slots are filled from defaultValue at the same index only when defaultValue has
            // exactly newSize elements; otherwise they keep default(T). For example, growing from
            // 2 to 4 with a 4-element defaultValue copies defaultValue[2] and defaultValue[3].
            if (newSize > rd && newSize == defaultValue.Length)
            {
                for (int i = rd; i < newSize; i++)
                    array[i] = defaultValue[i];
            }
        }

        public static void ResizeTo(ref string[] array, int newSize)
        {
            // The non-generic string overload is chosen here, because C# prefers it over the
            // generic one, so new slots become "" instead of null.
            ResizeTo(ref array, newSize, "");
        }

        public static void ResizeTo(ref string[] array, int newSize, string defaultValue)
        {
            int rd = array.Length;

            if (rd == newSize) return;

            Array.Resize(ref array, newSize);

            if (newSize > rd)
            {
                for(int i=rd;i<newSize;i++)
                {
                    // A trailing "X" works as a numbering template using the 1-based slot number.
                    // Growing from 2 to 4 with "ChX" fills slot 2 with "Ch3" and slot 3 with
                    // "Ch4".
                    if (defaultValue.EndsWith("X"))
                        array[i] = defaultValue.Substring(0,defaultValue.Length-1)+(i+1).ToString() ;
                    else
                        array[i] = defaultValue;
                }
            }
        }


        public static void ResizeTo(ref bool[][] v,int nNew, int mNew, bool defaultValue)
        {
            // A null or empty array, or one with a null first row, is left unchanged.
            if (v == null || v.Length == 0 || v[0] == null)
            {
                return;
            }
            
            // Builds a fresh rectangular nNew by mNew array. The old column count is taken from
            // the first row, so every old row must be at least that long.
            bool[][] b = new bool[nNew][];
            for (int i = 0; i < nNew; i++)
            {
                b[i] = new bool[mNew];
            }
            
            int n = v.Length;
            int m = v[0].Length;

            int minN = Math.Min(n, nNew);
            int minM = Math.Min(m, mNew);

            // The overlapping region is copied and everything else gets defaultValue. Going from 2
            // by 3 to 3 by 2 copies rows 0-1, columns 0-1, fills row 2 with the default and drops
            // old column 2.
            for (int i = 0; i < nNew; i++)
            {
                for (int j = 0; j < mNew; j++)
                {
                    if (i < minN && j < minM)
                        b[i][j] = v[i][j];
                    else
                        b[i][j] = defaultValue;
                }
            }
            // v is passed by ref, so the caller's variable now points at the new array. The old
            // array is not modified.
            v = b;
        }

        #endregion

        #region Command

        /// <summary>
        /// 判断网络命令字长度是否正确
        /// 如果长度不正，指明错误原因，并显示数据
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="correctLen"></param>
        /// <returns></returns>
        public static bool CheckCmdLength(byte[] cmd, int correctLen,string cmdName)
        {
            // Example: a command with 8 bytes of payload must be 21 bytes long. A mismatch is
            // logged with both lengths and a text-and-hex dump of the whole command.
            if (cmd.Length != correctLen + 13)//加上头部和尾部，一共是13字节
            {
                Log.Error("--> Received " + cmdName + " cmd has error length " + cmd.Length + ", but should be " + (correctLen + 13) + " " + Util.BytesToStrHex(cmd));
                return false;
            }
            return true;
        }
        /// <summary>
        /// Checks the payload alone, without the 13 framing bytes, and logs a dump on a mismatch.
        /// </summary>
        public static bool CheckCmdDataLength(byte[] cmdData, int correctLen, string cmdName)
        {
            if (cmdData.Length != correctLen)
            {
                Log.Error("--> Received " + cmdName + " cmd has error length " + cmdData.Length + ", but should be " + correctLen + " " + Util.BytesToStrHex(cmdData));
                return false;
            }
            return true;
        }

        #endregion

        #region UTF8 / Version / IP / Mac

        /// <summary>The text without any of the given characters.</summary>
        public static string RemoveChars(string str, string chars)
        {
            StringBuilder sb = new StringBuilder(str.Length);
            // Removes every occurrence of each character in chars. ("a-b:c", "-:") gives "abc".
            foreach (char c in str) if (chars.IndexOf(c) < 0) sb.Append(c);
            return sb.ToString();
        }

        /// <summary>
        /// 将二进制形式存贮的字符串，转换为UTF8格式的.Net字符串。
        /// 
        /// 全部以UTF8形式存贮的字符串，转换字符串时，应统一采用UTF8编码转换成字符串
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string BytesToUTF8Str(byte[] bytes)
        {
            return BytesToUTF8Str(bytes, 0, bytes.Length);
        }

        public static string BytesToUTF8Str(byte[] bytes, int offset, int len)
        {
            // Stops at the first NUL so that fixed-size, zero-padded fields decode without
            // trailing zeros. If there is no NUL, all len bytes are decoded. The bytes "ab\0cd"
            // give "ab".
            int index = len;
            for (int i = 0; i < len;i++ )
                if (bytes[offset + i] == '\0')
                {
                    index = i;
                    break;
                }

            string str = "";
            try
            {
                // UTF8.GetString replaces invalid sequences instead of throwing. Any exception it
                // raises is logged, and "" is returned.
                str = System.Text.Encoding.UTF8.GetString(bytes, offset, index);
            }
            catch (Exception ex)
            {
                Log.Error("err in BytesToUTF8Str(): " +ex.ToString());
            }
            return str;
        }

        public static string BytesToAsciiStr(byte[] bytes)
        {
            return BytesToAsciiStr(bytes, 0, bytes.Length);
        }

        public static string BytesToAsciiStr(byte[] bytes, int offset, int len)
        {
            // Same NUL-terminated scan as the UTF-8 version. Here bytes above 0x7F decode as '?'.
            int index = len;
            for (int i = 0; i < len; i++)
                if (bytes[offset + i] == '\0')
                {
                    index = i;
                    break;
                }

            string str="";
            try
            { str = System.Text.Encoding.ASCII.GetString(bytes, offset, index); }
            catch (Exception ex)
            {
                Log.Error("err in BytesToAsciiStr(): " + ex.ToString());
            }
            return str;
        }

        /// <summary>
        /// 将.Net字符串转换为固定长度的UTF8字符串数据（最前面四个字节为长度，其后为长度内的UTF8数据）
        /// </summary>
        /// <param name="s"></param>
        /// <param name="len"></param>
        /// <returns></returns>
        public static byte[] StrToUTF8FixedBytes(string s, int len)
        {
            // Output is a 4-byte length prefix followed by len data bytes, zero-padded. The count
            // is written as a short, so only the first two prefix bytes carry it, in machine
            // order. For example, "héllo" with len 3 encodes to 6 UTF-8 bytes, copies 3, and gives
            // 03 00 00 00 68 C3 A9, 7 bytes in all.
            byte[] bytes = new byte[len + 4];
            byte[] utf8 = System.Text.Encoding.UTF8.GetBytes(s);
            int copyLen = Math.Min(utf8.Length, len);
            byte[] byteLength = BitConverter.GetBytes((short)copyLen);
            Array.Copy(byteLength, bytes, byteLength.Length);
            Array.Copy(utf8, 0, bytes, 4, copyLen);
            return bytes;
        }
        /// <summary>
        /// 将版本字节转换成.Net 版本字符串
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string VersionBytesToStr(byte[] version)
        {
            return VersionBytesToStr(version, 0);
        }

        /// <summary>
        /// 将版本字节转换成.Net 版本字符串
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public static string VersionBytesToStr(byte[] version, int offset)
        {
            // Needs 4 bytes from offset, otherwise returns "".
            if (offset + 4 > version.Length) return "";

            byte a = version[offset];
            byte b = version[offset + 1];
            byte c = version[offset + 2];
            byte d = version[offset + 3];

            string s = a.ToString() + "." + b.ToString();
            if (d != 0)
            {
                s = s + "." + c.ToString() + "." + d.ToString();
            }
            else if (c != 0)
            {
                s = s + "." + c.ToString();
            }

            return s;
        }

        /// <summary>
        /// 将.Net字符串形式的版本号，转换成byte[]形式版本号
        /// </summary>
        /// <param name="versionStr"></param>
        /// <returns></returns>
        public static byte[] StrToVersionBytes(string versionStr)
        {
            if (string.IsNullOrEmpty(versionStr))
                return null;

            versionStr = versionStr.Trim();
            if (string.IsNullOrEmpty(versionStr))
                return null;

            //"0.2.090330.0"
            byte[] version = new byte[4];
            // Accepts one to four dot-separated parts, and missing parts stay 0, so "1.2" gives
            // {1,2,0,0}. An empty part such as in "1..2", any non-digit, or a value above 255
            // returns null.
            string[] strs = versionStr.Split('.');
            if (strs.Length > 4) return null;

            for (int i = 0; i < strs.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(strs[i])) return null;
                foreach (var c in strs[i])
                {
                    if (c < '0' || c > '9') return null;
                }
                // Digits only are allowed by now, but a digit string beyond the int range still
                // makes Convert.ToInt32 throw OverflowException.
                int s = Convert.ToInt32(strs[i]);
                if (s > 255) return null;
                version[i] = (byte)s;
            }
            return version;
        }
        /// <summary>
        /// 转换版本号为整数
        /// </summary>
        /// <param name="versionBytes"></param>
        /// <returns></returns>
        public static UInt32 VersionBytesToUInt(byte[] versionBytes)
        {
            return VersionBytesToUInt(versionBytes, 0);
        }
        /// <summary>
        /// 转换版本号为整数
        /// </summary>
        /// <param name="data"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static UInt32 VersionBytesToUInt(byte[] data,int offset)
        {
            if (data == null || offset + 4 > data.Length) return 0;

            // Packs big-endian, so the numeric order follows the version order. {1,2,3,4} gives
            // 0x01020304. A null or short array gives 0.
            uint version = ((uint)data[offset] << 24) + ((uint)data[offset + 1] << 16) + ((uint)data[offset + 2] << 8) + (uint)data[offset + 3];
            return version;
        }


        public static bool IsSameMajorVersion(byte[] versionBytes1, byte[] versionBytes2)
        {
            // Compares only the first two bytes, the major and minor parts. Both arrays need at
            // least 2 bytes.
            if (versionBytes1[0] == versionBytes2[0] && versionBytes1[1] == versionBytes2[1])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 判断version1是否比version2主版本号更新
        /// </summary>
        /// <param name="version1"></param>
        /// <param name="version2"></param>
        /// <returns></returns>
        public static bool IsMajorVersionNewer(UInt32 version1, UInt32 version2)
        {
            // Dropping the low 16 bits compares only major and minor. 0x01020304 against
            // 0x01020500 compares 0x0102 with 0x0102, so the result is false.
            version1 >>= 16;
            version2 >>= 16;
            return version1 > version2;
        }

        public static string GetMajorVersionStr(UInt32 version)
        {
            // 0x01020304 gives "1.2".
            UInt32 a = version >> 24;
            UInt32 b = (version >> 16) & 0xff;

            return a.ToString() + "." + b.ToString();
        }

        /// <summary>
        /// 将网络中大端形式存储的IP地址，转换为.Net格式的 ip地址
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string IPToStr(byte[] ip)
        {
            return IPToStr(ip, 0);
        }

        /// <summary>
        /// 将网络中大端形式存储的IP地址，转换为.Net格式的 ip地址
        /// </summary>
        /// <param name="ip"></param>
        /// <returns></returns>
        public static string IPToStr(byte[] ip, int offset)
        {
            // Returns "" for null or when fewer than 4 bytes remain after offset.
            if (ip == null || ip.Length - offset < 4) return "";
            return ip[offset].ToString() + "." + ip[offset + 1].ToString() + "." + ip[offset + 2].ToString() + "." + ip[offset + 3].ToString();
        }
        /// <summary>
        /// 将.Net 格式的字符串形式的ip地址 转换为大端网络格式的ip地址
        /// </summary>
        /// <param name="ipStr"></param>
        /// <returns></returns>
        public static byte[] StrToIP(string ipStr)
        {
            // An empty string gives 0.0.0.0.
            if (string.IsNullOrEmpty(ipStr))
                return new byte[4];

            byte[] ip = new byte[4];
            string[] ips = ipStr.Split('.');

            // Each part is parsed as decimal. Fewer than four parts throws
            // IndexOutOfRangeException, a part above 255 throws OverflowException, and parts after
            // the fourth are ignored.
            for (int i = 0; i < 4; i++)
                ip[i] = Convert.ToByte(ips[i], 10);

            return ip;
        }

        /// <summary>
        /// 将.Net 格式的字符串形式的ip地址 转换为.Net Int格式的ip地址
        /// </summary>
        /// <param name="ipStr">.Net 格式的字符串形式的ip地址</param>
        /// <returns></returns>
        public static int StrIPToInt(string ipStr)
        {
            if (string.IsNullOrEmpty(ipStr))
                return -1;
            byte[] ip = StrToIP(ipStr);
            return BitConverter.ToInt32(ip, 0);
        }

        /// <summary>
        /// 将.Net 格式的Int形式的ip地址 转换为.Net字符串格式的ip地址
        /// </summary>
        /// <param name="ipInt">.Net Int格式的ip地址</param>
        /// <returns>.Net 格式的字符串形式的ip地址</returns>
        public static string IntToStrIP(int ipInt)
        {
            byte[] ip = BitConverter.GetBytes(ipInt);
            return IPToStr(ip);
        }

        public static bool RegexForIp(string strIp)
        {
            string pattern = @"^(?:(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(?:25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$";
            if (Regex.IsMatch(strIp, pattern))
            {
                return true;
            }
            return false;
        }
        public static bool RegexForIp(int iIp)
        {
            // Every int converts to four decimal octets in the 0-255 range, so this overload
            // returns true for any input.
            string strIp = IntToStrIP(iIp);
            return RegexForIp(strIp);      
        }

        /// <summary>
        /// 将.Net 格式的字符串形式的mac地址 转换为大端网络格式的mac地址
        /// </summary>
        /// <param name="macStr"></param>
        /// <returns></returns>
        public static byte[] MacStrToBytes(string macStr)
        {
            byte[] mac = new byte[6];
            // Expects six hyphen-separated hex pairs, such as "00-1A-2B-3C-4D-5E". Fewer parts
            // throw IndexOutOfRangeException, and extra parts are ignored.
            string[] macs = macStr.Split('-');

            for (int i = 0; i < 6; i++)
                mac[i] = Convert.ToByte(macs[i], 16);

            return mac;
        }

        public static string BytesToMacStr(byte[] mac, int offset)
        {
            // Formats as uppercase hyphenated hex. The caller must have six bytes from offset.
            string macStr = mac[offset].ToString("X2");
            for (int i = 1; i < 6; i++)
                macStr = macStr + "-" + mac[offset + i].ToString("X2");

            // An all-zero address is returned as "" so that an unset MAC shows blank.
            if (macStr == "00-00-00-00-00-00")
                macStr = "";

            return macStr;
        }

        public static string CreateSuperPwd(string deviceID)
        {
            byte[] mac_origin = System.Text.Encoding.UTF8.GetBytes(deviceID);
            System.Security.Cryptography.MD5CryptoServiceProvider md = new System.Security.Cryptography.MD5CryptoServiceProvider();
            
            // Hashes the UTF-8 bytes of deviceID with MD5, which gives 16 bytes.
            byte[] mac_md5 = md.ComputeHash(mac_origin);
            string result = "";
            for (int i = 0; i < 8; i++)
            {
                // Each digit is (byte i + byte i+8) mod 10, and the sum ranges from 0 to 510. For
                // example, 0x12 + 0xF0 = 258 gives '8'. Only the first six iterations append, so
                // the result is always six decimal digits.
                int temp = mac_md5[i] + mac_md5[i + 8];
                if (i < 6)
                    result += (temp % 10).ToString();
            }

            return result;
        }
        #endregion

        #region System
        /// <summary>
        /// 系统的剪贴板中是否有可用的数据
        /// </summary>
        /// <returns></returns>
        public static bool IsPasteAvailable()
        {
            try
            {
                // Clipboard access can throw, for example when another process holds the clipboard
                // or the thread is not STA. Any failure counts as nothing to paste. Only data in
                // the "Node.CDocument" format counts.
                IDataObject iData = Clipboard.GetDataObject();//返回空值，就说明当前剪贴板中无数据
                if (iData != null)
                    return iData.GetDataPresent("Node.CDocument");
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// 判断Tickcount值，是否时间已过（可以抵消TickCount重新计数的情况）
        /// </summary>
        /// <param name="lastTime"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static bool IsTimeElapsed(int lastTime, int interval)
        {
            // Environment.TickCount is milliseconds as an int and wraps around. The difference is
            // taken as an absolute value. For example, lastTime 1000, now 1500 and interval 400
            // give 500 >= 400, so the result is true.
            return Math.Abs(Environment.TickCount - lastTime) >= interval;
            
        }

        /// <summary>
        /// 判断Tickcount值，是否时间已过（可以抵消TickCount重新计数的情况）,同时更新lastTime值
        /// </summary>
        /// <param name="lastTime"></param>
        /// <param name="interval"></param>
        /// <returns></returns>
        public static bool IsTimeElapsedAndUpdate(ref int lastTime, int interval)
        {
            // lastTime moves only on success, so calling this in a loop fires about once per
            // interval, measured from the last firing.
            if (IsTimeElapsed(lastTime, interval))
            {
                lastTime = Environment.TickCount;
                return true;
            }
            return false;
        }
        
        public static BindingList<CNICRec> GetNICs()
        {
            // Maps each adapter name to an IPv4, non-loopback unicast address. When an adapter has
            // several, the last one enumerated wins because the dictionary key is overwritten.
            // Adapters without IPv4 are left out.
            System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            BindingList<CNICRec> nicRecs = new BindingList<CNICRec> { };
            Dictionary<string, string> nicMap = new Dictionary<string, string>();

            foreach (System.Net.NetworkInformation.NetworkInterface item in nics)
            {
                System.Net.NetworkInformation.IPInterfaceProperties ipProper = item.GetIPProperties();
                System.Net.NetworkInformation.UnicastIPAddressInformationCollection unicastIPCollection = ipProper.UnicastAddresses;

                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation unicastIPInfo in
                    unicastIPCollection)
                {
                    // Compares the names of two different enums. Both render IPv4 as
                    // "InterNetwork", so this keeps IPv4 addresses only.
                    if (unicastIPInfo.Address.AddressFamily.ToString() == System.Net.Sockets.ProtocolFamily.InterNetwork.ToString())
                    {
                        if (System.Net.IPAddress.IsLoopback(unicastIPInfo.Address))
                        {
                            continue;
                        }
                        string strIp = unicastIPInfo.Address.ToString();
                        if (null != item.Name)
                            nicMap[item.Name] = strIp;
                    }
                }
            }

            // The results go into a BindingList so they can be bound to UI controls. Each entry
            // carries the adapter name and its chosen IP.
            foreach (var item in nicMap)
                nicRecs.Add(new CNICRec() {Name = item.Key,IP=item.Value });

            return nicRecs;
        }

        public static System.Net.IPAddress GetNICIP(string nicName)
        {
            System.Net.NetworkInformation.NetworkInterface[] nics = System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces();
            System.Net.IPAddress ip = null;
            foreach (System.Net.NetworkInformation.NetworkInterface item in nics)
            {
                System.Net.NetworkInformation.IPInterfaceProperties ipProper = item.GetIPProperties();
                System.Net.NetworkInformation.UnicastIPAddressInformationCollection unicastIPCollection = ipProper.UnicastAddresses;
                foreach (System.Net.NetworkInformation.UnicastIPAddressInformation unicastIPInfo in
                   unicastIPCollection)
                {
                    // Names match without regard to case. Unlike GetNICs, loopback is not skipped
                    // here. The last IPv4 address of a matching adapter wins, and the result is
                    // null when there is no match.
                    if(0==String.Compare(item.Name,nicName,true))
                    {
                        if (unicastIPInfo.Address.AddressFamily.ToString() == System.Net.Sockets.ProtocolFamily.InterNetwork.ToString())
                        {
                            ip = unicastIPInfo.Address;
                        }
                    }
                    
                } 
            }
            return ip;
        }

        public static string GetNICIPStr(string nicName)
        {
            // Returns "" instead of null when the adapter or its IPv4 address is missing.
            System.Net.IPAddress ip = GetNICIP(nicName);
            if (ip != null)
                return ip.ToString();
            return "";
        }
        #endregion

        #region RC4 Cipher Encoding/Decoding Module

        /// <summary>
        /// Generate Keystream of specified length with given key.
        /// </summary>
        /// <param name="textLen">Specified length</param>
        /// <param name="key">key</param>
        /// <returns></returns>
        public static byte[] ProduceKeystream(int textLen, byte[] key)
        {
            byte[] keystream = new byte[textLen];
            byte[] s = new byte[256];
            int i;
            int j = 0;

            // Starts the 256-byte state as the identity permutation 0..255 before the key schedule
            // mixes it.
            for (i = 0; i < 256; i++)
                s[i] = (byte)i;

            for (i = 0; i < 256; i++)
            {
                // The key is reused cyclically through i % key.Length. An empty key makes this a
                // division by zero.
                j = (j + s[i] + key[i % key.Length]) % 256;
                byte temp = s[i];
                s[i] = s[j];
                s[j] = temp;
            }

            int k = 0, l = 0;
            i = j = 0;
            // Each step swaps two state bytes and emits one keystream byte. The output depends
            // only on the key, so the same key always gives the same keystream prefix.
            while (k < textLen)
            {
                i = (i + 1) % 256;
                j = (j + s[i]) % 256;
                byte temp = s[i];
                s[i] = s[j];
                s[j] = temp;
                keystream[k++] = s[(s[i] + s[j]) % 256];
            }

            return keystream;
        }

        /// <summary>
        /// Encode or decode a byte array with a precomputed keystream.
        /// </summary>
        /// <param name="bytesPlainText">Byte array of plain text or cipher text</param>
        /// <returns>Encoded or decoded byte array</returns>
        public static byte[] RC4UsingKeystream(byte[] bytesPlainText, byte[] keystream)
        {
            byte[] b = new byte[bytesPlainText.Length];
            // XOR with the keystream, which must be at least as long as the input. Applying it
            // twice with the same keystream restores the input.
            for (int i = 0; i < bytesPlainText.Length; i++)
                b[i] = (byte)(keystream[i] ^ bytesPlainText[i]);
            return b;
        }

        /// <summary>
        /// Encode or decode a byte array.
        /// </summary>
        /// <param name="bytesPlainText">Byte array of plain text or cipher text</param>
        /// <returns>Encoded or decoded byte array</returns>
        public static byte[] RC4(byte[] bytesPlainText, byte[] key)
        {
            return RC4(bytesPlainText, 0, bytesPlainText.Length, key);
        }

        /// <summary>
        /// Encode or decode a byte array from offset to offset + len.
        /// </summary>
        /// <param name="bytesPlainText">Byte array of plain text or cipher text</param>
        /// <returns>Encoded or decoded byte array</returns>
        public static byte[] RC4(byte[] bytesPlainText, int offset, int len, byte[] key)
        {
            // The key schedule is rebuilt on every call, so output byte x depends only on the key
            // and x, not on earlier calls. Encryption and decryption are the same operation.
            byte[] Result = new byte[len];
            byte[] bytesCipherText = new byte[len];
            byte[] s = new byte[256];

            int i;
            int j = 0;

            for (i = 0; i < 256; i++)
                s[i] = (byte)i;

            for (i = 0; i < 256; i++)
            {
                j = (j + s[i] + key[i % key.Length]) % 256;
                byte temp = s[i];
                s[i] = s[j];
                s[j] = temp;
            }
            i = j = 0;
            for (int x = 0; x < len; x++)
            {
                i = (i + 1) % 256;
                j = (j + s[i]) % 256;
                byte temp = s[i];
                s[i] = s[j];
                s[j] = temp;
                temp = s[(s[i] + s[j]) % 256];

                // Reads the input from offset. The caller must keep offset + len within
                // bytesPlainText.
                Result[x] = (byte)(temp ^ bytesPlainText[offset + x]);
            }
            return Result;
        }

        /// <summary>
        /// Produce KeyString according to tickTag.
        /// The 4 bytes of tickTag are added in turn to the 16 bytes of a fixed key string.
        /// </summary>
        /// <param name="tickTag">Seconds tick count.</param>
        /// <returns>KeyString</returns>
        private static byte[] ProduceKey(int tickTag)
        {
            byte[] key = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            // The tick tag is split into 4 bytes in machine order. Each of the 16 bytes of the
            // fixed string gets tag byte j % 4 added, wrapping mod 256 through the cast. For
            // example, with tickTag 100 on a little-endian machine, bytes 0, 4, 8 and 12 each gain
            // 100 and the rest are unchanged. Both sides must use the same tickTag.
            byte[] numBuffer = BitConverter.GetBytes(tickTag);

            for (int j = 0; j < 16; j++)
            {
                key[j] = (byte)(key[j] + numBuffer[j % 4]);
            }
            return key;
        }

        /// <summary>
        /// Encode a byte array. The length of it must be 32.
        /// </summary>
        /// <param name="bytesPlainText">Byte array of plain text</param>
        /// <returns>Encoded byte array</returns>
        public static byte[] RC4Encrypt(byte[] bytesPlainText, int tickTag)
        {
            // Exactly 32 bytes are required; anything else returns null.
            if (bytesPlainText == null || bytesPlainText.Length != 32)
                return null;
            return RC4Encrypt(bytesPlainText, 0, 32, tickTag);
        }

        /// <summary>
        /// Encode a byte array from offset to offset + len. The length of it must be 32.
        /// </summary>
        /// <param name="bytesPlainText">Byte array of plain text</param>
        /// <returns>Encoded byte array</returns>
        public static byte[] RC4Encrypt(byte[] bytesPlainText, int offset, int len, int tickTag)
        {
            // len must be 32. offset + 32 must fit inside the array, or RC4 throws.
            if (bytesPlainText == null || len != 32)
                return null;

            byte[] key = ProduceKey(tickTag);
            return RC4(bytesPlainText, offset, len, key);
        }
        /// <summary>
        /// Encode a string. It is padded with zeros or truncated to 32 bytes.
        /// </summary>
        /// <param name="plainText">String of plain text</param>
        /// <returns>Encoded byte array</returns>
        public static byte[] RC4Encrypt(string plainText, int tickTag)
        {
            // A null or empty string gives null.
            if (String.IsNullOrEmpty(plainText))
                return null;

            byte[] plainTxtBytes = new byte[32];
            byte[] orginalBytes = System.Text.Encoding.ASCII.GetBytes(plainText);
            // Text is encoded as ASCII and fitted to 32 bytes: shorter input is zero-padded at the
            // tail and longer input keeps its first 32 bytes. "admin" becomes 5 bytes followed by
            // 27 zeros.
            if (orginalBytes.Length < 32)
            {
                Array.Copy(orginalBytes, 0, plainTxtBytes, 0, orginalBytes.Length);
            }
            else if (orginalBytes.Length == 32)
            {
                // The encoded array is used directly. RC4 only reads from it and writes into a new
                // array.
                plainTxtBytes = orginalBytes;
            }
            else
            {
                Array.Copy(orginalBytes, 0, plainTxtBytes, 0, 32);
            }

            return RC4Encrypt(plainTxtBytes, tickTag);
        }




        /// <summary>
        /// Example of encrypt a text with your self encryption. The length of Text in 
        /// this method is fixed(32 Bytes).
        /// 
        /// A text less than 32 length is padded with zeros in its tail.
        /// </summary>
        /// <returns>Cipher text in Byte Array</returns>
        public static byte[] ExampleOfEncrypt(int tickTag, byte[] plainText)
        {
            // produce a key with certain algorithm.
            byte[] key = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            // Derives the same key as ProduceKey does.
            byte[] numBuffer = BitConverter.GetBytes(tickTag);

            for (int j = 0; j < 16; j++)
            {
                key[j] = (byte)(key[j] + numBuffer[j % 4]);
            }

            // When plain text is less than 32 length, pad it with zeros.
            byte[] plainTxtBytes = plainText;
            // Input shorter than 32 bytes is zero-padded. Longer input is encrypted at its full
            // length, unlike RC4Encrypt(string), which truncates.
            if (plainText.Length < 32)
            {
                plainTxtBytes = new byte[32];
                Array.Copy(plainText, 0, plainTxtBytes, 0, plainText.Length);
            }
            //encrypt the plain text.
            return RC4(plainTxtBytes, key);
        }

        public static List<byte[]> ExampleOfBatchEncrypt(int tickTag, List<byte[]> plainTextArr)
        {
            byte[] key = System.Text.Encoding.ASCII.GetBytes("KEY_PLACEHOLDER_");
            byte[] numBuffer = BitConverter.GetBytes(tickTag);

            for (int j = 0; j < 16; j++)
            {
                key[j] = (byte)(key[j] + numBuffer[j % 4]);
            }

            // One 32-byte keystream is shared by every item. Because RC4 restarts from the key
            // each time, this gives the same result as calling RC4 per item. Each item must be at
            // most 32 bytes.
            byte[] keystream = ProduceKeystream(32, key);

            List<byte[]> cipherTextArr = new List<byte[]>();

            //encrypt the plain text.
            for (int i = 0; i < plainTextArr.Count; i++)
            {
                byte[] plainTxtBytes = plainTextArr[i];
                if (plainTextArr[i].Length < 32)
                {
                    plainTxtBytes = new byte[32];
                    Array.Copy(plainTextArr[i], 0, plainTxtBytes, 0, plainTextArr[i].Length);
                }
                cipherTextArr.Add(RC4UsingKeystream(plainTxtBytes, keystream));
            }
            return cipherTextArr;
        }

        public static void Display(byte[] plainText, byte[] cipherText)
        {
            // Decodes both arrays as GBK text so the pair can be read in the debug output.
            string ascii = Encoding.GetEncoding("GBK").GetString(plainText);
            string ascii1 = Encoding.GetEncoding("GBK").GetString(cipherText);

            string s = string.Format("{0} <-> {1}", ascii, ascii1);

            // Debug.Print is marked Conditional("DEBUG"), so this line is dropped from release
            // builds.
            Debug.Print(s);
        }

        public static void TestRC4()
        {
            int tickTag = 100;

            byte[] bs = new byte[32];
            byte[] admin = Encoding.ASCII.GetBytes("admin");
            Array.Copy(admin, 0, bs, 0, admin.Length);

            // admin is 5 bytes and is padded to 32 inside ExampleOfEncrypt, so bs1 is 32 bytes.
            byte[] bs1 = ExampleOfEncrypt(tickTag, admin);

            Display(admin, bs1);

            // Encrypting again with the same tickTag undoes the first pass, so bs2 is "admin"
            // followed by 27 zero bytes.
            byte[] bs2 = ExampleOfEncrypt(tickTag, bs1);

            Display(bs1, bs2);



            List<byte[]> admins = new List<byte[]>();
            byte[] admin1 = new byte[32];
            byte[] designer1 = new byte[32];
            byte[] controller1 = new byte[32];
            byte[] viewer1 = new byte[32];
            byte[] b1 = Encoding.ASCII.GetBytes("admin");
            byte[] b2 = Encoding.ASCII.GetBytes("designer");
            byte[] b3 = Encoding.ASCII.GetBytes("controller");
            byte[] b4 = Encoding.ASCII.GetBytes("viewer");
            Array.Copy(b1, 0, admin1, 0, b1.Length);
            Array.Copy(b2, 0, designer1, 0, b2.Length);
            Array.Copy(b3, 0, controller1, 0, b3.Length);
            Array.Copy(b4, 0, viewer1, 0, b4.Length);
            admins.Add(admin1);
            admins.Add(designer1);
            admins.Add(controller1);
            admins.Add(viewer1);

            // Each name is already padded to 32 bytes. Running the batch path a second time turns
            // pwords back into the original padded names.
            List<byte[]> pwords = ExampleOfBatchEncrypt(tickTag, admins);
            for (int i = 0; i < 4; i++)
            {
                Display(admins[i], pwords[i]);
            }
            List<byte[]> pwords1 = ExampleOfBatchEncrypt(tickTag, pwords);
            for (int i = 0; i < 4; i++)
            {
                Display(pwords[i], pwords1[i]);
            }
        }

        #endregion

        #region debug print
        public static void PrintConsole(string s)
        {
            // Writes to standard output, which is not the Debug listener that Display uses.
            System.Console.WriteLine(s);
        }
        #endregion

    }
}
