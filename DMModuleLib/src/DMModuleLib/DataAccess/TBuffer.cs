/*
 * Holds bytes in three fields: the array, its capacity, and the count of valid bytes, which can be
 * smaller than the array. Every constructor and public SetBuffer overload ends in one of three
 * states. Dispose clears to a null array with size and capacity 0. The private SetBuffer copies
 * into the existing array when it fits and otherwise allocates one of exact size. The string forms
 * store UTF-8 bytes directly. The indexer, Equals and the == operators look only at the first
 * BufferSize bytes, so stale bytes past that point never change a result.
 */
using System;
using System.Text;

namespace DMModuleLib.DataAccess
{
    [Serializable]
    public class TBuffer
    {
        /// <summary>
        /// Shared instance built by the parameterless constructor, so it starts with a null array,
        /// size 0 and capacity 0.
        /// </summary>
        public static readonly TBuffer gDefault = new TBuffer();
        /// <summary>
        /// Once set, this array can be longer than BufferSize; only indexes below BufferSize hold
        /// valid data.
        /// </summary>
        private byte[] m_pBuffer = null;                  //缓冲
        /// <summary>
        /// Length of the array that the private SetBuffer may reuse without allocating; it is 0
        /// whenever the array is null.
        /// </summary>
        private int m_BufferCapacity = 0;               //缓冲区容量
        /// <summary>
        /// Count of valid bytes; every path shown keeps it no larger than the capacity.
        /// </summary>
        private int m_BufferSize = 0;                       //缓冲长度	

        public TBuffer()
        {
            Dispose();
        }

        /// <summary>
        /// A size of 0 or less leaves the buffer empty with a null array, not a zero-length one.
        /// </summary>
        public TBuffer(int nBufferSize, byte nInitValue = 0)
        {
            Dispose();
            if (nBufferSize > 0)
            {
                m_BufferCapacity = nBufferSize;
                m_BufferSize = nBufferSize;
                m_pBuffer = new byte[nBufferSize];
                // The array starts zeroed, so this loop only changes the contents when nInitValue
                // is not 0.
                for (int i = 0; i < nBufferSize; i++)
                {
                    m_pBuffer[i] = nInitValue;
                }
            }
        }

        public TBuffer(TBuffer oSour)
        {
            if (oSour != null)
            {
                m_BufferSize = oSour.m_BufferSize;
                // Capacity is trimmed to the source's valid size, not its capacity. For example, a
                // source with size 3 and capacity 10 gives a copy with capacity 3.
                m_BufferCapacity = m_BufferSize;
                // A source of size 0 yields a zero-length array here, not null, and Equals treats
                // those two states as different.
                m_pBuffer = new byte[m_BufferCapacity];
                if (m_BufferSize > 0) BytesCopy(oSour.GetBuffer(), 0, ref m_pBuffer, 0, m_BufferSize);
            }
            else
            {
                Dispose();
            }
        }

        public TBuffer(string sText)
        {
            if (sText == null)
            {
                Dispose();
            }
            else
            {
                // GetBytes returns a new array, so the buffer owns it and capacity equals the
                // encoded length; "ab" gives 2 bytes.
                m_pBuffer = Encoding.UTF8.GetBytes(sText);
                m_BufferSize = m_pBuffer.Length;
                m_BufferCapacity = m_pBuffer.Length;
            }
        }

        public TBuffer(byte[] pBuffer, int nBufferSize, int nOffset)
        {
            // The array is still null during construction, so this call always takes the
            // allocating branch. nOffset is where copying starts in pBuffer.
            SetBuffer(pBuffer, nBufferSize, nOffset);
        }

        public TBuffer(byte[] pBuffer)
        {
            if (pBuffer != null)
            {
                // The bytes are copied, so later changes to the caller's array do not reach this
                // buffer.
                SetBuffer(pBuffer, pBuffer.Length, 0);
            }
            else
            {
                Dispose();
            }
        }

        /// <summary>
        /// Only drops the array and zeroes both counts. The next private SetBuffer call therefore
        /// always allocates fresh.
        /// </summary>
        public void Dispose()
        {
            m_pBuffer = null;
            m_BufferCapacity = 0;
            m_BufferSize = 0;
        }

        /// <summary>
        /// Returns the internal array itself, so writes through it change this buffer. It can be
        /// longer than BufferSize after a smaller write reused the array.
        /// </summary>
        public byte[] GetBuffer()
        {
            return m_pBuffer;
        }

        public int BufferSize
        {
            get
            {
                return m_BufferSize;
            }
        }

        public int BufferCapacity
        {
            get
            {
                return m_BufferCapacity;
            }
        }

        private void BytesCopy(byte[] srcArr, int srcIndex, ref byte[] dstArr, int dstIndex, int length)
        {
            Array.Copy(srcArr, srcIndex, dstArr, dstIndex, length);
        }

