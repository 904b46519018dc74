/*
 * Two data classes for GPIO modules, each keeping GPIO ids and control identifier labels and
 * streaming them through ReadDSP and WriteDSP. Both mark themselves as neither copyable nor
 * DSP-copyable. Both write the labels only for RW_dsp, so the reader must test the same type at
 * the same point.
 */
using System;
using System.IO;
using System.Windows.Forms;
using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    class DataGpioLogicOutput : CDataBase
    {
        public int N;

        /// <summary>
        /// One id per entry, sized to N and resized along with it.
        /// </summary>
        public int[] GpioIDs;

        public String[] Ctrl_In_Identifier;

        public DataGpioLogicOutput(CModule module, int n)
            : base(module)
        {
            __NoFire = true;

            N = n;
            GpioIDs = new int[N];
            Ctrl_In_Identifier = new String[N];
            // Labels default to "1" through "N".
            for (int i = 0; i < N; i++)
            {
                Ctrl_In_Identifier[i] = (i + 1).ToString();
            }

            Copyable = false;
            CopyDSPable = false;


            __NoFire = false;
        }
        /// <summary>
        /// Follows the prototype's nTop and does nothing when it already matches. New labels are
        /// filled with "X".
        /// </summary>
        public override void ResizeCoreData()
        {
            int N1 = Module.ModuleProto.nTop;
            if (N != N1)
            {
                Util.ResizeTo(ref GpioIDs, N1);
                Util.ResizeTo(ref Ctrl_In_Identifier, N1, "X");

                N = N1;
            }
        }
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // N and the GpioIDs array are read separately, and the array length comes from the
            // stream rather than from N.
            N = rd.ReadInt32();

            GpioIDs = Node.ReadWriteHelper.ReadInt32Array(rd);

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Ctrl_In_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }


            return true;
        }
        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(N);
            Node.ReadWriteHelper.WriteInt32Array(wt, GpioIDs);

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Ctrl_In_Identifier);
            }
            return true;
        }
        /// <summary>
        /// Indexes the array directly, so an index outside the array's bounds throws
        /// IndexOutOfRangeException.
        /// </summary>
        public override string GetCtrlInIdentifier(int nIndex)
        {
            return Ctrl_In_Identifier[nIndex];
        }
    }


    [Serializable]
    class DataGpioSelect : CDataBase
    {
        public int GpioID;
        public bool GpioMode;

        public String[] Ctrl_Out_Identifier;

        public DataGpioSelect(CModule module)
            : base(module)
        {
            __NoFire = true;

            // GpioMode is true only when the prototype's nPara is 1. It is derived here and is
            // neither written nor read by the streams.
            GpioMode = Module.ModuleProto.nPara == 1;

            // Always eight output labels, "1" to "8", until a stream replaces the array.
            Ctrl_Out_Identifier = new String[8];
            for (int i = 0; i < 8; i++)
            {
                Ctrl_Out_Identifier[i] = (i + 1).ToString();
            }

            Copyable = false;
            CopyDSPable = false;

            __NoFire = false;
        }
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            GpioID = rd.ReadInt32();

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Ctrl_Out_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);
            }

            return true;
        }
        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(GpioID);

            if (e.RWType == Node.lbeRWType.RW_dsp)
            {
                Node.ReadWriteHelper.WriteStringArray(wt, Ctrl_Out_Identifier);
            }

            return true;
        }
        /// <summary>
        /// Indexes directly, so an index outside the current array throws.
        /// </summary>
        public override String GetCtrlOutIdentifier(int nIndex)
        {
            return Ctrl_Out_Identifier[nIndex];
        }
    }
}
