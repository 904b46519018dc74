/*
 * Decodes the same field layouts as TBufferReader, but every read takes the offset by reference
 * and advances it by the bytes consumed. A whole record is therefore parsed by passing one offset
 * variable through consecutive calls. Range checking works the same way: CheckInvalid compares
 * offset plus width with the buffer length. When a value would overrun, the method returns a
 * default (0, false, an empty array or an empty string) and leaves the offset where it was.
 * Strings are UTF-8, cut at the first NUL, and fixed-width and length-prefixed fields always
 * advance by their full stored width.
 */
using System;
using System.Text;

namespace DMModuleLib.DataAccess.DesignFiles
{
    /// <summary>
    /// 使用传引用的方法
    /// </summary>
    public class TBufferReaderExtend
    {
        /// <summary>
        /// Null only when the constructor is given a null TBuffer; every read touches
        /// m_Buffer.Length and throws in that state.
        /// </summary>
        private byte[] m_Buffer = null;
        /// <summary>
        /// One shared empty array that ReadBytes returns on overrun.
        /// </summary>
        private byte[] m_EmptyBuf = new byte[0];

        public TBufferReaderExtend(byte[] arrBuffer)
        {
            // Holds the caller's array by reference; the indexer setter writes straight into it.
            m_Buffer = arrBuffer;
        }

        public TBufferReaderExtend(TBuffer oBuffer)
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
        /// The indexer neither goes through CheckInvalid nor moves any offset.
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
            // With an 8-byte buffer and offset 6, a 2-byte read passes because 8 > 8 is false,
            // while a 4-byte read fails because 10 > 8.
            if (offset + readBytesCount > m_Buffer.Length) return true;
            return false;
        }

        public byte ReadByte(ref int offset)
        {
            if (CheckInvalid(offset, 1)) return 0;
            var v = m_Buffer[offset];
            // The offset moves only after the check has passed, so a failed read leaves the
            // caller's offset untouched.
            offset += 1;
            return v;
        }

        public sbyte ReadSByte(ref int offset)
        {
            if (CheckInvalid(offset, 1)) return 0;
            var v = m_Buffer[offset];
            offset += 1;
            // Reinterprets the byte as signed, so 0xFF comes back as -1.
            return (sbyte)v;
        }


        public bool ReadBoolean(ref int offset)
        {
            if (CheckInvalid(offset, 1)) return false;
            // Any non-zero byte reads as true.
            bool v = BitConverter.ToBoolean(m_Buffer, offset);
            offset += 1;
            return v;
        }

        public byte[] ReadBytes(ref int offset, int bytesCount)
        {
            // Returns the shared empty array without advancing the offset.
            if (CheckInvalid(offset, bytesCount)) return m_EmptyBuf;
            byte[] tmparr = new byte[bytesCount];
            TDesignUtil.BytesCopy(m_Buffer, (offset), ref tmparr, 0, (bytesCount));
            offset += bytesCount;

            return tmparr;
        }

        public short ReadInt16(ref int offset)
        {
            if (CheckInvalid(offset, 2)) return 0;
            short value = BitConverter.ToInt16(m_Buffer, offset);
            offset += 2;
            return value;
        }

        public Int32 ReadInt32(ref int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            Int32 value = BitConverter.ToInt32(m_Buffer, offset);
            offset += 4;
            return value;
        }

        public Int64 ReadInt64(ref int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            Int64 value = BitConverter.ToInt64(m_Buffer, offset);
            offset += 8;
            return value;
        }

        public float ReadSingle(ref int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            float value = BitConverter.ToSingle(m_Buffer, offset);
            offset += 4;
            return value;
        }

        public float ReadFloat(ref int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            // Decodes the same way as ReadSingle.
            float value = BitConverter.ToSingle(m_Buffer, offset);
            offset += 4;
            return value;
        }

        public double ReadDouble(ref int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            double value = BitConverter.ToDouble(m_Buffer, offset);
            offset += 8;
            return value;
        }

        public decimal ReadDecimal(ref int offset)
        {
            // The decimal occupies 8 bytes as a double, the form TBufferWriter.WriteDecimal
            // writes.
            if (CheckInvalid(offset, 8)) return 0;
            var value = BitConverter.ToDouble(m_Buffer, offset);
            offset += 8;
            return Convert.ToDecimal(value);
        }

        public UInt16 ReadUInt16(ref int offset)
        {
            if (CheckInvalid(offset, 2)) return 0;
            UInt16 v= BitConverter.ToUInt16(m_Buffer, offset);
            offset += 2;
            return v;
        }

        public UInt32 ReadUInt32(ref int offset)
        {
            if (CheckInvalid(offset, 4)) return 0;
            UInt32 v= BitConverter.ToUInt32(m_Buffer, offset);
            offset += 4;
            return v;
        }

        public UInt64 ReadUInt64(ref int offset)
        {
            if (CheckInvalid(offset, 8)) return 0;
            UInt64 v = BitConverter.ToUInt64(m_Buffer, offset);
            offset += 8;
            return v;
        }

        public string ReadString(ref int offset)
        {
            // Needs at least the 2-byte prefix. If the prefix fits but the string does not, the
            // offset ends up advanced by 2 only, because ReadFixedString returns empty without
            // moving it.
            if (CheckInvalid(offset, 2)) return "";
            int len = ReadUInt16(ref offset);
            return ReadFixedString(ref offset, len);
        }

        /// <summary>
        /// length because must delete "\0"
        /// </summary>
        public string ReadFixedString(ref int offset, int nStringLen)
        {
            // The check comes before ReadBytes, so an overrun returns an empty string with the
            // offset unchanged.
            if (CheckInvalid(offset, nStringLen)) return "";
            // ReadBytes advances the offset by the full nStringLen, so the NUL trimming below does
            // not change the position.
            byte[] tmpBuf = ReadBytes(ref offset, nStringLen);
            string strRet = Encoding.UTF8.GetString(tmpBuf);
            int lastZero = strRet.IndexOf('\0');
            if (lastZero >= 0)
            {
                strRet = strRet.Substring(0, lastZero);
            }
            return strRet;
        }

        /// <summary>
        /// length because must delete "\0"
        /// </summary>
        public string ReadStringNoLength(ref int offset, int nStringLen)
        {
            // Here the offset is advanced through ReadBytes, unlike
            // TBufferReader.ReadStringNoLength, which leaves it alone.
            if (CheckInvalid(offset, nStringLen)) return "";
            byte[] tmpBuf = ReadBytes(ref offset, nStringLen);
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
            // The prefix is read and skipped first, so on success the offset ends at the prefix
            // start plus 2 plus the length; a length of 5 at offset 20 reads bytes 22 to 26 and
            // leaves offset at 27.
            Int16 imgLen = (Int16)this.ReadUInt16(ref offset);
            return ReadStringNoLength(ref offset, imgLen);
        }

    }
}