        /// <summary>
        /// Reuses the current array when the new data fits. Otherwise it clears and allocates
        /// exactly nBufferSize bytes, and the capacity only grows through reallocation.
        /// </summary>
        private void SetBuffer(byte[] pBuffer, int nBufferSize, int nOffset = 0)
        {
            // Example: capacity 8 and 5 new bytes. The bytes are copied into the same array and
            // size becomes 5, while capacity stays 8 and bytes 5 to 7 keep their old values.
            if (pBuffer != null && nBufferSize > 0 && m_pBuffer != null && nBufferSize <= m_BufferCapacity)
            {
                BytesCopy(pBuffer, nOffset, ref m_pBuffer, 0, nBufferSize);
                m_BufferSize = nBufferSize;
            }
            else
            {
                // Clearing first means a null source or a size of 0 or less leaves the buffer
                // empty.
                Dispose();
                if (pBuffer != null && nBufferSize > 0)
                {
                    m_pBuffer = new byte[nBufferSize];
                    if (m_pBuffer != null)
                    {
                        BytesCopy(pBuffer, nOffset, ref m_pBuffer, 0, nBufferSize);
                        m_BufferSize = nBufferSize;
                        m_BufferCapacity = nBufferSize;
                    }
                }
            }
        }


        public void SetBuffer(string sText)
        {
            if (sText == null) sText = "";
            // Always replaces the array, so any larger earlier capacity is dropped. A null string
            // becomes zero bytes, not a null array.
            m_pBuffer = Encoding.UTF8.GetBytes(sText);
            m_BufferSize = m_pBuffer.Length;
            m_BufferCapacity = m_pBuffer.Length;
        }

        /// <summary>
        /// Pads with zeros or truncates to a fixed byte length. "abc" with length 5 gives 61 62 63
        /// 00 00, and with length 2 gives 61 62. Truncation counts UTF-8 bytes, so it can split a
        /// multi-byte character.
        /// </summary>
        public void SetBuffer(string sText, int nStringFixedLen)
        {
            if (sText == null) sText = "";
            byte[] arr = Encoding.UTF8.GetBytes(sText);
            // A length of 0 or less means the encoded length itself, with no padding or
            // truncation.
            if (nStringFixedLen <= 0) nStringFixedLen = arr.Length;
            if (arr.Length == nStringFixedLen)
            {
                m_pBuffer = arr;
            }
            else
            {
                int nCount = arr.Length < nStringFixedLen ? arr.Length : nStringFixedLen;
                m_pBuffer = new byte[nStringFixedLen];
                // The new array is already zeroed, so copying the shorter count leaves the
                // remaining bytes as zero padding.
                Array.Copy(arr, m_pBuffer, nCount);
            }
            m_BufferSize = nStringFixedLen;
            m_BufferCapacity = nStringFixedLen;
        }

        public void SetBuffer(TBuffer pSour)
        {
            if (pSour == null)
            {
                Dispose();
            }
            else
            {
                // Only the source's valid bytes are taken. A source with size 0 takes the clearing
                // branch, so this buffer ends with a null array.
                SetBuffer(pSour.m_pBuffer, pSour.m_BufferSize, 0);
            }
        }

        public void CopyFrom(TBuffer pSour)
        {
            SetBuffer(pSour);
        }

        public byte this[int nIndex]
        {
            get
            {
                // Indexes outside 0 to BufferSize-1 return 0, so a real 0 byte cannot be told
                // apart from an out-of-range read.
                if (nIndex >= 0 && nIndex < m_BufferSize)
                    return m_pBuffer[nIndex];
                else
                    return 0;
            }
        }

        /// <summary>
        /// Compares the valid bytes only: bytes past BufferSize and the capacity do not count.
        /// </summary>
        public override bool Equals(Object obj)
        {
            TBuffer b = obj as TBuffer;
            byte[] aBytes = null;
            int nSize = 0;
            // A null obj or a non-TBuffer is compared as a null array of size 0.
            if (obj != null && b != null)
            {
                aBytes = b.GetBuffer();
                nSize = b.m_BufferSize;
            }
            return ByteArrayIsEqual(m_pBuffer, m_BufferSize, aBytes, nSize);
        }

        /// <summary>
        /// Two null arrays are equal, and a null array never equals a non-null one, even when both
        /// sizes are 0. For non-null arrays, the sizes must match and then each byte below that
        /// size. For example, sizes 2 and 2 with bytes 01 02 and 01 02 are equal, whatever follows
        /// in either array.
        /// </summary>
        private bool ByteArrayIsEqual(byte[] arrA, int nSizeA, byte[] arrB, int nSizeB)
        {
            if (arrA == null && arrB == null)
                return true;
            else if (arrA == null && arrB != null)
                return false;
            else if (arrA != null && arrB == null)
                return false;
            else if (arrA != null && arrB != null)
            {
                if (nSizeA != nSizeB)
                    return false;
                for (int i = 0; i < nSizeA; i++)
                {
                    if (arrA[i] != arrB[i])
                        return false;
                }
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns the reference-based hash from object, not one computed from the bytes that
        /// Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(TBuffer A, TBuffer B)
        {
            // A null A matches a null B, or any B whose array is null. So a TBuffer in the empty
            // state compares equal to null under == as well as under Equals(null).
            if ((object)A == null) return (object)B == null || B.Equals(A);
            return A.Equals(B);
        }

        public static bool operator !=(TBuffer A, TBuffer B)
        {
            return !(A == B);
        }
    }
}
