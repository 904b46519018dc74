using System;
using Node;
using Node.Comm;
using RENRITIA.Utils;
using System.Runtime.CompilerServices;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Panel data bound to up to six volume modules; each slot holds a module, its instance id and
    /// a level attribute type.
    /// </summary>
    [Serializable()]
    class DataCP8000 : CDataBase, ILevelModule
    {
        public int SelectGpioID;
        public int VolumeGpioID;

        public CModule[] VolumeModules;

        public int[] Instance_IDs;

        public short[] ChannelAttrTypes;

        public int Select;

        private bool _MuteAfterStart;
        public bool MuteAfterStart
        {
            get { return _MuteAfterStart; }
            set
            {
                if (_MuteAfterStart != value)
                {
                    _MuteAfterStart = value;
                    if (!__NoFire) FireCmd(4783, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Clearing a slot also zeroes its attribute type. Type, instance id and attribute type are
        /// then sent together, with the instance id cast to sbyte.
        /// </summary>
        public void SetVolumeModule(int i, CModule volumeModule)
        {
            VolumeModules[i] = volumeModule;
            EnumModuleType type;
            if (volumeModule != null)
            {
                type = volumeModule.ModuleProto.ModuleType;
                Instance_IDs[i] = volumeModule.ID;
            }
            else
            {
                type = EnumModuleType.Module_Unknown;
                Instance_IDs[i] = 0;
                ChannelAttrTypes[i] = 0;
            }

            if (!__NoFire)
            {
                // Ids are spaced 6 apart, one block of six per command.
                FireCmd(3637 + i, DT._sbyte, (sbyte)type, true);
                FireCmd(3643 + i, DT._sbyte, (sbyte)Instance_IDs[i], true);
                FireCmd(3649 + i, DT._short, ChannelAttrTypes[i], true);
            }
        }

        /// <summary>
        /// Sends only the attribute-type command; the bound module stays as it is.
        /// </summary>
        public void SetChannelAttrType(int i, short channelAttrType)
        {
            ChannelAttrTypes[i] = channelAttrType;
            if (!__NoFire) FireCmd(3649 + i, DT._short, channelAttrType);
        }

        public DataCP8000(CModule module)
            : base(module)
        {
            __NoFire = true;

            VolumeModules = new CModule[6];
            Instance_IDs = new int[6];
            ChannelAttrTypes = new short[6];
            Select = 0;
            MuteAfterStart = false;

            Copyable = false;
            CopyDSPable = false;
            __NoFire = false;
        }

        /// <summary>
        /// After loading, the slots' modules are found again by their stored instance ids; an id
        /// of 0 means unbound.
        /// </summary>
        public override void PostUnpack()
        {
            for (int i = 0; i < 6; i++)
                if (Instance_IDs[i] > 0) VolumeModules[i] = Module.View.FindModuleById(Instance_IDs[i]);
        }

        #region ILevelModule
        public void OnLevelModuleAdded(CModule module)
        {
            // do nothing
        }

        public void OnLevelModuleDeleted(CModule deletedModule)
        {
            // do nothing
        }

        /// <summary>
        /// When a bound module's levels change and its old level is gone, an unused level is
        /// chosen; if none is free, the binding is dropped.
        /// </summary>
        public void OnLevelModuleChanged(CModule changedModule)
        {
            for (int i = 0; i < 6; i++)
            {
                if (VolumeModules[i] == changedModule)
                {
                    object[] levels = VolumeModules[i].GetModuleLevels();
                    short[] lvlTypes = (short[])levels[1];
                    int idx = System.Array.IndexOf(lvlTypes, ChannelAttrTypes[i]);
                    if (idx < 0) // 表示旧 level 不存在
                    {
                        int idx2 = UtilLevel.FindUnusedLevel(Module.View, VolumeModules[i].ID, lvlTypes, Module.ID);
                        if (idx2 >= 0)
                        {
                            SetChannelAttrType(i, lvlTypes[idx2]); // 使用新 level
                        }
                        else
                        {
                            SetVolumeModule(i, null); // 没有可用 level, 删掉原来绑定的 VolumeModules
                        }
                    }
                }
            }
        }
        #endregion

        #region IControlPanel8000
        /// <summary>
        /// Reports whether any slot already uses this module and level pair.
        /// </summary>
        public bool IsChannelInUse(int gainModuleID, int channelAttrType)
        {
            for (int i = 0; i < VolumeModules.Length; i++)
            {
                if (VolumeModules[i] != null)
                {
                    if (VolumeModules[i].ID == gainModuleID && ChannelAttrTypes[i] == channelAttrType) return true;
                }
            }
            return false;
        }
        #endregion
    }
}
