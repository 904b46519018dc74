/*
 * Rebuilds a design view from a binary design image. It first checks the header length and
 * checksum, then turns module records into nodes on the view's document and wires links between
 * their ports. After that it reads a versioned private area holding instance tags, compatibility
 * limits, groups, pass-through modules, full link records, layer order and link bend points.
 * Preset images are parsed only after the design has loaded, because they look up already loaded
 * modules by ID. Every attribute record goes through UnpackAttr, which picks a per-type reader
 * that writes into the module's core data and, for preset copies, sets the matching mask flag.
 * Static lists pass state between these passes and are shared by every call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using RENRITIA.Utils;
using Node;
using System.Drawing;

namespace IXRATOR
{
    /// <summary>
    /// Has only static members. The per-load lists below are cleared at fixed points: two of them
    /// at the start of LoadDesign, and the tag list inside the tag-zone reader. Any new per-load
    /// field needs a matching reset so a second load does not see the first load's objects.
    /// </summary>
    public class CDesignLoad
    {
        /// <summary>
        /// Tag records read from the private tag zone and held until PostUnpack can resolve each
        /// instance ID to a module. The list is cleared only when the format version is 0x01020000
        /// or later, which is the same condition under which PostUnpack reads it, so a list left
        /// from an earlier load is never applied to an older-format file.
        /// </summary>
        private static List<InstanceTagItem> InstanceTagListForLoad = new List<InstanceTagItem>();

        /// <summary>
        /// Every node and link added during one load, in the order they were added. Older files add
        /// modules-zone modules and then links-zone links. Newer files with virtual modules shown
        /// add modules, then pass-through modules, then all-links records. The layer-order zone
        /// pairs its i-th entry with the i-th object here, so the add order must match the stored
        /// order and the counts must agree.
        /// </summary>
        private static List<Node.CObject> ObjListForOrder = new List<Node.CObject>();
        /// <summary>
        /// Links created by the links zone, in record order. The user-points reader attaches its
        /// j-th bend-point record to the j-th link here and rejects the file when the counts
        /// differ, so a link dropped for an unresolved port shifts every later match.
        /// </summary>
        private static List<Node.CLink> LinkListForUserPoints = new List<Node.CLink>();

        // 读档绘图信息
        private static string FontName;
        /// <summary>
        /// This field and FontName above collect font parts from separate appearance records, and
        /// their values stay set across records and modules. Only the FontStyle record combines
        /// them into a Font, so within a module the FontStyle record has to come after the name,
        /// size, unit, charset and vertical-flag records for the font to use that module's values.
        /// </summary>
        private static float FontSize;
        /// <summary>
        /// Read from a one-byte record and cast directly to GraphicsUnit, so the stored byte must
        /// be a valid GraphicsUnit code.
        /// </summary>
        private static GraphicsUnit FontUnit;
        private static byte FontGdiCharSet;
        private static bool FontGdiVerticalFont;
        private static FontStyle FontStyle;

        /// <summary>
        /// Loads a design image that is followed directly by its presets zone in the same buffer.
        /// The design's first int32 is its total length, so the presets zone starts at offset plus
        /// that length: a design at offset 0 with length 5000 has its presets from byte 5000.
        /// Presets are read only when the design loaded, because every preset module record is
        /// matched to a loaded module by ID.
        /// </summary>
        public static bool LoadDesignWithPresetsFromFile(ControlDesignView view, byte[] data, int offset, int dataLen)
        {
            // Called with virtual modules shown, so for newer files the links come from the
            // all-links zone in the private area rather than from the plain links zone.
            bool br = LoadDesign(view, data, offset, true);
            if (br)
            {
                int n = BitConverter.ToInt32(data, offset);

                UnpackPresetsZone(view, data, offset + n);
            }

            return br;
        }

        /// <summary>
        /// Same as the file variant, but the design and the presets arrive as two separate buffers,
        /// each parsed from byte 0. After the presets are in place, the view's network-card flags
        /// are recomputed from the loaded module types.
        /// </summary>
        public static bool LoadDesignWithPresetsFromNet(ControlDesignView view, byte[] designData, byte[] presetData)
        {
            bool br = LoadDesign(view, designData, 0, true);
            if (br)
            {
                UnpackPresetsZone(view, presetData, 0);
                // Runs only after a successful load, so it scans the complete document that
                // LoadDesign and the presets pass produced.
                DetectDesignCard(view);
            }

            return br;
        }

        /// <summary>
        /// Walks every object in the document's layers and counts module nodes by type. Any
        /// UltraNet input module sets IsUltraNet, and any Dante input or output module sets
        /// IsDante. Objects that are not module nodes, such as links, fail the cast and are
        /// skipped. With no matching modules both flags become false, so the flags describe only
        /// the current document and never keep a value from an earlier design.
        /// </summary>
        public static void DetectDesignCard(ControlDesignView designView)
        {
            CDocument doc = designView.Document;
            CLayerCollectionObjectEnumerator it = doc.GetEnumerator();
            int nUltraNet = 0; int nDante = 0;
            it.Reset();  // 重要!! 复位到初始位置，使下面的MoveNext生效
            while (it.MoveNext())
            {
                CModuleNode node = it.Current as CModuleNode;
                if (node != null)
                {                    
                    // Only UltraNet input modules are counted here, whereas for Dante both the
                    // input and the output type count.
                    if (node.Module.ModuleProto.ModuleType == EnumModuleType.UltraNet_In)
                        nUltraNet++;

                    if (node.Module.ModuleProto.ModuleType == EnumModuleType.Dante_In
                        || node.Module.ModuleProto.ModuleType == EnumModuleType.Dante_Out)
                    {
                        nDante++;
                    }
                }
            }

            designView.IsUltraNet = nUltraNet > 0;
            designView.IsDante = nDante > 0;
        }

        /// <summary>
        /// Parses one design image starting at offset and fills the view. It returns false after an
        /// error box when the buffer is too short, the stored length falls outside the buffer, or
        /// the checksum does not match. It also returns false when a private sub-zone reader
        /// rejects the data. Header layout: int32 total length at +0, uint32 checksum at +4, four
        /// version bytes at +8, modules zone at +12. Each later zone starts with its own int32
        /// length, and the next zone begins that many bytes further on.
        /// </summary>
        public static bool LoadDesign(ControlDesignView view, byte[] data, int offset, bool showVirtualModules = true)
        {
            // Both loading flags stay true for the whole parse and are reset on each return path
            // below, so any new early return must clear both of them as well.
            FormMain.IsLoadingDesign = true;
            CViewGlobalVars.gIsLoadingDesign = true;

            // Cleared here because the layer-order and user-points zones match entries by
            // position, and objects left over from a previous load would shift every index.
            ObjListForOrder.Clear();
            LinkListForUserPoints.Clear();

            // Twelve bytes is the smallest possible header: length, checksum and version. Writing
            // the test as data.Length - offset also rejects an offset past the end, since the
            // remainder is then negative.
            if (offset < 0 || data.Length - offset < 12)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                return false;
            }

            // The total length counts from offset and includes the header bytes, and it must fit
            // in what remains of the buffer. For example, a 5000-byte image at offset 100 needs
            // data to hold at least 5100 bytes; a length below 12 is rejected as too small to hold
            // even the header.
            int nTotalLen = BitConverter.ToInt32(data, offset);
            uint checkSum = BitConverter.ToUInt32(data, offset + 4);
            if (nTotalLen < 12 || nTotalLen > data.Length - offset)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                return false;
            }
            
            // The checksum covers everything after the checksum field, from +8 (the version bytes)
            // up to offset + nTotalLen, so a 5000-byte image checks 4992 bytes. Bytes past
            // nTotalLen, such as a presets zone that follows in the same buffer, are not covered
            // by it.
            uint nRealCrc = CRC.CRC32Mcu(data, offset + 8, nTotalLen - 8);
            if (checkSum != nRealCrc)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                return false;
            }

            // read private 
            view.DesignFormatVersion = Util.VersionBytesToUInt(data, offset + 8);            

            // The module count sits at +4 inside the modules zone, and records start at +6. The
            // zone's own int32 length at +0 is read afterwards, only to find where the links zone
            // begins.
            int nModulesOffset = offset + 12;
            UnpackModulesZone(view, data, nModulesOffset);
            int nModulesZoneLen = BitConverter.ToInt32(data, nModulesOffset);

            // The links zone always follows the modules zone. It is parsed only for files older
            // than 0x01070000 or when virtual modules are hidden; newer files with virtual modules
            // shown take their links from the all-links zone in the private area instead.
            int nLinksOffset = nModulesOffset + nModulesZoneLen;
            if (!showVirtualModules
                || view.DesignFormatVersion < 0x01070000u)
                UnpackLinksZone(view, data, nLinksOffset);

            // Even when the links zone is not parsed, its int32 length is still read here so the
            // private zone can be located right after it.
            int nPrivateOffset = BitConverter.ToInt32(data, nLinksOffset) + nLinksOffset;
            // False means a sub-zone reader returned a negative size: the compatibility check
            // failed, a count did not match, or a size field was inconsistent. Objects already
            // added to the document are left in it.
            if (!UnpackPrivateZone(view, data, nPrivateOffset, showVirtualModules))
            {
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                return false;
            }

            // 加载之后按属性和ID关联起来
            PostUnpack(view);

            FormMain.IsLoadingDesign = false;
            CViewGlobalVars.gIsLoadingDesign = false;
            return true;
        }

        /// <summary>
        /// Finishes the load once every module exists. It resolves data that refers to other
        /// modules by ID, applies the buffered instance tags, then recomputes which AEC reference
        /// ports may accept links. It must run after all zones, since the pass-through and group
        /// zones add modules or refer to them by ID.
        /// </summary>
        private static void PostUnpack(ControlDesignView view)
        {
            // 解析出来的表达式有些依赖，需要根据ID关联
            view.ResolveModuleNeededData();

            // 解析标签
            if(view.DesignFormatVersion >= 0x01020000u)
            {
                // Each buffered tag names its target only by instance ID; the module-type byte
                // stored next to it in the tag record is kept in the item but not compared here.
                foreach(var item in InstanceTagListForLoad)
                {
                    CModule module = view.FindModuleById(item.InstanceID);
                    module.InstanceTag = item.InstanceTag;
                }
            }

            // 重设AEC输出端口是否可连接
            view.ModifyAecRefPortLinkability();
        }
        
        /// <summary>
        /// Reads the preset count as an int16 at +4 and the preset records from +6. The int32 at
        /// the start of each record is that record's full length and is used to step to the next
        /// one. With two presets of 300 and 420 bytes in a zone at offset 0, the records start at
        /// bytes 6 and 306. The three rebuild passes run only after every record is in
        /// view.ListPreset, because they need the complete list.
        /// </summary>
        private static void UnpackPresetsZone(ControlDesignView view, byte[] data, int offset)
        {
            int nPresets = BitConverter.ToInt16(data, offset + 4);
            int offsetPresetRec = offset + 6;
            for (int i = 0; i < nPresets; i++)
            {
                UnpackPreset(view, data, offsetPresetRec);
                int lenPresetRec = BitConverter.ToInt32(data, offsetPresetRec);
                offsetPresetRec += lenPresetRec;
            }

            RebuildModuleListIncludePreset(view);
            RebuildPresetListExcludeModule(view);

            // Runs last because preset-button modules skip CreateProperties and their embedded
            // dialog while the modules are unpacked. They receive both here, once every preset has
            // been added to the view.
            RebuildPresetBtns(view);
        }

        /// <summary>
        /// Builds the reverse index from each module to the presets that store it. Each module's
        /// list is created on first use and filled in preset order. Existing entries are never
        /// cleared, so running this twice on the same presets would list each preset twice.
        /// </summary>
        private static void RebuildModuleListIncludePreset(ControlDesignView view)
        {
            foreach (CPresetRec preset in view.ListPreset)
            {
                foreach (CPresetModuleRec pmRec in preset.ListModule)
                {
                    if (pmRec.Module.ListIncludePreset == null)
                        pmRec.Module.ListIncludePreset = new List<CPresetRec>();
                         
                    pmRec.Module.ListIncludePreset.Add(preset);
                }
            }            
        }

        /// <summary>
        /// For every module in the document and every preset, adds the module to that preset's
        /// exclude list when the preset does not store it and UtilPreset.CanPreset accepts it.
        /// IsModuleInPreset scans linearly, so the cost is modules × presets × modules per preset:
        /// 50 modules and 10 presets of 20 modules each make up to 10,000 comparisons.
        /// </summary>
        private static void RebuildPresetListExcludeModule(ControlDesignView view)
        {
            CLayerCollectionObjectEnumerator it = view.Document.GetEnumerator();
            while (it.MoveNext())
            {
                CModuleNode node = it.Current as CModuleNode;
                if (node != null)
                {
                    CModule module = node.Module;
                    foreach (CPresetRec preset in view.ListPreset)
                    {
                        bool bInPreset = IsModuleInPreset(module, preset);
                        if (!bInPreset)
                        {
                            if (UtilPreset.CanPreset(module))
                            {
                                preset.ListExcludeModule.Add(new CPresetExcludeModuleRec(module));
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Finds the preset-button modules and gives them what UnpackModule and UnpackModulesZone
        /// held back for that type: their properties and, when HasEmbedForm is set, the embedded
        /// control dialog at the stored position.
        /// </summary>
        private static void RebuildPresetBtns(ControlDesignView view)
        {
            CLayerCollectionObjectEnumerator it = view.Document.GetEnumerator();
            while (it.MoveNext())
            {
                CModuleNode node = it.Current as CModuleNode;
                if (node != null)
                {
                    CModule module = node.Module;

                    if (module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                    {
                        module.CreateProperties();
                        if (module.HasEmbedForm)
                            CModuleNode.ShowControlDlg(module, true, module.PointFOnView);
                    }
                }
            }
        }

        /// <summary>
        /// Compares by reference, so it matches only the very CModule object that
        /// UnpackModuleOfPreset found by ID. A preset with an empty module list returns false for
        /// every module.
        /// </summary>
        private static bool IsModuleInPreset(CModule module, CPresetRec preset)
        {
            foreach (CPresetModuleRec rec in preset.ListModule)
            {
                if (rec.Module == module)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Preset record layout: int32 length at +0, read by the caller. The four bytes at +4 are
        /// not read here. The head starts at +8 and its first int16 is the head's own length; the
        /// preset's design image follows the head. With a head length of 40 at record offset 1000,
        /// the design starts at 1048. The preset is added to the view only after its modules are
        /// parsed.
        /// </summary>
        private static CPresetRec UnpackPreset(ControlDesignView view, byte[] data, int offset)
        {
            CPresetRec rec = UnpackPresetHead(view, data, offset + 8);


            int nHead = BitConverter.ToInt16(data, offset + 8);
            int offsetPresetDesign = offset + 8 + nHead;
            UnpackDesignOfPreset(rec, view, data, offsetPresetDesign);

            view.ListPreset.Add(rec);
            return rec;
        }

        /// <summary>
        /// Head layout from its start: int16 head length at +0 (read by UnpackPreset), int16 preset
        /// ID at +2, int16 name length at +4 and the UTF-8 name from +6. After the name come an
        /// int16 description length and the UTF-8 description. A 5-byte name puts the description
        /// length at +11 and its text at +13. Zero lengths give empty strings.
        /// </summary>
        private static CPresetRec UnpackPresetHead(ControlDesignView view, byte[] data, int offset)
        {
            CPresetRec rec = new CPresetRec(view);
            rec.IsNewAdding = false;
            rec.NPresetID = BitConverter.ToInt16(data, offset + 2);
            short nNameLen = BitConverter.ToInt16(data, offset + 4);
            rec.PresetName = Encoding.UTF8.GetString(data, offset + 6, nNameLen);

            short nDescLen = BitConverter.ToInt16(data, offset + 6 + nNameLen);
            rec.PresetDescription = Encoding.UTF8.GetString(data, offset + 6 + nNameLen + 2, nDescLen);

            return rec;
        }

        /// <summary>
        /// The preset's design image keeps its modules zone at the same +12 position as a full
        /// design. Its length, checksum and version bytes are passed over without being checked,
        /// and only the modules zone is read, so no links, private zone or appearance data come
        /// from a preset image.
        /// </summary>
        private static void UnpackDesignOfPreset(CPresetRec rec, ControlDesignView view, byte[] data, int offset)
        {
            int offsetModuleZone = offset + 12;
            UnpackModulesZoneOfPreset(rec, view, data, offsetModuleZone);
        }

        /// <summary>
        /// Uses the same count and stride layout as the main modules zone: int16 count at +4,
        /// records from +6, each stepped over by its int32 length at +0. Records whose module is
        /// missing or has another type add nothing but are still stepped over, so later records
        /// stay aligned.
        /// </summary>
        private static void UnpackModulesZoneOfPreset(CPresetRec presetRec, ControlDesignView view, byte[] data, int offset)
        {
            short nModules = BitConverter.ToInt16(data, offset + 4);
            int offsetModuleRec = offset + 6;
            for (int i = 0; i < nModules; i++)
            {
                UnpackModuleOfPreset(presetRec, data, offsetModuleRec);
                int lenModuleRec = BitConverter.ToInt32(data, offsetModuleRec);
                offsetModuleRec += lenModuleRec;
            }
        }

        /// <summary>
        /// Creates each module from its record, adds its node to the document and to
        /// ObjListForOrder, and shows the embedded dialog for modules that have one, except preset
        /// buttons. The record length is read before UnpackModule, so stepping does not depend on
        /// what the parser consumed. view.RebuildIDs runs once after every module is in place, so
        /// the ID lookups that the links zone performs next see the full set.
        /// </summary>
        private static void UnpackModulesZone(ControlDesignView view, byte[] data, int offset)
        {
            short nModules = BitConverter.ToInt16(data, offset + 4);
            int offsetModuleRec = offset + 6;
            for (int i = 0; i < nModules; i++)
            {
                int lenModuleRec = BitConverter.ToInt32(data, offsetModuleRec);
                CModule module = UnpackModule(data, offsetModuleRec);
                if (module != null)
                {
                    UtilUI.SetAecPortColor(module);
                    view.Document.Add(module.Node);
                    module.View = view;
                    // The module's position in this list is its index in the layer-order zone, so
                    // modules must be added here in record order.
                    ObjListForOrder.Add(module.Node);
                    if (module.HasEmbedForm)
                    {
                        if (!(module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button))
                            CModuleNode.ShowControlDlg(module, true, module.PointFOnView);
                    }
                }
                offsetModuleRec += lenModuleRec;
            }

            view.RebuildIDs();
        }

        /// <summary>
        /// Link records are a fixed 8 bytes, starting at +6, with an int16 count at +4. The bytes
        /// are: 0 source module ID, 2 source side, 3 source port index, 4 target module ID, 6
        /// target side, 7 target port index. Bytes 1 and 5 are not read. Record 2 of a zone at
        /// offset 500 starts at 500 + 6 + 16 = 522. A link whose modules, sides or ports do not
        /// resolve is dropped, and it is then missing from both position lists as well.
        /// </summary>
        private static void UnpackLinksZone(ControlDesignView view, byte[] data, int offset)
        {
            short nLinks = BitConverter.ToInt16(data, offset + 4);
            for (int i = 0; i < nLinks; i++)
            {
                int linkOffset = offset + 6 + i * 8;

                Byte moduleIdFrom = data[linkOffset];
                Byte portSideFrom = data[linkOffset + 2];
                Byte portIndexFrom = data[linkOffset + 3];
                Byte moduleIdTo = data[linkOffset + 4];
                Byte portSideTo = data[linkOffset + 6];
                Byte portIndexTo = data[linkOffset + 7];

                // The link object is created and coloured before the checks, and when a check
                // fails it is never added to the document or to any list.
                CLink obj = new CPolygonLink();
                UtilUI.SetSkinLinkColor(obj);
                CModuleNode nodeFrom = view.GetNodeById(moduleIdFrom);
                CModuleNode nodeTo = view.GetNodeById(moduleIdTo);

                if (nodeFrom != null && nodeTo != null
                    && portSideFrom >= 0 && portSideFrom < 4
                    && portSideTo >= 0 && portSideTo < 4)
                {
                    // Side codes: 0 is left, 1 right, 2 top, 3 bottom. The left list is the
                    // default, so only codes 1 to 3 need their own branch.
                    List<UnitNodePort> listPortFrom = nodeFrom.LeftPorts;
                    if (portSideFrom == 1) listPortFrom = nodeFrom.RightPorts;
                    else if (portSideFrom == 2) listPortFrom = nodeFrom.TopPorts;
                    else if (portSideFrom == 3) listPortFrom = nodeFrom.BottomPorts;

                    List<UnitNodePort> listPortTo = nodeTo.LeftPorts;
                    if (portSideTo == 1) listPortTo = nodeTo.RightPorts;
                    else if (portSideTo == 2) listPortTo = nodeTo.TopPorts;
                    else if (portSideTo == 3) listPortTo = nodeTo.BottomPorts;

                    // Indexes must fall inside the port list of the chosen side. For example, a
                    // record naming port 4 on a side with four ports (indexes 0 to 3) is dropped.
                    if (portIndexFrom >= 0 && portIndexFrom < listPortFrom.Count
                        && portIndexTo >= 0 && portIndexTo < listPortTo.Count)
                    {
                        obj.FromPort = listPortFrom[portIndexFrom];
                        obj.ToPort = listPortTo[portIndexTo];
                        view.Document.Add(obj);
                        ObjListForOrder.Add(obj);

                        // Kept separately so the user-points zone can match bend-point records to
                        // links by position.
                        LinkListForUserPoints.Add(obj);
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the private-zone reader by format version. Before 0x01070000 the zones come in
        /// the order tags, compatibility, groups, net link, layer order, user points. From
        /// 0x01070000 on they come as tags, compatibility, net link, pass-through, groups, all
        /// links, and then layer order.
        /// </summary>
        private static bool UnpackPrivateZone(ControlDesignView view, byte[] data, int offset, bool showVirtualModules)
        {
            if (view.DesignFormatVersion < 0x01070000u)
                return UnpackPrivateZoneBefore0107(view, data, offset);
            else
                return UnpackPrivateZone0107(view, data, offset, showVirtualModules);
        }

        /// <summary>
        /// From format 0x01020000 on, reads an int32 zone length followed by fixed 34-byte records
        /// after an 8-byte header. Each record holds 32 ASCII tag bytes, one module-type byte and
        /// one instance-ID byte. A 76-byte zone holds (76 - 8) / 34 = 2 records; leftover bytes
        /// that do not fill a whole record are ignored. Older formats have no tag zone, so 0 is
        /// returned and the next zone starts at the same offset.
        /// </summary>
        private static int UnpackPrivateTagZone(ControlDesignView view, byte[] data, int offsetTagZone)
        {
            int nTagZoneLen = 0;
            if (view.DesignFormatVersion >= 0x01020000u)
            {
                InstanceTagListForLoad.Clear();
                nTagZoneLen = BitConverter.ToInt32(data, offsetTagZone);
                int nRec = (nTagZoneLen - 8) / (32 + 1 + 1);
                for (int i=0; i<nRec; i++)
                {
                    string tag = Encoding.ASCII.GetString(data, offsetTagZone + 8 + (32 + 1 + 1) * i, 32);
                    // Removes every NUL character, not only trailing ones, so a 32-byte field
                    // holding "Mic1" followed by 28 zero bytes becomes "Mic1".
                    tag = tag.Replace("\0", "");

                    byte moduleType = data[offsetTagZone + 8 + (32 + 1 + 1) * i + 32];
                    byte instanceId = data[offsetTagZone + 8 + (32 + 1 + 1) * i + 33];

                    InstanceTagItem item = new InstanceTagItem { InstanceTag = tag, ModuleType = moduleType, InstanceID = instanceId };
                    InstanceTagListForLoad.Add(item);
                }
            }

            return nTagZoneLen;
        }

        /// <summary>
        /// From format 0x01060000 on, reads the zone length. Only a length of exactly 64 makes it
        /// read the design version and the supported firmware minimum and maximum from +4, +8 and
        /// +12; a zone of any other length is stepped over unread. The compatibility check runs for
        /// every format, and when it fails the method returns -1, which stops the load.
        /// </summary>
        private static int UnpackPrivateCompatibleZone(ControlDesignView view, byte[] data, int offsetCompatibleZone)
        {
            int nCompatibleZoneLen = 0;
            if (view.DesignFormatVersion >= 0x01060000u)
            {
                nCompatibleZoneLen = BitConverter.ToInt32(data, offsetCompatibleZone);
                if (nCompatibleZoneLen == 64)
                {
                    view.DesignVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 4);
                    view.SupportFirmwareMinVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 8);
                    view.SupportFirmwareMaxVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 12);
                }
            }

            // Runs even when nothing was read above, so older designs are checked against whatever
            // version values the view already holds.
            if (!CCompatible.CheckDesignCompatible(view))
                return -1;

            return nCompatibleZoneLen;
        }

        /// <summary>
        /// Reads group records and returns the zone length from its header so the caller can step
        /// past the zone. From 0x01030000 the header is an int32 length, a group count byte at +6
        /// and records from +7. Earlier it is an int16 length, a count byte at +2 and records from
        /// +3. Each record starts with one byte giving its own size, followed by int16 module IDs:
        /// a 7-byte record lists (7 - 1) / 2 = 3 IDs.
        /// </summary>
        private static int UnpackPrivateGroupsZone(ControlDesignView view, byte[] data, int offsetGroupsZone, bool showVirtualModules)
        {
            int nBytes;
            int nGroups;
            int groupRecOffset;
            if (view.DesignFormatVersion >= 0x01030000u)
            {
                nBytes = BitConverter.ToInt32(data, offsetGroupsZone);
                nGroups = data[offsetGroupsZone + 6];
                groupRecOffset = offsetGroupsZone + 7;
            }
            else
            {
                nBytes = BitConverter.ToInt16(data, offsetGroupsZone);
                nGroups = data[offsetGroupsZone + 2];
                groupRecOffset = offsetGroupsZone + 3;
            }

            for (int i = 0; i < nGroups; i++)
            {
                // The size is a single byte, so one record spans at most 255 bytes, which is 127
                // module IDs.
                int nBytesPerGroup = data[groupRecOffset];
                int nModulesInGroup = (nBytesPerGroup - 1) / 2;
                ModuleGroup group = new ModuleGroup();
                List<CModule> listModules = new List<CModule>();
                for (int j = 0; j < nModulesInGroup; j++)
                {
                    int moduleId = BitConverter.ToInt16(data, groupRecOffset + 1 + 2 * j);
                    // IDs that match no module are skipped. A group whose IDs all fail is not
                    // added to the view, but its record is still stepped over.
                    CModule module = view.FindModuleById(moduleId);
                    if (module != null)
                    {
                        listModules.Add(module);
                        // Every module found points back to the same group object, whose Modules
                        // array is filled only after the loop.
                        module.Group = group;
                    }
                }

                if (listModules.Count > 0)
                {
                    group.Modules = listModules.ToArray();
                    view.Groups.Add(group);
                }

                groupRecOffset += nBytesPerGroup;
            }
            return nBytes;
        }

        /// <summary>
        /// Reads nothing from the zone and returns the fixed size it occupies, 4 bytes before
        /// format 0x01030000 and 10 bytes from then on, so the next zone can be located.
        /// </summary>
        private static int UnpackPrivateNetLinkZone(ControlDesignView view, byte[] data, int offsetNetLinkZone)
        {
            int nBytes;
            if (view.DesignFormatVersion < 0x01030000u)
                nBytes = 4;
            else
                nBytes = 10;

            return nBytes;
        }

        /// <summary>
        /// Restores drawing order. From 0x01030000 the int16 object count is at +6 and the int16
        /// order values start at +8; earlier the count is at +0 and the values start at +2. Value i
        /// belongs to ObjListForOrder[i]. The objects are then passed to MoveAfter(null, obj) in
        /// ascending order of their values. Returns -1 when the stored count differs from the
        /// number of objects loaded.
        /// </summary>
        private static int UnpackPrivateOrderZone(ControlDesignView view, byte[] data, int offsetOrderZone)
        {
            int nLayerCount;
            int offsetOrderRec;
            if (view.DesignFormatVersion >= 0x01030000u)
            {
                nLayerCount = BitConverter.ToInt16(data, offsetOrderZone + 6);
                // The record base is +6 so that the shared +2 below lands on +8, just past the
                // count. In the older layout the base is +0 and the values land at +2.
                offsetOrderRec = offsetOrderZone + 6;
            }
            else
            {
                nLayerCount = BitConverter.ToInt16(data, offsetOrderZone);
                offsetOrderRec = offsetOrderZone;
            }

            // The counts differ when some stored object was not recreated, for example a link
            // dropped for an unresolved port. Positions would then no longer line up, so the whole
            // load is refused.
            if (nLayerCount != ObjListForOrder.Count)
            {
                CMsgBox.MsgBoxErr("Invalid design file: orderCount mismatch.");
                return -1;
            }

            // Sorted by the stored order value. A value that appears twice makes
            // SortedDictionary.Add throw an ArgumentException.
            SortedDictionary<int, Node.CObject> dicSortByOrder = new SortedDictionary<int, Node.CObject>();
            for (int i = 0; i < nLayerCount; i++)
            {
                int layerOrder = BitConverter.ToInt16(data, offsetOrderRec + 2 + 2 * i);
                // With order values 7, 2 and 5 stored for objects A, B and C, the dictionary
                // yields B, C, A, and the objects are moved in that sequence.
                dicSortByOrder.Add(layerOrder, ObjListForOrder[i]);
            }

            foreach (Node.CObject obj in dicSortByOrder.Values)
            {
                obj.Layer.MoveAfter(null, obj);
            }

            // Returned size: an 8-byte header plus 2 bytes per object in the newer layout, so 20
            // objects give 48 bytes. The older layout is a 2-byte count plus 2 bytes per object,
            // so the same 20 objects give 42 bytes.
            int nBytes;
            if (view.DesignFormatVersion >= 0x01030000u)
                nBytes = 8 + nLayerCount * 2;
            else
                nBytes = 2 + nLayerCount * 2;

            return nBytes;
        }

        /// <summary>
        /// From format 0x01030000 on, reads the zone's int32 length, and with showVirtualModules
        /// true returns that length without reading any points. Otherwise it reads an int16 link
        /// count at +6, which must equal LinkListForUserPoints.Count, and per-link records from +8.
        /// Each record is an int16 size, itself included, followed by X,Y float pairs added to that
        /// link's user-inserted points. Returns 0 for older formats, which have no such zone.
        /// </summary>
        private static int UnpackPrivateUserPointsZone(ControlDesignView view, byte[] data, int offsetUserPointsZone, bool showVirtualModules)
        {
            int nBytes = 0;
            if (view.DesignFormatVersion >= 0x01030000u)
            {
                nBytes = BitConverter.ToInt32(data, offsetUserPointsZone);

                if (showVirtualModules)
                    return nBytes;

                int nLinkCount = BitConverter.ToInt16(data, offsetUserPointsZone + 6);
                if (nLinkCount != LinkListForUserPoints.Count)
                {
                    CMsgBox.MsgBoxErr("Invalid design file: linkCount mismatch.");
                    return -1;
                }

                int offset = offsetUserPointsZone + 8;
                for (int jj = 0; jj < nLinkCount; jj++)
                {
                    // (size - 2) must be a multiple of 8: an 18-byte record holds 2 points and a
                    // 2-byte record none. Any other size rejects the file with -1.
                    int nUserPointsRecBytes = BitConverter.ToInt16(data, offset);
                    if ((nUserPointsRecBytes - 2) % 8 != 0)
                    {
                        CMsgBox.MsgBoxErr("Invalid design file: userPointsLen not correct.");
                        return -1;
                    }
                    int nUserPoints = (nUserPointsRecBytes - 2) / 8;
                    for (int kk = 0; kk < nUserPoints; kk++)
                    {
                        float X = BitConverter.ToSingle(data, offset + 2 + 8 * kk);
                        float Y = BitConverter.ToSingle(data, offset + 2 + 8 * kk + 4);
                        PointF pt = new PointF(X, Y);
                        ((CStroke)LinkListForUserPoints[jj]).UserInsertedPoints.Add(pt);
                    }
                    // Recomputes the link's path after its bend points are in place, and also for
                    // a link with no bend points.
                    LinkListForUserPoints[jj].CalculateStroke();

                    offset += nUserPointsRecBytes;
                }
            }

            return nBytes;
        }

        /// <summary>
        /// Zone layout: int32 length, int16 module count at +6, module records from +8 in the same
        /// format as the modules zone. With showVirtualModules false only the length is returned,
        /// so the zone is stepped over. Each loaded module's stored ID is increased by
        /// ControlDesignView.PassThroughIDStarts: a stored ID of 3 becomes PassThroughIDStarts + 3.
        /// Unlike the modules zone, no port colour or embedded dialog is applied here.
        /// </summary>
        private static int UnpackPrivatePassThroughZone(ControlDesignView view, byte[] data, int offsetPassThroughZone, bool showVirtualModules)
        {

            int nBytes = BitConverter.ToInt32(data, offsetPassThroughZone);

            if (!showVirtualModules)
                return nBytes;

            int nPassThroughs = BitConverter.ToInt16(data, offsetPassThroughZone + 6);
            int offset = offsetPassThroughZone + 8;
            for (int i = 0; i < nPassThroughs; i++)
            {
                int lenModuleRec = BitConverter.ToInt32(data, offset);
                CModule module = UnpackModule(data, offset);
                if (module != null)
                {
                    // Done after UnpackModule, which set the ID from the record's byte at +5; the
                    // offset is added on top of that value.
                    module.ID += ControlDesignView.PassThroughIDStarts;  // MODULE_ID_PassThrough_STARTS
                    view.Document.Add(module.Node);
                    module.View = view;
                    // Pass-through modules come after the main modules in ObjListForOrder, so
                    // their layer-order entries follow those of the main modules.
                    ObjListForOrder.Add(module.Node);
                }
                offset += lenModuleRec;
            }

            // Rebuilt again so the groups and all-links zones can find pass-through modules by
            // their offset IDs.
            view.RebuildIDs();

            return nBytes;
        }

        /// <summary>
        /// Zone layout: int32 length, int16 link count at +6, variable-size records from +8. Each
        /// record holds an int16 size at +0, an int16 source module ID at +2, source side at +4,
        /// source port at +5, an int16 target module ID at +6, target side at +8 and target port at
        /// +9. Float X,Y bend points follow from +10. Module IDs here are 16-bit, unlike the byte
        /// IDs of the links zone. With showVirtualModules false only the length is returned.
        /// </summary>
        private static int UnpackPrivateAllLinksZone(ControlDesignView view, byte[] data, int offset, bool showVirtualModules = true)
        {
            int nBytes = BitConverter.ToInt32(data, offset);

            if (!showVirtualModules)
                return nBytes;

            Int16 nLinks = BitConverter.ToInt16(data, offset + 6);
            int offsetLinkRec = offset + 8;
            for (int i = 0; i < nLinks; i++)
            {
                // Read first so that a record whose modules or ports do not resolve can still be
                // stepped over by its size.
                Int16 nLinkRecBytes = BitConverter.ToInt16(data, offsetLinkRec);

                Int16 moduleIdFrom = BitConverter.ToInt16(data, offsetLinkRec + 2);
                Byte portSideFrom = data[offsetLinkRec + 4];
                Byte portIndexFrom = data[offsetLinkRec + 5];
                Int16 moduleIdTo = BitConverter.ToInt16(data, offsetLinkRec + 6);
                Byte portSideTo = data[offsetLinkRec + 8];
                Byte portIndexTo = data[offsetLinkRec + 9];

                CLink obj = new CPolygonLink();
                UtilUI.SetSkinLinkColor(obj);
                CModuleNode nodeFrom = view.GetNodeById(moduleIdFrom);
                CModuleNode nodeTo = view.GetNodeById(moduleIdTo);

                if (nodeFrom != null && nodeTo != null
                    && portSideFrom >= 0 && portSideFrom < 4
                    && portSideTo >= 0 && portSideTo < 4)
                {
                    List<UnitNodePort> listPortFrom = nodeFrom.LeftPorts;
                    if (portSideFrom == 1) listPortFrom = nodeFrom.RightPorts;
                    else if (portSideFrom == 2) listPortFrom = nodeFrom.TopPorts;
                    else if (portSideFrom == 3) listPortFrom = nodeFrom.BottomPorts;

                    List<UnitNodePort> listPortTo = nodeTo.LeftPorts;
                    if (portSideTo == 1) listPortTo = nodeTo.RightPorts;
                    else if (portSideTo == 2) listPortTo = nodeTo.TopPorts;
                    else if (portSideTo == 3) listPortTo = nodeTo.BottomPorts;

                    if (portIndexFrom >= 0 && portIndexFrom < listPortFrom.Count
                        && portIndexTo >= 0 && portIndexTo < listPortTo.Count)
                    {
                        obj.FromPort = listPortFrom[portIndexFrom];
                        obj.ToPort = listPortTo[portIndexTo];

                        // The bend points are whatever follows the 10 fixed bytes. A 26-byte
                        // record carries (26 - 10) / 8 = 2 points, and a 10-byte record carries
                        // none.
                        int offsetUserPointsZone = offsetLinkRec + 10;
                        int nUserPointsBytes = nLinkRecBytes - 10;
                        // The size is checked only for records whose ports resolve; a size that is
                        // not 10 plus a multiple of 8 stops the whole load with -1.
                        if (nUserPointsBytes % 8 != 0)
                        {
                            CMsgBox.MsgBoxErr("Invalid design file: link points not correct.");
                            return -1;
                        }
                        int nUserPoints = nUserPointsBytes / 8;
                        for (int jj = 0; jj < nUserPoints; jj++)
                        {
                            float X = BitConverter.ToSingle(data, offsetUserPointsZone + 8 * jj);
                            float Y = BitConverter.ToSingle(data, offsetUserPointsZone + 8 * jj + 4);
                            PointF pt = new PointF(X, Y);
                            ((CStroke)obj).UserInsertedPoints.Add(pt);
                        }
                        // The path is recomputed after the points are added. The link then goes to
                        // the document and to ObjListForOrder in record order, which the
                        // layer-order zone relies on.
                        obj.CalculateStroke();

                        view.Document.Add(obj);
                        ObjListForOrder.Add(obj);
                    }
                }

                offsetLinkRec += nLinkRecBytes;
            }

            return nBytes;
        }

        /// <summary>
        /// Reads the newer private zone by chaining sub-zones. Each reader returns the number of
        /// bytes it covers, or -1 to stop the load, and the next zone starts at the previous offset
        /// plus that size. The first 4 bytes of the private zone are skipped before the tag zone.
        /// Pass-through modules are read before groups and links, so group lookups and link
        /// endpoints can already find them by ID.
        /// </summary>
        private static bool UnpackPrivateZone0107(ControlDesignView view, byte[] data, int offset, bool showVirtualModules)
        {
            int offsetSum = offset + 4;

            int nTagZoneLen = UnpackPrivateTagZone(view, data, offsetSum);
            if (nTagZoneLen < 0)
                return false;

            int offsetCompatibleZone = offsetSum + nTagZoneLen;
            int nCompatibleZoneLen = UnpackPrivateCompatibleZone(view, data, offsetCompatibleZone);
            if (nCompatibleZoneLen < 0)
                return false;

            int offsetNetLinkZone = offsetCompatibleZone + nCompatibleZoneLen;
            int nNetLinkBytes = UnpackPrivateNetLinkZone(view, data, offsetNetLinkZone);
            if (nNetLinkBytes < 0)
                return false;

            int offsetGroupsZone = offsetNetLinkZone + nNetLinkBytes;
            // The zone at offsetGroupsZone is read as the pass-through zone. Its returned length,
            // held in nGroupsBytes, locates the groups zone.
            int nGroupsBytes = UnpackPrivatePassThroughZone(view, data, offsetGroupsZone, showVirtualModules);
            if (nGroupsBytes < 0)
                return false;
            
            int offsetPassThroughZone = offsetGroupsZone + nGroupsBytes;
            // The zone at offsetPassThroughZone is read as the groups zone. Its returned size,
            // held in nPassThroughBytes, locates the all-links zone.
            int nPassThroughBytes = UnpackPrivateGroupsZone(view, data, offsetPassThroughZone, showVirtualModules);
            if (nPassThroughBytes < 0)
                return false;

            int offsetAllLinksZone = offsetPassThroughZone + nPassThroughBytes;
            int nAllLinkBytes = UnpackPrivateAllLinksZone(view, data, offsetAllLinksZone, showVirtualModules);
            if (nAllLinkBytes < 0)
                return false;

            // Without virtual modules, ObjListForOrder holds only the modules-zone modules and the
            // links-zone links, this zone is not read, and objects keep the order in which they
            // were added.
            if (showVirtualModules)
            {
                int offsetLayerOrderZone = offsetAllLinksZone + nAllLinkBytes;
                int nLayerOrderBytes = UnpackPrivateOrderZone(view, data, offsetLayerOrderZone);
                if (nLayerOrderBytes < 0)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Older private-zone chain: skip 4 bytes, then read tags, compatibility, groups, net link,
        /// layer order and user points, each starting where the previous returned size ends. At
        /// this point ObjListForOrder holds the modules-zone modules followed by the links-zone
        /// links, and the layer-order zone matches that sequence by position.
        /// </summary>
        private static bool UnpackPrivateZoneBefore0107(ControlDesignView view, byte[] data, int offset)
        {
            int offsetSum = offset + 4;

            int nTagZoneLen = UnpackPrivateTagZone(view, data, offsetSum);
            if (nTagZoneLen < 0)
                return false;

            int offsetCompatibleZone = offsetSum + nTagZoneLen;
            int nCompatibleZoneLen = UnpackPrivateCompatibleZone(view, data, offsetCompatibleZone);
            if (nCompatibleZoneLen < 0)
                return false;

            int offsetGroupsZone = offsetCompatibleZone + nCompatibleZoneLen;
            int nGroupsBytes = UnpackPrivateGroupsZone(view, data, offsetGroupsZone, true);
            if (nGroupsBytes < 0)
                return false;

            int offsetNetLinkZone = offsetGroupsZone + nGroupsBytes;
            int nNetLinkBytes = UnpackPrivateNetLinkZone(view, data, offsetNetLinkZone);
            if (nNetLinkBytes < 0)
                return false;

            int offsetLayerOrderZone = offsetNetLinkZone + nNetLinkBytes;
            int nLayerOrderBytes = UnpackPrivateOrderZone(view, data, offsetLayerOrderZone);
            if (nLayerOrderBytes < 0)
                return false;

            int offsetUserPointsZone = offsetLayerOrderZone + nLayerOrderBytes;
            int nUserPointsBytes = UnpackPrivateUserPointsZone(view, data, offsetUserPointsZone, true);
            if (nUserPointsBytes < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Validates the header exactly as LoadDesign does, with the same error boxes, returning
        /// null on failure. It then walks zone lengths without building anything: modules zone at
        /// +12, links zone after it, private zone after that, 4 bytes skipped, the tag zone for
        /// format 0x01020000 or later, then the compatibility zone for 0x01060000 or later. It
        /// returns the format version together with the design version taken from the compatibility
        /// zone.
        /// </summary>
        public static CDesignVersion ParseDesignVersion(byte[] data, int offset)
        {
            if (offset < 0 || data.Length - offset < 12)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return null;
            }

            int nTotalLen = BitConverter.ToInt32(data, offset);
            uint checkSum = BitConverter.ToUInt32(data, offset + 4);
            if (nTotalLen < 12 || nTotalLen > data.Length - offset)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return null;
            }

            uint nRealCrc = CRC.CRC32Mcu(data, offset + 8, nTotalLen - 8);
            if (checkSum != nRealCrc)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return null;
            }

            // read private 
            uint fv = Util.VersionBytesToUInt(data, offset + 8);
            // Stays 0 for formats before 0x01060000 and for a compatibility zone whose length is
            // anything other than 64.
            uint dv = 0;

            int nModulesOffset = offset + 12;
            int nModulesZoneLen = BitConverter.ToInt32(data, nModulesOffset);

            int nLinksOffset = nModulesOffset + nModulesZoneLen;
            int nLinksZoneLen = BitConverter.ToInt32(data, nLinksOffset);

            // Touches neither the view nor the loading flags, so apart from an error box on bad
            // input it has no side effects.
            int nPrivateOffset = nLinksOffset + nLinksZoneLen;            
            int nTagOffset = nPrivateOffset + 4;
            int nTagZoneLen = 0;
            if (fv >= 0x01020000u)
            {
                nTagZoneLen = BitConverter.ToInt32(data, nTagOffset);
            }

            int nCompatibleOffset = nTagOffset + nTagZoneLen;
            int nCompatibleZone = 0;
            if (fv >= 0x01060000u)
            {
                nCompatibleZone = BitConverter.ToInt32(data, nCompatibleOffset);
                if (nCompatibleZone == 64)
                {
                    dv = Util.VersionBytesToUInt(data, nCompatibleOffset + 4);
                }
            }
            return new CDesignVersion(fv, dv);
        }

        /// <summary>
        /// Adjusts a prototype after the stored port counts are applied: a CP8000 always gets 6
        /// bottom ports, whatever its record holds. This runs after FormatName, so the formatted
        /// name is built from the stored count rather than from 6.
        /// </summary>
        private static void HandleCompatibleWhenUnpackModule(CModuleProto moduleProto)
        {
            if (moduleProto.ModuleType == EnumModuleType.CP8000)
            {
                moduleProto.nBottom = 6;
            }
        }

        /// <summary>
        /// Builds a new module from one module record. Layout from the record start: int32 length
        /// at +0 (read by callers), type byte at +4, ID byte at +5, and port counts for in, out,
        /// top and bottom at +7 to +10. An int16 parameter count sits at +11, an int16 private-zone
        /// length at +16 measured from +16, and an int16 attribute count at +18, with attribute
        /// records from +20. The appearance zone starts at +16 plus the private-zone length: a
        /// length of 40 puts it at +56.
        /// </summary>
        private static CModule UnpackModule(byte[] data, int moduleInfoOffset)
        {
            EnumModuleType enumModuleType = (EnumModuleType)data[moduleInfoOffset + 4];

            // Starts from a clone of the library prototype for this type, so the stored counts
            // below replace only the port and parameter fields and everything else comes from the
            // library.
            CModuleProto moduleProto = CModuleProtoLib.Clone(enumModuleType);
            moduleProto.nIn = data[moduleInfoOffset + 7];
            moduleProto.nOut = data[moduleInfoOffset + 8];
            moduleProto.nTop = data[moduleInfoOffset + 9];
            moduleProto.nBottom = data[moduleInfoOffset + 10];
            moduleProto.nPara = BitConverter.ToInt16(data, moduleInfoOffset + 11);
            moduleProto.FormatName();
            HandleCompatibleWhenUnpackModule(moduleProto);

            CModule module = new CModule(moduleProto, false, false);
            // The no-fire flag stays set from here until after the ID is assigned at the end, so
            // it covers every attribute and appearance write.
            if (module.CoreData != null)
                module.CoreData.__NoFire = true;

            short privateZoneLen = BitConverter.ToInt16(data, moduleInfoOffset + 16);
            short nAttrs = BitConverter.ToInt16(data, moduleInfoOffset + 18);
            int offsetInfoRec = moduleInfoOffset + 20;
            // Each attribute record begins with an int16 length that covers the whole record, so
            // stepping adds it directly. For example, a record of length 8 at +20 is followed by
            // the next record at +28.
            for (int i = 0; i < nAttrs; i++)
            {
                UnpackAttr(module.CoreData, data, offsetInfoRec);
                Int16 recLen = BitConverter.ToInt16(data, offsetInfoRec);
                offsetInfoRec += recLen;
            }

            // Appearance-zone layout: the int16 at +4 is the content size counted from +4, the
            // int16 at +6 is the record count, and records start at +8. Each record is first tried
            // as an appearance field and otherwise read as a private attribute.
            int offsetAppearanceZone = moduleInfoOffset + 16 + privateZoneLen;

            int cbAppearanceZone = BitConverter.ToInt16(data, offsetAppearanceZone + 4);
            short nAttrsPv = BitConverter.ToInt16(data, offsetAppearanceZone + 4 + 2);
            offsetInfoRec = offsetAppearanceZone + 8;
            for (int i = 0; i < nAttrsPv; i++)
            {
                UnpackAttrPv(module, data, offsetInfoRec);
                Int16 recLen = BitConverter.ToInt16(data, offsetInfoRec);
                offsetInfoRec += recLen;
            }

            // The embedded-form flag byte follows the appearance content, at appearance zone
            // offset + 4 + content size. When it equals 1, floats at +1 and +5 give the dialog's X
            // and Y position; any other byte value means there is no form.
            int offsetFormAttachFlag = offsetAppearanceZone + 4 + cbAppearanceZone;
            module.HasEmbedForm = (data[offsetFormAttachFlag] == (byte)1);
            if (module.HasEmbedForm)
            {
                module.PointFOnView.X = BitConverter.ToSingle(data, offsetFormAttachFlag + 1);
                module.PointFOnView.Y = BitConverter.ToSingle(data, offsetFormAttachFlag + 5);
            }

            module.Node.SetAdditionalLabel();

            // Preset buttons get CreateProperties later, in RebuildPresetBtns, once the presets
            // are loaded.
            if (enumModuleType != EnumModuleType.Control_Preset_Button)
                module.CreateProperties();

            // Assigned last from the byte at +5, so IDs from a record range from 0 to 255. The
            // pass-through reader adds its offset after this returns.
            module.ID = data[moduleInfoOffset + 5];

            if (module.CoreData != null)
                module.CoreData.__NoFire = false;

            return module;
        }
        
        /// <summary>
        /// Reads one module record of a preset image into a new preset copy of an existing module's
        /// core data. The module is found by the ID byte at +5 and must have the type byte at +4;
        /// otherwise the record is ignored. All masks are cleared first, so only attributes present
        /// in the record can end up masked, through the readers that set masks when IsPreset holds.
        /// </summary>
        private static void UnpackModuleOfPreset(CPresetRec presetRec, byte[] data, int moduleInfoOffset)
        {
            EnumModuleType enumModuleType = (EnumModuleType)data[moduleInfoOffset + 4];
            int nModuleId = data[moduleInfoOffset + 5];
            CModule module = presetRec.View.FindModuleById(nModuleId);
            if (module == null)
                return;

            // 校验
            if (module.ModuleProto.ModuleType != enumModuleType)
                return;

            CPresetModuleRec rec = new CPresetModuleRec(module);
            rec.PresetCoreData = rec.Module.CoreData.ClonePresetFromMe();
            rec.PresetCoreData.TurnAllMask(false);

            // UnpackAttr() 也产生CoreData的Attr的属性变更，这里临时关闭它
            rec.PresetCoreData.__NoFire = true;

            // The private-zone length is read, but for presets only the attribute list starting at
            // +20 is used.
            short privateZoneLen = BitConverter.ToInt16(data, moduleInfoOffset + 16);
            short nAttrs = BitConverter.ToInt16(data, moduleInfoOffset + 18);
            int offsetInfoRec = moduleInfoOffset + 20;
            for (int i = 0; i < nAttrs; i++)
            {
                UnpackAttr(rec.PresetCoreData, data, offsetInfoRec);
                Int16 recLen = BitConverter.ToInt16(data, offsetInfoRec);
                offsetInfoRec += recLen;
            }

            // preset不解析外观

            presetRec.ListModule.Add(rec);
        }

        /// <summary>
        /// Reads a public attribute record with no band activation. Both module records and preset
        /// module records go through this overload.
        /// </summary>
        private static void UnpackAttr(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            UnpackAttr(coreData, data, attrInfoOffset, false, false);
        }

        /// <summary>
        /// A record whose type is an appearance field goes to the node's appearance or to the
        /// static font fields. Any other type is read as a private attribute, which in the per-type
        /// readers is mostly labels and identifiers.
        /// </summary>
        private static void UnpackAttrPv(CModule module, byte[] data, int attrInfoOffset)
        {
            // 先尝试外观，再用属性
            if (!UnpackAppearance(data, attrInfoOffset, module.Node.Appearance))
                UnpackAttr(module.CoreData, data, attrInfoOffset, true, false);
        }

        /// <summary>
        /// Checks the attribute type at +2. Only an InstanceTag record is consumed: its UTF-8 value
        /// becomes the module's tag, and the true result tells the caller to stop.
        /// </summary>
        private static bool UnpackAttrInstanceTag(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            EnumAttrType attrType = (EnumAttrType)(BitConverter.ToInt16(data, attrInfoOffset + 2));
            if (attrType == EnumAttrType.InstanceTag)
            {
                coreData.Module.InstanceTag = GetAttrStringValue(data, attrInfoOffset);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Handles a MaskOn record for every module type and stores its bool value on the core
        /// data. A record of the wrong length stores false.
        /// </summary>
        private static bool UnpackAttrMaskOn(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            EnumAttrType attrType = (EnumAttrType)(BitConverter.ToInt16(data, attrInfoOffset + 2));
            if (attrType == EnumAttrType.MaskOn)
            {
                coreData.MaskOn = GetAttrBoolValue(data, attrInfoOffset);
                return true;
            }
            else
                return false;
        }

        #region UnpackAttr
        /// <summary>
        /// Sends one attribute record to the reader for the module's type. Two record types are
        /// handled first: InstanceTag, only in format 0x01010000 files whose module already has a
        /// view, and MaskOn, for every type. isPrivate selects a reader's label branch instead of
        /// its value branch. activateBand lets the parametric EQ and crossover readers mark the
        /// band or curve being written as the current one.
        /// </summary>
        public static void UnpackAttr(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            if (coreData.Module != null)
            {
                if (coreData.Module.View != null)
                {
                    if (coreData.Module.View.DesignFormatVersion == 0x01010000u)
                    {
                        if (UnpackAttrInstanceTag(coreData, data, attrInfoOffset)) return;
                    }
                }
            }

            if (UnpackAttrMaskOn(coreData, data, attrInfoOffset)) return;

            EnumModuleType moduleType = coreData.Module.ModuleProto.ModuleType;

            // The three DM types are tested in a chain of their own. The chain below starts with a
            // new if and lists none of them, so a DM record passes through it without effect.
            if (moduleType == EnumModuleType.DM_Input_10_Channel)
                UnpackAttrDmInput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_AEC)
                UnpackAttrDmAec(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_Output_6_Channel)
                UnpackAttrDmOutput(coreData, data, attrInfoOffset, isPrivate);

            // Types absent from every branch, and the network-card types listed last, leave the
            // record unread.
            if (moduleType == EnumModuleType.USB_Input)
                UnpackAttrUSBInput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.USB_Output)
                UnpackAttrUSBOutput(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.PassThrough_Audio_In || moduleType == EnumModuleType.PassThrough_Audio_Out ||
                moduleType == EnumModuleType.PassThrough_Logic_In || moduleType == EnumModuleType.PassThrough_Logic_Out)
                UnpackAttrPassThrough(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.Mixer_Auto)
                UnpackAttrAuto(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Auto_GainSharing)
                UnpackAttrAutoGainSharing(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Standard)
                UnpackAttrStandard(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Matrix)
                UnpackAttrMatrix(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Matrix_wDelay)
                UnpackAttrMatrixDelay(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Room_Combiner)
                UnpackAttrRoomCombiner(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.Equalizer_Band_Parametric)
                UnpackAttrBandParametric(coreData, data, attrInfoOffset, isPrivate, activateBand);
            else if (moduleType == EnumModuleType.Equalizer_Octave_1
                || moduleType == EnumModuleType.Equalizer_Octave_2_3
                || moduleType == EnumModuleType.Equalizer_Octave_1_3)
                UnpackAttrOctave(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                UnpackAttrFeedback(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Filter_HighPass_24 || moduleType == EnumModuleType.Filter_LowPass_24)
                UnpackAttrHighLowPass(coreData, data, attrInfoOffset, isPrivate, false);
            else if (moduleType == EnumModuleType.Filter_HighPass_48 || moduleType == EnumModuleType.Filter_LowPass_48)
                UnpackAttrHighLowPass(coreData, data, attrInfoOffset, isPrivate, true);
            else if (moduleType == EnumModuleType.Filter_HighShelf || moduleType == EnumModuleType.Filter_LowShelf)
                UnpackAttrShelf(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Filter_Band_All_Pass)
                UnpackAttrAllPass(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Crossover_2_Way_24
                || moduleType == EnumModuleType.Crossover_2_Way_48
                || moduleType == EnumModuleType.Crossover_3_Way_24
                || moduleType == EnumModuleType.Crossover_3_Way_48
                || moduleType == EnumModuleType.Crossover_4_Way_24
                || moduleType == EnumModuleType.Crossover_4_Way_48
                )
                UnpackAttrCrossover(coreData, data, attrInfoOffset, isPrivate, activateBand);


            else if (moduleType == EnumModuleType.Dynamic_Leveler)
                UnpackAttrLeveler(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_CompLimiter)
                UnpackAttrComplimiter(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_Ducker)
                UnpackAttrDucker(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_Noise_Gate)
                UnpackAttrNoiseGate(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_ANC)
                UnpackAttrAnc(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dynamic_AGC)
                UnpackAttrAgc(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.Module_Router)
                UnpackAttrRouter(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Router_SourceSelection)
                UnpackAttrSource(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Module_Delay)
                UnpackAttrDelay(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.Control_Level
                || moduleType == EnumModuleType.Control_Level_ganged
                || moduleType == EnumModuleType.Control_Level_Inc_Dec
                || moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || moduleType == EnumModuleType.Control_Level_Ramp
                || moduleType == EnumModuleType.Control_Level_Ramp_ganged
                )
                UnpackAttrLevel(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Invert
                || moduleType == EnumModuleType.Control_Invert_ganged
                )
                UnpackAttrInvert(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Mute
                || moduleType == EnumModuleType.Control_Mute_ganged
                )
                UnpackAttrMute(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Preset_Button)
                UnpackAttrPresetBtn(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Logic_NOT
                || moduleType == EnumModuleType.Control_Logic_AND
                || moduleType == EnumModuleType.Control_Logic_NAND
                || moduleType == EnumModuleType.Control_Logic_OR
                || moduleType == EnumModuleType.Control_Logic_NOR
                || moduleType == EnumModuleType.Control_Logic_XOR
                || moduleType == EnumModuleType.Control_Flip_Flop
                || moduleType == EnumModuleType.Control_Logic_State
                )
                UnpackAttrLogicGate(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Logic_Delay)
                UnpackAttrLogicDelay(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Select)
                UnpackAttrGpioSelect(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Volume)
                UnpackAttrGpioVolume(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.GPIO_Logic_Output)
                UnpackAttrGpioLogicOutput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.CP8000)
                UnpackAttrCP8000(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.CPE8000)
                UnpackAttrCPE8000(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.CommandString)
                UnpackAttrCommand(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Sig_Present)
                UnpackAttrSignal(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Peak)
                UnpackAttrPeak(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Meter_RMS)
                UnpackAttrRms(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Meter_Logic)
                UnpackAttrLogicMeter(coreData, data, attrInfoOffset, isPrivate);

            else if (moduleType == EnumModuleType.Generator_Tone)
                UnpackAttrTone(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White)
                UnpackAttrNoise(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.UltraNet_In || moduleType == EnumModuleType.UltraNet_Out
                || moduleType == EnumModuleType.Dante_In || moduleType == EnumModuleType.Dante_Out)
            {
                //不解析
            }
        }

        /// <summary>
        /// Returns true when the record's type is an appearance field and writes it into appearance
        /// or into the static font fields. False leaves the record for UnpackAttrPv's attribute
        /// path. Colours are 32-bit ARGB ints passed to Color.FromArgb, so a record of the wrong
        /// size reads as 0, which is fully transparent black.
        /// </summary>
        private static bool UnpackAppearance(byte[] data, int attrInfoOffset, NodeAppearance appearance)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            if (valType == EnumAttrType.Left)
            {
                appearance.Left = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (valType == EnumAttrType.Top)
            {
                appearance.Top = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (valType == EnumAttrType.Width)
            {
                appearance.Width = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (valType == EnumAttrType.Height)
            {
                appearance.Height = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (valType == EnumAttrType.Top) { appearance.Top = GetAttrFloatValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.Text) { appearance.Text = GetAttrStringValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontName) { FontName = GetAttrStringValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontSize) { FontSize = GetAttrFloatValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontUnit) { FontUnit = (GraphicsUnit)GetAttrByteValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontGdiCharSet) { FontGdiCharSet = GetAttrByteValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontGdiVerticalFont) { FontGdiVerticalFont = GetAttrBoolValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.FontStyle)
            {
                // The FontStyle record is the one that creates the Font. It combines the name,
                // size, unit, charset and vertical flag already held in the static fields with the
                // style byte read here.
                byte val = GetAttrByteValue(data, attrInfoOffset);
                FontStyle = (FontStyle)val;

                appearance.Font = new Font(FontName, FontSize, FontStyle, FontUnit, FontGdiCharSet, FontGdiVerticalFont);
                return true;
            }
            else if (valType == EnumAttrType.BackColor) { appearance.BackColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset)); return true; }
            else if (valType == EnumAttrType.ForeColor) { appearance.ForeColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset)); return true; }
            else if (valType == EnumAttrType.TextColor) { appearance.TextColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset)); return true; }
            else if (valType == EnumAttrType.BorderColor) { appearance.BorderColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset)); return true; }
            else if (valType == EnumAttrType.BorderWidth) { appearance.BorderWidth = GetAttrFloatValue(data, attrInfoOffset); return true; }
            else if (valType == EnumAttrType.TextAlignment) { appearance.InnerTextAlignment = GetAttrIntValue(data, attrInfoOffset); return true; }
            else
                return false;
        }


        /// <summary>
        /// Returns the float at +4 only when the record length equals the float value size plus the
        /// 4-byte header. Any other length gives 0, so a mismatched record sets the field to zero
        /// instead of stopping the load.
        /// </summary>
        private static float GetAttrFloatValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Float + 4)
            {
                return BitConverter.ToSingle(data, attrInfoOffset + 4);
            }
            return 0;
        }

        /// <summary>
        /// Same length check using the int value size. The int32 at +4 is read as stored, and a
        /// mismatch gives 0.
        /// </summary>
        private static int GetAttrIntValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Int + 4)
            {
                return BitConverter.ToInt32(data, attrInfoOffset + 4);
            }
            return 0;
        }

        /// <summary>
        /// Same length check using the bool value size. BitConverter.ToBoolean treats any nonzero
        /// byte as true, so 0x02 reads as true.
        /// </summary>
        private static bool GetAttrBoolValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Bool + 4)
            {
                return BitConverter.ToBoolean(data, attrInfoOffset + 4);
            }
            return false;
        }

        /// <summary>
        /// Accepts a record whose length is the bool value size plus 4 and returns the raw byte at
        /// +4. Callers use it as a signed value, an enum index, a unit code or an ID.
        /// </summary>
        private static byte GetAttrByteValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Bool + 4)
            {
                return data[attrInfoOffset + 4];
            }
            return 0;
        }

        /// <summary>
        /// Same length check as the byte reader. The cast reinterprets the byte, so 0xFF becomes -1
        /// and 0x80 becomes -128.
        /// </summary>
        private static SByte GetAttrSbyteValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Bool + 4)
            {
                return (SByte)(data[attrInfoOffset + 4]);
            }
            return 0;
        }

        /// <summary>
        /// Same length check using the int16 value size. A mismatch gives 0, which callers store as
        /// an ID, a rate or an attribute type.
        /// </summary>
        private static Int16 GetAttrShortValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen == Config.DesignValTypeBytes_Int16 + 4)
            {
                return BitConverter.ToInt16(data, attrInfoOffset + 4);
            }
            return 0;
        }

        /// <summary>
        /// Decodes every byte after the 4-byte header as UTF-8, so a record of length 10 yields the
        /// text of 6 bytes. Lengths of 4 or less give an empty string.
        /// </summary>
        private static string GetAttrStringValue(byte[] data, int attrInfoOffset)
        {
            string val = "";
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen > 4)
            {
                val = Encoding.UTF8.GetString(data, attrInfoOffset + 4, recLen - 4);
            }

            return val;
        }


        /// <summary>
        /// Like the string reader, but it skips 4 more bytes after the header and decodes from +8
        /// for recLen - 8 bytes; a record of length 20 yields the text of 12 bytes.
        /// </summary>
        private static string GetAttrHeaderStringValue(byte[] data, int attrInfoOffset)
        {
            string val = "";
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (recLen > 4)
            {
                val = Encoding.UTF8.GetString(data, attrInfoOffset + 4 + 4, recLen - 4 - 4);
            }

            return val;
        }

        /// <summary>
        /// Copies the record's value bytes, recLen - 4 of them, into a new array. A record of
        /// length 4 gives an empty array.
        /// </summary>
        private static byte[] GetAttrBytesValue(byte[] data, int attrInfoOffset)
        {
            Int16 recLen = BitConverter.ToInt16(data, attrInfoOffset);
            byte[] buff = new byte[recLen - 4];
            Array.Copy(data, attrInfoOffset + 4, buff, 0, recLen - 4);

            return buff;
        }

        /// <summary>
        /// Serves as the pattern for the readers below. The attribute type at +2 is compared
        /// against ranges that start at a base enum value, and the distance into a range is the
        /// channel index: Mute + 3 gives index 3. The value is stored, and for preset core data
        /// that channel's mask is set. This reader uses a fixed bound of 10 channels.
        /// </summary>
        private static void UnpackAttrDmInput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataDmInput dmInput = (DataDmInput)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Input_Gain_dB && valType < EnumAttrType.Input_Gain_dB + 10)
                {
                    int index = valType - EnumAttrType.Input_Gain_dB;
                    // The byte is reinterpreted as signed, so a stored 0xF6 gives a gain of -10.
                    dmInput.Input_Gain_dB[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Input_Gain_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Phantom_Power && valType < EnumAttrType.Phantom_Power + 10)
                {
                    int index = valType - EnumAttrType.Phantom_Power;
                    dmInput.Phantom_Power[index] = GetAttrBoolValue(data, attrInfoOffset);

                    if (dmInput.IsPreset)
                        dmInput.Mask_Phantom_Power[index] = true;
                }
                else if (valType >= EnumAttrType.Mute && valType < EnumAttrType.Mute + 10)
                {
                    int index = valType - EnumAttrType.Mute;
                    dmInput.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Input[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + 10)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    dmInput.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Input_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Inverted && valType < EnumAttrType.Inverted + 10)
                {
                    int index = valType - EnumAttrType.Inverted;
                    dmInput.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Inverted[index] = true;
                }                
            }
            else
            {
                // Private records reach this branch through UnpackAttrPv from the appearance zone.
                // For this type they carry the per-channel identifiers, bounded by the same 10
                // channels.
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + 10)
                {
                    int index = valType - EnumAttrType.Label;
                    dmInput.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);                    
                }                
            }
        }

        /// <summary>
        /// Channel ranges here are bounded by the core data's N rather than a fixed 10, so a record
        /// past N matches no branch and is ignored. Full-scale values are stored as signed bytes.
        /// </summary>
        private static void UnpackAttrDmOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataDmOutput dmInput = (DataDmOutput)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Output && valType < EnumAttrType.Output + dmInput.N)
                {
                    int index = valType - EnumAttrType.Output;
                    dmInput.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Output[index] = true;
                }
                else if (valType >= EnumAttrType.Output_Level_dB && valType < EnumAttrType.Output_Level_dB + dmInput.N)
                {
                    int index = valType - EnumAttrType.Output_Level_dB;
                    dmInput.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Output_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Inverted && valType < EnumAttrType.Inverted + dmInput.N)
                {
                    int index = valType - EnumAttrType.Inverted;
                    dmInput.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Inverted[index] = true;
                }
                else if (valType >= EnumAttrType.FullScale_dBu && valType < EnumAttrType.FullScale_dBu + dmInput.N)
                {
                    int index = valType - EnumAttrType.FullScale_dBu;
                    dmInput.Full_Scale_dBu[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dmInput.IsPreset)
                        dmInput.Mask_Full_Scale_dBu[index] = true;
                }                
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dmInput.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dmInput.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);                    
                }
            }
        }

        /// <summary>
        /// Reads eight fixed channels. AEC numbers and the DM8000-input flags are stored without a
        /// preset mask, so a preset copy never marks them even when its record holds them.
        /// </summary>
        private static void UnpackAttrDmAec(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataDmAec dmAec = (DataDmAec)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.AEC_Enabled && valType < EnumAttrType.AEC_Enabled + 8)
                {
                    int index = valType - EnumAttrType.AEC_Enabled;
                    // The enable value is a signed byte rather than a bool, so values other than 0
                    // and 1 survive unchanged.
                    sbyte temp_Aec_Enabled = GetAttrSbyteValue(data, attrInfoOffset);
                    dmAec.Aec_Enabled[index] = temp_Aec_Enabled;
                    if (dmAec.IsPreset)
                        dmAec.Mask_Aec_Enabled[index] = true;
                }
                else if (valType >= EnumAttrType.Noise_Reduction && valType < EnumAttrType.Noise_Reduction + 8)
                {
                    int index = valType - EnumAttrType.Noise_Reduction;
                    dmAec.Noise_Reduction[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dmAec.IsPreset)
                        dmAec.Mask_Noise_Reduction[index] = true;
                }
                else if (valType >= EnumAttrType.Non_linear_processing && valType < EnumAttrType.Non_linear_processing + 8)
                {
                    int index = valType - EnumAttrType.Non_linear_processing;
                    dmAec.Nonlinear_Processing[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dmAec.IsPreset)
                        dmAec.Mask_Nonlinear_Processing[index] = true;
                }
                else if (valType >= EnumAttrType.Min_Threshold_1 && valType < EnumAttrType.Min_Threshold_1 + 8)
                {
                    int index = valType - EnumAttrType.Min_Threshold_1;
                    dmAec.MinThreshold[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dmAec.IsPreset)
                        dmAec.Mask_MinThreshold[index] = true;
                }

                else if (valType >= EnumAttrType.AEC_Number && valType < EnumAttrType.AEC_Number + 8)
                {
                    int index = valType - EnumAttrType.AEC_Number;
                    dmAec.AecNumbers[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.AEC_IsDM8000Input && valType < EnumAttrType.AEC_IsDM8000Input + 8)
                {
                    int index = valType - EnumAttrType.AEC_IsDM8000Input;
                    dmAec.IsFromDM8000Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + 8)
                {
                    int index = valType - EnumAttrType.Label;
                    dmAec.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Ten fixed channels with the mute, level and inversion ranges of the DM input reader;
        /// there are no gain or phantom-power ranges.
        /// </summary>
        private static void UnpackAttrUSBInput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            var userInput = (DataUSBInput)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Mute && valType < EnumAttrType.Mute + 10)
                {
                    int index = valType - EnumAttrType.Mute;
                    userInput.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (userInput.IsPreset)
                        userInput.Mask_Input[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + 10)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    userInput.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (userInput.IsPreset)
                        userInput.Mask_Input_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Inverted && valType < EnumAttrType.Inverted + 10)
                {
                    int index = valType - EnumAttrType.Inverted;
                    userInput.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (userInput.IsPreset)
                        userInput.Mask_Inverted[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + 10)
                {
                    int index = valType - EnumAttrType.Label;
                    userInput.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Output ranges are bounded by the core data's N, as in the DM output reader, and records
        /// past N are ignored.
        /// </summary>
        private static void UnpackAttrUSBOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            var userOutput = (DataUSBOutput)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Output && valType < EnumAttrType.Output + userOutput.N)
                {
                    int index = valType - EnumAttrType.Output;
                    userOutput.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (userOutput.IsPreset)
                        userOutput.Mask_Output[index] = true;
                }
                else if (valType >= EnumAttrType.Output_Level_dB && valType < EnumAttrType.Output_Level_dB + userOutput.N)
                {
                    int index = valType - EnumAttrType.Output_Level_dB;
                    userOutput.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (userOutput.IsPreset)
                        userOutput.Mask_Output_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Inverted && valType < EnumAttrType.Inverted + userOutput.N)
                {
                    int index = valType - EnumAttrType.Inverted;
                    userOutput.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (userOutput.IsPreset)
                        userOutput.Mask_Inverted[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + userOutput.N)
                {
                    int index = valType - EnumAttrType.Label;
                    userOutput.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// The only public record is Number, read as an int32 into PassThroughID. Labels are
        /// bounded by N.
        /// </summary>
        private static void UnpackAttrPassThrough(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataPassThrough passThrough = (DataPassThrough)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Number)
                {
                    passThrough.PassThroughID = GetAttrIntValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + passThrough.N)
                {
                    int index = valType - EnumAttrType.Label;
                    passThrough.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }

            }
        }

        /// <summary>
        /// Per-channel ranges are bounded by N, while label ranges use a fixed 32. Mic logic, OML,
        /// follow, maximum open mics, direct output, manual, NOM gain, attenuation, hold time,
        /// logic output and inversion are stored without a preset mask. Enum-valued settings map
        /// the stored byte through CRepositoryLib's enum table for that setting.
        /// </summary>
        private static void UnpackAttrAuto(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataAuto dataAuto = (DataAuto)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Input && valType < EnumAttrType.Input + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Input;
                    dataAuto.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Input[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    dataAuto.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Input_Level_dB[index] = true;
                }
                else if (valType == EnumAttrType.Mix_Output)
                {
                    // Single-valued settings use mask slot 0, which is why the mask arrays are
                    // indexed with a constant here.
                    dataAuto.Mix_Output = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Mix_Output[0] = true;
                }
                else if (valType == EnumAttrType.Mix_Level)
                {
                    dataAuto.Mix_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Mix_Level[0] = true;
                }
                else if (valType == EnumAttrType.Mic_Logic)
                {
                    dataAuto.Mic_Logic = CRepositoryLib.Instance.EnumItem(DT._enum_Mic_Logic, GetAttrByteValue(data, attrInfoOffset));
                }
                else if (valType == EnumAttrType.OML_Enabled)
                {
                    dataAuto.OML_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.Logic_Outs_Follow)
                {
                    dataAuto.Logic_Outs_Follow = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.OML_Max_Open_Mics)
                {
                    dataAuto.OML_Max_Open_Mics = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Channel_1_Level_State && valType < EnumAttrType.Channel_1_Level_State + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Level_State;
                    dataAuto.Level_State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Level_State[index] = true;
                }
                else if (valType >= EnumAttrType.Channel_1_Direct_Output && valType < EnumAttrType.Channel_1_Direct_Output + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Direct_Output;
                    dataAuto.Direct_Output[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Direct_Output, GetAttrByteValue(data, attrInfoOffset));
                }
                else if (valType >= EnumAttrType.Channel_1_Manual && valType < EnumAttrType.Channel_1_Manual + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Manual;
                    dataAuto.Manual[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Channel_1_NOM_Gain_Enable && valType < EnumAttrType.Channel_1_NOM_Gain_Enable + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_NOM_Gain_Enable;
                    dataAuto.NOM_Gain_Enable[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Channel_1_Off_Attenuation_dB && valType < EnumAttrType.Channel_1_Off_Attenuation_dB + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Off_Attenuation_dB;
                    dataAuto.Off_Attenuation_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Channel_1_Gate_Hold_Time_ms && valType < EnumAttrType.Channel_1_Gate_Hold_Time_ms + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Gate_Hold_Time_ms;
                    dataAuto.Gate_Hold_Time[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Logic_1 && valType < EnumAttrType.Logic_1 + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Logic_1;
                    dataAuto.Logic_Output[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Logic, GetAttrByteValue(data, attrInfoOffset));
                }
                else if (valType >= EnumAttrType.Invert_Logic_Out && valType < EnumAttrType.Invert_Logic_Out + dataAuto.N)
                {
                    int index = valType - EnumAttrType.Invert_Logic_Out;
                    dataAuto.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                }            
            }
            else
            {
                // The three identifier ranges each span a fixed 32 entries, whatever N is.
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32
                    )
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataAuto.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Ctrl_Out_Identifier && valType < EnumAttrType.Ctrl_Out_Identifier + 32
                    )
                {
                    int index = valType - EnumAttrType.Ctrl_Out_Identifier;
                    dataAuto.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32
                    )
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    dataAuto.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.Mix_Identifier)
                {
                    dataAuto.Mix_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }                
            }
        }

        /// <summary>
        /// Per-channel ranges are bounded by N. Only input mutes, states, mix mute and mix level
        /// set preset masks; limits, direct outputs, response time and isolation do not.
        /// </summary>
        private static void UnpackAttrAutoGainSharing(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataAutoGainSharing dataAuto = (DataAutoGainSharing)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.GSAutoM_Input_Muted && valType < EnumAttrType.GSAutoM_Input_Muted + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_Input_Muted;
                    dataAuto.InputMuted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_InputMuted[index] = true;
                }
                else if (valType >= EnumAttrType.GSAutoM_State && valType < EnumAttrType.GSAutoM_State + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_State;
                    dataAuto.State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_State[index] = true;
                }
                else if (valType == EnumAttrType.GSAutoM_Mix_Muted)
                {
                    dataAuto.Mix_Muted = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Mix_Muted[0] = true;
                }
                else if (valType == EnumAttrType.GSAutoM_Mix_Level)
                {
                    dataAuto.Mix_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAuto.IsPreset)
                        dataAuto.Mask_Mix_Level[0] = true;
                }
                else if (valType == EnumAttrType.GSAutoM_Mix_LevelMax)
                {
                    dataAuto.Mix_LevelMax = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.GSAutoM_Mix_LevelMin)
                {
                    dataAuto.Mix_LevelMin = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.GSAutoM_DirectOutput_Muted && valType < EnumAttrType.GSAutoM_DirectOutput_Muted + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_DirectOutput_Muted;
                    dataAuto.DirectOutput_Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.GSAutoM_DirectOutput_Level && valType < EnumAttrType.GSAutoM_DirectOutput_Level + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_DirectOutput_Level;
                    dataAuto.DirectOutput_Level[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.GSAutoM_DirectOutput_LevelMax && valType < EnumAttrType.GSAutoM_DirectOutput_LevelMax + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_DirectOutput_LevelMax;
                    dataAuto.DirectOutput_LevelMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.GSAutoM_DirectOutput_LevelMin && valType < EnumAttrType.GSAutoM_DirectOutput_LevelMin + dataAuto.N)
                {
                    int index = valType - EnumAttrType.GSAutoM_DirectOutput_LevelMin;
                    dataAuto.DirectOutput_LevelMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.GSAutoM_Gain_Resp_Time)
                {
                    // Response time is a single byte, stored as read.
                    dataAuto.Gain_Resp_Time = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.GSAutoM_Mic_Isolation)
                {
                    dataAuto.Mic_Isolation = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataAuto.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    // Output identifier records are stored into DirectOutput_Identifier.
                    dataAuto.DirectOutput_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.Mix_Identifier)
                {
                    dataAuto.Mix_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Inputs are bounded by N and outputs by M, and the two ranges are checked in that order.
        /// </summary>
        private static void UnpackAttrStandard(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataStandard dataStandard = (DataStandard)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Input && valType < EnumAttrType.Input + dataStandard.N)
                {
                    int index = valType - EnumAttrType.Input;
                    dataStandard.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataStandard.IsPreset)
                        dataStandard.Mask_Input_I[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + dataStandard.N)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    dataStandard.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataStandard.IsPreset)
                        dataStandard.Mask_Input_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Output && valType < EnumAttrType.Output + dataStandard.M)
                {
                    int index = valType - EnumAttrType.Output;
                    dataStandard.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataStandard.IsPreset)
                        dataStandard.Mask_Output_I[index] = true;
                }
                else if (valType >= EnumAttrType.Output_1_Level_dB && valType < EnumAttrType.Output_1_Level_dB + dataStandard.M)
                {
                    int index = valType - EnumAttrType.Output_1_Level_dB;
                    dataStandard.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataStandard.IsPreset)
                        dataStandard.Mask_Output_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Channel_1_Level_State && valType < EnumAttrType.Channel_1_Level_State + dataStandard.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Level_State;
                    
                    // One int32 per input holds one bit per output, bit i for output i. Flags 5
                    // with M = 3 turn on outputs 0 and 2 and leave output 1 off. Bits at or above
                    // M are ignored, and no preset mask is set for these states.
                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataStandard.M; i++)
                    {
                        dataStandard.Level_State[index, i] = (((flags >> i) & 0x1) != 0);
                    }
                }
            }
            else
            {
                // Input and output identifiers are tested with two separate ifs, each over a fixed
                // span of 32.
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataStandard.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }

                if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    dataStandard.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Matrix reader: inputs are bounded by N and outputs by M, with one int32 of output bits
        /// per input and a grid of crosspoint gains.
        /// </summary>
        private static void UnpackAttrMatrix(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataMatrix dataMatrix = (DataMatrix)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Input && valType < EnumAttrType.Input + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Input;
                    dataMatrix.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Input_I[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    dataMatrix.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Input_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Output && valType < EnumAttrType.Output + dataMatrix.M)
                {
                    int index = valType - EnumAttrType.Output;
                    dataMatrix.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Output_I[index] = true;
                }
                else if (valType >= EnumAttrType.Output_1_Level_dB && valType < EnumAttrType.Output_1_Level_dB + dataMatrix.M)
                {
                    int index = valType - EnumAttrType.Output_1_Level_dB;
                    dataMatrix.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Output_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Channel_1_Level_State && valType < EnumAttrType.Channel_1_Level_State + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Level_State;

                    // Same bit layout as the standard mixer: flags 0x0A with M = 4 turn on outputs
                    // 1 and 3.
                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataMatrix.M; i++)
                    {
                        dataMatrix.Level_State[index, i] = (((flags >> i) & 0x1) != 0);
                    }
                }
                else if (valType >= EnumAttrType.Channel_1_Level_dB && valType < EnumAttrType.Channel_1_Level_State)
                {
                    // Crosspoint gains fill the enum values from Channel_1_Level_dB up to
                    // Channel_1_Level_State in rows of 24. Index 50 gives input 2, output 2, since
                    // 50 / 24 = 2 and 50 % 24 = 2. The row width is 24 whatever M is.
                    int index = valType - EnumAttrType.Channel_1_Level_dB;
                    int iI = (int)(index / 24);
                    int iO = (int)(index % 24);

                    dataMatrix.Level_dB[iI, iO] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Level_dB[iI][iO] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataMatrix.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    dataMatrix.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// The matrix reader plus a delay layer laid out the same way: one int32 of delay on/off
        /// bits per input, and a 24-wide delay grid between Channel_1_Delay and
        /// Channel_1_Delay_State.
        /// </summary>
        private static void UnpackAttrMatrixDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataMatrix dataMatrix = (DataMatrix)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Input && valType < EnumAttrType.Input + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Input;
                    dataMatrix.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Input_I[index] = true;
                }
                else if (valType >= EnumAttrType.Input_Level_dB && valType < EnumAttrType.Input_Level_dB + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Input_Level_dB;
                    dataMatrix.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Input_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Output && valType < EnumAttrType.Output + dataMatrix.M)
                {
                    int index = valType - EnumAttrType.Output;
                    dataMatrix.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Output_I[index] = true;
                }
                else if (valType >= EnumAttrType.Output_1_Level_dB && valType < EnumAttrType.Output_1_Level_dB + dataMatrix.M)
                {
                    int index = valType - EnumAttrType.Output_1_Level_dB;
                    dataMatrix.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Output_I_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Channel_1_Level_State && valType < EnumAttrType.Channel_1_Level_State + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Level_State;

                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataMatrix.M; i++)
                    {
                        dataMatrix.Level_State[index, i] = (((flags >> i) & 0x1) != 0);
                    }
                }
                else if (valType >= EnumAttrType.Channel_1_Level_dB && valType < EnumAttrType.Channel_1_Level_State)
                {
                    int index = valType - EnumAttrType.Channel_1_Level_dB;
                    int iI = (int)(index / 24);
                    int iO = (int)(index % 24);

                    dataMatrix.Level_dB[iI, iO] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Level_dB[iI][iO] = true;
                }
                else if (valType >= EnumAttrType.Channel_1_Delay_State && valType < EnumAttrType.Channel_1_Delay_State + dataMatrix.N)
                {
                    int index = valType - EnumAttrType.Channel_1_Delay_State;

                    // Bit i of the int32 is the delay state for output i; bits at or above M are
                    // ignored and no preset mask is set.
                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataMatrix.M; i++)
                    {
                        dataMatrix.Delay_State[index, i] = (((flags >> i) & 0x1) != 0);
                    }
                }
                else if (valType >= EnumAttrType.Channel_1_Delay && valType < EnumAttrType.Channel_1_Delay_State)
                {
                    // Delay grid index 30 gives input 1, output 6, since 30 / 24 = 1 and 30 % 24 =
                    // 6.
                    int index = valType - EnumAttrType.Channel_1_Delay;
                    int iI = (int)(index / 24);
                    int iO = (int)(index % 24);

                    dataMatrix.Delay[iI, iO] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataMatrix.IsPreset)
                        dataMatrix.Mask_Delay[iI][iO] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataMatrix.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    dataMatrix.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Reads the room combiner's settings. Per-room arrays use a fixed bound of 32, wall room
        /// IDs 64 and source identifiers 4. No preset masks are set anywhere in this reader.
        /// </summary>
        private static void UnpackAttrRoomCombiner(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataRoomCombiner dataRC = (DataRoomCombiner)coreData;

            int index;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.RC_WallLogic)
                {
                    dataRC.WallLogic = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_SourceLogic)
                {
                    dataRC.SourceLogic = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.LMH_Enabled)
                {
                    dataRC.LMH_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.OML_Enabled)
                {
                    dataRC.OML_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.OML_Max_Open_Mics)
                {
                    dataRC.OML_Max_Open_Mics = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_RoomCount)
                {
                    dataRC.RoomCount = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_WallCount)
                {
                    dataRC.WallCount = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_RoomGroup && valType < EnumAttrType.RC_RoomGroup + 32)
                {
                    index = valType - EnumAttrType.RC_RoomGroup;
                    dataRC.RoomGroup[index] = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_GroupUsed)
                {
                    dataRC.GroupUsed = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_WallRoomIDs && valType < EnumAttrType.RC_WallRoomIDs + 64)
                {
                    index = valType - EnumAttrType.RC_WallRoomIDs;
                    dataRC.WallRoomIDs[index] = GetAttrShortValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_WallState)
                {
                    dataRC.WallState1 = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_MuteIn - 1)
                {
                    // The enum value just before RC_MuteIn carries the second wall-state word.
                    dataRC.WallState2 = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_MuteIn && valType < EnumAttrType.RC_MuteIn + 32)
                {
                    index = valType - EnumAttrType.RC_MuteIn;
                    dataRC.MuteIn[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelIn && valType < EnumAttrType.RC_LevelIn + 32)
                {
                    index = valType - EnumAttrType.RC_LevelIn;
                    dataRC.LevelIn[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelInMin && valType < EnumAttrType.RC_LevelInMin + 32)
                {
                    index = valType - EnumAttrType.RC_LevelInMin;
                    dataRC.LevelInMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelInMax && valType < EnumAttrType.RC_LevelInMax + 32)
                {
                    index = valType - EnumAttrType.RC_LevelInMax;
                    dataRC.LevelInMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_MuteOut)
                {
                    // One bit per room, bit i for room i, counted up to the current RoomCount.
                    // RoomCount must already hold this file's value, so its record has to come
                    // before this one. Flags 6 with 3 rooms leave room 0 unmuted and mute rooms 1
                    // and 2.
                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataRC.RoomCount; i++)
                    {
                        dataRC.MuteOut[i] = ((flags >> i) % 2) > 0;
                    }
                }
                else if (valType >= EnumAttrType.RC_LevelOut && valType < EnumAttrType.RC_LevelOut + 32)
                {
                    index = valType - EnumAttrType.RC_LevelOut;
                    dataRC.LevelOut[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelOutMin && valType < EnumAttrType.RC_LevelOutMin + 32)
                {
                    index = valType - EnumAttrType.RC_LevelOutMin;
                    dataRC.LevelOutMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelOutMax && valType < EnumAttrType.RC_LevelOutMax + 32)
                {
                    index = valType - EnumAttrType.RC_LevelOutMax;
                    dataRC.LevelOutMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_Source && valType < EnumAttrType.RC_Source + 32)
                {
                    index = valType - EnumAttrType.RC_Source;
                    dataRC.Source[index] = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.RC_MuteSource)
                {
                    // Same bit layout for the source mutes, again limited by the RoomCount already
                    // read.
                    int flags = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataRC.RoomCount; i++)
                    {
                        dataRC.MuteSource[i] = ((flags >> i) % 2) > 0;
                    }
                }
                else if (valType >= EnumAttrType.RC_LevelSource && valType < EnumAttrType.RC_LevelSource + 32)
                {
                    index = valType - EnumAttrType.RC_LevelSource;
                    dataRC.LevelSource[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelSourceMin && valType < EnumAttrType.RC_LevelSourceMin + 32)
                {
                    index = valType - EnumAttrType.RC_LevelSourceMin;
                    dataRC.LevelSourceMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_LevelSourceMax && valType < EnumAttrType.RC_LevelSourceMax + 32)
                {
                    index = valType - EnumAttrType.RC_LevelSourceMax;
                    dataRC.LevelSourceMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType == EnumAttrType.RC_CellData)
                {
                    // The first 256 bytes are copied as room IDs for a 16 × 16 grid. Then each of
                    // the 256 cells has four 2-byte wall entries: a wall ID, then a byte whose low
                    // nibble, when nonzero, means active and whose high nibble is the wall type.
                    // Cell 1, wall 2 is at 256 + 8 + 4 = 268, and a flag byte of 0x31 gives
                    // active, type 3. The array must hold at least 2304 bytes.
                    byte[] cellData = GetAttrBytesValue(data, attrInfoOffset);
                    Array.Copy(cellData, dataRC.CellRoomID, 16 * 16);
                    for (int y = 0; y < 256; y++)
                    {
                        for (int i = 0; i < 4; i++)
                        {
                            int offset = 256 + y * 8 + i * 2;
                            dataRC.CellWallID[y, i] = cellData[offset];
                            dataRC.CellWallIsActive[y, i] = (cellData[offset + 1] & 0x0F) > 0;
                            dataRC.CellWallType[y, i] = (byte)(cellData[offset + 1] >> 4);
                        }
                    }
                }
                else if (valType >= EnumAttrType.RC_RoomName && valType < EnumAttrType.RC_RoomName + 32)
                {
                    index = valType - EnumAttrType.RC_RoomName;
                    dataRC.RoomName[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    index = valType - EnumAttrType.Input_Identifier;
                    dataRC.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    index = valType - EnumAttrType.Output_Identifier;
                    dataRC.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.RC_Source_Identifier && valType < EnumAttrType.RC_Source_Identifier + 4)
                {
                    index = valType - EnumAttrType.RC_Source_Identifier;
                    dataRC.Source_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Per-band ranges are bounded by N. With activateBand set, each gain record also makes its
        /// band the current BandIndex, so after a list of gain records the last one read is
        /// current.
        /// </summary>
        private static void UnpackAttrBandParametric(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataEq dataEq = (DataEq)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Center_Frequence_HZ && valType < EnumAttrType.Center_Frequence_HZ + dataEq.N)
                {
                    int index = valType - EnumAttrType.Center_Frequence_HZ;
                    dataEq.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataEq.IsPreset)
                        dataEq.Mask_Center_Frequence_HZ[index] = true;
                }
                else if (valType >= EnumAttrType.Bandwidth_octaves && valType < EnumAttrType.Bandwidth_octaves + dataEq.N)
                {
                    int index = valType - EnumAttrType.Bandwidth_octaves;
                    dataEq.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataEq.IsPreset)
                        dataEq.Mask_Bandwidth_octaves[index] = true;
                }
                else if (valType >= EnumAttrType.Filter_Gain_dB && valType < EnumAttrType.Filter_Gain_dB + dataEq.N)
                {
                    int index = valType - EnumAttrType.Filter_Gain_dB;
                    dataEq.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);

                    if (dataEq.IsPreset)
                        dataEq.Mask_Filter_Gain_dB[index] = true;

                    if (activateBand)
                        dataEq.BandIndex = index;
                }
                else if (valType >= EnumAttrType.Bypass_Band && valType < EnumAttrType.Bypass_Band + dataEq.N)
                {
                    int index = valType - EnumAttrType.Bypass_Band;
                    dataEq.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataEq.IsPreset)
                        dataEq.Mask_Bypass_Band[index] = true;
                }
                else if (valType == EnumAttrType.Bypass_All)
                {
                    dataEq.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataEq.IsPreset)
                        dataEq.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataEq.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Centre frequencies are stored without a preset mask, unlike gains and bypass flags, so
        /// presets mark only gain and bypass for this type.
        /// </summary>
        private static void UnpackAttrOctave(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataOctave dataDb = (DataOctave)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Center_Frequence_HZ && valType < EnumAttrType.Center_Frequence_HZ + dataDb.N)
                {
                    int index = valType - EnumAttrType.Center_Frequence_HZ;
                    dataDb.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Filter_Gain_dB && valType < EnumAttrType.Filter_Gain_dB + dataDb.N)
                {
                    int index = valType - EnumAttrType.Filter_Gain_dB;
                    dataDb.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Filter_Gain_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Bypass_Band && valType < EnumAttrType.Bypass_Band + dataDb.N)
                {
                    int index = valType - EnumAttrType.Bypass_Band;
                    dataDb.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Bypass_Band[index] = true;
                }
                else if (valType == EnumAttrType.Bypass_All)
                {
                    dataDb.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataDb.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Per-band centre, gain, bandwidth and the two per-band flags are bounded by N; the
        /// all-band flags, depth and width are single values that use mask slot 0.
        /// </summary>
        private static void UnpackAttrFeedback(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataFeedback dataFb = (DataFeedback)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Center_Frequence_HZ && valType < EnumAttrType.Center_Frequence_HZ + dataFb.N)
                {
                    int index = valType - EnumAttrType.Center_Frequence_HZ;
                    dataFb.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Center_Frequence_HZ[index] = true;
                }
                else if (valType >= EnumAttrType.Filter_Gain_dB && valType < EnumAttrType.Filter_Gain_dB + dataFb.N)
                {
                    int index = valType - EnumAttrType.Filter_Gain_dB;
                    dataFb.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Filter_Gain_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Bandwidth_octaves && valType < EnumAttrType.Bandwidth_octaves + dataFb.N)
                {
                    int index = valType - EnumAttrType.Bandwidth_octaves;
                    dataFb.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Bandwidth_octaves[index] = true;
                }
                else if (valType >= EnumAttrType.Fix_Band && valType < EnumAttrType.Fix_Band + dataFb.N)
                {
                    int index = valType - EnumAttrType.Fix_Band;
                    dataFb.Fix_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Fix_Band[index] = true;
                }
                else if (valType >= EnumAttrType.Bypass_Band && valType < EnumAttrType.Bypass_Band + dataFb.N)
                {
                    int index = valType - EnumAttrType.Bypass_Band;
                    dataFb.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Bypass_Band[index] = true;
                }
                else if (valType == EnumAttrType.Fix_All_Bands)
                {
                    dataFb.Fix_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Fix_All[0] = true;
                }
                else if (valType == EnumAttrType.Bypass_All)
                {
                    dataFb.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Bypass_All[0] = true;
                }
                else if (valType == EnumAttrType.Max_Depth_dB)
                {
                    dataFb.Max_Depth_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Max_Depth_dB[0] = true;
                }
                else if (valType == EnumAttrType.Width_1)
                {
                    dataFb.Width = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataFb.IsPreset)
                        dataFb.Mask_Width[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataFb.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// A single-valued filter: cutoff, slope and bypass. The slope byte is mapped through the
        /// Filter_Type_Slope2 enum table, which the crossover reader uses as well.
        /// </summary>
        private static void UnpackAttrHighLowPass(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool is48)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataHighLowPass dataErb = (DataHighLowPass)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Cutoff_Frequency)
                {
                    dataErb.Cutoff_Frequency = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataErb.IsPreset)
                        dataErb.Mask_Cutoff_Frequency[0] = true;
                }
                else if (valType == EnumAttrType.Filter_Type_Slope)
                {
                    DT dd = DT._enum_Filter_Type_Slope2;
                    dataErb.Filter_Type_Slope = CRepositoryLib.Instance.EnumItem(dd, GetAttrByteValue(data, attrInfoOffset));
                    if (dataErb.IsPreset)
                        dataErb.Mask_Filter_Type_Slope[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataErb.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataErb.IsPreset)
                        dataErb.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataErb.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// The gain record uses the Filter_Gain_dB type and is stored as the shelf's Gain.
        /// </summary>
        private static void UnpackAttrShelf(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataShelf dataShelf = (DataShelf)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Cutoff_Frequency)
                {
                    dataShelf.Cutoff_Frequency = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataShelf.IsPreset)
                        dataShelf.Mask_Cutoff_Frequency[0] = true;
                }
                else if (valType == EnumAttrType.Filter_Gain_dB)
                {
                    dataShelf.Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataShelf.IsPreset)
                        dataShelf.Mask_Gain[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataShelf.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataShelf.IsPreset)
                        dataShelf.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataShelf.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Per-band centre, bandwidth and bypass are bounded by N, and Bypass_All uses mask slot 0.
        /// </summary>
        private static void UnpackAttrAllPass(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataAllPass dataDb = (DataAllPass)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Center_Frequence_HZ && valType < EnumAttrType.Center_Frequence_HZ + dataDb.N)
                {
                    int index = valType - EnumAttrType.Center_Frequence_HZ;
                    dataDb.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Center_Frequence_HZ[index] = true;
                }
                else if (valType >= EnumAttrType.Bandwidth_octaves && valType < EnumAttrType.Bandwidth_octaves + dataDb.N)
                {
                    int index = valType - EnumAttrType.Bandwidth_octaves;
                    dataDb.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Bandwidth_octaves[index] = true;
                }
                else if (valType >= EnumAttrType.Bypass_Band && valType < EnumAttrType.Bypass_Band + dataDb.N)
                {
                    int index = valType - EnumAttrType.Bypass_Band;
                    dataDb.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Bypass_Band[index] = true;
                }
                else if (valType == EnumAttrType.Bypass_All)
                {
                    dataDb.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDb.IsPreset)
                        dataDb.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataDb.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Uses fixed bounds: 4 outputs, and 6 cutoff and slope entries. Output on/off records fill
        /// the four enum values just below Output_Level_dB, so Output_Level_dB - 1 is output 3.
        /// With activateBand set, a level record also sets CurveIndex.
        /// </summary>
        private static void UnpackAttrCrossover(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataCrossover dataXover = (DataCrossover)coreData;

            int index;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Input)
                {
                    dataXover.Input = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Input[0] = true;
                }
                else if (valType == EnumAttrType.Input_Level_dB)
                {
                    dataXover.Input_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Input_Level_dB[0] = true;
                }
                else if (valType >= EnumAttrType.Output_Level_dB - 4 && valType < EnumAttrType.Output_Level_dB)
                {
                    // Output_Level_dB - 4 maps to index 0 and Output_Level_dB - 1 to index 3.
                    index = valType - (EnumAttrType.Output_Level_dB - 4);
                    dataXover.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Output[index] = true;
                }
                else if (valType >= EnumAttrType.Output_Level_dB && valType < EnumAttrType.Output_Level_dB + 4)
                {
                    index = valType - EnumAttrType.Output_Level_dB;
                    dataXover.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);

                    if (dataXover.IsPreset)
                        dataXover.Mask_Output_Level_dB[index] = true;

                    if (activateBand)
                        dataXover.CurveIndex = index;
                }
                else if (valType >= EnumAttrType.Crossover_Output_Polarity && valType < EnumAttrType.Crossover_Output_Polarity + 4)
                {
                    index = valType - EnumAttrType.Crossover_Output_Polarity;
                    dataXover.Output_Polarity[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Output_Polarity[index] = true;
                }
                else if (valType >= EnumAttrType.Cutoff_Frequency && valType < EnumAttrType.Cutoff_Frequency + 6)
                {
                    index = valType - EnumAttrType.Cutoff_Frequency;
                    dataXover.Cutoff_Frequency[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Cutoff_Frequency[index] = true;
                }
                else if (valType >= EnumAttrType.Filter_Type_Slope && valType < EnumAttrType.Filter_Type_Slope + 6)
                {
                    index = valType - EnumAttrType.Filter_Type_Slope;
                    dataXover.Filter_Type_Slope[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Filter_Type_Slope2, GetAttrByteValue(data, attrInfoOffset));
                    if (dataXover.IsPreset)
                        dataXover.Mask_Filter_Type_Slope[index] = true;
                }
                else if (valType == EnumAttrType.Synchronize_crossovers)
                {
                    dataXover.Synchronize_crossovers = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataXover.IsPreset)
                        dataXover.Mask_Synchronize_crossovers[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Input_Identifier)
                    dataXover.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 4)
                {
                    index = valType - EnumAttrType.Output_Identifier;
                    dataXover.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Three public values (response time, threshold, bypass), each with mask slot 0; the
        /// private records give the meter label and the channel identifier.
        /// </summary>
        private static void UnpackAttrLeveler(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataLeveler dataLdr = (DataLeveler)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Response_Time_ms)
                {
                    dataLdr.Response_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLdr.IsPreset)
                        dataLdr.Mask_Response_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Threshold_dB)
                {
                    dataLdr.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLdr.IsPreset)
                        dataLdr.Mask_Threshold_dB[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataLdr.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataLdr.IsPreset)
                        dataLdr.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Meter_Label)
                    dataLdr.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Channel_Identifier)
                    dataLdr.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Five public values (attack, release, ratio, threshold, bypass), each with mask slot 0.
        /// The private records give the meter label and the channel identifier.
        /// </summary>
        private static void UnpackAttrComplimiter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataComplimiter dataLim = (DataComplimiter)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Attack_Time_ms)
                {
                    dataLim.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLim.IsPreset)
                        dataLim.Mask_Attack_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Release_Time_ms)
                {
                    dataLim.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLim.IsPreset)
                        dataLim.Mask_Release_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Compression_Ratio)
                {
                    dataLim.Compression_Ratio = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLim.IsPreset)
                        dataLim.Mask_Compression_Ratio[0] = true;
                }
                else if (valType == EnumAttrType.Threshold_dB)
                {
                    dataLim.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLim.IsPreset)
                        dataLim.Mask_Threshold_dB[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataLim.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataLim.IsPreset)
                        dataLim.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Meter_Label)
                    dataLim.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Channel_Identifier)
                    dataLim.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Every public setting is single-valued with mask slot 0. The private branch sets the five
        /// identifiers: input, sense, control in, control out and output.
        /// </summary>
        private static void UnpackAttrDucker(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataDucker dataDck = (DataDucker)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Input)
                {
                    dataDck.Input = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Input[0] = true;
                }
                else if (valType == EnumAttrType.Input_Level_dB)
                {
                    dataDck.Input_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Input_Level_dB[0] = true;
                }
                else if (valType == EnumAttrType.Sense_Level)
                {
                    dataDck.Sense_Level = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Sense_Level[0] = true;
                }
                else if (valType == EnumAttrType.Sense_Level_dB)
                {
                    dataDck.Sense_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Sense_Level_dB[0] = true;
                }
                else if (valType == EnumAttrType.Threshold_dB)
                {
                    dataDck.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Threshold_dB[0] = true;
                }
                else if (valType == EnumAttrType.Ducking_Level_dB)
                {
                    dataDck.Ducking_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Ducking_Level_dB[0] = true;
                }
                else if (valType == EnumAttrType.Attack_Time_ms)
                {
                    dataDck.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Attack_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Release_Time_ms)
                {
                    dataDck.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Release_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Enable_Logic_In)
                {
                    dataDck.Enable_Logic_In = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Enable_Logic_In[0] = true;
                }
                else if (valType == EnumAttrType.Invert_Logic_In)
                {
                    dataDck.Invert_Logic_In = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Invert_Logic_In[0] = true;
                }
                else if (valType == EnumAttrType.Enable_Logic_Out)
                {
                    dataDck.Enable_Logic_Out = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Enable_Logic_Out[0] = true;
                }
                else if (valType == EnumAttrType.Invert_Logic_Out)
                {
                    dataDck.Invert_Logic_Out = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Invert_Logic_Out[0] = true;
                }
                else if (valType == EnumAttrType.Mix_Sense)
                {
                    dataDck.Mix_Sense = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Mix_Sense[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataDck.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDck.IsPreset)
                        dataDck.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Input_Identifier)
                    dataDck.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Sense_Identifier)
                    dataDck.Sense_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Ctrl_In_Identifier)
                    dataDck.Ctrl_In_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Ctrl_Out_Identifier)
                    dataDck.Ctrl_Out_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Output_Identifier)
                    dataDck.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Attack, release, threshold and bypass use mask slot 0. The private records give the
        /// meter label and the channel identifier.
        /// </summary>
        private static void UnpackAttrNoiseGate(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataNoiseGate dataNG = (DataNoiseGate)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Attack_Time_ms)
                {
                    dataNG.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataNG.IsPreset)
                        dataNG.Mask_Attack_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Release_Time_ms)
                {
                    dataNG.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataNG.IsPreset)
                        dataNG.Mask_Release_Time_ms[0] = true;
                }
                else if (valType == EnumAttrType.Threshold_dB)
                {
                    dataNG.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataNG.IsPreset)
                        dataNG.Mask_Threshold_dB[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataNG.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataNG.IsPreset)
                        dataNG.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Meter_Label)
                    dataNG.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Channel_Identifier)
                    dataNG.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Program, ambient and gain settings are single values with mask slot 0. The private
        /// records give three labels and three identifiers.
        /// </summary>
        private static void UnpackAttrAnc(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataAnc dataAnc = (DataAnc)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Program_Mute)
                {
                    dataAnc.Program_Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Program_Mute[0] = true;
                }
                else if (valType == EnumAttrType.Program_Level)
                {
                    dataAnc.Program_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Program_Level[0] = true;
                }
                else if (valType == EnumAttrType.Ambient_Mute)
                {
                    dataAnc.Ambient_Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Ambient_Mute[0] = true;
                }
                else if (valType == EnumAttrType.Ambient_Level)
                {
                    dataAnc.Ambient_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Ambient_Level[0] = true;
                }
                else if (valType == EnumAttrType.Ambient_Threshold)
                {
                    dataAnc.Ambient_Threshold = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Ambient_Threshold[0] = true;
                }
                else if (valType == EnumAttrType.Ambient_Response_Time)
                {
                    dataAnc.Ambient_Response_Time = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Ambient_Response_Time[0] = true;
                }
                else if (valType == EnumAttrType.Minimum_Gain)
                {
                    dataAnc.Minimum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Minimum_Gain[0] = true;
                }
                else if (valType == EnumAttrType.Maximum_Gain)
                {
                    dataAnc.Maximum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Maximum_Gain[0] = true;
                }
                else if (valType == EnumAttrType.Gain_Ratio)
                {
                    dataAnc.Gain_Ratio = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Gain_Ratio[0] = true;
                }
                else if (valType == EnumAttrType.Time)
                {
                    dataAnc.Time = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Time[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataAnc.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAnc.IsPreset)
                        dataAnc.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Program_Label)
                    dataAnc.Program_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Program_Identifier)
                    dataAnc.Program_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Ambient_Label)
                    dataAnc.Ambient_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Ambient_Identifier)
                    dataAnc.Ambient_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Gain_Label)
                    dataAnc.Gain_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Output_Identifier)
                    dataAnc.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Every public setting is single-valued with mask slot 0, and most are floats.
        /// </summary>
        private static void UnpackAttrAgc(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataAgc dataAgc = (DataAgc)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.AGC_Target_Level)
                {
                    dataAgc.Target_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Target_Level[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Minimum_Threshold)
                {
                    dataAgc.Minimum_Threshold = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Minimum_Threshold[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Hold_Time)
                {
                    // Hold time is an int32 record, unlike the float settings around it.
                    dataAgc.Hold_Time = GetAttrIntValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Hold_Time[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Maximum_Attenuation)
                {
                    dataAgc.Maximum_Attenuation = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Maximum_Attenuation[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Maximum_Gain)
                {
                    dataAgc.Maximum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Maximum_Gain[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Maximum_Gain_Adjustment_Rate)
                {
                    dataAgc.Maximum_Gain_Adjustment_Rate = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Maximum_Gain_Adjustment_Rate[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Limiter)
                {
                    dataAgc.Limiter = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Limiter[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataAgc.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Bypass[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Speech)
                {
                    dataAgc.Speech = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Speech[0] = true;
                }
                else if (valType == EnumAttrType.AGC_Minimum_SNR)
                {
                    dataAgc.Minimum_SNR = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataAgc.IsPreset)
                        dataAgc.Mask_Minimum_SNR[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Input_Identifier)
                    dataAgc.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.AGC_SideChain_Identifier)
                    dataAgc.SideChain_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (valType == EnumAttrType.Output_Identifier)
                    dataAgc.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// One int32 per input, where bit i routes that input to output i for i below M. With M =
        /// 4, a value of 3 turns on outputs 0 and 1. Inputs are bounded by a fixed 32, and no
        /// preset masks are set.
        /// </summary>
        private static void UnpackAttrRouter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataRouter dataRt = (DataRouter)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Router_On && valType < EnumAttrType.Router_On + 32)
                {
                    int index = valType - EnumAttrType.Router_On;
                    int val = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dataRt.M; i++)
                    {
                        dataRt.On[index, i] = ((val >> i) & 0x1) != 0;
                    }
                }
            }
            else
            {
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataRt.InputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if (valType >= EnumAttrType.Output_Identifier && valType < EnumAttrType.Output_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Output_Identifier;
                    dataRt.OutputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Per-source levels are bounded by N, and the selected source is a single byte with mask
        /// slot 0. Labels are bounded by N, input identifiers by 32.
        /// </summary>
        private static void UnpackAttrSource(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataSource dataSs = (DataSource)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Level_dB && valType < EnumAttrType.Level_dB + dataSs.N)
                {
                    int index = valType - EnumAttrType.Level_dB;
                    dataSs.Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataSs.IsPreset)
                        dataSs.Mask_Level_dB[index] = true;
                }
                else if (valType == EnumAttrType.Selected_Source)
                {
                    dataSs.Selected_Source = GetAttrByteValue(data, attrInfoOffset);
                    if (dataSs.IsPreset)
                        dataSs.Mask_Selected_Source[0] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataSs.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataSs.Source_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dataSs.InputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.Output_Identifier)
                {
                    dataSs.OutputIdentifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Units is a byte mapped through the Units enum table, and the delay value is a float.
        /// </summary>
        private static void UnpackAttrDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataDelay dataDly = (DataDelay)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Units)
                {
                    byte enumIndex = GetAttrByteValue(data, attrInfoOffset);
                    dataDly.Units = CRepositoryLib.Instance.EnumItem(DT._enum_Units, enumIndex);
                    if (dataDly.IsPreset)
                        dataDly.Mask_Delay_Value[0] = true;
                }
                else if (valType == EnumAttrType.Delay_value)
                {
                    dataDly.Delay_Value = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataDly.IsPreset)
                        dataDly.Mask_Delay_Value[0] = true;
                }
                else if (valType == EnumAttrType.Bypass)
                {
                    dataDly.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataDly.IsPreset)
                        dataDly.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Channel_Identifier)
                    dataDly.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Mute, level, maximum, minimum, step and ramp ranges are each bounded by N. Ramp rate is
        /// an int16 record. Level labels are tested before channel identifiers.
        /// </summary>
        private static void UnpackAttrLevel(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataLevel dataLvl = (DataLevel)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Muted && valType < EnumAttrType.Muted + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Muted;
                    dataLvl.Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Muted[index] = true;
                }
                else if (valType >= EnumAttrType.Level_dB && valType < EnumAttrType.Level_dB + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Level_dB;
                    dataLvl.Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Maximum && valType < EnumAttrType.Maximum + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Maximum;
                    dataLvl.Maximum[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Minimum && valType < EnumAttrType.Minimum + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Minimum;
                    dataLvl.Minimum[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Level_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Level_Inc_Dec_dB && valType < EnumAttrType.Level_Inc_Dec_dB + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Level_Inc_Dec_dB;
                    dataLvl.Level_Inc_Dec_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Level_Inc_Dec_dB[index] = true;
                }
                else if (valType >= EnumAttrType.Ramp_Rate_ms && valType < EnumAttrType.Ramp_Rate_ms + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Ramp_Rate_ms;
                    dataLvl.Ramp_Rate[index] = GetAttrShortValue(data, attrInfoOffset);
                    if (dataLvl.IsPreset)
                        dataLvl.Mask_Ramp_Rate[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Level_Label && valType < EnumAttrType.Level_Label + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Level_Label;
                    dataLvl.Level_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataLvl.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataLvl.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Per-channel invert flags are bounded by N. Invert labels are tested before channel
        /// identifiers.
        /// </summary>
        private static void UnpackAttrInvert(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataInvert dataIv = (DataInvert)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Invert && valType < EnumAttrType.Invert + dataIv.N)
                {
                    int index = valType - EnumAttrType.Invert;
                    dataIv.Invert[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataIv.IsPreset)
                        dataIv.Mask_Invert[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Invert_Label && valType < EnumAttrType.Invert_Label + dataIv.N)
                {
                    int index = valType - EnumAttrType.Invert_Label;
                    dataIv.Invert_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataIv.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataIv.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Per-channel mute flags are bounded by N. Mute labels are tested before channel
        /// identifiers.
        /// </summary>
        private static void UnpackAttrMute(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataMute dataMt = (DataMute)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Muted && valType < EnumAttrType.Muted + dataMt.N)
                {
                    int index = valType - EnumAttrType.Muted;
                    dataMt.Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataMt.IsPreset)
                        dataMt.Mask_Muted[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Mute_Label && valType < EnumAttrType.Mute_Label + dataMt.N)
                {
                    int index = valType - EnumAttrType.Mute_Label;
                    dataMt.Mute_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataMt.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataMt.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Button targets are stored as int16 preset IDs in a temporary array that is created on
        /// the first button record, which also clears Presets. The IDs are not turned into presets
        /// here, since the presets are read after all modules.
        /// </summary>
        private static void UnpackAttrPresetBtn(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataPresetBtn dataPresetBtn = (DataPresetBtn)coreData;
            int index;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Preset_Button && valType < EnumAttrType.Preset_Button + dataPresetBtn.N)
                {
                    index = valType - EnumAttrType.Preset_Button;
                    // Created once per core data, so later button records fill the same array.
                    if (dataPresetBtn.TempNPresetIDs == null)
                    {
                        dataPresetBtn.TempNPresetIDs = new Int16[dataPresetBtn.N];
                        dataPresetBtn.Presets = null;
                    }
                    dataPresetBtn.TempNPresetIDs[index] = GetAttrShortValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Ctrl_In_Identifier && valType < EnumAttrType.Ctrl_In_Identifier + dataPresetBtn.N)
                {
                    index = valType - EnumAttrType.Ctrl_In_Identifier;
                    dataPresetBtn.Ctrl_In_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Channel states are bounded by N. The private records give the per-channel labels and a
        /// single control-out identifier.
        /// </summary>
        private static void UnpackAttrLogicGate(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataLogicGate dataLg = (DataLogicGate)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Channel_1_State && valType < EnumAttrType.Channel_1_State + dataLg.N)
                {
                    int index = valType - EnumAttrType.Channel_1_State;
                    dataLg.Channel_State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataLg.IsPreset)
                        dataLg.Mask_Channel_State[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Channel_Label && valType < EnumAttrType.Channel_Label + dataLg.N)
                {
                    int index = valType - EnumAttrType.Channel_Label;
                    dataLg.Channel_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.Ctrl_Out_Identifier)
                {
                    dataLg.Ctrl_Out_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// On and off delays are int32 records converted to decimal. The per-channel bypass range
        /// starts at the Bypass_All enum value, one entry per channel up to N.
        /// </summary>
        private static void UnpackAttrLogicDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataLogicDelay dataLd = (DataLogicDelay)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.On_Delay_ms && valType < EnumAttrType.On_Delay_ms + dataLd.N)
                {
                    int index = valType - EnumAttrType.On_Delay_ms;
                    dataLd.On_Delay[index] = (decimal)GetAttrIntValue(data, attrInfoOffset);
                    if (dataLd.IsPreset)
                        dataLd.Mask_On_Delay[index] = true;
                }
                else if (valType >= EnumAttrType.Off_Delay_ms && valType < EnumAttrType.Off_Delay_ms + dataLd.N)
                {
                    int index = valType - EnumAttrType.Off_Delay_ms;
                    dataLd.Off_Delay[index] = (decimal)GetAttrIntValue(data, attrInfoOffset);
                    if (dataLd.IsPreset)
                        dataLd.Mask_Off_Delay[index] = true;
                }
                else if (valType >= EnumAttrType.Bypass_All && valType < EnumAttrType.Bypass_All + dataLd.N)
                {
                    int index = valType - EnumAttrType.Bypass_All;
                    dataLd.Bypass[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataLd.IsPreset)
                        dataLd.Mask_Bypass[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataLd.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataLd.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// GPIO ID is a single byte. The labels use the eight enum values that start 32 past
        /// Ctrl_Out_Identifier.
        /// </summary>
        private static void UnpackAttrGpioSelect(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataGpioSelect dt = (DataGpioSelect)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.GPIO_ID)
                {
                    dt.GpioID = GetAttrByteValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Ctrl_Out_Identifier + 32 && valType < EnumAttrType.Ctrl_Out_Identifier + 32 + 8)
                {
                    int index = valType - (EnumAttrType.Ctrl_Out_Identifier + 32);
                    dt.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Only public records are read: GPIO ID, instance ID and the int16 attribute type. Private
        /// records are ignored.
        /// </summary>
        private static void UnpackAttrGpioVolume(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataGpioVolume dt = (DataGpioVolume)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.GPIO_ID)
                {
                    dt.GpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.InstanceID)
                {
                    dt.Instance_ID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if(valType == EnumAttrType.AttrType)
                {
                    dt.ChannelAttrType = GetAttrShortValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// GPIO IDs are one byte per channel, bounded by N, and the input identifiers are bounded
        /// the same way.
        /// </summary>
        private static void UnpackAttrGpioLogicOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataGpioLogicOutput dt = (DataGpioLogicOutput)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.GPIO_ID && valType < EnumAttrType.GPIO_ID + dt.N)
                {
                    int index = valType - EnumAttrType.GPIO_ID;
                    dt.GpioIDs[index] = GetAttrByteValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Ctrl_In_Identifier && valType < EnumAttrType.Ctrl_In_Identifier + dt.N)
                {
                    int index = valType - EnumAttrType.Ctrl_In_Identifier;
                    dt.Ctrl_In_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// The GPIO_ID value holds the select GPIO and the next enum value the volume GPIO. Six
        /// instance-ID and attribute-type slots follow. No private records are read for this type.
        /// </summary>
        private static void UnpackAttrCP8000(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataCP8000 dt = (DataCP8000)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.GPIO_ID)
                {
                    dt.SelectGpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.GPIO_ID + 1)
                {
                    dt.VolumeGpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.CP8000_InstanceID && valType < EnumAttrType.CP8000_InstanceID + 6)
                {
                    int index = valType - EnumAttrType.CP8000_InstanceID;
                    dt.Instance_IDs[index] = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.CP8000_AttrType && valType < EnumAttrType.CP8000_AttrType + 6)
                {
                    int index = valType - EnumAttrType.CP8000_AttrType;
                    dt.ChannelAttrTypes[index] = GetAttrShortValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.CP8000_Select)
                {
                    dt.Select = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.CP8000_MuteAfterStart)
                {
                    dt.MuteAfterStart = GetAttrBoolValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Holds 32 items addressed by index through GetItem, and each of the four ranges fills one
        /// field of the item. Device name and select text are single strings. Identifiers are
        /// bounded by N.
        /// </summary>
        private static void UnpackAttrCPE8000(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataCPE8000 dt = (DataCPE8000)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.CPE8000_ItemName && valType < EnumAttrType.CPE8000_ItemName + 32)
                {
                    int index = valType - EnumAttrType.CPE8000_ItemName;
                    dt.GetItem(index).ItemName = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.CPE8000_InstanceID && valType < EnumAttrType.CPE8000_InstanceID + 32)
                {
                    int index = valType - EnumAttrType.CPE8000_InstanceID;
                    dt.GetItem(index).InstanceID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.CPE8000_AttrType && valType < EnumAttrType.CPE8000_AttrType + 32)
                {
                    int index = valType - EnumAttrType.CPE8000_AttrType;
                    dt.GetItem(index).AttrType = GetAttrShortValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.CPE8000_LogicIndex && valType < EnumAttrType.CPE8000_LogicIndex + 32)
                {
                    int index = valType - EnumAttrType.CPE8000_LogicIndex;
                    dt.GetItem(index).LogicIndex = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.CPE8000_DeviceName)
                {
                    dt.DeviceName = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType == EnumAttrType.CPE8000_SelectText)
                {
                    dt.SelectText = GetAttrStringValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (valType >= EnumAttrType.Ctrl_Out_Identifier && valType < EnumAttrType.Ctrl_Out_Identifier + dt.N)
                {
                    int index = valType - EnumAttrType.Ctrl_Out_Identifier;
                    dt.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Command IDs and strings are decoded from 8 bytes after the record start with all NULs
        /// removed, so fixed-width padded text comes back trimmed. Both use a fixed bound of 32.
        /// </summary>
        private static void UnpackAttrCommand(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataCommand dt = (DataCommand)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Command_ID && valType < EnumAttrType.Command_ID + 32)
                {
                    int index = valType - EnumAttrType.Command_ID;
                    dt.Command_ID[index] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", "");//去除字符串后面不必要的字符 
                    if (dt.IsPreset)
                        dt.Mask_Command_ID[index] = true;
                }
                else if (valType >= EnumAttrType.Command_String && valType < EnumAttrType.Command_String + 32)
                {
                    int index = valType - EnumAttrType.Command_String;
                    dt.Command_String[index] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", "");
                    if (dt.IsPreset)
                        dt.Mask_Command_String[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Input_Identifier && valType < EnumAttrType.Input_Identifier + 32)
                {
                    int index = valType - EnumAttrType.Input_Identifier;
                    dt.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Per-channel thresholds are bounded by N. Meter labels are tested before channel
        /// identifiers.
        /// </summary>
        private static void UnpackAttrSignal(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataSignal dataSignal = (DataSignal)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Threshold_dB && valType < EnumAttrType.Threshold_dB + dataSignal.N)

                {
                    int index = valType - EnumAttrType.Threshold_dB;
                    dataSignal.Threshold_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataSignal.IsPreset)
                        dataSignal.Mask_Threshold_dB[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Meter_Label && valType < EnumAttrType.Meter_Label + dataSignal.N)
                {
                    int index = valType - EnumAttrType.Meter_Label;
                    dataSignal.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataSignal.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataSignal.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Hold time and both hold flags are per channel, bounded by N, each with its own mask.
        /// </summary>
        private static void UnpackAttrPeak(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataPeak dataPeak = (DataPeak)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Hold_Time_ms && valType < EnumAttrType.Hold_Time_ms + dataPeak.N)
                {
                    int index = valType - EnumAttrType.Hold_Time_ms;
                    dataPeak.Hold_Time_ms[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataPeak.IsPreset)
                        dataPeak.Mask_Hold_Time_ms[index] = true;
                }
                else if (valType >= EnumAttrType.Peak_Hold && valType < EnumAttrType.Peak_Hold + dataPeak.N)
                {
                    int index = valType - EnumAttrType.Peak_Hold;
                    dataPeak.Peak_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataPeak.IsPreset)
                        dataPeak.Mask_Peak_Hold[index] = true;
                }
                else if (valType >= EnumAttrType.Indefinite_Peak_Hold && valType < EnumAttrType.Indefinite_Peak_Hold + dataPeak.N)
                {
                    int index = valType - EnumAttrType.Indefinite_Peak_Hold;
                    dataPeak.Indefinite_Peak_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataPeak.IsPreset)
                        dataPeak.Mask_Indefinite_Peak_Hold[index] = true;
                }
            }
            else
            {

                if (valType >= EnumAttrType.Meter_Label && valType < EnumAttrType.Meter_Label + dataPeak.N)
                {
                    int index = valType - EnumAttrType.Meter_Label;
                    dataPeak.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataPeak.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataPeak.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Same layout as the peak meter reader, with the RMS hold flags in place of the peak hold
        /// flags.
        /// </summary>
        private static void UnpackAttrRms(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataRMS dataRMS = (DataRMS)coreData;
            if (!isPrivate)
            {
                if (valType >= EnumAttrType.Hold_Time_ms && valType < EnumAttrType.Hold_Time_ms + dataRMS.N)
                {
                    int index = valType - EnumAttrType.Hold_Time_ms;
                    dataRMS.Hold_Time_ms[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataRMS.IsPreset)
                        dataRMS.Mask_Hold_Time_ms[index] = true;
                }
                else if (valType >= EnumAttrType.RMS_Hold && valType < EnumAttrType.RMS_Hold + dataRMS.N)
                {
                    int index = valType - EnumAttrType.RMS_Hold;
                    dataRMS.RMS_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataRMS.IsPreset)
                        dataRMS.Mask_RMS_Hold[index] = true;
                }
                else if (valType >= EnumAttrType.Indefinite_RMS_Hold && valType < EnumAttrType.Indefinite_RMS_Hold + dataRMS.N)
                {
                    int index = valType - EnumAttrType.Indefinite_RMS_Hold;
                    dataRMS.Indefinite_RMS_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataRMS.IsPreset)
                        dataRMS.Mask_Indefinite_RMS_Hold[index] = true;
                }
            }
            else
            {
                if (valType >= EnumAttrType.Meter_Label && valType < EnumAttrType.Meter_Label + dataRMS.N)
                {
                    int index = valType - EnumAttrType.Meter_Label;
                    dataRMS.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataRMS.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataRMS.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Has no public attributes. Only the meter labels and channel identifiers, bounded by N,
        /// are read.
        /// </summary>
        private static void UnpackAttrLogicMeter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataLogicMeter dataLogicMeter = (DataLogicMeter)coreData;
            if (!isPrivate)
            {
            }
            else
            {
                if (valType >= EnumAttrType.Meter_Label && valType < EnumAttrType.Meter_Label + dataLogicMeter.N)
                {
                    int index = valType - EnumAttrType.Meter_Label;
                    dataLogicMeter.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (valType >= EnumAttrType.Label && valType < EnumAttrType.Label + dataLogicMeter.N)
                {
                    int index = valType - EnumAttrType.Label;
                    dataLogicMeter.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Single-valued generator settings, each using mask slot 0. The start and stop frequencies
        /// set the same mask as the main frequency, and the sweep interval byte is mapped through
        /// its enum table.
        /// </summary>
        private static void UnpackAttrTone(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataTone dataTone = (DataTone)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Mute)
                {
                    dataTone.Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Mute[0] = true;
                }
                else if (valType == EnumAttrType.Level_dBu)
                {
                    dataTone.Level_dBu = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Level_dBu[0] = true;
                }
                else if (valType == EnumAttrType.Frequency_HZ)
                {
                    dataTone.Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Frequency_HZ[0] = true;
                }
                else if (valType == EnumAttrType.Sweep)
                {
                    dataTone.Sweep = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Sweep[0] = true;
                }
                else if (valType == EnumAttrType.Start_Frequency_HZ)
                {
                    dataTone.Start_Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Frequency_HZ[0] = true;
                }
                else if (valType == EnumAttrType.Stop_Frequency_HZ)
                {
                    dataTone.Stop_Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Frequency_HZ[0] = true;
                }
                else if (valType == EnumAttrType.Sweep_Interval)
                {
                    int enumIndex = GetAttrByteValue(data, attrInfoOffset);
                    dataTone.Sweep_Interval = CRepositoryLib.Instance.EnumItem(DT._enum_Sweep_Interval, enumIndex);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Sweep_Interval[0] = true;
                }
                else if (valType == EnumAttrType.Time_Interval)
                {
                    dataTone.Time_Interval = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataTone.IsPreset)
                        dataTone.Mask_Time_Interval[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Output_Identifier)
                    dataTone.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// The pink and white generators share this reader: mute and level, plus the output
        /// identifier.
        /// </summary>
        private static void UnpackAttrNoise(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            int attrRecType = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType valType = (EnumAttrType)attrRecType;

            DataNoise dataNoise = (DataNoise)coreData;
            if (!isPrivate)
            {
                if (valType == EnumAttrType.Mute)
                {
                    dataNoise.Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dataNoise.IsPreset)
                        dataNoise.Mask_Mute[0] = true;
                }
                else if (valType == EnumAttrType.Level_dBu)
                {
                    dataNoise.Level_dBu = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dataNoise.IsPreset)
                        dataNoise.Mask_Level_dBu[0] = true;
                }
            }
            else
            {
                if (valType == EnumAttrType.Output_Identifier)
                    dataNoise.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }
        #endregion
    }
}
