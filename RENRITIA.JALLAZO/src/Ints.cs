/*
 * An int array tied to a database. Each element change is reported as a command for attribute
 * AttrType + index and flags the preset as changed, unless the database's suppression switches are
 * set. Values can be resized, cloned onto another database, and read from or written to a binary
 * stream through ReadWriteHelper.
 */
using System;
using RENRITIA.Utils;
using System.IO;
using System.Xml.Schema;
using System.Xml.Serialization;
using Node;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// 整形数据类型
    /// </summary>
    [Serializable]
    public class Ints : ArrayBase, IReadWriteDSP
    {
        private int[] V;
        // value
        public int this[int i]
        {
            get { return V[i]; }
            set
            {
                // Assigning an equal value does nothing. Unlike the decimal version, no send
                // interval is passed to FireCmd.
                if (V[i] != value)
                {
                    V[i] = value;
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i]);
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }

        // 构造函数
        public Ints(int n, CDataBase dataBase)
            : base(dataBase)
        {
            V = new int[n];
        }
        public Ints(int n, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = new int[n];
        }
        public Ints(int[] v, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = v;
        }

        /// <summary>
        /// Hands out the backing array itself; edits made through it send no command and leave the
        /// preset flag alone.
        /// </summary>
        public int[] ToArray() { return V; }

        public Ints Clone(CDataBase dataBase)
        {
            // The cloned array is independent, but the clone reports changes to the database
            // passed in, not to this one.
            return new Ints((int[])V.Clone(), dataBase, AttrType, DataType);
        }

        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, 0);
        }

        public void ResizeTo(int newSize, int defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }

        #region IReadWriteDSP 成员

        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            int[] ds = ReadWriteHelper.ReadInt32Array(rd);
            // Only an array of exactly the current length is applied, and it goes through the
            // indexer so changes are announced. Any other length is ignored, yet true is still
            // returned.
            if (ds.Length == V.Length)
            {
                for (int i = 0; i < V.Length; i++) this[i] = ds[i];
            }

            return true;
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            ReadWriteHelper.WriteInt32Array(wt, V);

            return true;
        }

        #endregion
    }
}
