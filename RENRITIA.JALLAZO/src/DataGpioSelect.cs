/*
 * Holds a GPIO selector's GPIO ID, its mode and eight control-output identifiers. The mode is
 * fixed at construction from ModuleProto.nPara. Only the ID and, for the All read/write type, the
 * identifiers are streamed, in the same order in both directions. Copying is switched off for this
 * data.
 */
#region using

using System;
using RENRITIA.DrawLib;
using Node;
using RENRITIA.JALLAZO;
using Node.Comm;
using System.Reflection;
using RENRITIA.Utils;
using DevExpress.XtraVerticalGrid;
using System.Resources;
using System.IO;

#endregion
namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataGpioSelect : CDataBase
    {
        public int GpioID;

        /// <summary>
        /// false 为门限模式 true 为开关模式
        /// </summary>
        public bool GpioMode;

        public string[] Ctrl_Out_Identifier;


        public DataGpioSelect(CModule module)
            :
            base(module)
        {
            __NoFire = true;

            // An nPara of 1 selects switch mode and any other value selects threshold mode;
            // ReadDSP and WriteDSP do not stream GpioMode.
            GpioMode = Module.ModuleProto.nPara == 1 ? true : false;

            // Starts with eight outputs named "1" through "8"; ReadDSP may replace the array for
            // the All type.
            Ctrl_Out_Identifier = new string[8];

            for (int i = 0; i < 8; i++)
            {
                Ctrl_Out_Identifier[i] = (i + 1).ToString();
            }

            Copyable = false;
            CopyDSPable = false;

            __NoFire = false;

        }

        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e))
                return false;

            GpioID = rd.ReadInt32();
            if (e.RWType == lbeRWType.All)
            {
                Ctrl_Out_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            wt.Write(GpioID);
            if (e.RWType == lbeRWType.All)
            {
                ReadWriteHelper.WriteStringArray(wt, Ctrl_Out_Identifier);
            }
            return true;
        }

        public override string GetCtrlOutIdentifier(int nIndex)
        {
            // An index outside the current identifier array throws IndexOutOfRangeException.
            return Ctrl_Out_Identifier[nIndex];
        }
    }
}
