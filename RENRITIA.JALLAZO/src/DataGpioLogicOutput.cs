/*
 * Stores, for a logic output module with N control inputs, one GPIO ID and one identifier string
 * per input. The count follows ModuleProto.nTop through ResizeCoreData. ReadDSP and WriteDSP
 * stream N, the ID array and, for the All type only, the identifiers, in the same order. Copying
 * is switched off for this data.
 */
#region using

using System;
using RENRITIA.DrawLib;
using Node;
using RENRITIA.JALLAZO;
using Node.Comm;
using System.Reflection;
using RENRITIA.Utils;

#endregion

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataGpioLogicOutput : CDataBase
    {
        public int N;

        public int[] GpioIDs;

        public string[] Ctrl_In_Identifier;

        public DataGpioLogicOutput(CModule module, int n) :
            base(module)
        {
            // Suppresses command firing during setup; the identifiers default to "1" through "N".
            __NoFire = true;

            N = n;
            GpioIDs = new int[N];
            Ctrl_In_Identifier = new string[N];
            for (int i = 0; i < N; i++)
            {
                Ctrl_In_Identifier[i] = (i + 1).ToString();
            }

            Copyable = false;
            CopyDSPable = false;

            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // The arrays follow the module's nTop count, and nothing changes when N already
            // matches it.
            int n = Module.ModuleProto.nTop;
            if (N != n)
            {
                Util.ResizeTo(ref GpioIDs, n);
                Util.ResizeTo(ref Ctrl_In_Identifier, n, "X");

                N = n;
            }
        }

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e))
                return false;

            // Read order mirrors WriteDSP: N, the ID array, then the identifiers, which are
            // present for the All type only.
            this.N = rd.ReadInt32();
            GpioIDs = ReadWriteHelper.ReadInt32Array(rd);
            if (e.RWType == lbeRWType.All)
            {
                Ctrl_In_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(N);

            ReadWriteHelper.WriteInt32Array(wt, GpioIDs);
            if (e.RWType == lbeRWType.All)
            {
                ReadWriteHelper.WriteStringArray(wt, Ctrl_In_Identifier);
            }
            return true;
        }

        public override string GetCtrlInIdentifier(int nIndex)
        {
            // There is no range check, so an index outside the identifier array throws
            // IndexOutOfRangeException.
            return Ctrl_In_Identifier[nIndex];
        }
    }
}
