/*
 * Copies byte ranges into a destination array passed by reference, and swaps in a larger array
 * when the copy would run past its end. Callers must keep using their ref variable, because after
 * growth it points to the new array.
 */
using System;
using System.Linq;

namespace DMModuleLib.DataAccess.DesignFiles
{
    public class TDesignUtil
    {
        public static void BytesCopy(byte[] srcArr, ref byte[] dstArr, int dstIndex)
        {
            TDesignUtil.BytesCopy(srcArr, 0, ref dstArr, dstIndex, srcArr.Length);
        }

        /// <summary>
        /// 将srcArr从srcIndex开始length个字节复制到dstArr及从dstIndex开始的length个位置
        /// </summary>
        /// <param name="srcArr">被拷贝的源Byte[]数组</param>
        /// <param name="srcIndex">被拷贝的源起始位置</param>
        /// <param name="dstArr">拷贝的目标Byte[]数组</param>
        /// <param name="dstIndex">拷贝的目标起始位置</param>
        /// <param name="length">拷贝长度</param>
        public static void BytesCopy(byte[] srcArr, int srcIndex, ref byte[] dstArr, int dstIndex, int length)
        {
            //目标缓冲区自动增长，至少扩大一倍，并保证后面102400字节内存空间
            if (dstArr.Length < dstIndex + length)
            {
                // Grows to whichever is larger: the end of the copy plus 102400 spare bytes, or
                // twice the old length. With length 1000 and a copy ending at 1500, the new size
                // is 103900.
                int iArraySize = Math.Max((dstIndex + length + 102400), dstArr.Length * 2);
                Array.Resize(ref dstArr, iArraySize);
            }
            Array.Copy(srcArr, srcIndex, dstArr, dstIndex, length);
        }
    }
}
