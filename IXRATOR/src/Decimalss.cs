using System;
using System.Linq;
using System.IO;

using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Two-dimensional decimal grid. Each cell is sent to the device on its own.
	/// </summary>
	[Serializable]
	public class Decimalss : ArrayBase, IReadWriteDSP
	{
        decimal[,] V;
        public decimal this[int i, int j]
		{
			get { return V[i, j]; }
			set 
			{
                if (V[i, j] != value) 
                { 
                    V[i, j] = value; 
                    // Command id is AttrType + 24 * row + column. For example, row 2, column 5
                    // gives AttrType + 53. With more than 24 columns, ids would overlap the next
                    // row.
                    if (!DataBase.__NoFire) DataBase.FireCmd(AttrType + 24 * i + j, DataType, V[i, j]);
                    if (!DataBase.__NoPresetValueChanged) DataBase.PresetValueChanged = true;
                }
			}
		}

		public Decimalss(int n, int m, CDataBase dataBase) : base(dataBase)
		{
			V = new decimal[n,m];
		}
		public Decimalss(int n, int m, CDataBase dataBase, int attrType, DT dataType)
			: base(dataBase, attrType, dataType)
		{
			V = new decimal[n,m];
		}

		public Decimalss(decimal[,] v, CDataBase dataBase, int attrType, DT dataType)
			: base(dataBase, attrType, dataType)
		{
			V = v;
		}

		public Decimalss Clone(CDataBase dataBase)
		{
			return new Decimalss((decimal[,])V.Clone(), dataBase, AttrType, DataType);
		}

        public void ResizeTo(int nNew, int mNew)
        {
            ResizeTo(nNew, mNew, 0m);
        }

        /// <summary>
        /// Keeps the overlapping block and fills new cells with defaultValue. No commands are sent.
        /// </summary>
        public void ResizeTo(int nNew, int mNew, decimal defaultValue)
        {
            int n = V.GetLength(0);
            int m = V.GetLength(1);
            decimal[,] newV = new decimal[nNew, mNew];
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
			decimal[ , ] vv = ReadWriteHelper.ReadDecimalArray2(rd);

			int n = V.GetLength(0);
			int m = V.GetLength(1);
			int n1 = vv.GetLength(0);
			int m1 = vv.GetLength(1);
			// Data of another shape is ignored, and the method still returns true. Matching data
			// goes through the indexer, so each changed cell sends a command and marks the preset
			// as changed.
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
			ReadWriteHelper.WriteDecimalArray2(wt, V);
			return true;
		}
	}
}
