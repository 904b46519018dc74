using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The window's part of the design canvas (the module side's part is ControlDesignView.cs).
    /// The design canvas of one design tab: its modules (CModuleNode) and links, presets, groups,
    /// compile result and, in run mode, the device it is bound to. Inserting: the caller sets
    /// InsertingMode with a module type (or "GALRELOR" for the device's fixed blocks) and the next
    /// click on the sheet places it; a palette item dropped on the sheet is placed the same way.
    /// </summary>
    public partial class ControlDesignView : ControlDrawView
    {
        /// <summary>Module IDs of pass-through modules start here (a design keeps 1..255 for the rest).</summary>
        public const int PassThroughIDStarts = 9984;

        public FormPresetManager PresetManagerForm;
        public CCompileResult CompileResult = new CCompileResult();
        public int NetLinkBitsCompiled;
        public string FilePath;
        public string Caption = "";
        public XMdiTabPageDocument Doc;

        public uint DesignFormatVersion;
        public uint DesignVersion;
        public uint SupportFirmwareMinVersion;
        public uint SupportFirmwareMaxVersion;

        public bool InsertingMode;
        public object InsertingModuleType;
        public object InsertingModulePara;

        public DesignSettings Settings = new DesignSettings();

        /// <summary>What the property grid shows when nothing is selected: the sheet itself.</summary>
        public CBgProperties BgProperties;

        public class CBgProperties
        {
            private readonly ControlDesignView m_View;
            public CBgProperties(ControlDesignView view) { m_View = view; }

            [System.ComponentModel.Category("Appearance")]
            public Color BackColor
            {
                get { return m_View.BackColor; }
                set { m_View.BackColor = value; }
            }
        }

        private readonly Dictionary<int, CModule> m_ModulesById = new Dictionary<int, CModule>();
        private readonly List<Form> m_HiddenDialogs = new List<Form>();
        private readonly List<CLink> m_SignalLinks = new List<CLink>();
        private static readonly Pen s_SignalPen = new Pen(Color.OrangeRed, 3);
        private static byte[] s_DSPClipboard;
        private static string s_DSPClipboardKey;

        #region Modules and IDs
        public void RebuildIDs()
        {
            m_ModulesById.Clear();
            foreach (CModule module in GetModules())
                m_ModulesById[module.ID] = module;
        }

        private static bool IsPassThrough(EnumModuleType t)
        {
            return t == EnumModuleType.PassThrough_Audio_In || t == EnumModuleType.PassThrough_Audio_Out
                || t == EnumModuleType.PassThrough_Logic_In || t == EnumModuleType.PassThrough_Logic_Out;
        }

        /// <summary>The lowest free module ID (1..255); pass-through modules take theirs above PassThroughIDStarts.</summary>
        public int GetNextModuleID()
        {
            RebuildIDs();
            for (int id = 1; id < 256; id++)
                if (!m_ModulesById.ContainsKey(id))
                    return id;
            return -1;
        }

        public int GetNextPassThroughModuleID()
        {
            RebuildIDs();
            int id = PassThroughIDStarts + 1;
            while (m_ModulesById.ContainsKey(id))
                id++;
            return id;
        }

        /// <summary>
        /// Every module put on the sheet (inserted, pasted, duplicated, put back by undo) belongs
        /// to this view and gets a free ID if it has none or its ID is taken; a loaded module
        /// keeps the ID of its file.
        /// </summary>
        public override void OnAddingObjectEvent(object sender, CAddingObjectEventArgs e)
        {
            CModuleNode node = e.CObject as CModuleNode;
            if (node != null && node.Module != null && !CViewGlobalVars.gIsLoadingDesign)
            {
                CModule module = node.Module;
                module.View = this;
                if (module.ID == 0 || GetModules().Exists(m => m != module && m.ID == module.ID))
                    module.ID = IsPassThrough(module.ModuleProto.ModuleType) ? GetNextPassThroughModuleID() : GetNextModuleID();
                m_ModulesById[module.ID] = module;
            }
            base.OnAddingObjectEvent(sender, e);
        }

        /// <summary>Puts a new module on the sheet at a point, with the next free ID.</summary>
        public bool AddModule(CModule module, PointF location)
        {
            int id = IsPassThrough(module.ModuleProto.ModuleType) ? GetNextPassThroughModuleID() : GetNextModuleID();
            if (id < 0)
            {
                CMsgBox.MsgBoxErr("Too many modules in one design.");
                return false;
            }
            module.ID = id;
            module.View = this;
            module.Node.Location = location;
            UtilUI.SetAecPortColor(module);
            Document.Add(module.Node);
            m_ModulesById[id] = module;
            foreach (CModule m in GetModules())
            {
                ILevelModule level = m.CoreData as ILevelModule;
                if (level != null && m != module) level.OnLevelModuleAdded(module);
            }
            ModifyAecRefPortLinkability();
            UpdateCostStatusbar();
            OnDocumentChanged();
            return true;
        }

        /// <summary>Creates what an Insert item or a palette item names and places it at the point.</summary>
        public bool InsertModule(object moduleType, object para, PointF location)
        {
            if (RunMode) return false;
            if (moduleType is string)
            {
                string name = (string)moduleType;
                // The device's fixed blocks: "GALRELOR" in this designer, "JALLAZO" in the other.
                if (name == "GALRELOR" || name == "JALLAZO")
                {
                    if (FindModule(EnumModuleType.DM_Input_10_Channel).Length > 0)
                    {
                        CMsgBox.MsgBoxWarn("The design already holds the " + name + " device.", "Warning");
                        return false;
                    }
                    float x = location.X;
                    foreach (EnumModuleType t in new EnumModuleType[] { EnumModuleType.DM_Input_10_Channel, EnumModuleType.DM_AEC_Ref_8_Channel, EnumModuleType.DM_Output_6_Channel })
                    {
                        CModule m = NewModule(CModuleProtoLib.Clone(t));
                        AddModule(m, new PointF(x, location.Y));
                        x += m.Node.Width + 200;
                    }
                    return true;
                }
                if (name == "AEC N" || name == "AEC")
                    moduleType = EnumModuleType.DM_AEC;
                else if (name == "PassThrough In" || name == "PassThrough Out")
                    moduleType = name == "PassThrough In" ? EnumModuleType.PassThrough_Audio_In : EnumModuleType.PassThrough_Audio_Out;
                else
                    return false;
            }
            CModuleProto proto = moduleType as CModuleProto;
            if (proto == null)
            {
                proto = CModuleProtoLib.Clone((EnumModuleType)moduleType);
                if (para is int)
                {
                    proto.nPara = (int)para;
                    proto.FormatName();
                }
            }
            else
                proto = proto.Clone();

            CModule module = NewModule(proto);
            module.View = this; // a pass-through out's dialog lists the ins of this design
            if (proto.ModuleType == EnumModuleType.DM_AEC)
            {
                int ch = 8 - CalcAECChannelsCount();
                if (ch <= 0)
                {
                    CMsgBox.MsgBoxWarn("All AEC channels are in use.", "Warning");
                    return false;
                }
                if (!ModuleParameters.ShowParameterDialog(module, true, ch))
                    return false;
            }
            else if (Array.IndexOf(CModuleNode.ModuleTypesHasParameter, proto.ModuleType) >= 0 && moduleType is EnumModuleType && para == null)
            {
                if (!ModuleParameters.ShowParameterDialog(module, true))
                    return false;
            }
            if (!AddModule(module, location))
                return false;
            // A new pass-through in starts its group with the next pass-through ID, which its outs choose.
            if (UtilView.IsPassThroughInNode(module.Node))
                DataPassThrough.AssignNewPassThroughIDForPaste(new Dictionary<int, List<CModuleNode>> { { 0, new List<CModuleNode> { module.Node } } });
            return true;
        }

        private static CModule NewModule(CModuleProto proto)
        {
#if JALLAZO
            return ModuleCreator.Create(proto);
#else
            return new CModule(proto);
#endif
        }

        /// <summary>
        /// An AEC Ref input can be linked only while some AEC module uses that channel.
        /// </summary>
        public void ModifyAecRefPortLinkability()
        {
            int channels = CalcAECChannelsCount();
            foreach (CModule m in FindModule(EnumModuleType.DM_AEC_Ref_8_Channel))
            {
                for (int i = 0; i < m.Node.LeftPorts.Count; i++)
                {
                    m.Node.LeftPorts[i].IsValidTo = i < channels;
                    m.Node.LeftPorts[i].IsValidFrom = false;
                }
            }
        }

        /// <summary>Modules whose data refer to others by ID get their references after a load.</summary>
        public void ResolveModuleNeededData()
        {
            RebuildIDs();
            foreach (CModule m in GetModules())
                if (m.CoreData != null)
                    m.CoreData.PostUnpack();
        }

        public List<CLink> GetAllLinks()
        {
            List<CLink> links = new List<CLink>();
            CLayerCollectionObjectEnumerator it = Document.GetEnumerator();
            while (it.MoveNext())
            {
                CLink link = it.Current as CLink;
                if (link != null) links.Add(link);
            }
            return links;
        }
        #endregion

        #region Level modules, peripherals and GPIO
        public void NotifyLevelModuleDeleted(CModule module)
        {
            foreach (CModule m in GetModules())
            {
                ILevelModule level = m.CoreData as ILevelModule;
                if (level != null && m != module) level.OnLevelModuleDeleted(module);
            }
        }

        #endregion

        #region Presets
        public short NextPresetID
        {
            get
            {
                short id = 1;
                foreach (CPresetRec p in ListPreset)
                    if (p.NPresetID >= id) id = (short)(p.NPresetID + 1);
                return id;
            }
        }

        /// <summary>
        /// Adds the preset in ID order and returns its index. Every module that can be stored in a
        /// preset and that the preset doesn't store is listed as left out (as CDesignLoad does).
        /// </summary>
        public int AddPreset(CPresetRec preset)
        {
            foreach (CModule m in GetModules())
                if (UtilPreset.CanPreset(m) && preset.FindModule(m) == null && !preset.ListExcludeModule.Exists(r => r.Module == m))
                    preset.ListExcludeModule.Add(new CPresetExcludeModuleRec(m));
            int index = 0;
            while (index < ListPreset.Count && ListPreset[index].NPresetID < preset.NPresetID)
                index++;
            ListPreset.Insert(index, preset);
            foreach (CPresetModuleRec rec in preset.ListModule)
                rec.Module.AttachPreset(preset);
            OnDocumentChanged();
            return index;
        }

        /// <summary>Gives the new preset the stored values, mask and exclusions of the source, then adds it.</summary>
        public int AddPresetByCopy(CPresetRec newPreset, CPresetRec source)
        {
            foreach (CPresetModuleRec src in source.ListModule)
            {
                CPresetModuleRec rec = new CPresetModuleRec(src.Module);
                rec.PresetCoreData = src.PresetCoreData.ClonePresetFromMe();
                rec.PresetCoreData.CopyMaskFrom(src.PresetCoreData);
                newPreset.ListModule.Add(rec);
            }
            foreach (CPresetExcludeModuleRec ex in source.ListExcludeModule)
                newPreset.ListExcludeModule.Add(new CPresetExcludeModuleRec(ex.Module));
            return AddPreset(newPreset);
        }
        #endregion

        #region Run mode
        public void ToRunMode()
        {
            InsertingMode = false;
            InsertingModuleType = null;
            Selection.Clear();
            RunMode = true;
            BackColor = AppCfg.Current.Design_runmode_backcolor;
            if (Doc != null) { FormMain.Instance.SetDocmentToRunMode(Doc); FormMain.Instance.UpdateDesignMenus(); }
            Invalidate();
        }

        public void ToEditMode()
        {
            // The tab leaves run mode while the device is still bound, so its open meters are closed on the device.
            if (Doc != null) FormMain.Instance.SetDocmentToEditMode(Doc);
            if (ConnetedClient != null)
            {
                ConnetedClient.RunningMode = false;
                if (ConnetedClient.DesignView == this) ConnetedClient.DesignView = null;
                ConnetedClient = null;
            }
            RunMode = false;
            BackColor = AppCfg.Current.Design_editmode_backcolor;
            if (Doc != null) FormMain.Instance.UpdateDesignMenus();
            Invalidate();
        }
        #endregion

        #region Document
        public void UpdateCostStatusbar()
        {
            if (FormMain.Instance == null || FormMain.Instance.ActiveDesignView != this) return;
            double mips = 0;
            foreach (CModule module in GetModules())
                mips += new CCost(module).Mips;
            FormMain.Instance.iCost.Caption = "Power Used: " + Math.Round(mips) + "%";
        }

        public void UpdateViewFromOption(COptions options)
        {
            foreach (CLink link in GetAllLinks())
                link.ToArrow = options.EnableLineHeader;
            CViewGlobalVars.gPortsAlignTopLeft = options.PortsAlignTopLeft;
            foreach (CModule m in GetModules())
                m.Node.LayoutChildren(null);
            Invalidate();
        }

        public void SettingsEnable()
        {
            bool edit = !RunMode;
            int n = Selection.Count;
            CModuleNode primary = Selection.Primary as CModuleNode;
            DesignSettings s = Settings;
            s.Undo_Enabled = edit && CanUndo();
            s.Redo_Enabled = edit && CanRedo();
            s.Copy_Enabled = n > 0;
            s.Cut_Enabled = edit && n > 0;
            s.CopyDSP_Enabled = primary != null && primary.Module.CoreData.CopyDSPable;
            s.PasteDSP_Enabled = primary != null && s_DSPClipboard != null && s_DSPClipboardKey == primary.DSPCheckingKey;
            s.Duplicate_Enabled = edit && n > 0;
            s.Delete_Enabled = edit && n > 0;
            s.EditText_Enabled = edit && primary != null;
            s.Parameters_Enabled = edit && primary != null && primary.IsEnabledParametersMenu();
            s.ControlDialog_Enabled = primary != null;
            s.SignalPath_Enabled = Selection.Primary is CLink;
            s.PersistentSignalPath_Enabled = true;
            bool many = edit && n > 1;
            s.PackLeft_Enabled = s.PackRight_Enabled = s.PackTop_Enabled = s.PackBottom_Enabled = many;
            s.AlignLeft_Enabled = s.AlignRight_Enabled = s.AlignTop_Enabled = s.AlignBottom_Enabled = many;
            s.HorzCenter_Enabled = s.VertMiddle_Enabled = many;
            s.SpaceAcross_Enabled = s.SpaceDown_Enabled = s.SpaceHorizontal_Enabled = s.SpaceVertical_Enabled = edit && n > 2;
            s.SameBoth_Enabled = s.SameWidth_Enabled = s.SameHeight_Enabled = many;
            bool one = edit && n > 0;
            s.CenterBoth_Enabled = s.CenterVertical_Enabled = s.CenterHorizontal_Enabled = one;
            s.BringFront_Enabled = s.SendBack_Enabled = s.BringForward_Enabled = s.SendBackward_Enabled = one;
            s.Font_Enabled = s.FontSize_Enabled = s.Bold_Enabled = s.Italic_Enabled = s.Underline_Enabled = one;
            s.Left_Enabled = s.Center_Enabled = s.Right_Enabled = one;
            s.BackgroundColor_Enabled = s.ForeColor_Enabled = s.TextColor_Enabled = s.BorderColor_Enabled = one;
        }

        public void OnActivated()
        {
            ShowSubControlDialogs();
        }

        public void OnDeactivate()
        {
            HideSubControlDialogs();
        }

        /// <summary>The tab closes: the module editors of this design go with it.</summary>
        public void OnClosing()
        {
            foreach (CModule m in GetModules())
                if (m.ControlDlg != null && !m.ControlDlg.IsDisposed)
                    m.ControlDlg.Close();
            if (PresetManagerForm != null && !PresetManagerForm.IsDisposed)
                PresetManagerForm.Close();
            m_HiddenDialogs.Clear();
            if (ConnetedClient != null && ConnetedClient.DesignView == this) { ConnetedClient.RunningMode = false; ConnetedClient.DesignView = null; }
        }

        public void HideSubControlDialogs()
        {
            foreach (CModule m in GetModules())
            {
                Form dlg = m.ControlDlg;
                if (dlg != null && !dlg.IsDisposed && dlg.Visible && !(dlg is IEmbedForm && m.HasEmbedForm))
                {
                    dlg.Hide();
                    m_HiddenDialogs.Add(dlg);
                }
            }
        }

        public void ShowSubControlDialogs()
        {
            foreach (Form dlg in m_HiddenDialogs)
                if (!dlg.IsDisposed) dlg.Show();
            m_HiddenDialogs.Clear();
        }

        public Dictionary<int, FormAecAdv> GetFormAecAdvArray()
        {
            Dictionary<int, FormAecAdv> dict = new Dictionary<int, FormAecAdv>();
            foreach (Form f in Application.OpenForms)
            {
                FormAecAdv adv = f as FormAecAdv;
                if (adv != null && adv.DataAec.Module.View == this)
#if JALLAZO
                    dict[adv.ChannelIndex] = adv;
#else
                    dict[adv.I] = adv;
#endif
            }
            return dict;
        }
        #endregion

        #region Signal path
        /// <summary>Marks the links that carry the signal of the selected link, downstream and upstream.</summary>
        public void CurrentLinkChanged()
        {
            RemoveLinkSignals(this);
            if (PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Invisible) return;
            CLink start = Selection.Primary as CLink;
            if (start == null) return;
            List<ILink> path = new List<ILink>();
            UtilView.PickSignalLinksToRight(this, start, path);
            UtilView.PickSignalLinksToLeft(this, start, path);
            foreach (CLink link in path)
            {
                m_SignalLinks.Add(link);
                link.HighlightPen = s_SignalPen;
            }
            Invalidate();
        }

        public void RemoveLinkSignals(ControlDesignView view)
        {
            foreach (CLink link in view.m_SignalLinks)
                link.HighlightPen = null;
            view.m_SignalLinks.Clear();
            view.Invalidate();
        }

        #endregion

        #region Edit commands
        public void Copy() { EditCopy(); }
        public void Cut() { if (!RunMode) EditCut(); }
        public void Paste() { if (!RunMode) EditPaste(); }
        public void Delete() { if (!RunMode) EditDelete(); }
        public void Duplicate() { if (!RunMode) EditDuplicate(); }

        /// <summary>Pastes with the copied objects' top left at the last mouse position.</summary>
        public void PastePopup()
        {
            if (RunMode) return;
            PointF at = LastInput != null ? LastInput.DocPoint : DocExtentCenter;
            EditPaste();
            if (Selection.Count == 0) return;
            RectangleF bounds = RectangleF.Empty;
            foreach (CObject obj in Selection)
                bounds = bounds.IsEmpty ? obj.Bounds : RectangleF.Union(bounds, obj.Bounds);
            MoveSelection(Selection, new SizeF(at.X - bounds.X, at.Y - bounds.Y), true, true);
        }

        /// <summary>Copies the values (not the labels) of the selected module.</summary>
        public void EditCopyDSP()
        {
            CModuleNode node = Selection.Primary as CModuleNode;
            if (node == null || !node.Module.CoreData.CopyDSPable) return;
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter wt = new BinaryWriter(ms);
                node.WriteDSP(wt, new CWriteArgs(wt, lbeRWType.RWObject, this));
                wt.Flush();
                s_DSPClipboard = ms.ToArray();
            }
            s_DSPClipboardKey = node.DSPCheckingKey;
        }

        /// <summary>Pastes the copied values into every selected module of the same kind and size.</summary>
        public void EditPasteDSP()
        {
            if (s_DSPClipboard == null) return;
            foreach (CObject obj in Selection)
            {
                CModuleNode node = obj as CModuleNode;
                if (node == null || node.DSPCheckingKey != s_DSPClipboardKey) continue;
                using (MemoryStream ms = new MemoryStream(s_DSPClipboard))
                {
                    BinaryReader rd = new BinaryReader(ms);
                    node.ReadDSP(rd, new CReadArgs(rd, lbeRWType.RWObject, this));
                }
                node.Module.RebuildProperties();
                node.Module.RefreshParameterForm();
            }
            OnDocumentChanged();
        }

        public override bool DeleteSelection(System.Collections.IEnumerable coll)
        {
            List<CModule> deleted = new List<CModule>();
            foreach (object obj in coll)
            {
                CModuleNode node = obj as CModuleNode;
                if (node != null) deleted.Add(node.Module);
            }
            bool ok = base.DeleteSelection(coll);
            if (ok)
            {
                foreach (CModule m in deleted)
                {
                    if (m.ControlDlg != null && !m.ControlDlg.IsDisposed) m.ControlDlg.Close();
                    foreach (CPresetRec p in ListPreset)
                    {
                        p.ListModule.RemoveAll(r => r.Module == m);
                        p.ListExcludeModule.RemoveAll(r => r.Module == m);
                    }
                    m_ModulesById.Remove(m.ID);
                    NotifyLevelModuleDeleted(m);
                }
                ModifyAecRefPortLinkability();
                UpdateCostStatusbar();
            }
            return ok;
        }
        #endregion

        #region Mouse and drop
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (InsertingMode && e.Button == MouseButtons.Left && !RunMode)
            {
                object type = InsertingModuleType, para = InsertingModulePara;
                FormMain.Instance.ExitInsertingMode();
                InsertingMode = false;
                InsertModule(type, para, ConvertViewToDoc(e.Location));
                return;
            }
            if (InsertingMode && e.Button == MouseButtons.Right)
            {
                FormMain.Instance.ExitInsertingMode();
                return;
            }
            base.OnMouseDown(e);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            if (!RunMode && e.Data.GetDataPresent(typeof(ListItem)))
                e.Effect = DragDropEffects.Copy;
            else
                base.OnDragOver(e);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            ListItem item = e.Data.GetData(typeof(ListItem)) as ListItem;
            if (item != null && !RunMode)
            {
                PointF p = ConvertViewToDoc(PointToClient(new Point(e.X, e.Y)));
                InsertModule(item.Tag != null ? (object)item.Tag : item.Text, null, p);
                return;
            }
            base.OnDragDrop(e);
        }
        #endregion
    }
}
