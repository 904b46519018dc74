/*
 * Builds a byte buffer by writing typed values at offsets the caller chooses, growing the backing
 * array whenever a write would end past it. Every write calls ExpandBufferIfNeed before storing
 * and SetLastIndex afterwards. Together they keep the array large enough, track the highest byte
 * written (ActualBufferSize) and track the position just after the latest write (Position).
 * Numbers are encoded with BitConverter and strings as UTF-8, in the layouts the two reader
 * classes decode: a UInt16 length prefix, a zero-padded fixed width, or raw bytes. GetActualBuffer
 * returns only the written part of the working array, which is usually larger.
 */
using System;
using System.Text;

namespace DMModuleLib.DataAccess.DesignFiles
{
    public class TBufferWriter
    {
        /// <summary>
        /// 缓冲区当前使用的大小，如果一个也没有写入，返回0.
        /// </summary>
        public int ActualBufferSize
        {
            // The highest index written plus one, so 0 before any write; gaps left by writing at a
            // large offset count as used, so a single WriteInt32(10, x) gives 14.
            get { return m_LastUsedIndex + 1; }
        }

        /// <summary>
        /// 操作有偏移的方法时，当前写位置
        /// </summary>
        public int Position = 0;

        /// <summary>
        /// 数据缓冲区
        /// </summary>
        private byte[] m_Buffer = null;

        /// <summary>
        /// 保存最后一次使用过的下标，便于统计
        /// </summary>
        private int m_LastUsedIndex = -1;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="nInitBufferSize">设置缓冲区的初始大小</param>
        public TBufferWriter(int nInitBufferSize = 1024)
        {
            // This is only the starting size. A size of 0 works because ExpandBufferIfNeed falls
            // back to the required size when doubling 0 gives 0.
            m_Buffer = new byte[nInitBufferSize];
        }

        /// <summary>
        /// 扩大缓冲区的长度,走扩大一倍的形式
        /// </summary>
        public void ExpandBufferIfNeed(int nNewBufferSize)
        {
            //---有必要扩展缓冲区
            if (m_Buffer.Length < nNewBufferSize)
            {
                // Doubles the array, or grows to the required size plus the old length if doubling
                // is too small; with length 1024, a need of 1500 gives 2048 and a need of 5000
                // gives 6024.
                int newSize = m_Buffer.Length * 2;
                if (newSize < nNewBufferSize) newSize = nNewBufferSize + m_Buffer.Length;
                // Array.Resize carries the existing bytes into the larger array, so earlier writes
                // survive.
                Array.Resize(ref m_Buffer, newSize);
            }
        }

        /// <summary>
        /// 针对偏移位方式的封装
        /// </summary>
        protected void ExpandBufferIfNeed(int offset, int nBytesCount)
        {
            // The required size is the end of the write, so offset 100 with 4 bytes needs 104.
            ExpandBufferIfNeed(offset + nBytesCount);
        }

        /// <summary>
        /// 返回缓冲区
        /// </summary>
        public byte[] GetBuffer()
        {
            return m_Buffer;
        }

        /// <summary>
        /// 返回实际使用的值
        /// </summary>
        public byte[] GetActualBuffer(int nActualBufferSize)
        {
            // A negative size is clamped to 0 and gives an empty array.
            if (nActualBufferSize < 0) nActualBufferSize = 0;
            // When the size equals the array length, the working array itself is returned, so the
            // caller shares it with this writer.
            if (nActualBufferSize == m_Buffer.Length) 
            { 
                return m_Buffer; 
            }
            else
            {
                byte[] buf = new byte[nActualBufferSize];
                // The destination is exactly nActualBufferSize long, so BytesCopy copies without
                // growing it.
                TDesignUtil.BytesCopy(m_Buffer, 0, ref buf, 0, nActualBufferSize);
                return buf;
            }
        }
        /// <summary>
        /// 返回实际使用的值
        /// </summary>
        public byte[] GetActualBuffer()
        {
            // Uses the highest written extent, not Position.
            return GetActualBuffer(ActualBufferSize);
        }

        public byte this[int nIndex]
        {
            get { return m_Buffer[nIndex]; }
            set
            {
                // The setter grows the buffer and updates tracking like any write; the getter does
                // neither and throws past the end of the array.
                ExpandBufferIfNeed(nIndex + 1);
                m_Buffer[nIndex] = value;
                SetLastIndex(nIndex);
            }
        }

        /// <summary>
        /// 记录最后一次使用的索引值
        /// </summary>
        private void SetLastIndex(int nIndex)
        {
            // The high-water mark only moves forward, while Position follows the latest write.
            // Writing again at an earlier offset therefore lowers Position but not
            // ActualBufferSize.
            if (nIndex > m_LastUsedIndex) m_LastUsedIndex = nIndex;

            //更新当前写入位置
            Position = nIndex + 1;
        }

