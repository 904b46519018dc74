using System;
using System.IO;
using System.Text;

namespace Node
{
    /// <summary>
    /// Arrays on a stream: an Int32 length, then the elements; a null array is written as length -1
    /// and read back as null. A two-dimensional array has both lengths first.
    /// </summary>
    public static class ReadWriteHelper
    {
        private static T[] ReadArray<T>(BinaryReader rd, Func<BinaryReader, T> read)
        {
            int n = rd.ReadInt32();
            if (n < 0) return null;
            T[] a = new T[n];
            for (int i = 0; i < n; i++) a[i] = read(rd);
            return a;
        }
        private static void WriteArray<T>(BinaryWriter wt, T[] a, Action<BinaryWriter, T> write)
        {
            wt.Write(a == null ? -1 : a.Length);
            if (a != null) foreach (T v in a) write(wt, v);
        }
        private static T[,] ReadArray2<T>(BinaryReader rd, Func<BinaryReader, T> read)
        {
            int n = rd.ReadInt32(), m = rd.ReadInt32();
            if (n < 0) return null;
            T[,] a = new T[n, m];
            for (int i = 0; i < n; i++) for (int j = 0; j < m; j++) a[i, j] = read(rd);
            return a;
        }
        private static void WriteArray2<T>(BinaryWriter wt, T[,] a, Action<BinaryWriter, T> write)
        {
            wt.Write(a == null ? -1 : a.GetLength(0));
            wt.Write(a == null ? 0 : a.GetLength(1));
            if (a != null) for (int i = 0; i < a.GetLength(0); i++) for (int j = 0; j < a.GetLength(1); j++) write(wt, a[i, j]);
        }

        public static string[] ReadStringArray(BinaryReader rd) { return ReadArray(rd, r => r.ReadString()); }
        public static void WriteStringArray(BinaryWriter wt, string[] a) { WriteArray(wt, a, (w, v) => w.Write(v ?? "")); }
        public static int[] ReadInt32Array(BinaryReader rd) { return ReadArray(rd, r => r.ReadInt32()); }
        public static void WriteInt32Array(BinaryWriter wt, int[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static short[] ReadInt16Array(BinaryReader rd) { return ReadArray(rd, r => r.ReadInt16()); }
        public static void WriteInt16Array(BinaryWriter wt, short[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static decimal[] ReadDecimalArray(BinaryReader rd) { return ReadArray(rd, r => r.ReadDecimal()); }
        public static void WriteDecimalArray(BinaryWriter wt, decimal[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static float[] ReadFloatArray(BinaryReader rd) { return ReadArray(rd, r => r.ReadSingle()); }
        public static void WriteFloatArray(BinaryWriter wt, float[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static bool[] ReadBoolArray(BinaryReader rd) { return ReadArray(rd, r => r.ReadBoolean()); }
        public static void WriteBoolArray(BinaryWriter wt, bool[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static sbyte[] ReadSByteArray(BinaryReader rd) { return ReadArray(rd, r => r.ReadSByte()); }
        public static void WriteSByteArray(BinaryWriter wt, sbyte[] a) { WriteArray(wt, a, (w, v) => w.Write(v)); }
        public static bool[,] ReadBoolArray2(BinaryReader rd) { return ReadArray2(rd, r => r.ReadBoolean()); }
        public static void WriteBoolArray2(BinaryWriter wt, bool[,] a) { WriteArray2(wt, a, (w, v) => w.Write(v)); }
        public static decimal[,] ReadDecimalArray2(BinaryReader rd) { return ReadArray2(rd, r => r.ReadDecimal()); }
        public static void WriteDecimalArray2(BinaryWriter wt, decimal[,] a) { WriteArray2(wt, a, (w, v) => w.Write(v)); }

        /// <summary>
        /// One line of hex text (a "0x" prefix and blanks allowed) as its number: two digits a byte,
        /// four an Int16, more an Int32, in the stream's byte order.
        /// </summary>
        public static void WriteSixteenNumberText(BinaryWriter wt, string sText)
        {
            string s = sText.Trim().Replace(" ", "");
            if (s.StartsWith("0x", StringComparison.OrdinalIgnoreCase)) s = s.Substring(2);
            if (s.Length <= 2) wt.Write(Convert.ToByte(s, 16));
            else if (s.Length <= 4) wt.Write(Convert.ToUInt16(s, 16));
            else wt.Write(Convert.ToUInt32(s, 16));
        }
    }

    /// <summary>Arrays whose length both sides know: only the elements are on the stream.</summary>
    public static class ReadWriteFixedLengthArray
    {
        public static void ReadByteArray(BinaryReader rd, byte[] a)
        {
            if (rd.Read(a, 0, a.Length) != a.Length) throw new EndOfStreamException();
        }
        public static void WriteByteArray(BinaryWriter wt, byte[] a) { wt.Write(a); }
    }

    /// <summary>A text stored in a fixed number of bytes: encoded, cut to the length and padded with zeros.</summary>
    public class CFixedString : IReadWrite
    {
        private readonly int m_Length;
        private readonly Encoding m_Encoding;
        public string Text = "";

        public CFixedString(int nLength, Encoding oEncoding)
        {
            m_Length = nLength;
            m_Encoding = oEncoding;
        }
        public bool Read(BinaryReader rd, CReadArgs e)
        {
            byte[] b = rd.ReadBytes(m_Length);
            if (b.Length != m_Length) throw new EndOfStreamException();
            int n = Array.IndexOf(b, (byte)0);
            Text = m_Encoding.GetString(b, 0, n < 0 ? b.Length : n);
            return true;
        }
        public bool Write(BinaryWriter wt, CWriteArgs e)
        {
            byte[] b = new byte[m_Length];
            byte[] t = m_Encoding.GetBytes(Text ?? "");
            Array.Copy(t, b, Math.Min(t.Length, m_Length));
            wt.Write(b);
            return true;
        }
    }
}
