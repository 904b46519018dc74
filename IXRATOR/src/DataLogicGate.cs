using System;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.IO;
using Node;
using Node.Comm;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
[Serializable]
    class DataLogicGate : CDataBase {
        public bool[] Mask_Channel_State;

        // For Control_Flip_Flop and Control_Logic_State only
        public EnumModuleType ModuleType;
        public int N;

        public Bools Channel_State;

        // For Control_Flip_Flop and Control_Logic_State only
        public string[] Channel_Label;
        public string[] Control_Identifier;
        public string Ctrl_Out_Identifier;

        void InitMask() {
            // The mask is sized by N for every type, even when Channel_State is empty.
            Mask_Channel_State = new bool[N];
            TurnAllMask(true);
        }

        public override void ResizeMask() {
            if (N != Mask_Channel_State.Length)
            {
                Util.ResizeTo(ref Mask_Channel_State, N, true);
            }
        }

        public override void TurnAllMask(bool on) {
            for (int i = 0; i < N; i++) {
                Mask_Channel_State[i] = on;
            }
        }

        public override CDataBase ClonePresetFromMe()
        {
            DataLogicGate cd = (DataLogicGate)MemberwiseClone();

            cd.IsPreset = true;
            cd.Channel_State = Channel_State.Clone(cd);
            cd.CopyMaskFrom(this);
            return cd;
        }

        public override void RestoreMeToMain(CDataBase coredata) {
            DataLogicGate cd = (DataLogicGate)coredata;
            if (!Channel_State_Exist()) return;
            for (int i = 0; i < N; i++) {
                if (Mask_Channel_State[i]) cd.Channel_State[i] = Channel_State[i];
            }
        }
        
        public override void CopyMaskFrom(CDataBase dataPreset) {
            DataLogicGate cd = (DataLogicGate)dataPreset;
            Mask_Channel_State = Util.CloneBools(cd.Mask_Channel_State);
            MaskOn = cd.MaskOn;
        }

        public DataLogicGate(CModule module, EnumModuleType logicType, int n) : base(module) {
            __NoFire = true;

            ModuleType = logicType;
            N = n;

            if (ModuleType == EnumModuleType.Control_Flip_Flop || ModuleType == EnumModuleType.Control_Logic_State)
            {
                Channel_State = new Bools(N, this, (int)EnumAttrType.Channel_1_State, DT._bool);
                Channel_Label = new string[N];
            } else {
                // Only flip-flop and logic-state types hold states. Other types get empty arrays,
                // while identifiers and the mask are still sized by N.
                Channel_State = new Bools(0, this, (int)EnumAttrType.Channel_1_State, DT._bool);
                Channel_Label = new string[0];
            }
            
            Control_Identifier = new string[N];
            Ctrl_Out_Identifier = "";

            for (int c = 0; c < N; c++) {
                if (ModuleType == EnumModuleType.Control_Flip_Flop || ModuleType == EnumModuleType.Control_Logic_State)
                {
                    Channel_State[c] = false;
                    Channel_Label[c] = "Chan " + (c + 1).ToString();
                }
                Control_Identifier[c] = (c + 1).ToString();
            }
            InitMask();

            // Only a flip-flop may copy its DSP state, and never in run mode.
            if (logicType == EnumModuleType.Control_Flip_Flop) {
                CopyDSPable = true;
                DisableCopyDSPInRunMode = true;
            } else CopyDSPable = false; // No DSP copy allow for non-flipflop

            __NoFire = false;
        }

        // 0  // 1  // 2   // 3   - module
        // 4  // 5                // core
        public override void ResizeCoreData() {
            // Find the data size for resizing (Bring these data together from CDataBase)
            EnumModuleType ModuleType = Module.ModuleProto.ModuleType;
            int mN = Module.ModuleProto.nTop;
            // A logic-state block takes its count from the bottom connectors. Every other type
            // uses the top connectors.
            if (ModuleType == EnumModuleType.Control_Logic_State) mN = Module.ModuleProto.nBottom;

            // Resizing for core module objects
            if (ModuleType == EnumModuleType.Control_Flip_Flop || ModuleType == EnumModuleType.Control_Logic_State)
            {
                Channel_State.ResizeTo(mN, false);
                Util.ResizeTo(ref Channel_Label, mN, "Chan X");
            }

            // Control identifiers are resized for every type, not only for those that hold states.
            Util.ResizeTo(ref Control_Identifier, mN, "X");
            N = mN;
            // The stored type is updated from the module, so the next read or write matches the
            // new layout.
            this.ModuleType = ModuleType;
        }

        bool Channel_State_Exist()
        {
            return ModuleType == EnumModuleType.Control_Flip_Flop || ModuleType == EnumModuleType.Control_Logic_State;
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e) {
            if (!base.ReadDSP(rd, e)) return false;

            N = rd.ReadInt32();

            // States and labels exist only for flip-flop and logic-state types. Read and write
            // must see the same ModuleType, or the stream falls out of step.
            if (Channel_State_Exist())
            {
                Channel_State.ReadDSP(rd, e);
            }

            // The identifiers and the output identifier are stored only in Full mode, in the same
            // order WriteDSP uses.
            if (e.RWType == lbeRWType.Full) {

                if (Channel_State_Exist())
                {
                    Channel_Label = ReadWriteHelper.ReadStringArray(rd);
                }

                Control_Identifier = ReadWriteHelper.ReadStringArray(rd);
                Ctrl_Out_Identifier = rd.ReadString();
            }

            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e) {
            base.WriteDSP(wt, e);

            wt.Write(N);

            if (Channel_State_Exist())
            {
                Channel_State.WriteDSP(wt, e);
            }

            if (e.RWType == lbeRWType.Full) {
                if (Channel_State_Exist())
                {
                    ReadWriteHelper.WriteStringArray(wt, Channel_Label);
                }

                ReadWriteHelper.WriteStringArray(wt, Control_Identifier);
                wt.Write(Ctrl_Out_Identifier);
            }

            return true;
        }

        public override string GetCtrlInIdentifier(int nIndex) {
            return Control_Identifier[nIndex];
        }

        public override string GetCtrlOutIdentifier(int nIndex) {
            // Because of there's no "Topic". Because they didn't have an output, we assume all input are ouput
            EnumModuleType ModuleType = Module.ModuleProto.ModuleType;
            // These types return the identifier of the matching index. Every other type has a
            // single output identifier.
            if (ModuleType == EnumModuleType.Control_Logic_NOT || 
                ModuleType == EnumModuleType.Control_Flip_Flop || 
                ModuleType == EnumModuleType.Control_Logic_State) return Control_Identifier[nIndex];       // u32Input == u32Output

            // We consider that all controller have only one identifier
            return Ctrl_Out_Identifier;
        }
        
    } // of DataLogic
} // of namespace
