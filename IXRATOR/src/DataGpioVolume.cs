/*
 * Binds a GPIO volume control to another module and to one of that module's level channels.
 * Setting VolumeModule records the target's ID and sends its module type, instance ID and channel
 * type as commands, and clearing it resets both to 0. Through the level callbacks it reacts when
 * the bound module's levels change, moving to an unused level or unbinding when the current one is
 * no longer valid.
 */
using System;
using System.Windows.Forms;
using RENRITIA.Utils;

namespace IXRATOR
{
    [Serializable]
    class DataGpioVolume : CDataBase , ILevelModule
    {
        public int GpioID;
        public bool GpioMode;

        public CModule _VolumeModule;
        public CModule VolumeModule
        {
            get { return _VolumeModule; }
            set
            {
                if (_VolumeModule != value)
                {
                    _VolumeModule = value;
                    // When cleared, the module type is sent as Module_Unknown and the channel type
                    // is reset through its backing field, so its own setter does not send a
                    // separate command.
                    EnumModuleType mt;

                    if (_VolumeModule != null)
                    {
                        mt = _VolumeModule.ModuleProto.ModuleType;
                        Instance_ID = _VolumeModule.ID;
                    }
                    else
                    {
                        mt = EnumModuleType.Module_Unknown;
                        Instance_ID = 0;
                        _ChannelAttrType = 0;
                    }

                    if (!__NoFire)
                    {
                        FireCmd(3629, DT._sbyte, (sbyte)mt, true);
                        FireCmd(2610, DT._sbyte, (sbyte)Instance_ID, true);
                        FireCmd(3630, DT._short, _ChannelAttrType, true);
                    }
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// 0 means no module is bound.
        /// </summary>
        public int Instance_ID;

        public short _ChannelAttrType;
        public short ChannelAttrType
        {
            get { return _ChannelAttrType; }
            set
            {
                if (_ChannelAttrType != value)
                {
                    _ChannelAttrType = value;
                    if (!__NoFire) FireCmd(3630, DT._short, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public DataGpioVolume(CModule module)
            : base(module)
        {

            __NoFire = true;
            GpioMode = Module.ModuleProto.nPara == 1;

            Instance_ID = 0;

            Copyable = false;
            CopyDSPable = false;

            __NoFire = false;
        }

        /// <summary>
        /// After loading, the module is found again by the stored instance id; an id of 0 means
        /// unbound.
        /// </summary>
        public override void PostUnpack()
        {
            // Assigns the backing field directly, so restoring the binding after loading sends no
            // commands.
            if (Instance_ID > 0) _VolumeModule = Module.View.FindModuleById(Instance_ID);
        }

        public void OnLevelModuleAdded(CModule module)
        {
        }
        public void OnLevelModuleDeleted(CModule deletedModule)
        {
        }
        /// <summary>
        /// Acts only for the bound module. The second element of GetModuleLevels is cast to the
        /// short[] of valid level IDs. If the current channel type is not in it, FindUnusedLevel
        /// picks a replacement, and a negative result unbinds. For example, with valid IDs {1,2,3}
        /// and current 5, IndexOf gives -1; a search result of 1 then sets the channel type to 2.
        /// </summary>
        public void OnLevelModuleChanged(CModule changedModule)
        {
            if (VolumeModule != changedModule) return;

            Object[] ret = VolumeModule.GetModuleLevels();
            short[] ValidLevelIDs = (short[])ret[1];

            int i = Array.IndexOf(ValidLevelIDs, ChannelAttrType);
            if (i < 0)
            {
                int uIndex = UtilLevel.FindUnusedLevel(Module.View, VolumeModule.ID, ValidLevelIDs, Module.ID);
                if (uIndex >= 0)
                {
                    ChannelAttrType = ValidLevelIDs[uIndex];
                }
                else
                {
                    VolumeModule = null;
                }
            }
        }
        /// <summary>
        /// True only when a module is bound and both its ID and the channel type match the
        /// arguments.
        /// </summary>
        public bool IsChannelInUse(int gainModuleID, int channelAttrType)
        {
            return((VolumeModule != null) && 
                (VolumeModule.ID == gainModuleID) && 
                (ChannelAttrType == channelAttrType));
        }
    }


}
