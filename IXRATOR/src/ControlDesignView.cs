using System.Collections.Generic;
using System.ComponentModel;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The design canvas: a Node.CView whose nodes are modules. This part holds what the modules
    /// ask of their view (finding modules, presets, groups, the connected device, document and
    /// link-signal notifications); the window's part of the class adds the rest.
    /// </summary>
    public partial class ControlDesignView
    {
        /// <summary>The device this design is opened on or downloaded to; null offline.</summary>
        public CClient ConnetedClient;
        public BindingList<CPresetRec> ListPreset = new BindingList<CPresetRec>();
        /// <summary>Groups of modules that belong together (pass-through in/out pairs).</summary>
        public List<ModuleGroup> Groups = new List<ModuleGroup>();
        public bool IsUltraNet;
        public bool IsDante;

        public ControlDesignView()
            : base(new CDocument())
        {
            AllowDrop = true;
            BgProperties = new CBgProperties(this);
        }

        /// <summary>Every module on the sheet, in document order.</summary>
        public List<CModule> GetModules()
        {
            List<CModule> modules = new List<CModule>();
            CLayerCollectionObjectEnumerator e = Document.GetEnumerator();
            while (e.MoveNext())
            {
                CModuleNode node = e.Current as CModuleNode;
                if (node != null && node.Module != null)
                    modules.Add(node.Module);
            }
            return modules;
        }

        public CModule[] FindModule(EnumModuleType moduleType)
        {
            return GetModules().FindAll(m => m.ModuleProto.ModuleType == moduleType).ToArray();
        }

        public CModule FindModuleById(int id)
        {
            return GetModules().Find(m => m.ID == id);
        }

        public CModuleNode GetNodeById(int id)
        {
            CModule module = FindModuleById(id);
            return module == null ? null : module.Node;
        }

        /// <summary>
        /// The document is marked changed and listeners told (through the document, as CView's
        /// DocumentChanged; sub-hint 1501 also refreshes the power usage).
        /// </summary>
        public void OnDocumentChanged()
        {
            if (CViewGlobalVars.gIsLoadingDesign) return;
            IsDocumentChanged = true;
            Document.RaiseChanged(CDocument.ChangedObject, 1501, null, 0, null, System.Drawing.RectangleF.Empty, 0, null, System.Drawing.RectangleF.Empty);
        }

        /// <summary>A module changed: a shown signal path is traced again (a mute or route may have cut or opened it).</summary>
        public void UpdateLinkSignal()
        {
            if (m_SignalLinks.Count > 0)
                CurrentLinkChanged();
            else
                Invalidate();
        }

        /// <summary>The level controls changed shape: modules that drive levels (CP8000, GPIO volume, CPE8000) follow.</summary>
        public void NotifyLevelModuleChanged(CModule module)
        {
            foreach (CModule m in GetModules())
            {
                ILevelModule levelUser = m.CoreData as ILevelModule;
                if (levelUser != null && m != module)
                    levelUser.OnLevelModuleChanged(module);
            }
        }

        /// <summary>The modules whose levels a CP8000 or GPIO volume can drive; with withNone a "None" entry first.</summary>
        public CRecModuleIDText[] GetLevelModules(bool withNone)
        {
            List<CRecModuleIDText> list = new List<CRecModuleIDText>();
            if (withNone)
                list.Add(new CRecModuleIDText(null));
            foreach (CModule m in GetModules())
                if (((short[])m.GetModuleLevels()[1]).Length > 0)
                    list.Add(new CRecModuleIDText(m));
            return list.ToArray();
        }

        /// <summary>
        /// The other CP8000 / GPIO volume that already drives this level: { its name, its ID }, or
        /// null when none does.
        /// </summary>
        public object[] GetPeripheralModuleWhichUsingChannel(int levelModuleID, int levelAttrType, int excludedModuleID)
        {
            foreach (CModule m in GetModules())
            {
                if (m.ID == excludedModuleID)
                    continue;
                DataCP8000 cp = m.CoreData as DataCP8000;
                DataGpioVolume gpio = m.CoreData as DataGpioVolume;
                if ((cp != null && cp.IsChannelInUse(levelModuleID, levelAttrType))
                    || (gpio != null && gpio.IsChannelInUse(levelModuleID, levelAttrType)))
                    return new object[] { m.ModuleProto.ShortName, m.ID };
            }
            return null;
        }

        /// <summary>GPIO numbers 1 to 8 not taken by another GPIO module.</summary>
        public int[] GetAvailableGpioListExclude(CModule exclude)
        {
            List<int> free = new List<int> { 1, 2, 3, 4, 5, 6, 7, 8 };
            foreach (CModule m in GetModules())
            {
                if (m == exclude)
                    continue;
                if (m.CoreData is DataGpioSelect)
                    free.Remove(((DataGpioSelect)m.CoreData).GpioID);
                else if (m.CoreData is DataCP8000)
                {
                    free.Remove(((DataCP8000)m.CoreData).SelectGpioID);
                    free.Remove(((DataCP8000)m.CoreData).VolumeGpioID);
                }
                else if (m.CoreData is DataGpioVolume)
                    free.Remove(((DataGpioVolume)m.CoreData).GpioID);
                else if (m.CoreData is DataGpioLogicOutput)
                    foreach (int id in ((DataGpioLogicOutput)m.CoreData).GpioIDs)
                        free.Remove(id);
            }
            return free.ToArray();
        }

        /// <summary>AEC channels used by the AEC modules of the design.</summary>
        public int CalcAECChannelsCount()
        {
            int n = 0;
            foreach (CModule m in FindModule(EnumModuleType.DM_AEC))
                n += m.ModuleProto.nIn;
            return n;
        }

        /// <summary>The lowest pass-through group ID no module uses yet.</summary>
        public int GetNextPassThroughID()
        {
            int id = 1;
            foreach (CModule m in GetModules())
            {
                DataPassThrough pt = m.CoreData as DataPassThrough;
                if (pt != null && pt.PassThroughID >= id)
                    id = pt.PassThroughID + 1;
            }
            return id;
        }

        /// <summary>
        /// Closes the open control dialogs of the logic modules; two open flip-flop dialogs would
        /// disturb each other while the design goes to the device.
        /// </summary>
        public void CloseAllFlipFlopControlDlg()
        {
            foreach (CModule m in GetModules())
                if (m.ControlDlg != null && m.CoreData is DataLogicGate)
                    m.ControlDlg.Close();
        }
    }
}
