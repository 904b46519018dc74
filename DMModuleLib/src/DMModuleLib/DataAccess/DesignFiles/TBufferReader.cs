/*
 * Decodes typed values from a byte array at offsets the caller gives, without keeping a read
 * position of its own. Every read first asks CheckInvalid whether the value's bytes would end past
 * the buffer. If they would, the read returns a default (0, false, an empty array or an empty
 * string) instead of throwing. Numbers are decoded with BitConverter in the machine's byte order,
 * and strings are UTF-8 cut at the first NUL character. Only the string readers take the offset by
 * reference, and all of those except ReadStringNoLength advance it past the bytes they consumed.
 */
using System;
using System.Text;

namespace DMModuleLib.DataAccess.DesignFiles
{
    public class TBufferReader
    {
        /// <summary>
        /// Stays null when the TBuffer constructor is given null; BufferSize and every read then
        /// touch m_Buffer.Length and throw NullReferenceException.
        /// </summary>
        private byte[] m_Buffer = null;
        /// <summary>
        /// One shared zero-length array that ReadBytes hands out for every out-of-range request, so
        /// a failed read allocates nothing.
        /// </summary>
        private byte[] m_EmptyBuf = new byte[0];

        public TBufferReader(byte[] arrBuffer)
        {
            // Keeps a reference to the caller's array, not a copy, so the indexer setter changes
            // the caller's bytes.
            m_Buffer = arrBuffer;
        }

        public TBufferReader(TBuffer oBuffer)
        {
            if (oBuffer != null) m_Buffer = oBuffer.GetBuffer();
        }

        public byte[] GetBuffer()
        {
            return m_Buffer;
        }

        public int BufferSize
        {
            get { return m_Buffer.Length; }
        }

        /// <summary>
        /// The indexer skips CheckInvalid, so an index outside the array throws
        /// IndexOutOfRangeException instead of returning a default.
        /// </summary>
        public byte this[int nIndex]
        {
            get { return m_Buffer[nIndex]; }
            set { m_Buffer[nIndex] = value; }
        }


        /// <summary>
        /// 检查offset+key是否超出范围
        /// </summary>
        private bool CheckInvalid(int offset, int readBytesCount)
        {
            // True when the read would end past the buffer; with a 10-byte buffer, offset 8 and 4
            // bytes give 12 > 10, so ReadInt32(8) returns 0.
            if (offset + readBytesCount > m_Buffer.Length) return true;
            return false;
        }

        public byte ReadByte(int offset)
        {
            if (CheckInvalid(offset, 1)) return 0;
            return m_Buffer[offset];
        }

        public bool ReadBoolean(int offset)
        {
            if (CheckInvalid(offset, 1)) return false;
            // BitConverter.ToBoolean treats any non-zero byte as true.
            return BitConverter.ToBoolean(m_Buffer, offset);
        }

        public byte[] ReadBytes(int offset, int bytesCount)
        {
            if (CheckInvalid(offset, bytesCount)) return m_EmptyBuf;
            byte[] tmparr = new byte[bytesCount];
            // The destination is exactly bytesCount long, so BytesCopy copies without taking its
            // growth branch.
            TDesignUtil.BytesCopy(m_Buffer, (offset), ref tmparr, 0, (bytesCount));
            return tmparr;
        }

        public short ReadInt16(int offset)
        {
            if (CheckInvalid(offset, 2)) return 0;
            return BitConverter.ToInt16(m_Buffer, offset);
        }

        public Int32 ReadInt32(int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            return BitConverter.ToInt32(m_Buffer, offset);
        }

        public Int64 ReadInt64(int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            return BitConverter.ToInt64(m_Buffer, offset);
        }

        public float ReadSingle(int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            return BitConverter.ToSingle(m_Buffer, offset);
        }

        public float ReadFloat(int offset)
        {
            // Decodes the same way as ReadSingle.
            if (CheckInvalid(offset, 4)) return 0;
            return BitConverter.ToSingle(m_Buffer, offset);
        }

        public double ReadDouble(int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            return BitConverter.ToDouble(m_Buffer, offset);
        }

        public decimal ReadDecimal(int offset)
        {
            // The decimal is stored as an 8-byte double, the form TBufferWriter.WriteDecimal
            // writes, and is converted back with Convert.ToDecimal.
            if (CheckInvalid(offset, 8)) return 0;
            double value = BitConverter.ToDouble(m_Buffer, offset);
            return Convert.ToDecimal(value);
        }

        public UInt16 ReadUInt16(int offset)
        {
            if (CheckInvalid(offset, 2)) return 0;
            return BitConverter.ToUInt16(m_Buffer, offset);
        }

        public UInt32 ReadUInt32(int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            return BitConverter.ToUInt32(m_Buffer, offset);
        }

        public UInt64 ReadUInt64(int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            return BitConverter.ToUInt64(m_Buffer, offset);
        }

        public string ReadString(ref int offset)
        {
            // Only the 2-byte length prefix is checked here; ReadFixedString checks the string
            // bytes again.
            if (CheckInvalid(offset, 2)) return "";
            // On a little-endian machine, the bytes 03 00 followed by 'a' 'b' 'c' at offset 0 give
            // len 3. The offset then moves to 2, and ReadFixedString leaves it at 5.
            int len = ReadUInt16(offset);
            offset += 2;
            return ReadFixedString(ref offset, len);
        }

        /// <summary>
        /// length because must delete "\0"
        /// </summary>
        public string ReadFixedString(ref int offset, int nStringLen)
        {
            // Out-of-range input returns an empty string and leaves offset unchanged.
            if (CheckInvalid(offset, nStringLen)) return "";
            byte[] tmpBuf = this.ReadBytes(offset, nStringLen);
            string strRet = Encoding.UTF8.GetString(tmpBuf);
            // Cutting at the first NUL removes the zero padding that
            // TBufferWriter.WriteFixedString adds, so "ab" stored in a 4-byte field reads back as
            // "ab".
            int lastZero = strRet.IndexOf('\0');
            if (lastZero >= 0)
            {
                strRet = strRet.Substring(0, lastZero);
            }
            // The offset advances by the full field width, not by the trimmed string length.
            offset = offset + nStringLen;
            return strRet;
        }

        /// <summary>
        /// length because must delete "\0", 恢复不带偏移量ReadFixedString，供 ReadStringWithLength 使用
        /// </summary>
        public string ReadStringNoLength(int offset, int nStringLen)
        {
            // Decodes like ReadFixedString but takes the offset by value and never moves it;
            // ReadStringWithLength does the advancing itself.
            if (CheckInvalid(offset, nStringLen)) return "";
            byte[] tmpBuf = this.ReadBytes(offset, nStringLen);
            string strRet = Encoding.UTF8.GetString(tmpBuf);
            int lastZero = strRet.IndexOf('\0');
            if (lastZero >= 0)
            {
                strRet = strRet.Substring(0, lastZero);
            }
            return strRet;
        }

        /// <summary>
        /// 解析带长度的字符串
        /// </summary>
        public string ReadStringWithLength(ref int offset)
        {
            // Reads a 2-byte length at offset, then the string that follows it directly.
            Int16 imgLen = (Int16)ReadUInt16(offset);
            string strFileName = ReadStringNoLength(offset + 2, imgLen);
            // The offset moves past the prefix and the string even when ReadStringNoLength
            // returned empty because of an overrun; a length of 4 at offset 10 reads bytes 12 to
            // 15 and leaves offset at 16.
            offset += 2 + imgLen;
            return strFileName;
        }
    }
}
