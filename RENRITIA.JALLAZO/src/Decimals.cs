/*
 * A decimal array bound to a database and an attribute base number, where element changes are
 * pushed out through that database. Only the indexer setter notifies: it fires a command for
 * attribute AttrType + i and marks the preset dirty, unless either is suppressed by the database
 * switches. SetValueWithoutEvent and the array constructor do neither. ReadDSP and WriteDSP move
 * the whole array through ReadWriteHelper in a binary stream.
 */
using System;
using RENRITIA.Utils;
using System.IO;
using System.Xml.Serialization;
using Node;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// 数字数据类型
    /// </summary>
    [Serializable]
    public class Decimals : ArrayBase, IReadWriteDSP
    {
        private decimal[] V;
        // value
        public decimal this[int i]
        {
            get { return V[i]; }
            set
            {
                // Equal values are skipped, so assigning the same number sends nothing and leaves
                // PresetValueChanged alone. For element 3 with AttrType 100, the command goes out
                // for attribute 103.
                if (V[i] != value)
                {
                    V[i] = value;

                    if(!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i], false, SendInterval);
                    if(!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Passed with every command the indexer fires; it starts at the application-wide send
        /// interval.
        /// </summary>
        public int SendInterval = AppSettings.VALUE_SEND_INTERVAL;

        // 构造函数
        public Decimals(int n, CDataBase dataBase)
            : base(dataBase)
        {
            V = new decimal[n];
        }
        public Decimals(int n, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = new decimal[n];
        }
        public Decimals(decimal[] v, CDataBase dataBase, int attrType, DT dataType)
            : base(dataBase, attrType, dataType)
        {
            V = v;
        }

        /// <summary>
        /// Returns the live backing array rather than a copy, so writes through it fire no command.
        /// </summary>
        public decimal[] ToArray() 
        {
            return V;
        }

        /// <summary>
        /// Builds a new array, so changing the result does not touch the stored values.
        /// </summary>
        public double[] ToDoubleArray() 
        {
            double[] dv = new double[V.Length];
            for (int i = 0; i < V.Length;i++ )
            {
                dv[i] = decimal.ToDouble(V[i]);
            }
            return dv;
        }

        /// <summary>
        /// Changes the element without firing a command or setting PresetValueChanged, whatever the
        /// database switches say.
        /// </summary>
        public void SetValueWithoutEvent(int i, decimal value)
        {
            if (V[i] != value)
            {
                V[i] = value;
            }
        }
        
        public Decimals Clone(CDataBase dataBase)
        {
            // Clones the values so the copy and this instance don't share storage, keeping the
            // attribute base and data type.
            return new Decimals((decimal[])V.Clone(), dataBase, AttrType, DataType);
        }

        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, decimal.Zero);
        }

        public void ResizeTo(int newSize, decimal defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }

        public void ResizeTo(int newSize, decimal[] defaultValue)
        {
            // Resizes only when the requested size equals the defaults array's length; otherwise
            // nothing changes.
            if (newSize == defaultValue.Length)
                Util.ResizeTo(ref V, newSize, defaultValue);
        }

        #region IReadWriteDSP 成员

        public bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            decimal[] ds = ReadWriteHelper.ReadDecimalArray(rd);
            // An incoming array of another length is read and discarded, values stay as they were,
            // and true is still returned. Matching values go through the indexer, so each changed
            // element fires a command and marks the preset.
            if (ds.Length == V.Length)
            {
                for (int i = 0; i < V.Length; i++) this[i] = ds[i];
            }

            return true;
        }

        public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            ReadWriteHelper.WriteDecimalArray(wt, V);

            return true;
        }

        #endregion
    }
}
