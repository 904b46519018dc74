using System;
using System.Linq;
using System.ComponentModel;
using Node;
using Node.Comm;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    /// <summary>
    /// One panel entry; setting its name sends it by the entry's position in the owner's list, so
    /// an entry not yet in the list sends nothing.
    /// </summary>
    public class CPE8000Item {
        private DataCPE8000 CPE8000;

        private string _ItemName;
        public CModule Module;
        public int InstanceID;
        public short AttrType;
        public int LogicIndex;

        public string ItemName {
            get { return _ItemName; }
            set {
                if (_ItemName != value) {
                    _ItemName = value;
                    if (!CPE8000.__NoFire) {
                        int index = CPE8000.Items.IndexOf(this);
                        if (index >= 0) CPE8000.FireCmd(4366 + index, DT._string, value);
                    }
                    if (!CPE8000.__NoPresetValueChanged) CPE8000.PresetValueChanged = true;
                }
            }
        }

        public EnumModuleType ModuleType {
            get {
                if (Module == null) return EnumModuleType.Module_Unknown;
                else return Module.ModuleProto.ModuleType;
            }
        }

        public CPE8000Item(DataCPE8000 cpe8000, string itemName) {
            CPE8000 = cpe8000;
            // CPE8000 must be set before the name, because the setter reads it.
            ItemName = itemName;
        }
    }

    [Serializable()]
    public class DataCPE8000 : CDataBase, ILevelModule {
        public BindingList<CPE8000Item> Items;
        public int N;
        public string DeviceName;
        public string SelectText;
        public string[] Ctrl_Out_Identifier;

        /// <summary>
        /// The control-output count comes from the prototype's bottom pins; outputs are labelled
        /// "1".."N".
        /// </summary>
        public DataCPE8000(CModule module)
            : base(module) {
                __NoFire = true;
                N = module.ModuleProto.nBottom;
                Items = new BindingList<CPE8000Item>();
                DeviceName = "";
                SelectText = "Selected";
                Ctrl_Out_Identifier = new string[N];
                for (int i = 0; i < N; i++)
                    Ctrl_Out_Identifier[i] = (i + 1).ToString();
                Copyable = false;
                CopyDSPable = false;

                __NoFire = false;
        }

        /// <summary>
        /// Shrinking removes items from the end down to the new count; growing adds no items.
        /// </summary>
        public override void ResizeCoreData() {
            int nBottom = Module.ModuleProto.nBottom;
            if (nBottom < N) {
                for (int i = N - 1; i >= nBottom; i--)
                    if (Items.Count > i) Items.RemoveAt(i);
            }

            Util.ResizeTo(ref Ctrl_Out_Identifier, nBottom, "X");

            N = nBottom;
        }

        public void SetLevelModule(int itemIndex, CModule levelModule, short attrType) {
            if (itemIndex < 0 || itemIndex >= Items.Count) return;
            CPE8000Item item = Items[itemIndex];
            item.Module = levelModule;
            item.InstanceID = levelModule == null ? 0 : levelModule.ID;
            item.AttrType = levelModule == null ? (short)0 : attrType;
            if (!__NoFire) {
                // Module type, instance id and attribute type use id blocks 32 apart; the instance
                // id is sent as sbyte.
                FireCmd(4398 + itemIndex, DT._sbyte, (sbyte)item.ModuleType, true);
                FireCmd(4430 + itemIndex, DT._sbyte, (sbyte)item.InstanceID, true);
                FireCmd(4462 + itemIndex, DT._short, item.AttrType, true);
            }
        }

        public void SetLevelAttrType(int itemIndex, short levelAttrType) { // 当 InstanceID 没有改变时, 可用此方式修改 AttrType, 以便将两个命令同时发出
            if (itemIndex < 0 || itemIndex >= Items.Count) return;
            CPE8000Item item = Items[itemIndex];
            item.AttrType = levelAttrType;
            if (!__NoFire) FireCmd(4462 + itemIndex, DT._short, levelAttrType);
        }

        public void SetLogicIndex(int itemIndex, int logicIndex) {
            if (itemIndex < 0 || itemIndex >= Items.Count) return;
            CPE8000Item item = Items[itemIndex];
            item.LogicIndex = logicIndex;
            if (!__NoFire) FireCmd(4494 + itemIndex, DT._sbyte, (sbyte)logicIndex);
        }

        public override void OnIDTagCreated() {
            DeviceName = Module.InstanceTag;
        }

        /// <summary>
        /// Fills missing entries with unnamed items up to the index, so the returned item always
        /// exists.
        /// </summary>
        public CPE8000Item GetItem(int itemIndex) {
            if (itemIndex >= Items.Count) for (int i = Items.Count; i <= itemIndex; i++) {
                    Items.Add(new CPE8000Item(this, ""));
                }
            return Items[itemIndex];
        }

        /// <summary>
        /// After loading, the module references are rebuilt from the stored instance ids; an id of
        /// 0 means unbound.
        /// </summary>
        public override void PostUnpack() {
            foreach (CPE8000Item o in Items) {
                if (o.InstanceID > 0) o.Module = Module.View.FindModuleById(o.InstanceID);
            }
        }

        public override string GetCtrlOutIdentifier(int nIndex) {
            int i = nIndex;
            if (i >= 0 && i < Ctrl_Out_Identifier.Length)
                return Ctrl_Out_Identifier[i];
            else
                return "";
        }

        #region ILevelModule
        public void OnLevelModuleAdded(CModule module) {
            // do nothing
        }

        /// <summary>
        /// Clears bindings locally without sending commands to the device.
        /// </summary>
        public void OnLevelModuleDeleted(CModule deletedModule) {
            if (deletedModule != null) {
                for (int i = 0; i < Items.Count; i++) {
                    if (Items[i].Module == deletedModule) {
                        Items[i].Module = null;
                        Items[i].InstanceID = 0;
                        Items[i].AttrType = 0;
                    }
                }
            }
        }

        public void OnLevelModuleChanged(CModule module) {
            // do nothing
        }
        #endregion
    }
}
