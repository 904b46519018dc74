using System.Collections.Generic;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// One preset of a design: the modules it stores (with their stored values and mask) and the
    /// modules that could be stored but are left out.
    /// </summary>
    public class CPresetRec
    {
        public ControlDesignView View;
        public short NPresetID;
        public string PresetName { get; set; } = "";
        public string PresetDescription { get; set; } = "";
        /// <summary>Shown in the preset list: "Editing" while the preset is being edited.</summary>
        public string Status { get; set; }
        public bool Changed;
        public bool Editing;
        /// <summary>True until the device has accepted the preset once.</summary>
        public bool IsNewAdding = true;
        public List<CPresetModuleRec> ListModule = new List<CPresetModuleRec>();
        public List<CPresetExcludeModuleRec> ListExcludeModule = new List<CPresetExcludeModuleRec>();

        public CPresetRec(ControlDesignView view)
        {
            View = view;
            Status = "";
        }

        /// <summary>The ID as the list shows it, four digits: 7 is "0007".</summary>
        public string PresetID
        {
            get { return NPresetID.ToString("D4"); }
        }

        /// <summary>The preset as the preset buttons list it: "0007 Preset 0007".</summary>
        public string GetCombinePresetName()
        {
            return PresetID + " " + PresetName;
        }

        public CPresetModuleRec FindModule(CModule module)
        {
            return ListModule.Find(rec => rec.Module == module);
        }
    }

    /// <summary>
    /// A module stored in a preset, with the values the preset recalls.
    /// </summary>
    public class CPresetModuleRec
    {
        public CModule Module;
        public CDataBase PresetCoreData;
        /// <summary>The mask being edited; taken over on the next save.</summary>
        public CDataBase PresetCoreDataNewMask;
        /// <summary>The stored values before a save, restored when the device refuses it.</summary>
        public CDataBase PresetCoreDataRollback;

        public CPresetModuleRec(CModule module)
        {
            Module = module;
            PresetCoreData = module.CoreData.ClonePresetFromMe();
        }

        public int ModuleID
        {
            get { return Module.ID; }
        }

        public string ModuleLabel
        {
            get { return Module.ModuleProto.NodeText; }
        }

        /// <summary>True when the preset stores only part of the module's values.</summary>
        public bool Mask
        {
            get
            {
                CDataBase data = PresetCoreDataNewMask ?? PresetCoreData;
                return data != null && data.MaskOn;
            }
        }
    }

    /// <summary>
    /// A module that a preset could store but leaves out.
    /// </summary>
    public class CPresetExcludeModuleRec
    {
        public CModule Module;

        public CPresetExcludeModuleRec(CModule module)
        {
            Module = module;
        }

        public int ModuleID
        {
            get { return Module.ID; }
        }

        public string ModuleLabel
        {
            get { return Module.ModuleProto.NodeText; }
        }
    }
}
