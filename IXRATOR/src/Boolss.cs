using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Two-dimensional on/off grid. Each row goes to the device as one int bitmask, sent under the
	/// command id AttrType + row.
	/// </summary>
	[Serializable]
	public class Boolss : ArrayBase, IReadWriteDSP
	{
		bool[ , ] V;
        public bool this[int i, int j]
        {
            get { return V[i, j]; }
            set {
                // Only a real change sends a command and marks the preset as changed. Writing the
                // same value does nothing.
                if (V[i, j] != value) 
                {
                    V[i, j] = value;
                    int sum = 0;
                    long columnCount= V.GetLongLength(1);
                    for (int k = 0; k < columnCount ; k++)
                    {
                        // Bit k is column k. For example, a row of true, false, true sends 5. Only
                        // 32 columns fit distinct bits of an int.
                        sum |= (V[i, k] ? 1 : 0) << k;
                    }
                    if (!DataBase.__NoFire) DataBase.FireCmd(AttrType + i, DT._int, sum);
                    if (!DataBase.__NoPresetValueChanged) DataBase.PresetValueChanged = true;
                }
            }        
        }

        /// <summary>
        /// Resends a row's current mask without touching the preset-changed flag.
        /// </summary>
        public void SendRowChangedCmd(int i)
        {
            int sum = 0;
            long columnCount = V.GetLongLength(1);
            for (int k = 0; k < columnCount; k++)
            {
                sum |= (V[i, k] ? 1 : 0) << k;
            }
            if (!DataBase.__NoFire) DataBase.FireCmd(AttrType + i, DT._int, sum);
        }
		public Boolss(int n, int m, CDataBase dataBase) : base(dataBase)
		{
			V = new bool[n,m];
		}
        public Boolss(int n, int m, CDataBase dataBase, int attrType)
            : base(dataBase, attrType, DT._int)
        {
            V = new bool[n, m];
        }
		public Boolss(bool[ , ] v, CDataBase dataBase, int attrType, DT dataType)
			: base(dataBase, attrType, dataType)
		{
			V = v;
		}

		public Boolss Clone(CDataBase dataBase)
		{
			return new Boolss((bool[ , ])V.Clone(), dataBase, AttrType, DataType);
		}

        public void ResizeTo(int nNew, int mNew)
        {
            ResizeTo(nNew, mNew, false);
        }

        /// <summary>
        /// Keeps the overlapping block and fills new cells with defaultValue. No commands are sent.
        /// </summary>
        public void ResizeTo(int nNew, int mNew, bool defaultValue)
        {
            int n = V.GetLength(0);
            int m = V.GetLength(1);
            bool[ , ] newV = new bool[nNew, mNew];
            int minN = Math.Min(n, nNew);
            int minM = Math.Min(m, mNew);
            for (int i = 0; i < nNew; i++)
            {
                for (int j = 0; j < mNew; j++)
                {
                    if (i < minN && j < minM) newV[i, j] = V[i, j];
                    else newV[i, j] = defaultValue;
                }
            }
            V = newV;
        }

		public bool ReadDSP(BinaryReader rd, CReadArgs e)
		{
			bool[ , ] vv = ReadWriteHelper.ReadBoolArray2(rd);

			int n = V.GetLength(0);
			int m = V.GetLength(1);
			int n1 = vv.GetLength(0);
			int m1 = vv.GetLength(1);
			// Data of another shape is ignored, and the method still returns true. Matching data
			// goes through the indexer, so every changed cell sends its row's mask.
			if (n1 == n && m1 == m)
			{
				for (int k1 = 0; k1 < n1; k1++)
				{
					for (int k2 = 0; k2 < m1; k2++)
					{
                        this[k1, k2] = vv[k1, k2];
					}
				}
			}

			return true;
		}

		public bool WriteDSP(BinaryWriter wt, CWriteArgs e)
		{
			ReadWriteHelper.WriteBoolArray2(wt, V);
			return true;
		}

        public int GetRowsCount()
        {
            return V.GetLength(0);
        }

        public int GetColumnsCount()
        {
            return V.GetLength(1);
        }

	}
}
