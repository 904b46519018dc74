/*
 * Binds a GPIO volume control to another module and to one of that module's level channels,
 * identified by an attribute type. Setting VolumeModule or ChannelAttrType fires commands
 * describing the binding and marks the preset changed. PostUnpack restores the binding from
 * Instance_ID after loading, without firing. As an ILevelModule, it reacts when the bound module's
 * levels change: it moves to an unused level or drops the binding when none is free.
 * IsChannelInUse reports whether a given module and channel are taken by this control.
 */
#region using

using System;
using RENRITIA.DrawLib;
using Node;
using RENRITIA.Interfaces;
using Node.Comm;
using System.Reflection;
using RENRITIA.Utils;
using System.Resources;
#endregion

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataGpioVolume : CDataBase, ILevelModule
    {
        public int GpioID;
        // <summary>
        // false 为门限模式 true 为开关模式
        // </summary>
        public bool GpioMode;

        public CModule _VolumeModule;

        /// <summary>
        /// ID of the bound module, kept so that PostUnpack can find the module again.
        /// </summary>
        public int Instance_ID;

        public short _ChannelAttrType;

        public CModule VolumeModule
        {
            get
            {
                return _VolumeModule;
            }
            set
            {
                if (_VolumeModule != value)
                {
                    _VolumeModule = value;
                    EnumModuleType volModuleType;
                    // A new module updates the type and ID but keeps the current _ChannelAttrType;
                    // clearing the module resets both the ID and the attribute type to 0.
                    if (_VolumeModule != null)
                    {
                        volModuleType = _VolumeModule.ModuleProto.ModuleType;
                        Instance_ID =_VolumeModule.ID;
                    }
                    else
                    {
                        volModuleType = EnumModuleType.Module_Unknown;
                        Instance_ID =0;
                        _ChannelAttrType = 0;
                    }

                    // All three parts of the binding are fired again on any module change, even
                    // when only one of them differs.
                    if (!__NoFire)
                    {
                        FireCmd(3629, DT._sbyte, (sbyte)volModuleType, true);
                        FireCmd(2610, DT._sbyte,(sbyte)Instance_ID, true);
                        FireCmd(3630, DT._short, _ChannelAttrType, true);
                    }

                    if (!__NoPresetValueChanged)
                        PresetValueChanged = true;
                }
            }
        }

        public short ChannelAttrType
        {
            get
            {
                return _ChannelAttrType;
            }
            set
            {
                // Only a real change fires the command and sets PresetValueChanged.
                if (_ChannelAttrType != value)
                {
                    _ChannelAttrType = value;
                    if (!__NoFire)
                        FireCmd(3630, DT._short, value);

                    if (!__NoPresetValueChanged)
                        PresetValueChanged = true;
                }
            }
        }

        public DataGpioVolume(CModule module)
            : base(module)
        {
            __NoFire = true;

            // An nPara of 1 selects switch mode and any other value selects threshold mode.
            GpioMode = Module.ModuleProto.nPara == 1 ? true : false;

            this.Instance_ID = 0;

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
            // Writes the backing field, so the restored binding fires no commands and does not
            // mark the preset changed.
            if (Instance_ID > 0) _VolumeModule = Module.View.FindModuleById(Instance_ID);
        }

        public void OnLevelModuleAdded(CModule module)
        {
        }

        public void OnLevelModuleDeleted(CModule deletedModule)
        {
        }

        public void OnLevelModuleChanged(CModule changedModule)
        {
            // Changes to any other module are ignored.
            if (VolumeModule != changedModule)
                return;

            // Element 1 of the level data is taken as the array of attribute types.
            object[] vs = VolumeModule.GetModuleLevels();
            short[] attrTypes = (short[])vs[1];

            // If the current attribute type is still listed, nothing changes; with types {1, 2, 3}
            // and a current type of 5, an unused level is looked up, skipping this module's own
            // ID, and its type becomes ChannelAttrType, or the binding is cleared when
            // FindUnusedLevel returns a negative index.
            int i = Array.IndexOf(attrTypes, ChannelAttrType);
            if (i < 0)//没找到相应的Level
            {
                int nExceptInstanceID = this.Module.ID;
                int unused = UtilLevel.FindUnusedLevel(this.Module.View, VolumeModule.ID, attrTypes, nExceptInstanceID);
                if (unused >= 0)
                {
                    ChannelAttrType = attrTypes[unused];
                }
                else 
                {
                    VolumeModule = null;
                }
            }
        }

        public bool IsChannelInUse(int gainModuleID, int channelAttrType)
        {
            // True only when the control is bound to exactly that module ID and attribute type, so
            // an unbound control is never in use.
            if (this.VolumeModule != null
                && this.VolumeModule.ID == gainModuleID
                && this.ChannelAttrType == channelAttrType)
                return true;
            else
                return false;
        }

    }
}