        /// <summary>
        /// Every Write method returns the number of bytes it wrote, so callers can add the returns
        /// together to step their own offset.
        /// </summary>
        public int WriteByte(int offset, byte value)
        {
            ExpandBufferIfNeed(offset, 1);
            m_Buffer[offset] = value;
            SetLastIndex(offset);
            return 1;
        }

        public int WriteSByte(int offset, sbyte value)
        {
            ExpandBufferIfNeed(offset, 1);
            m_Buffer[offset] = (byte)value;
            SetLastIndex(offset);
            return 1;
        }

        public int WriteBytes(int offset, byte[] bytes)
        {
            // The array has already grown to cover the write, so BytesCopy never takes its own
            // growth branch and this class's doubling rule stays in charge.
            ExpandBufferIfNeed(offset, bytes.Length);
            TDesignUtil.BytesCopy(bytes, 0, ref m_Buffer, (offset), bytes.Length);
            // The last byte written is offset + length - 1; for an empty array this is offset - 1,
            // so Position becomes offset.
            SetLastIndex(offset + bytes.Length - 1);
            return bytes.Length;
        }

        public int WriteInt16(int offset, Int16 value)
        {
            //转字节
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 2;
        }

        public int WriteInt32(int offset, Int32 value)
        {
            //转字节
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 4;
        }

        public int WriteInt64(int offset, Int64 value)
        {
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 8;
        }

        public int WriteSingle(int offset, float value)
        { 
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 4;
        }

        public int WriteFloat(int offset, float value)
        {          
            // Encodes the same way as WriteSingle.
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 4;
        }
        public int WriteDouble(int offset, double value)
        {
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 8;
        }
        public int WriteDecimal(int offset, decimal value)
        {
            // The decimal is narrowed to a double and stored in 8 bytes, the form both readers'
            // ReadDecimal read back.
            double dateTmp = decimal.ToDouble(value);
            byte[] arrValue = BitConverter.GetBytes(dateTmp);
            WriteBytes(offset, arrValue);
            return 8;
        }

        public int WriteUInt16(int offset, UInt16 value)
        {
            //转字节
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 2;
        }

        public int WriteUInt32(int offset, UInt32 value)
        {
            //转字节
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 4;
        }

        public int WriteUInt64(int offset, UInt64 value)
        {
            byte[] arrValue = BitConverter.GetBytes(value);
            WriteBytes(offset, arrValue);
            return 8;
        }

        public int WriteString(int offset, string sText)
        {
            // A null string is written as an empty one: a zero length prefix and no bytes.
            if (sText == null) sText = "";
            byte[] arrStr = Encoding.UTF8.GetBytes(sText);
            // The length is the UTF-8 byte count, not the character count; "é" counts as 2.
            UInt16 nLen = (UInt16)arrStr.Length;
            WriteUInt16(offset, nLen);
            // The string bytes follow the 2-byte prefix directly, and 2 + nLen is the whole field
            // width.
            WriteBytes(offset + 2, arrStr);
            return 2 + nLen;
        }

        public int WriteFixedString(int offset, string sText, int nFixedLength)
        {
            if (sText == null) sText = "";
            // A width of zero or less writes nothing and returns 0.
            if (nFixedLength <= 0) return 0;
            byte[] arrStr = Encoding.UTF8.GetBytes(sText);
            // Array.Resize pads with zeros or cuts longer text, so the field is always exactly
            // nFixedLength; "abc" in width 6 writes its three bytes followed by three zeros.
            Array.Resize(ref arrStr, nFixedLength);
            WriteBytes(offset, arrStr);
            return nFixedLength;
        }

        public int WriteStringNoLength(int offset, string sText)
        {
            if (sText == null) sText = "";
            byte[] arrStr = Encoding.UTF8.GetBytes(sText);
            WriteBytes(offset, arrStr);
            // No length is stored, so the reader must learn the byte count from somewhere else.
            return arrStr.Length;
        }

        //在相应位置当转换的Buffer长度不是指定的Bytes时，产生固定长度的Bytes
        //nPointedBytesCount:需要产生的Bytes长度
        public byte[] NetworkStringToFixedBytes(string sText, int nPointedBytesCount)
        {
            // Works only on its own arrays and never touches m_Buffer.
            byte[] arrBuf = Encoding.UTF8.GetBytes(sText);
            byte[] arrRet = new byte[nPointedBytesCount];
            // Copies at most nPointedBytesCount bytes and leaves any remaining bytes zero; "abc"
            // with 5 gives three text bytes and two zeros, and with 2 it gives only "ab".
            if (arrBuf.Length >= nPointedBytesCount)
            {
                Array.Copy(arrBuf, arrRet, nPointedBytesCount);
            }
            else
            {
                Array.Copy(arrBuf, arrRet, arrBuf.Length);
            }
            return arrRet;
        }

    }
}
