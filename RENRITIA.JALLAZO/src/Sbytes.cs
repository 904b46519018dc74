/*
 * A signed-byte array bound to a database and an attribute base number, following the same pattern
 * as the int and decimal arrays. Setting an element through the indexer fires a command for
 * attribute AttrType + index and marks the preset changed, subject to the database's suppression
 * switches. SetValueWithoutEvent changes an element silently. Binary reads and writes go through
 * ReadWriteHelper, and a read applies values only when the lengths match.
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
    /// 有符号字节数据类型
    /// </summary>
    [Serializable]
    public class Sbytes : ArrayBase, IReadWriteDSP 
    {
        private sbyte[] V;
        // value
        public sbyte this[int i]
        {
            get { return V[i]; }
            set
            {
                // An unchanged value is skipped entirely, so no command is fired and the preset
                // stays unmarked.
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
        public Sbytes(int n, CDataBase dataBase)
            : base(dataBase)
        {
            V = new sbyte[n];
        }
        public Sbytes(int n, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = new sbyte[n];
        }
        public Sbytes(sbyte[] v, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = v;
        }

        public sbyte[] ToArray() 
        {
            return V;
        }

        /// <summary>
        /// Skips both the command and the PresetValueChanged flag, even when the database switches
        /// would allow them.
        /// </summary>
        public void SetValueWithoutEvent(int i, sbyte value)
        {
            if (V[i] != value)
            {
                V[i] = value;
            }
        }

        public Sbytes Clone(CDataBase dataBase)
        {
            // Copies the values into a new array so the clone and this instance do not share
            // storage.
            return new Sbytes((sbyte[])V.Clone(), dataBase, AttrType, DataType);
        }

        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, (sbyte)0);
        }

        public void ResizeTo(int newSize, sbyte defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }

        #region IReadWriteDSP 成员

        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            sbyte[] ds = ReadWriteHelper.ReadSByteArray(rd);
            // A length mismatch drops the incoming values without error and still returns true. On
            // a match, every differing element is set through the indexer and fires its own
            // command.
            if (ds.Length == V.Length)
            {
                for (int i = 0; i < V.Length; i++) this[i] = ds[i];
            }

            return true;
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            ReadWriteHelper.WriteSByteArray(wt, V);

            return true;
        }

        #endregion
    }
}
