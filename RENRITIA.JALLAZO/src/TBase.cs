using System;
using System.IO;
using System.Windows.Forms;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Common base for the arrays: element i reports changes as attribute AttrType + i.
    /// </summary>
    [Serializable]
    public class ArrayBase
    {
        public CDataBase DataBase;
        public int AttrType;
        public DT DataType;

        public ArrayBase(CDataBase dataBase)
        {
            this.DataBase = dataBase;
        }

        public ArrayBase(CDataBase dataBase, int attrType, DT dataType)
        {
            this.DataBase = dataBase;
            this.AttrType = attrType;
            this.DataType = dataType;
        }
    }

    /// <summary>
    /// An array of switches whose indexer reports every change through the shared CDataBase.
    /// </summary>
    [Serializable]
    public class Bools : ArrayBase, IReadWriteDSP
    {
        private bool[] V;

        public bool this[int i]
        {
            get
            {
                return V[i];
            }
            set
            {
                // Setting an element to the value it already has sends no command and does not
                // mark the preset as changed.
                if (V[i] != value)
                {
                    V[i] = value;
                    // Each notification is sent unless the database has it turned off, so bulk
                    // loads can suppress them.
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i]);
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }

        public Bools(int n, CDataBase dataBase)
            : base(dataBase)
        {
            V = new bool[n];
        }

        public Bools(int n, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = new bool[n];
        }

        public Bools(bool[] v, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = v;
        }

        /// <summary>
        /// Returns the backing array itself, so writing into it bypasses change reporting.
        /// </summary>
        public bool[] ToArray()
        {
            return V;
        }

        /// <summary>
        /// Used where a change must not send a command or mark the preset as changed.
        /// </summary>
        public void SetValueWithoutEvent(int i, bool value)
        {
            if (V[i] != value)
            {
                V[i] = value;
            }
        }

        public Bools Clone(CDataBase dataBase)
        {
            // The array is copied, so the clone and this object do not share elements.
            return new Bools((bool[])V.Clone(), dataBase, AttrType, DataType);
        }

        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, false);
        }

        public void ResizeTo(int newSize, bool defaultValue)
        {
            RENRITIA.Utils.Util.ResizeTo<bool>(ref V, newSize, defaultValue);
        }

        #region IReadWriteDSP Members

        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            bool[] p = ReadWriteHelper.ReadBoolArray(rd);
            // A saved array of a different length is ignored and the current values stay as they
            // are.
            if (p.Length == V.Length)
            {
                // Goes through the indexer, so every changed element sends a command and marks the
                // preset as changed.
                for (int i = 0; i < V.Length; i++)
                    this[i] = p[i];
            }

            return true;
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            ReadWriteHelper.WriteBoolArray(wt, V);
            return true;
        }

        #endregion
    }

    /// <summary>
    /// An array of byte buffers; elements are modified in place with CopyFrom and their object
    /// references are never replaced.
    /// </summary>
    [Serializable]
    public class Buffers : ArrayBase, IReadWriteDSP
    {
        private DMModuleLib.DataAccess.TBuffer[] V;

        private DMModuleLib.DataAccess.TBuffer m_Default = DMModuleLib.DataAccess.TBuffer.gDefault;

        public DMModuleLib.DataAccess.TBuffer this[int i]
        {
            get
            {
                return V[i];
            }
            set
            {if (V[i] != value)
                {
                // The buffer's contents are copied into the existing element rather than storing
                // the caller's object.
                V[i].CopyFrom(value);
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DT._Bytes, V[i].GetBuffer());
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }

        public Buffers(int n, CDataBase dataBase)
            : base(dataBase)
        {
            this.DataType = DT._Bytes;
            // Every element gets its own copy of the default, so changing one element never
            // affects the others.
            V = new DMModuleLib.DataAccess.TBuffer[n];
            for (int i = 0; i < n; i++)
            {
                V[i] = new DMModuleLib.DataAccess.TBuffer();
                V[i].CopyFrom(m_Default);
            }
        }

        public Buffers(int n, CDataBase dataBase, int attrType, DMModuleLib.DataAccess.TBuffer oDefault)
            : base(dataBase, attrType, DT._Bytes)
        {
            V = new DMModuleLib.DataAccess.TBuffer[n];
            m_Default = oDefault;
            for (int i = 0; i < n; i++)
            {
                V[i] = new DMModuleLib.DataAccess.TBuffer();
                V[i].CopyFrom(m_Default);
            }
        }

        public Buffers(DMModuleLib.DataAccess.TBuffer[] v, CDataBase dataBase, int attrType, DMModuleLib.DataAccess.TBuffer oDefault)
            : base(dataBase, attrType, DT._Bytes)
        {
            V = v;
            m_Default = oDefault;
        }

        public DMModuleLib.DataAccess.TBuffer[] ToArray()
        {
            return V;
        }

        /// <summary>
        /// Copies the contents in place and sends no notification.
        /// </summary>
        public void SetValueWithoutEvent(int i, DMModuleLib.DataAccess.TBuffer value)
        {if (V[i] != value)
                {
            V[i].CopyFrom(value);
                    }
        }

        public Buffers Clone(CDataBase dataBase)
        {
            // Deep copy: every buffer is copied, not just the array of references.
            DMModuleLib.DataAccess.TBuffer[] q = new DMModuleLib.DataAccess.TBuffer[V.Length];
            for (int i = 0; i < q.Length; i++)
            {
                q[i] = new DMModuleLib.DataAccess.TBuffer();
                q[i].CopyFrom( V[i]);
            }

            return new Buffers(q, dataBase, AttrType, m_Default);
        }

        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, m_Default);
        }

        public void ResizeTo(int newSize, DMModuleLib.DataAccess.TBuffer defaultValue)
        {
            int n = V.Length;
            if (n == newSize)
                return;

            // Array.Resize drops elements at the end when shrinking; when growing, the new slots
            // are filled below with copies of the default.
            Array.Resize<DMModuleLib.DataAccess.TBuffer>(ref V, newSize);
            if (newSize > n)
            {
                for (int i = n; i < newSize; i++)
                {
                    DMModuleLib.DataAccess.TBuffer val = new DMModuleLib.DataAccess.TBuffer();
                    val.CopyFrom(defaultValue);
                    V[i] = val;
                }
            }
        }

        #region IReadWriteDSP Members

        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            int len = rd.ReadInt32();
            // A count of zero or less reads nothing further, so the current values stay as they
            // are.
            if (len > 0)
            {
                DMModuleLib.DataAccess.TBuffer[] p = new DMModuleLib.DataAccess.TBuffer[len];
                for (int i = 0; i < len; i++)
                {
                    DMModuleLib.DataAccess.TBuffer buffer = null;
                    // The size is read as a 16-bit value to match WriteDSP; a size of zero or less
                    // gives an empty buffer.
                    Int16 bufferSize = rd.ReadInt16();
                    if (bufferSize > 0)
                    {
                        Byte[] line = rd.ReadBytes((int)bufferSize);
                        buffer = new DMModuleLib.DataAccess.TBuffer(line);
                    }
                    else
                    {
                        buffer = new DMModuleLib.DataAccess.TBuffer();
                    }

                    p[i] = buffer;
                }

                // All the buffers are read from the stream before the length is checked, so a
                // length mismatch still leaves the reader positioned after the whole block.
                if (p.Length == V.Length)
                {
                    for (int i = 0; i < V.Length; i++)
                        this[i] = p[i];
                }
            }

            return true;
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            int n = V.Length;
            // Layout: an Int32 count, then for each buffer an Int16 size followed by that many
            // bytes.
            wt.Write(n);
            for (int i = 0; i < n; i++)
            {
                DMModuleLib.DataAccess.TBuffer tBuffer = V[i];
                // Sizes above 32767 are truncated by the cast.
                Int16 bufferSize = (Int16)tBuffer.BufferSize;
                wt.Write(bufferSize);
                if (bufferSize > 0)
                {
                    wt.Write(tBuffer.GetBuffer(), 0, bufferSize);
                }
            }

            return true;
        }

        #endregion
    }
}
