/*
 * Rebuilds a design view from a binary design image. The header is checked by CRC, then the
 * modules zone, the optional old links zone and a version-dependent sequence of private sub-zones
 * are decoded in order, and each zone's leading length field locates the next one. Modules are
 * recreated from prototypes and filled by a dispatcher that sends every attribute record to a
 * handler for its module type, which maps the numeric attribute type to a field or an array slot.
 * Created objects and links are collected in two per-load lists, so that later sub-zones can
 * restore drawing order and bend points by position. Presets, when present, are decoded after the
 * design and cross-linked with its modules. Loader instances are cached per format value, so the
 * lists and font fields belong to the cached instance and are reset or overwritten on each use.
 */
#define DEBUG

using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Diagnostics;

using DevExpress.XtraEditors;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using Node;



namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Its zone decoders are virtual so a subclass can replace them; GetLoader hands out
    /// CDesignLoad0108 for format 1.8 and later and this base class for anything older.
    /// </summary>
    public class CDesignLoad
    {
        /// <summary>
        /// These six fields hold parts of a font collected from consecutive appearance records.
        /// UnpackAppearance builds a Font from all of them only when the FontStyle record arrives,
        /// so that record combines whatever name, size, unit, charset and vertical flag were read
        /// last. Those values may come from an earlier module, or from an earlier load on this
        /// cached instance.
        /// </summary>
        string FontName;
        float FontSize;
        GraphicsUnit FontUnit;
        byte FontGdiCharSet;
        bool FontGdiVerticalFont;
        FontStyle FontStyle;

        #region << 静态操作方法 >>

        /// <summary>
        /// Uses the loader for format 1.8, which is major byte 1 and minor byte 8 packed into the
        /// top two bytes the way LoadDesign packs DesignFormatVersion; the cached entry for that
        /// value is a CDesignLoad0108.
        /// </summary>
        public static CDesignLoad Instance
        {
            get
            {
                // Every call returns the same cached instance, so callers share its per-load lists
                // and font fields.
                return GetLoader(0x01080000U);
            }
        }

        /// <summary>
        /// Holds one loader per exact packed format value seen. Because the key is the full value,
        /// 0x01060000 and 0x01070000 get separate base-class instances even though they behave the
        /// same.
        /// </summary>
        static Dictionary<uint, CDesignLoad> _DesignLoaders = new Dictionary<uint, CDesignLoad>();

        /// <summary>
        /// Returns the cached loader for a packed format value and creates it on the first request:
        /// values below 0x01080000 get the base class, and 0x01080000 or higher get
        /// CDesignLoad0108. The same instance, together with its per-load lists, goes to every
        /// caller that asks for that value.
        /// </summary>
        public static CDesignLoad GetLoader(uint designFormatVersion)
        {
            if (!_DesignLoaders.ContainsKey(designFormatVersion))
            {
                CDesignLoad loader;
                if (designFormatVersion < 0x01080000U)
                {
                    loader = new CDesignLoad();
                }
                else
                {
                    loader = new CDesignLoad0108();
                }

                // The instance is stored before it is returned, so later requests for this value
                // skip creation.
                _DesignLoaders.Add(designFormatVersion, loader);
            }

            return _DesignLoaders[designFormatVersion];
        }

        #endregion

        /// <summary>
        /// Every drawable object added during one load, kept in creation order: non-Dante modules
        /// from the modules zone, links from whichever links zone is decoded, and pass-through
        /// nodes. UnpackPrivateOrderZone pairs the i-th stored order value with the i-th entry.
        /// Adding or removing an Add call into this list therefore shifts that pairing and can
        /// break its count check.
        /// </summary>
        protected List<CObject> ObjListForOrder = new List<CObject>();
        /// <summary>
        /// Links created from the old links zone, in stream order. UnpackPrivateUserPointsZone
        /// requires its stored link count to equal this list's count, and it gives the i-th
        /// bend-point record to the i-th link here.
        /// </summary>
        protected List<CLink> LinkListForUserPoints = new List<CLink>();

        /// <summary>
        /// Loads a design block together with the presets zone that follows it in the same buffer.
        /// The presets start right after the design block, at offset plus the design length stored
        /// in the block's first four bytes. Presets are read only when the design itself loaded.
        /// </summary>
        public bool LoadDesignWithPresetsFromFile(ControlDesignView view, byte[] data, int offset, int dataLen)
        {
            bool ret = LoadDesign(view, data, offset);
            if (ret)
            {
                // Reading the design length again is safe here because LoadDesign has already
                // verified the block by CRC using this same length.
                int designLen = BitConverter.ToInt32(data, offset);
                UnpackPresetsZone(view, data, offset + designLen);
            }
            return ret;
        }

        /// <summary>
        /// Loads a design and its presets that arrive as two separate buffers, each starting at
        /// index 0. After the presets are in place it also sets the UltraNet and Dante flags on the
        /// view, which the file-based path does not do.
        /// </summary>
        public bool LoadDesignWithPresetsFromNet(ControlDesignView view, byte[] designData, byte[] presetData)
        {
            bool ret = LoadDesign(view, designData, 0);
            if (ret)
            {
                UnpackPresetsZone(view, presetData, 0);
                // Card detection runs after presets, so the presets' cross-linking has finished
                // before the view flags change.
                DetectDesignCard(view);
            }
            return ret;
        }

        /// <summary>
        /// Scans every object in the view's document and sets IsUltraNet when at least one
        /// UltraNet_In module exists, and IsDante when at least one Dante_In or Dante_Out module
        /// exists. Both flags are written on every call, so a design without such modules clears
        /// them.
        /// </summary>
        public void DetectDesignCard(ControlDesignView designView)
        {
            CLayerCollectionObjectEnumerator enumer = designView.Document.GetEnumerator();
            int ultraNetCount = 0;
            int danteCount = 0;
            enumer.Reset();
            while (enumer.MoveNext())
            {
                // Non-module objects such as links fail the cast and are passed over.
                CModuleNode node = enumer.Current as CModuleNode;
                if (node != null)
                {
                    // Only module type matters here; several modules of a kind still count as one
                    // flag.
                    EnumModuleType moduleType = node.Module.ModuleProto.ModuleType;
                    if (moduleType == EnumModuleType.UltraNet_In)
                        ultraNetCount++;
                    if (moduleType == EnumModuleType.Dante_In || moduleType == EnumModuleType.Dante_Out)
                        danteCount++;
                }
            }
            designView.IsUltraNet = ultraNetCount > 0;
            designView.IsDante = danteCount > 0;
        }

        /// <summary>
        /// Decodes one design block that starts at offset and fills the view. The layout is an
        /// int32 total length, a uint32 CRC, the major and minor version bytes, a 16-bit device
        /// type, and then the modules zone, links zone and private zone, each opened by its own
        /// int32 length. Returns false on a CRC mismatch or when a private sub-zone fails. Both
        /// loading flags are cleared on each of the three return paths.
        /// </summary>
        public bool LoadDesign(ControlDesignView view, byte[] data, int offset)
        {
            // Both global loading flags are raised before anything is created and lowered again on
            // each of the three return paths below.
            FormMain.IsLoadingDesign = true;

            CViewGlobalVars.gIsLoadingDesign = true;

            // The two per-load lists belong to the cached loader instance, so entries from a
            // previous load are dropped before any zone adds new ones.
            ObjListForOrder.Clear();
            LinkListForUserPoints.Clear();
            int designLen = BitConverter.ToInt32(data, offset);
            uint crc = BitConverter.ToUInt32(data, offset + 4);
            // The checksum covers everything after the CRC field: designLen - 8 bytes starting at
            // offset + 8, so the length field and the CRC itself are excluded. For example, a
            // designLen of 1000 checks 992 bytes.
            uint newCrc = RENRITIA.Utils.CRC.CRC32Mcu(data, offset + 8, designLen - 8);
            if (crc != newCrc)
            {
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                // After a checksum failure nothing has been added to the view and the per-load
                // lists are empty.
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return false;
            }
            // Only the major and minor bytes are kept, shifted into the top two bytes, and the low
            // 16 bits are always zero. Format 1.7 therefore becomes 0x01070000 and compares
            // directly with the version constants used throughout this class.
            view.DesignFormatVersion = ((uint)data[offset + 8] << 24) + ((uint)data[offset + 9] << 16);
            // Byte 10 is the high byte of the device type, a fixed order, unlike the BitConverter
            // reads in this class, which follow the machine's byte order.
            view.DesignDeviceType = (EnumDesignDeviceType)((data[offset + 10] << 8) + data[offset + 11]);
            int offsetModulesZone = offset + 12;
            // Modules are created first because every later zone looks nodes and modules up by
            // their ID.
            UnpackModulesZone(view, data, offsetModulesZone);

            // The zone length is read here rather than returned by UnpackModulesZone. It includes
            // its own four bytes, so adding it to the zone's start gives the start of the links
            // zone.
            int modulesZoneLen = BitConverter.ToInt32(data, offsetModulesZone);
            int offsetLinksZone = offsetModulesZone + modulesZoneLen;
            // From 1.7 on, links are normally taken from the all-links private sub-zone. The old
            // links zone is decoded only for older files or when
            // AppSettings.LoadDesignFromDeviceView is set, and that same flag makes
            // UnpackPrivateAllLinksZone skip its links, so links are not created twice.
            if (AppSettings.LoadDesignFromDeviceView || view.DesignFormatVersion < 0x01070000U)
                UnpackLinksZone(view, data, offsetLinksZone);

            // The links zone length is read even when its content was skipped, so the private zone
            // offset comes out the same either way.
            int linksZoneLen = BitConverter.ToInt32(data, offsetLinksZone);
            int offsetPrivateZone = offsetLinksZone + linksZoneLen;
            // A false result comes from a failed compatibility check, a count mismatch or a
            // malformed point list. Objects already added to the document stay there, and
            // PostUnpack is not run.
            if (!UnpackPrivateZone(view, data, offsetPrivateZone))
            {
                FormMain.IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
                return false;
            }

            // Tags and extra module data are applied only after every module, pass-through node
            // and link exists.
            PostUnpack(view);

            FormMain.IsLoadingDesign = false;

            CViewGlobalVars.gIsLoadingDesign = false;

            return true;
        }

        /// <summary>
        /// Final pass after all zones. It lets the view resolve module data that depends on other
        /// modules, then copies the instance tags collected from the tag sub-zone onto modules
        /// found by ID. A tag whose ID matches no module is dropped without notice.
        /// </summary>
        private void PostUnpack(ControlDesignView view)
        {
            // 拓展记录
            view.ResolveModuleNeededData();

            // Tag 赋值
            if (view.DesignFormatVersion >= 0x01020000U)
            {
                // The version test mirrors UnpackPrivateTagZone, which clears and refills this
                // list only for 1.2 and later. For older files the list may still hold a previous
                // load's entries, so it is not applied.
                foreach (InstanceTagItem item in InstanceTagListForLoad)
                {
                    CModule module = view.FindModuleById(item.InstanceID);
                    if (module != null)
                    {
                        module.InstanceTag = item.InstanceTag;
                    }
                }
            }
        }

        #region << 通用子方法 >>

        /// <summary>
        /// Tag records read from the tag sub-zone and kept until PostUnpack can apply them by
        /// instance ID; the list lives on the cached loader across loads.
        /// </summary>
        List<InstanceTagItem> InstanceTagListForLoad = new List<InstanceTagItem>();

        #endregion

        #region  << 虚方法 >>

        /// <summary>
        /// Decodes the old links zone of fixed 8-byte records after an int16 count at +4. Each
        /// record holds source ID, an unused byte, source side, source port index, destination ID,
        /// an unused byte, destination side and destination port index. Sides 0 to 3 select left,
        /// right, top or bottom ports. A record whose nodes, side or index do not resolve is
        /// skipped without an error, and the walk continues.
        /// </summary>
        protected virtual void UnpackLinksZone(ControlDesignView view, byte[] data, int offset)
        {
            short linkCount = BitConverter.ToInt16(data, offset + 4);
            for (int linkIndex = 0; linkIndex < linkCount; linkIndex++)
            {
                // Records have a fixed size, so the position comes from the index alone; record 2,
                // for example, starts at offset + 6 + 16.
                int linkOffset = offset + 6 + linkIndex * 8;
                byte srcID = data[linkOffset];
                byte outPort = data[linkOffset + 2];
                byte outPortIndex = data[linkOffset + 3];
                byte dstID = data[linkOffset + 4];
                byte inPort = data[linkOffset + 6];
                byte inPortIndex = data[linkOffset + 7];

                // The link object and its colour are set up before validation; when the record is
                // skipped, the object is simply never added to the document.
                CLink linkNode = new CPolygonLink();
                UtilUI.SetSkinLinkColor(linkNode);

                // IDs in this zone are single bytes, so it can only refer to modules whose ID is 0
                // to 255.
                CModuleNode fromNode = view.GetNodeById(srcID);
                CModuleNode toNode = view.GetNodeById(dstID);

                if (fromNode != null && toNode != null)
                {
                    // Byte values cannot be negative, so the >= 0 tests always hold and only the
                    // upper bounds filter out bad sides.
                    if (outPort >= 0 && outPort < 4 && inPort >= 0 && inPort < 4)
                    {
                        // Side 0 keeps the left ports; sides 1, 2 and 3 replace them below.
                        List<Node.UnitNodePort> fromPorts = fromNode.LeftPorts;
                        if (outPort == 1)
                            fromPorts = fromNode.RightPorts;
                        else if (outPort == 2)
                            fromPorts = fromNode.TopPorts;
                        else if (outPort == 3)
                            fromPorts = fromNode.BottomPorts;
                        List<Node.UnitNodePort> toPorts = toNode.LeftPorts;
                        if (inPort == 1)
                            toPorts = toNode.RightPorts;
                        else if (inPort == 2)
                            toPorts = toNode.TopPorts;
                        else if (inPort == 3)
                            toPorts = toNode.BottomPorts;

                        // Port indexes are checked against the actual port lists of the two nodes,
                        // so a record that names a port the prototype does not have is skipped.
                        if (outPortIndex >= 0 && outPortIndex < fromPorts.Count &&
                            inPortIndex >= 0 && inPortIndex < toPorts.Count)
                        {
                            linkNode.FromPort = fromPorts[outPortIndex];
                            linkNode.ToPort = toPorts[inPortIndex];

                            view.Document.Add(linkNode);

                            // The link is added to both per-load lists, because the order sub-zone
                            // and the user points sub-zone later refer to it by its position.
                            ObjListForOrder.Add(linkNode);

                            LinkListForUserPoints.Add(linkNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the sub-zone sequence by format. From 1.7 the pass-through and all-links
        /// sub-zones exist and bend points travel inside link records. Before 1.7, groups come
        /// before the net-link sub-zone and user points follow the order sub-zone.
        /// </summary>
        protected virtual bool UnpackPrivateZone(ControlDesignView view, byte[] data, int offset)
        {
            if (view.DesignFormatVersion >= 0x01070000U)
                return UnpackPrivateZone0107(view, data, offset);

            return UnpackPrivateZoneBefore0107(view, data, offset);
        }

        /// <summary>
        /// Reads the tag sub-zone of format 1.2 and later into InstanceTagListForLoad and returns
        /// its length. Older formats have no such sub-zone and get length 0, so the next sub-zone
        /// starts at the same offset. The layout is an int32 length, four bytes that are not read,
        /// then 34-byte records made of a 32-byte ASCII tag, a module type byte and an instance ID
        /// byte.
        /// </summary>
        protected int UnpackPrivateTagZone(ControlDesignView view, byte[] data, int offsetTagZone)
        {
            int tagZoneLen = 0;
            if (view.DesignFormatVersion >= 0x01020000U) // 1.2
            {
                // The list is cleared only when this format carries tags; PostUnpack applies the
                // same version test before using it.
                InstanceTagListForLoad.Clear();

                tagZoneLen = BitConverter.ToInt32(data, offsetTagZone);

                // For example, a length of 76 gives (76 - 8) / 34 = 2 records. Leftover bytes do
                // not form a record, but the returned length still steps over them.
                int tagCount = (tagZoneLen - 8) / 34;
                for (int i = 0; i < tagCount; i++)
                {
                    // Record i starts 8 + 34 * i bytes into the sub-zone; the tag takes its first
                    // 32 bytes.
                    string tag = System.Text.Encoding.ASCII.GetString(data, offsetTagZone + 8 + 34 * i, 32);
                    // Tags are NUL-padded to 32 bytes, and every NUL is removed, including any
                    // that sit between other characters.
                    tag = tag.Replace("\0", "");
                    byte moduleType = data[offsetTagZone + 8 + 34 * i + 32];
                    byte instanceID = data[offsetTagZone + 8 + 34 * i + 33];
                    // The module type is stored with the tag but PostUnpack matches tags by
                    // instance ID only.
                    InstanceTagListForLoad.Add(new InstanceTagItem() { InstanceTag = tag, ModuleType = moduleType, InstanceID = instanceID });
                }
            }

            return tagZoneLen;
        }

        /// <summary>
        /// Reads the compatible sub-zone of format 1.6 and later. When its length is exactly 64,
        /// three version values at +4, +8 and +12 set the design version and the supported firmware
        /// range on the view. Any other length leaves those properties unchanged but still advances
        /// the walk by that length. The compatibility check runs for every format, and a failure
        /// returns -1, which aborts the private zone.
        /// </summary>
        protected int UnpackPrivateCompatibleZone(ControlDesignView view, byte[] data, int offsetCompatibleZone)
        {
            int compatibleZoneLen = 0;
            if (view.DesignFormatVersion >= 0x01060000U) // 1.6
            {
                compatibleZoneLen = BitConverter.ToInt32(data, offsetCompatibleZone);
                if (compatibleZoneLen == 64)
                {
                    view.DesignVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 4);
                    view.SupportFirmwareMinVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 8);
                    view.SupportFirmwareMaxVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 12);
                }
            }
            // The check runs even for formats without this sub-zone, so it sees whatever version
            // properties the view already has when no compatible data was read.
            if (!CCompatible.CheckDesignCompatible(view))
                return -1;

            return compatibleZoneLen;
        }

        /// <summary>
        /// Rebuilds module groups. From 1.3 the sub-zone has an int32 length with the group count
        /// byte at +6 and groups from +7. Earlier files use an int16 length, the count at +2 and
        /// groups from +3. Each group record starts with its own length byte, which counts itself,
        /// followed by int16 module IDs.
        /// </summary>
        protected int UnpackPrivateGroupsZone(ControlDesignView view, byte[] data, int offsetGroupsZone)
        {
            int groupsZoneLen;
            int groupCount;
            int offsetGroupInfo;
            if (view.DesignFormatVersion >= 0x01030000U)
            {
                groupsZoneLen = BitConverter.ToInt32(data, offsetGroupsZone);
                // The group count is one byte, so at most 255 groups are read.
                groupCount = data[offsetGroupsZone + 6];
                offsetGroupInfo = offsetGroupsZone + 7;
            }
            else
            {
                groupsZoneLen = BitConverter.ToInt16(data, offsetGroupsZone);
                groupCount = data[offsetGroupsZone + 2];
                offsetGroupInfo = offsetGroupsZone + 3;
            }
            for (int groupIndex = 0; groupIndex < groupCount; groupIndex++)
            {
                int groupInfoLen = data[offsetGroupInfo];
                // For example, a record length of 7 holds (7 - 1) / 2 = 3 IDs. With an even length
                // the last byte is not read as an ID, but the record length still steps over it.
                int moduleCount = (groupInfoLen - 1) / 2;
                List<CModule> modules = new List<CModule>();
                for (int moduleIndex = 0; moduleIndex < moduleCount; moduleIndex++)
                {
                    int moduleID = BitConverter.ToInt16(data, offsetGroupInfo + 1 + moduleIndex * 2);
                    // IDs that match no module, for example Dante modules left out of this load,
                    // are skipped, and the group keeps the remaining modules.
                    CModule module = view.FindModuleById(moduleID);
                    if (module != null)
                    {
                        modules.Add(module);
                    }
                }

                // A group none of whose IDs resolve is not created, so the view does not receive
                // empty groups.
                if (modules.Count > 0)
                {
                    ModuleGroup group = new ModuleGroup(modules.ToArray());
                    view.Groups.Add(group);
                }

                // Records are walked by their one-byte length, so a single group record holds at
                // most 127 module IDs.
                offsetGroupInfo = offsetGroupInfo + groupInfoLen;
            }

            // The returned length comes from the stream, not from the bytes walked, so the next
            // sub-zone is found even if the group records do not fill the zone exactly.
            return groupsZoneLen;
        }

        /// <summary>
        /// The net-link sub-zone is not decoded. Only its fixed size is returned, so the walk can
        /// pass over it: 10 bytes from 1.3 and 4 bytes before.
        /// </summary>
        protected int UnpackPrivateNetLinkZone(ControlDesignView view, byte[] data, int offsetNetLinkZone)
        {
            int netLinkZoneLen;
            if (view.DesignFormatVersion >= 0x01030000U)
                netLinkZoneLen = 4 + 6;
            else
                netLinkZoneLen = 4;

            return netLinkZoneLen;
        }

        /// <summary>
        /// Restores the drawing order of the objects collected in ObjListForOrder. The i-th int16
        /// order value belongs to the i-th collected object, and objects are then moved in
        /// ascending order value with MoveAfter(null, obj), so the object with the largest value is
        /// moved last. The stored count must equal the number of collected objects, otherwise the
        /// load fails. The zone length is computed from the count rather than read from the stream.
        /// </summary>
        protected int UnpackPrivateOrderZone(ControlDesignView view, byte[] data, int offsetOrderZone)
        {
            int orderZoneLen;
            int orderCount;
            int offsetZoneID2Order;
            // From 1.3 the count sits at +6 after a six-byte prefix; before 1.3 it sits at +0. In
            // both cases the values start two bytes after the count.
            if (view.DesignFormatVersion >= 0x01030000U)
            {
                orderCount = BitConverter.ToInt16(data, offsetOrderZone + 6);
                offsetZoneID2Order = offsetOrderZone + 6;
            }
            else
            {
                orderCount = BitConverter.ToInt16(data, offsetOrderZone);
                offsetZoneID2Order = offsetOrderZone;
            }
            // When AppSettings.LoadDesignFromDeviceView is set, the order is neither checked nor
            // applied, but the length is still returned so later sub-zones are found.
            if (!AppSettings.LoadDesignFromDeviceView)
            {
                // The pairing is purely positional, so any difference between the objects written
                // and the objects created here, such as a skipped module or link, shows up as a
                // count mismatch.
                if (orderCount != ObjListForOrder.Count)
                {
                    CMsgBox.MsgBoxErr("Invalid design file: orderCount mismatch.");
                    return -1;
                }
                // The sorted dictionary orders objects by their stored value regardless of the
                // order in which records appear.
                SortedDictionary<int, CObject> sortedList = new SortedDictionary<int, CObject>();
                for (int i = 0; i < orderCount; i++)
                {
                    int order = BitConverter.ToInt16(data, offsetZoneID2Order + 2 + 2 * i);
                    // When two objects share an order value, the first keeps it, and the later
                    // object is not moved at all.
                    if (!sortedList.ContainsKey(order))
                        sortedList.Add(order, ObjListForOrder[i]);
                }
                foreach (CObject obj in sortedList.Values)
                {
                    // Each object is moved within its own layer, one at a time in ascending value,
                    // so later moves are applied on top of earlier ones.
                    obj.Layer.MoveAfter(null, obj);
                }
            }
            // For example, 5 objects in a 1.3 file give 2 + 6 + 10 = 18 bytes, and the same count
            // before 1.3 gives 12.
            if (view.DesignFormatVersion >= 0x01030000U)
                orderZoneLen = 2 + 6 + orderCount * 2;
            else
                orderZoneLen = 2 + orderCount * 2;

            return orderZoneLen;
        }

        /// <summary>
        /// Adds user bend points to links from the old links zone. This sub-zone is read only on
        /// the pre-1.7 path and only for 1.3 and later. After an int32 length, an int16 link count
        /// at +6 must equal the number of links created, and then comes one record per link: an
        /// int16 record length that counts itself, followed by pairs of 32-bit floats for X and Y.
        /// </summary>
        protected int UnpackPrivateUserPointsZone(ControlDesignView view, byte[] data, int offsetUserPointsZone)
        {
            int userPointsZoneLen = 0;
            if (view.DesignFormatVersion >= 0x01030000U)
            {
                userPointsZoneLen = BitConverter.ToInt32(data, offsetUserPointsZone);
                int linkCount = BitConverter.ToInt16(data, offsetUserPointsZone + 6);
                // A link skipped in the old links zone leaves this list shorter than the stored
                // count, which fails the load here.
                if (linkCount != LinkListForUserPoints.Count)
                {
                    CMsgBox.MsgBoxErr("Invalid design file: linkCount mismatch.");
                    return -1;
                }
                int offsetUserPointsInfo = offsetUserPointsZone + 8;
                for (int i = 0; i < linkCount; i++)
                {
                    int userPointsLen = BitConverter.ToInt16(data, offsetUserPointsInfo);
                    // For example, a record length of 18 holds (18 - 2) / 8 = 2 points, while a
                    // length of 12 fails this test and aborts the private zone.
                    if ((userPointsLen - 2) % 8 != 0)
                    {
                        CMsgBox.MsgBoxErr("Invalid design file: userPointsLen not correct.");
                        return -1;
                    }
                    int pointCount = (userPointsLen - 2) / 8;
                    for (int j = 0; j < pointCount; j++)
                    {
                        float x = BitConverter.ToSingle(data, offsetUserPointsInfo + 2 + 8 * j);
                        float y = BitConverter.ToSingle(data, offsetUserPointsInfo + 2 + 8 * j + 4);
                        PointF pt = new PointF(x, y);
                        // Points are appended in stream order to the link's own list.
                        LinkListForUserPoints[i].UserInsertedPoints.Add(pt);
                    }
                    // The stroke is recalculated after all of a link's points are added, also when
                    // its record holds no points.
                    LinkListForUserPoints[i].CalculateStroke();

                    offsetUserPointsInfo += userPointsLen;
                }
            }

            // Before 1.3 this returns 0 without reading anything.
            return userPointsZoneLen;
        }

        /// <summary>
        /// Creates pass-through modules stored in the private zone of 1.7 and later. Module records
        /// have the same layout as in the modules zone, but the count sits at +6 and records start
        /// at +8. Each created module is added to the document and to ObjListForOrder, so these
        /// nodes take order slots after the modules and after any links from the old zone.
        /// </summary>
        protected int UnpackPrivatePassThroughZone(ControlDesignView view, byte[] data, int offsetPassThroughZone)
        {
            int passThroughZoneLen = 0;

            passThroughZoneLen = BitConverter.ToInt32(data, offsetPassThroughZone);
            int passThroughCount = BitConverter.ToInt16(data, offsetPassThroughZone + 6);
            int offsetPassThroughInfo = offsetPassThroughZone + 8;
            for (int i = 0; i < passThroughCount; i++)
            {
                int passThroughModuleInfoLen = BitConverter.ToInt32(data, offsetPassThroughInfo);
                // With isVirtualModule false, a Dante module here is skipped unless
                // AppSettings.LoadDesignFromDeviceView is set; the loop still advances by the
                // record length.
                CModule newModule = UnpackModule(data, offsetPassThroughInfo, false);
                if (newModule != null)
                {
                    // The stored ID is shifted up by 9984 before the node joins the view, and
                    // RebuildIDs runs once after all of them are added.
                    newModule.ID += 9984;
                    view.Document.Add(newModule.Node);
                    newModule.View = view;

                    // Pass-through nodes take order slots, so the order sub-zone's count includes
                    // them.
                    ObjListForOrder.Add(newModule.Node);
                }

                offsetPassThroughInfo += passThroughModuleInfoLen;
            }
            view.RebuildIDs();

            // The length from the stream is returned even when some records produced no module.
            return passThroughZoneLen;
        }

        /// <summary>
        /// Creates links stored in the private zone of 1.7 and later: an int32 length, an int16
        /// count at +6 and variable-length link records from +8. The whole sub-zone is skipped when
        /// AppSettings.LoadDesignFromDeviceView is set, since the old links zone was decoded
        /// instead; the length is returned either way. A malformed record returns -1 and stops the
        /// walk.
        /// </summary>
        protected int UnpackPrivateAllLinksZone(ControlDesignView view, byte[] data, int offset)
        {
            int allLinkZoneLen;
            allLinkZoneLen = BitConverter.ToInt32(data, offset);
            if (!AppSettings.LoadDesignFromDeviceView)
            {
                short linkCount = BitConverter.ToInt16(data, offset + 6);
                int offsetLinkInfo = offset + 8;
                for (int i = 0; i < linkCount; i++)
                {
                    // Each record returns its own length, so records of different point counts can
                    // follow one another.
                    int aLinkLen = CreateLink(view, data, offsetLinkInfo);
                    if (aLinkLen < 0)
                        return -1;
                    offsetLinkInfo = offsetLinkInfo + aLinkLen;
                }
            }

            return allLinkZoneLen;
        }

        /// <summary>
        /// Decodes one variable-length link record: an int16 record length, an int16 source module
        /// ID, a source side byte, a source port index byte, an int16 destination module ID,
        /// destination side and index bytes, then X and Y float pairs for bend points. Returns the
        /// record length so the caller can step to the next record, also when the link is skipped
        /// because a node, side or port index does not resolve. Returns -1 only when a resolvable
        /// link has point bytes that are not a multiple of eight.
        /// </summary>
        private int CreateLink(ControlDesignView view, byte[] data, int linkOffset)
        {
            short linkLen = BitConverter.ToInt16(data, linkOffset);
            short srcModuleID = BitConverter.ToInt16(data, linkOffset + 2);
            byte srcPortType = data[linkOffset + 4];
            byte srcPortIndex = data[linkOffset + 5];
            short dstModuleID = BitConverter.ToInt16(data, linkOffset + 6);
            byte dstPortType = data[linkOffset + 8];
            byte dstPortIndex = data[linkOffset + 9];

            CLink link = new CPolygonLink();
            UtilUI.SetSkinLinkColor(link);

            // Unlike the old links zone, module IDs here are 16-bit, so shifted IDs such as
            // pass-through nodes can be reached.
            CModuleNode fromNode = view.GetNodeById(srcModuleID);
            CModuleNode toNode = view.GetNodeById(dstModuleID);

            if (fromNode != null && toNode != null)
            {
                // Sides 0 to 3 select left, right, top and bottom ports, as in the old links zone.
                if (srcPortType >= 0 && srcPortType < 4 && dstPortType >= 0 && dstPortType < 4)
                {
                    List<Node.UnitNodePort> fromPorts = fromNode.LeftPorts;
                    if (srcPortType == 1)
                        fromPorts = fromNode.RightPorts;
                    else if (srcPortType == 2)
                        fromPorts = fromNode.TopPorts;
                    else if (srcPortType == 3)
                        fromPorts = fromNode.BottomPorts;
                    List<Node.UnitNodePort> toPorts = toNode.LeftPorts;
                    if (dstPortType == 1)
                        toPorts = toNode.RightPorts;
                    else if (dstPortType == 2)
                        toPorts = toNode.TopPorts;
                    else if (dstPortType == 3)
                        toPorts = toNode.BottomPorts;

                    if (srcPortIndex >= 0 && srcPortIndex < fromPorts.Count &&
                        dstPortIndex >= 0 && dstPortIndex < toPorts.Count)
                    {
                        link.FromPort = fromPorts[srcPortIndex];
                        link.ToPort = toPorts[dstPortIndex];
                        int offsetLinkPoints = linkOffset + 10;
                        // For example, a record length of 26 leaves 16 point bytes, which is 2
                        // points, and a length of 10 means no bend points.
                        int pointsLen = linkLen - 10;
                        // The point length is only checked for links whose nodes and ports
                        // resolve; a skipped record is stepped over by its length without this
                        // test.
                        if (pointsLen % 8 != 0)
                        {
                            CMsgBox.MsgBoxErr("Invalid design file: link points not correct.");
                            return -1;
                        }
                        int pointCount = pointsLen / 8;
                        for (int i = 0; i < pointCount; i++)
                        {
                            float x = BitConverter.ToSingle(data, offsetLinkPoints + 8 * i);
                            float y = BitConverter.ToSingle(data, offsetLinkPoints + 8 * i + 4);
                            PointF pt = new PointF(x, y);
                            link.UserInsertedPoints.Add(pt);
                        }
                        // Points are added before the stroke is computed and before the link joins
                        // the document.
                        link.CalculateStroke();
                        view.Document.Add(link);

                        // The link takes the next slot in ObjListForOrder, which the order
                        // sub-zone that follows relies on; it is not added to
                        // LinkListForUserPoints, because its points came with the record.
                        ObjListForOrder.Add(link);
                    }
                }
            }

            // The length is returned from the record itself, so a link that was not created still
            // advances the walk correctly.
            return linkLen;
        }

        /// <summary>
        /// Walks the 1.7+ private zone in its fixed sequence: tag, compatible, net-link,
        /// pass-through, groups, all links, order. Each sub-zone returns its byte length, which is
        /// added to its start to find the next one, and a negative length stops the walk with
        /// false. The four bytes at the private zone's start hold its own length and are skipped.
        /// </summary>
        private bool UnpackPrivateZone0107(ControlDesignView view, byte[] data, int offset)
        {
            int offsetPrivateZone = offset + 4;

            int offsetTagZone = offsetPrivateZone;
            int tagZoneLen = UnpackPrivateTagZone(view, data, offsetTagZone);
            if (tagZoneLen < 0)
                return false;

            int offsetCompatibleZone = offsetTagZone + tagZoneLen;

            int compatibleZoneLen = UnpackPrivateCompatibleZone(view, data, offsetCompatibleZone);
            if (compatibleZoneLen < 0)
                return false;

            int offsetNetLinkZone = offsetCompatibleZone + compatibleZoneLen;

            int netLinkZoneLen = UnpackPrivateNetLinkZone(view, data, offsetNetLinkZone);
            if (netLinkZoneLen < 0)
                return false;

            // Pass-through modules must exist before groups and links are read, because both
            // resolve modules by ID.
            int offsetPassThroughZone = offsetNetLinkZone + netLinkZoneLen;
            int passThroughZoneLen = UnpackPrivatePassThroughZone(view, data, offsetPassThroughZone);
            if (passThroughZoneLen < 0)
                return false;

            int offsetGroupsZone = offsetPassThroughZone + passThroughZoneLen;
            int groupsZoneLen = UnpackPrivateGroupsZone(view, data, offsetGroupsZone);
            if (groupsZoneLen < 0)
                return false;

            // All links come after groups and pass-through nodes so that link endpoints on
            // pass-through nodes resolve.
            int offsetAllLinkZone = offsetGroupsZone + groupsZoneLen;

            int allLinkZoneLen = UnpackPrivateAllLinksZone(view, data, offsetAllLinkZone);
            if (allLinkZoneLen < 0)
                return false;

            // Order comes last, so all links and pass-through nodes are already in ObjListForOrder
            // when its count is checked.
            int offsetOrderZone = offsetAllLinkZone + allLinkZoneLen;
            int orderZoneLen = UnpackPrivateOrderZone(view, data, offsetOrderZone);
            if (orderZoneLen < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Walks the pre-1.7 private zone in the sequence tag, compatible, groups, net-link, order,
        /// user points. The same length chaining and failure rules apply as in the 1.7+ walk.
        /// </summary>
        private bool UnpackPrivateZoneBefore0107(ControlDesignView view, byte[] data, int offset)
        {
            int offsetPrivateZone = offset + 4;

            int offsetTagZone = offsetPrivateZone;
            int tagZoneLen = UnpackPrivateTagZone(view, data, offsetTagZone);
            if (tagZoneLen < 0)
                return false;

            int offsetCompatibleZone = offsetTagZone + tagZoneLen;
            int compatibleZoneLen = UnpackPrivateCompatibleZone(view, data, offsetCompatibleZone);
            if (compatibleZoneLen < 0)
                return false;

            int offsetGroupsZone = offsetCompatibleZone + compatibleZoneLen;
            int groupsZoneLen = UnpackPrivateGroupsZone(view, data, offsetGroupsZone);
            if (groupsZoneLen < 0)
                return false;

            int offsetNetLinkZone = offsetGroupsZone + groupsZoneLen;
            int netLinkZoneLen = UnpackPrivateNetLinkZone(view, data, offsetNetLinkZone);
            if (netLinkZoneLen < 0)
                return false;

            // Here the order sub-zone pairs its values with modules and links from the old links
            // zone only, since these formats have no pass-through or all-links sub-zones.
            int offsetOrderZone = offsetNetLinkZone + netLinkZoneLen;
            int orderZoneLen = UnpackPrivateOrderZone(view, data, offsetOrderZone);
            if (orderZoneLen < 0)
                return false;

            // User points are applied to links from the old links zone, which LoadDesign always
            // decodes for these formats.
            int offsetUserPointsZone = offsetOrderZone + orderZoneLen;
            int userPointsZoneLen = UnpackPrivateUserPointsZone(view, data, offsetUserPointsZone);
            if (userPointsZoneLen < 0)
                return false;

            return true;
        }

        #endregion

        /// <summary>
        /// Reads only the header fields needed to identify a design, without building anything:
        /// format, device type and, for 1.6+ files whose compatible sub-zone is 64 bytes long, the
        /// design version; otherwise the design version is 0. It repeats the CRC check and the zone
        /// walk of LoadDesign up to the compatible sub-zone. After showing an error, it returns
        /// null when the CRC does not match.
        /// </summary>
        public static CDesignVersion ParseDesignVersion(byte[] data, int offset)
        {
            int designLen = BitConverter.ToInt32(data, offset);
            uint crc = BitConverter.ToUInt32(data, offset + 4);
            uint newCrc = RENRITIA.Utils.CRC.CRC32Mcu(data, offset + 8, designLen - 8);
            if (crc != newCrc)
            {
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return null;
            }
            // Packed the same way as in LoadDesign, so the result compares with the same
            // constants.
            uint designFormatVersion = ((uint)data[offset + 8] << 24) + ((uint)data[offset + 9] << 16);
            EnumDesignDeviceType designDeviceType = (EnumDesignDeviceType)((data[offset + 10] << 8) + data[offset + 11]);
            uint designVersion = 0;
            int offsetModulesZone = offset + 12;
            int modulesZoneLen = BitConverter.ToInt32(data, offsetModulesZone);
            int offsetLinksZone = offsetModulesZone + modulesZoneLen;
            int linksZoneLen = BitConverter.ToInt32(data, offsetLinksZone);

            // The extra 4 skips the private zone's own length field, as UnpackPrivateZone0107 and
            // UnpackPrivateZoneBefore0107 do.
            int offsetPrivateZone = offsetLinksZone + linksZoneLen + 4;

            int offsetTagZone = offsetPrivateZone;
            int tagZoneLen = 0;
            // Before 1.2 there is no tag sub-zone, so the compatible sub-zone starts right at the
            // private zone content.
            if (designFormatVersion >= 0x01020000U) // 1.2
                tagZoneLen = BitConverter.ToInt32(data, offsetTagZone);

            int offsetCompatibleZone = offsetTagZone + tagZoneLen;
            int compatibleZoneLen = 0;
            if (designFormatVersion >= 0x01060000U) // 1.6
            {
                compatibleZoneLen = BitConverter.ToInt32(data, offsetCompatibleZone);
                // Only the design version is taken from a 64-byte compatible sub-zone; the
                // firmware range is left to LoadDesign.
                if (compatibleZoneLen == 64)
                {
                    designVersion = Util.VersionBytesToUInt(data, offsetCompatibleZone + 4);
                }
            }

            return new CDesignVersion(designFormatVersion, designDeviceType, designVersion);
        }

        /// <summary>
        /// A CP8000 module gets 6 bottom ports, replacing the count read from the stream, before
        /// the module is created from the prototype.
        /// </summary>
        private void HandleCompatibleWhenUnpackModule(CModuleProto moduleProto)
        {
            if (moduleProto.ModuleType == EnumModuleType.CP8000)
            {
                moduleProto.nBottom = 6;
            }
        }

        /// <summary>
        /// Maps a module type to its replacement before the module is created, so that
        /// CommandString becomes CommandStringExtend. The prototype is changed in place and also
        /// returned.
        /// </summary>
        private CModuleProto DoUpgradeModuleProto(CModuleProto oModuleProto)
        {
            if (oModuleProto.ModuleType == EnumModuleType.CommandString)
            {
                oModuleProto.ModuleType = EnumModuleType.CommandStringExtend;
            }

            return oModuleProto;
        }

        // 添加升级标记
        private void AddUpgradedMarkOnModule(CModule module, EnumModuleType oldModuleType)
        {
            // The mark is set only when DoUpgradeModuleProto changed the type and the module has
            // core data.
            if (module.ModuleProto.ModuleType != oldModuleType &&
                module.CoreData != null)
                module.CoreData.IsUpgradedFromOldVersion = true;
        }

        /// <summary>
        /// Builds one module from a module record. The record holds an int32 length, a type byte at
        /// +4, an ID byte at +5, port counts at +7 to +10, an int32 parameter at +11, an int16
        /// offset to the appearance zone at +16 (counted from +16), an int16 attribute count at +18
        /// and attribute records from +20. Returns null for Dante modules unless the module is
        /// virtual or AppSettings.LoadDesignFromDeviceView is set. The caller adds the node to the
        /// document and steps over the record by its length.
        /// </summary>
        protected CModule UnpackModule(byte[] data, int moduleInfoOffset, bool isVirtualModule = false)
        {
            // The stream's type is kept in moduleType even after the prototype is upgraded; the
            // upgrade mark and the preset-button test below compare against it.
            EnumModuleType moduleType = (EnumModuleType)data[moduleInfoOffset + 4];

            if (UtilView.IsDanteModule(moduleType) && !isVirtualModule && !AppSettings.LoadDesignFromDeviceView)
                return null;

            // The debug line prints the type and the raw ID byte before the module exists.
            Debug.Print("moduleType=" + moduleType.ToString() + "  module.ID=" + data[moduleInfoOffset + 5].ToString());

            // The library prototype for the type is cloned, and then its port counts and parameter
            // are replaced with the values stored for this module.
            CModuleProto moduleProto = CModuleProtoLib.Clone(moduleType);
            moduleProto.nIn = (int)data[moduleInfoOffset + 7];
            moduleProto.nOut = (int)data[moduleInfoOffset + 8];
            moduleProto.nTop = (int)data[moduleInfoOffset + 9];
            moduleProto.nBottom = (int)data[moduleInfoOffset + 10];
            moduleProto.nPara = BitConverter.ToInt32(data, moduleInfoOffset + 11);

            // The upgrade happens after the stored port counts are applied, so an upgraded module
            // keeps the stored counts.
            moduleProto = DoUpgradeModuleProto(moduleProto);
            // Names are formatted after the upgrade, so they follow the new type.
            moduleProto.FormatName();

            // The CP8000 adjustment runs last among the prototype changes and overrides the stored
            // bottom port count.
            HandleCompatibleWhenUnpackModule(moduleProto);

            // The module is created only after all prototype adjustments, so it reflects the
            // upgraded type and the CP8000 port count.
            CModule module = ModuleCreator.Create(moduleProto, false);

            AddUpgradedMarkOnModule(module, moduleType);

            // __NoFire is raised while attributes are applied and lowered only after the ID is
            // set; a module without core data skips both steps.
            if (module.CoreData != null)
                module.CoreData.__NoFire = true;
            // appearanceZoneLen is measured from +16, the start of this field, not from the record
            // start. For example, a value of 40 puts the appearance zone at moduleInfoOffset + 56.
            short appearanceZoneLen = BitConverter.ToInt16(data, moduleInfoOffset + 16);
            short attrCount = BitConverter.ToInt16(data, moduleInfoOffset + 18);
            int offsetAttrInfo = moduleInfoOffset + 20;
            // Each attribute record starts with its own int16 length; UnpackAttr reads the value
            // first and the length then steps to the next record.
            for (int i = 0; i < attrCount; i++)
            {
                UnpackAttr(module.CoreData, data, offsetAttrInfo);
                short attrInfoLen = BitConverter.ToInt16(data, offsetAttrInfo);
                offsetAttrInfo += attrInfoLen;
            }
            int offsetAppearanceZone = moduleInfoOffset + 16 + appearanceZoneLen;
            // The appearance zone holds two int16 counts at +4 and +6 and its records from +8; the
            // first count is used below as a byte distance to the style flag.
            short neededAppearanceCount = BitConverter.ToInt16(data, offsetAppearanceZone + 4);
            short appearanceCount = BitConverter.ToInt16(data, offsetAppearanceZone + 4 + 2);
            int offsetAppearanceInfo = offsetAppearanceZone + 8;
            for (int i = 0; i < appearanceCount; i++)
            {
                // Appearance records go first to UnpackAppearance, and those that are not
                // appearance attributes go to the private-attribute handlers.
                UnpackAttrPv(module, data, offsetAppearanceInfo);
                short attrInfoLen = BitConverter.ToInt16(data, offsetAppearanceInfo);
                offsetAppearanceInfo += attrInfoLen;
            }
            // The style flag and optional position sit at offsetAppearanceZone + 4 +
            // neededAppearanceCount. A flag byte of 1 means an embedded form, followed by X and Y
            // floats at +1 and +5.
            int offsetStyleFlagAndPosition = offsetAppearanceZone + 4 + neededAppearanceCount;
            module.HasEmbedForm = data[offsetStyleFlagAndPosition] == 1;
            if (module.HasEmbedForm)
            {
                module.PointFOnView.X = BitConverter.ToSingle(data, offsetStyleFlagAndPosition + 1);
                module.PointFOnView.Y = BitConverter.ToSingle(data, offsetStyleFlagAndPosition + 5);
            }
            // The label is set after the appearance records have been applied to the node.
            module.Node.SetAdditionalLabel();

            // Preset buttons skip CreateProperties here; RebuildPresetBtns calls it for them after
            // the presets zone has been read.
            if (moduleType != EnumModuleType.Control_Preset_Button)
                module.CreateProperties();
            // The ID is assigned last, after properties are created, from the byte at +5, so IDs
            // in a module record range from 0 to 255.
            module.ID = data[moduleInfoOffset + 5];
            if (module.CoreData != null)
                module.CoreData.__NoFire = false;

            return module;
        }

        /// <summary>
        /// Reads one module record of a preset's design into a preset record for a module that
        /// already exists in the view. The record is ignored when no module has its ID or when the
        /// existing module's type differs from the stored type. Only the attribute records are
        /// read, not the appearance zone.
        /// </summary>
        private void UnpackModuleOfPreset(CPresetRec presetRec, byte[] data, int moduleInfoOffset)
        {
            EnumModuleType moduleType = (EnumModuleType)data[moduleInfoOffset + 4];
            int moduleID = data[moduleInfoOffset + 5];

            CModule module = presetRec.View.FindModuleById(moduleID);
            if (module == null)
                return;
            // The stream's type is compared without the CommandString upgrade, so a preset record
            // that still says CommandString does not match an upgraded module.
            if (module.ModuleProto.ModuleType != moduleType)
                return;

            // 以下是对一个Module的反序列化
            CPresetModuleRec pModuleRec = new CPresetModuleRec(module);
            // Preset data starts as a clone of the module's current core data with every mask
            // cleared. After the loop, the masks therefore mark exactly the attributes this preset
            // stores, as far as the handlers see IsPreset on this data.
            pModuleRec.PresetCoreData = pModuleRec.Module.CoreData.ClonePresetFromMe();
            pModuleRec.PresetCoreData.TurnAllMask(false);

            // Change notification is suppressed on the preset copy while values are written.
            pModuleRec.PresetCoreData.__NoFire = true;

            short appearanceZoneLen = BitConverter.ToInt16(data, moduleInfoOffset + 16);
            short attrCount = BitConverter.ToInt16(data, moduleInfoOffset + 18);
            int offsetAttrInfo = moduleInfoOffset + 20;
            for (int i = 0; i < attrCount; i++)
            {
                // The same dispatcher as for the live module is used, but it writes into the
                // preset copy, not into the module's own core data.
                UnpackAttr(pModuleRec.PresetCoreData, data, offsetAttrInfo);
                short attrInfoLen = BitConverter.ToInt16(data, offsetAttrInfo);
                offsetAttrInfo += attrInfoLen;
            }

            // The preset record is kept only after all of its attributes are read.
            presetRec.ListModule.Add(pModuleRec);
        }

        /// <summary>
        /// Creates every module of the modules zone: an int16 count at +4 and records from +6, each
        /// stepped over by its int32 length whether or not a module was created. Created nodes join
        /// the document and, unless Dante, ObjListForOrder. Modules with an embedded form show
        /// their control dialog at the stored position, except preset buttons, which wait for
        /// RebuildPresetBtns.
        /// </summary>
        private void UnpackModulesZone(ControlDesignView view, byte[] data, int offset)
        {
            short moduleCount = BitConverter.ToInt16(data, offset + 4);
            int offsetModuleInfo = offset + 6;
            for (int i = 0; i < moduleCount; i++)
            {
                int moduleInfoLen = BitConverter.ToInt32(data, offsetModuleInfo);
                CModule newModule = UnpackModule(data, offsetModuleInfo);
                if (newModule != null)
                {
                    // The port colour is set before the node joins the document.
                    UtilUI.SetAecPortColor(newModule);

                    view.Document.Add(newModule.Node);
                    // The view is assigned after the node is added, so UnpackAttr's format 1.1 tag
                    // check, which reads the version through the module's view, does not apply
                    // while this module's attributes are read.
                    newModule.View = view;

                    // Dante nodes get no slot, so they take no part in the order sub-zone's count
                    // and pairing.
                    if (!UtilView.IsDanteModule(newModule.ModuleProto.ModuleType))
                        ObjListForOrder.Add(newModule.Node);

                    if (newModule.HasEmbedForm)
                    {
                        if (newModule.ModuleProto.ModuleType != EnumModuleType.Control_Preset_Button)
                            CModuleNode.ShowControlDlg(newModule, true, newModule.PointFOnView);
                    }
                }

                offsetModuleInfo += moduleInfoLen;
            }
            // IDs are rebuilt once, after all modules have been added.
            view.RebuildIDs();
        }

        /// <summary>
        /// Decodes the presets zone: an int16 count at +4 and preset records from +6, each opened
        /// by an int32 length. After all presets are in view.ListPreset, three passes link modules
        /// to presets, record the excluded modules of each preset and finish the preset buttons;
        /// the passes depend on that order.
        /// </summary>
        private void UnpackPresetsZone(ControlDesignView view, byte[] data, int offset)
        {
            short preseCount = BitConverter.ToInt16(data, offset + 4);
            int offsetPresetInfo = offset + 6;
            for (int i = 0; i < preseCount; i++)
            {
                UnpackPreset(view, data, offsetPresetInfo);
                // The length is read after the preset is decoded; the walk uses it only to find
                // the next record.
                int presetLen = BitConverter.ToInt32(data, offsetPresetInfo);
                offsetPresetInfo += presetLen;
            }

            // Modules must know their presets before the exclude lists are built.
            RebuildModuleListIncludePreset(view);

            RebuildPresetListExcludeModule(view);

            // Preset buttons are finished last, once every preset record and its lists exist.
            RebuildPresetBtns(view);
        }

        /// <summary>
        /// Adds each preset to ListIncludePreset of every module the preset stores, creating the
        /// list on first use.
        /// </summary>
        private void RebuildModuleListIncludePreset(ControlDesignView view)
        {
            foreach (var aRec in view.ListPreset)
            {
                foreach (var m in aRec.ListModule)
                {
                    if (m.Module.ListIncludePreset == null)
                        m.Module.ListIncludePreset = new List<CPresetRec>();
                    m.Module.ListIncludePreset.Add(aRec);
                }
            }
        }

        /// <summary>
        /// For every module node and every preset, records the module as excluded when the preset
        /// does not store it and UtilPreset.CanPreset accepts the module. For example, 3 presets
        /// and a module found only in the first give two exclude records. The work grows with
        /// modules times presets times preset size, since IsModuleInPreset scans linearly.
        /// </summary>
        private void RebuildPresetListExcludeModule(ControlDesignView view)
        {
            CLayerCollectionObjectEnumerator enumer = view.Document.GetEnumerator();
            while (enumer.MoveNext())
            {
                CModuleNode node = enumer.Current as CModuleNode;
                if (node != null)
                {
                    CModule module = node.Module;

                    foreach (var p in view.ListPreset)
                    {
                        bool isIncluded = IsModuleInPreset(module, p);
                        if (!isIncluded)
                        {
                            if (UtilPreset.CanPreset(module))
                            {
                                p.ListExcludeModule.Add(new CPresetExcludeModuleRec(module));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Completes preset buttons after presets exist. It creates their properties, which
        /// UnpackModule skipped for this type, and opens the embedded control dialog when the
        /// button has one.
        /// </summary>
        private void RebuildPresetBtns(ControlDesignView view)
        {
            CLayerCollectionObjectEnumerator enumer = view.Document.GetEnumerator();
            while (enumer.MoveNext())
            {
                CModuleNode node = enumer.Current as CModuleNode;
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
        /// Checks membership by reference, so only the module object found by ID in
        /// UnpackModuleOfPreset counts, not a different module with equal data.
        /// </summary>
        private bool IsModuleInPreset(CModule module, CPresetRec preset)
        {
            foreach (CPresetModuleRec p in preset.ListModule)
            {
                if (p.Module == module)
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Decodes one preset record. Bytes 0 to 3 hold its length, which the caller reads, and
        /// bytes 4 to 7 are not read. The head starts at +8 and the preset's design block follows
        /// the head. The preset is appended to view.ListPreset and also returned.
        /// </summary>
        private CPresetRec UnpackPreset(ControlDesignView view, byte[] data, int offset)
        {
            CPresetRec preset = UnpackPresetHead(view, data, offset + 8);
            // The head length is the head's first int16 and counts from the head's start, so the
            // design block begins at offset + 8 + headLen.
            short headLen = BitConverter.ToInt16(data, offset + 8);
            UnpackDesignOfPreset(preset, view, data, offset + 8 + headLen);
            view.ListPreset.Add(preset);
            return preset;
        }

        /// <summary>
        /// Preset head layout: an int16 head length, an int16 preset ID at +2, an int16 name length
        /// at +4, the UTF-8 name from +6, then an int16 description length and the UTF-8
        /// description.
        /// </summary>
        private CPresetRec UnpackPresetHead(ControlDesignView view, byte[] data, int offset)
        {
            CPresetRec rec = new CPresetRec(view);
            // Loaded presets are marked as not newly added.
            rec.IsNewAdding = false;
            rec.NPresetID = BitConverter.ToInt16(data, offset + 2);
            short presetNameLen = BitConverter.ToInt16(data, offset + 4);
            rec.PresetName = System.Text.Encoding.UTF8.GetString(data, offset + 6, presetNameLen);
            // For example, a name length of 5 puts the description length at +11 and the
            // description at +13.
            short descLen = BitConverter.ToInt16(data, offset + 6 + presetNameLen);
            rec.PresetDescription = System.Text.Encoding.UTF8.GetString(data, offset + 6 + presetNameLen + 2, descLen);
            return rec;
        }

        /// <summary>
        /// The preset's design block has the same 12-byte header as a design (length, CRC, version,
        /// device type), which is neither checked nor read here. Only its modules zone is decoded,
        /// and its other zones are not read.
        /// </summary>
        private void UnpackDesignOfPreset(CPresetRec rec, ControlDesignView view, byte[] data, int offset)
        {
            int offsetModulesZone = offset + 12;

            UnpackModulesZoneOfPreset(rec, view, data, offsetModulesZone);
        }

        /// <summary>
        /// Same walk as UnpackModulesZone, but the records update preset data of existing modules
        /// instead of creating modules.
        /// </summary>
        private void UnpackModulesZoneOfPreset(CPresetRec presetRec, ControlDesignView view, byte[] data, int offset)
        {
            short moduleCount = BitConverter.ToInt16(data, offset + 4);
            int offsetModuleInfo = offset + 6;
            for (int i = 0; i < moduleCount; i++)
            {
                int moduleInfoLen = BitConverter.ToInt32(data, offsetModuleInfo);
                UnpackModuleOfPreset(presetRec, data, offsetModuleInfo);
                offsetModuleInfo += moduleInfoLen;
            }
        }

        #region << 属性分发 >>

        /// <summary>
        /// Reads a public attribute, without band activation.
        /// </summary>
        private void UnpackAttr(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            UnpackAttr(coreData, data, attrInfoOffset, false, false);
        }

        /// <summary>
        /// Reads an appearance record. Geometry, text, font and colour attributes update the node's
        /// appearance, and any other type is treated as a private attribute of the module's core
        /// data.
        /// </summary>
        private void UnpackAttrPv(CModule module, byte[] data, int attrInfoOffset)
        {
            if (!UnpackAppearance(data, attrInfoOffset, module.Node.Appearance))
                UnpackAttr(module.CoreData, data, attrInfoOffset, true, false);
        }

        /// <summary>
        /// Called only for format 1.1 files; later formats supply tags through the tag sub-zone
        /// instead.
        /// </summary>
        private bool UnpackAttrInstanceTag(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            if (attrType == EnumAttrType.InstanceTag)
            {
                // The tag is written straight onto the module through its core data.
                coreData.Module.InstanceTag = GetAttrStringValue(data, attrInfoOffset);
                return true;
            }
            return false;
        }

        /// <summary>
        /// The MaskOn attribute is handled the same way for every module type, before type
        /// dispatch.
        /// </summary>
        private bool UnpackAttrMaskOn(CDataBase coreData, byte[] data, int attrInfoOffset)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            if (attrType == EnumAttrType.MaskOn)
            {
                coreData.MaskOn = GetAttrBoolValue(data, attrInfoOffset);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Applies one attribute record to coreData. Every record is an int16 length, an int16
        /// attribute type, then the value. isPrivate selects the private attribute set, mostly
        /// labels and identifiers, and activateBand lets the parametric equalizer and crossover
        /// handlers also select the band or curve the attribute belongs to. A record whose module
        /// type or attribute type matches no branch is ignored.
        /// </summary>
        public void UnpackAttr(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            // The 1.1 check reads the version through the module's view, so it does not apply to
            // modules not yet attached to a view.
            if (coreData.Module != null && coreData.Module.View != null)
            {
                if (coreData.Module.View.DesignFormatVersion == 0x01010000U)
                {
                    if (UnpackAttrInstanceTag(coreData, data, attrInfoOffset))
                        return;
                }
            }
            // A MaskOn record ends processing here and never reaches the type-specific handlers.
            if (UnpackAttrMaskOn(coreData, data, attrInfoOffset))
                return;

            // The type comes from the created module's prototype, so an upgraded module is
            // dispatched by its new type.
            EnumModuleType moduleType = coreData.Module.ModuleProto.ModuleType;
            // Core data that decodes its own attributes takes priority over the type dispatch
            // below.
            if (coreData.IsExtendDatabase)
                coreData.UnpackAttr(data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_Input_10_Channel)
                UnpackAttrDmInput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_AEC)
                UnpackAttrDmAec(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_AEC_Ref_8_Channel)
                UnpackAttrDmAecRef(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.DM_Output_6_Channel)
                UnpackAttrDmOutput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dante_In)
                UnpackAttrDanteInput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Dante_Out)
                UnpackAttrDanteOutput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.USB_Input)
                UnpackAttrUSBInput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.USB_Output)
                UnpackAttrUSBOutput(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.PassThrough_Audio_In ||
                moduleType == EnumModuleType.PassThrough_Audio_Out ||
                moduleType == EnumModuleType.PassThrough_Logic_In ||
                moduleType == EnumModuleType.PassThrough_Logic_Out)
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
            else if (moduleType == EnumModuleType.Mixer_Matrix_Stereo)
                UnpackAttrMatrixStero(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo)
                UnpackAttrMatrixDelayStereo(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Mixer_Room_Combiner)
                UnpackAttrRoomCombiner(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Equalizer_Band_Parametric)
                UnpackAttrBandParametric(coreData, data, attrInfoOffset, isPrivate, activateBand);
            else if (moduleType == EnumModuleType.Equalizer_Octave_1_3 ||
                moduleType == EnumModuleType.Equalizer_Octave_2_3 ||
                moduleType == EnumModuleType.Equalizer_Octave_1)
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
            else if (moduleType == EnumModuleType.Crossover_2_Way_24 ||
                moduleType == EnumModuleType.Crossover_2_Way_48 ||
                moduleType == EnumModuleType.Crossover_3_Way_24 ||
                moduleType == EnumModuleType.Crossover_3_Way_48 ||
                moduleType == EnumModuleType.Crossover_4_Way_24 ||
                moduleType == EnumModuleType.Crossover_4_Way_48)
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
            else if (moduleType == EnumModuleType.Router_SourceSelection_Stereo)
                UnpackAttrSourceStereo(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Module_Delay)
                UnpackAttrDelay(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Level ||
                moduleType == EnumModuleType.Control_Level_ganged ||
                moduleType == EnumModuleType.Control_Level_Inc_Dec ||
                moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
                moduleType == EnumModuleType.Control_Level_Ramp ||
                moduleType == EnumModuleType.Control_Level_Ramp_ganged)
                UnpackAttrLevel(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Invert || moduleType == EnumModuleType.Control_Invert_ganged)
                UnpackAttrInvert(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Mute || moduleType == EnumModuleType.Control_Mute_ganged)
                UnpackAttrMute(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Preset_Button)
                UnpackAttrPresetBtn(coreData, data, attrInfoOffset, isPrivate);
            else if (moduleType == EnumModuleType.Control_Logic_NOT ||
                moduleType == EnumModuleType.Control_Logic_AND ||
                moduleType == EnumModuleType.Control_Logic_NAND ||
                moduleType == EnumModuleType.Control_Logic_OR ||
                moduleType == EnumModuleType.Control_Logic_NOR ||
                moduleType == EnumModuleType.Control_Logic_XOR ||
                moduleType == EnumModuleType.Control_Flip_Flop ||
                moduleType == EnumModuleType.Control_Logic_State)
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
            else if (moduleType == EnumModuleType.Generator_Pink || moduleType == EnumModuleType.Generator_White)
                UnpackAttrNoise(coreData, data, attrInfoOffset, isPrivate);
        }

        /// <summary>
        /// Returns true after updating the appearance, or a font part kept in this loader, when the
        /// attribute type is an appearance attribute. Otherwise it returns false so the caller can
        /// try other handlers. Colours arrive as 32-bit ARGB integers.
        /// </summary>
        private bool UnpackAppearance(byte[] data, int attrInfoOffset, NodeAppearance appearance)
        {
            int attrValue = BitConverter.ToInt16(data, attrInfoOffset + 2);
            EnumAttrType attrType = (EnumAttrType)attrValue;
            if (attrType == EnumAttrType.Left)
            {
                // Geometry values use the float reader, so a record that is not 8 bytes long sets
                // 0.
                appearance.Left = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.Top)
            {
                appearance.Top = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.Width)
            {
                appearance.Width = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.Height)
            {
                appearance.Height = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.Text)
            {
                appearance.Text = GetAttrStringValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontName)
            {
                // Font parts are only stored here; the Font object is built when the FontStyle
                // record arrives.
                FontName = GetAttrStringValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontSize)
            {
                FontSize = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontUnit)
            {
                // The stored byte is cast directly to GraphicsUnit.
                FontUnit = (GraphicsUnit)GetAttrByteValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontGdiCharSet)
            {
                FontGdiCharSet = GetAttrByteValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontGdiVerticalFont)
            {
                FontGdiVerticalFont = GetAttrBoolValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.FontStyle)
            {
                byte style = GetAttrByteValue(data, attrInfoOffset);
                FontStyle = (FontStyle)style;
                // The Font is built from the five stored parts plus this style; any part not yet
                // read in this load keeps its value from earlier records or the field's default.
                appearance.Font = new Font(FontName, FontSize, FontStyle, FontUnit, FontGdiCharSet, FontGdiVerticalFont);
                return true;
            }
            else if (attrType == EnumAttrType.BackColor)
            {
                // Color.FromArgb reads the integer as alpha, red, green and blue from the highest
                // byte down.
                appearance.BackColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset));
                return true;
            }
            else if (attrType == EnumAttrType.ForeColor)
            {
                appearance.ForeColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset));
                return true;
            }
            else if (attrType == EnumAttrType.TextColor)
            {
                appearance.TextColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset));
                return true;
            }
            else if (attrType == EnumAttrType.BorderColor)
            {
                appearance.BorderColor = Color.FromArgb(GetAttrIntValue(data, attrInfoOffset));
                return true;
            }
            else if (attrType == EnumAttrType.BorderWidth)
            {
                appearance.BorderWidth = GetAttrFloatValue(data, attrInfoOffset);
                return true;
            }
            else if (attrType == EnumAttrType.TextAlignment)
            {
                // The alignment is stored as the raw integer.
                appearance.InnerTextAlignment = GetAttrIntValue(data, attrInfoOffset);
                return true;
            }

            return false;
        }

        #endregion

        #region << 取值方法 >>

        /// <summary>
        /// Returns the UTF-8 text after the 4-byte header, of length attrInfoLen - 4; a record of 4
        /// bytes or fewer gives an empty string. For example, a length of 9 gives a string decoded
        /// from 5 bytes.
        /// </summary>
        private string GetAttrStringValue(byte[] data, int attrInfoOffset)
        {
            string value = "";
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen > 4)
            {
                value = System.Text.Encoding.UTF8.GetString(data, attrInfoOffset + 4, attrInfoLen - 4);
            }

            return value;
        }

        /// <summary>
        /// 仅用于Command的特殊取值方法，当需要取Header时使用，原来的字符串取值方法不能用，因为没有考虑空格
        /// </summary>
        private string GetAttrHeaderStringValue(byte[] data, int attrInfoOffset)
        {
            // For example, a record length of 20 decodes 12 bytes starting 8 bytes into the
            // record.
            string value = "";
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen > 4)
            {
                value = System.Text.Encoding.UTF8.GetString(data, attrInfoOffset + 4 + 4, attrInfoLen - 4 - 4);
            }

            return value;
        }

        /// <summary>
        /// 取一片数据
        /// </summary>
        private byte[] GetAttrBytesValue(byte[] data, int attrInfoOffset)
        {
            // Copies the attrInfoLen - 4 value bytes into a new array; a record of exactly 4 bytes
            // gives an empty array.
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            byte[] value = new byte[attrInfoLen - 4];
            Array.Copy(data, attrInfoOffset + 4, value, 0, attrInfoLen - 4);
            return value;
        }

        /// <summary>
        /// A float is accepted only from an 8-byte record, 4 header bytes plus 4 value bytes; any
        /// other length yields 0 without an error.
        /// </summary>
        private float GetAttrFloatValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 8)
            {
                return BitConverter.ToSingle(data, attrInfoOffset + 4);
            }

            return 0;
        }

        /// <summary>
        /// Same rule as the float reader: 8 bytes in total, otherwise 0.
        /// </summary>
        private int GetAttrIntValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 8)
            {
                return BitConverter.ToInt32(data, attrInfoOffset + 4);
            }

            return 0;
        }

        /// <summary>
        /// Needs a 5-byte record with one value byte; ToBoolean treats any nonzero byte as true,
        /// and any other length gives false.
        /// </summary>
        private bool GetAttrBoolValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 5)
            {
                return BitConverter.ToBoolean(data, attrInfoOffset + 4);
            }
            return false;
        }

        /// <summary>
        /// Needs a 5-byte record; any other length gives 0.
        /// </summary>
        private byte GetAttrByteValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 5)
            {
                return data[attrInfoOffset + 4];
            }
            return 0;
        }

        /// <summary>
        /// The single value byte is reinterpreted as signed, so 0xFF gives -1.
        /// </summary>
        private sbyte GetAttrSbyteValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 5)
            {
                return (sbyte)data[attrInfoOffset + 4];
            }
            return 0;
        }

        /// <summary>
        /// Needs a 6-byte record with a 2-byte value; any other length gives 0.
        /// </summary>
        private short GetAttrShortValue(byte[] data, int attrInfoOffset)
        {
            short attrInfoLen = BitConverter.ToInt16(data, attrInfoOffset);
            if (attrInfoLen == 6)
            {
                return BitConverter.ToInt16(data, attrInfoOffset + 4);
            }
            return 0;
        }

        #endregion

        #region << 模块属性 >>

        #region << RENRITIA-IN-10-CH >>

        /// <summary>
        /// Reads attributes of the 10-channel input module. Each channel array uses a contiguous
        /// range of 10 attribute types, and the channel index is the type minus the range start;
        /// type 2517, for example, sets the gain of channel 3. Public values also set the matching
        /// mask when the data is preset data, and the private set carries only channel identifiers.
        /// </summary>
        private void UnpackAttrDmInput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDmInput dm = coreData as DataDmInput;
            if (!isPrivate)
            {
                if ((int)attrType >= 2514 && (int)attrType < 2524)
                {
                    int index = (int)attrType - 2514;
                    // The gain byte is reinterpreted as signed, so 0xF6 becomes -10.
                    dm.Input_Gain_dB[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Gain_dB[index] = true;
                }
                else if ((int)attrType >= 3320 && (int)attrType < 3330)
                {
                    int index = (int)attrType - 3320;
                    dm.Phantom_Power[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Phantom_Power[index] = true;
                }
                else if ((int)attrType >= 2482 && (int)attrType < 2492)
                {
                    int index = (int)attrType - 2482;
                    dm.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2588)
                {
                    int index = (int)attrType - 2578;
                    // The float is converted to decimal, carrying any float rounding into the
                    // stored value.
                    dm.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2677 && (int)attrType < 2687)
                {
                    int index = (int)attrType - 2677;
                    dm.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Inverted[index] = true;
                }
            }
            else
            {
                // Identifiers share the 1996 range start with many other modules' identifier
                // attributes; the module type has already chosen this handler.
                if ((int)attrType >= 1996 && (int)attrType < 2006)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << RENRITIA-OUT-6-CH >>

        /// <summary>
        /// Reads attributes of the 6-channel output module. Ranges are bounded by dm.N rather than
        /// a fixed count, so a type beyond it is ignored; with dm.N = 6, type 3190 sets output 5
        /// and 3191 is ignored.
        /// </summary>
        private void UnpackAttrDmOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDmOutput dm = coreData as DataDmOutput;
            if (!isPrivate)
            {
                if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.N)
                {
                    int index = (int)attrType - 3185;
                    dm.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output[index] = true;
                }
				else if ((int)attrType >= 3281 && (int)attrType < 3281 + dm.N)
                {
                    int index = (int)attrType - 3281;
                    dm.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_Level_dB[index] = true;
                }
				else if ((int)attrType >= 2677 && (int)attrType < 2677 + dm.N)
                {
                    int index = (int)attrType - 2677;
                    dm.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Inverted[index] = true;
                }
				else if ((int)attrType >= 2352 && (int)attrType < 2352 + dm.N)
                {
                    int index = (int)attrType - 2352;
                    // The full-scale byte is reinterpreted as signed, like the input gain.
                    dm.Full_Scale_dBu[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Full_Scale_dBu[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << RENRITIA-AEC >>

        /// <summary>
        /// Reads attributes of the AEC module, whose ranges span 8 slots each. The AEC number and
        /// IsFromDMInput values are stored without masks, unlike the other public values.
        /// </summary>
        private void UnpackAttrDmAec(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDmAec dm = coreData as DataDmAec;
            if (!isPrivate)
            {
                if ((int)attrType >= 1 && (int)attrType < 9)
                {
                    int index = (int)attrType - 1;
                    // The enable value is read as a signed byte rather than a boolean.
                    sbyte val = GetAttrSbyteValue(data, attrInfoOffset);
                    dm.Aec_Enabled[index] = val;
                    if (dm.IsPreset)
                        dm.Mask_Aec_Enabled[index] = true;
                }
                else if ((int)attrType >= 3041 && (int)attrType < 3049)
                {
                    int index = (int)attrType - 3041;
                    dm.Noise_Reduction[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Noise_Reduction[index] = true;
                }
                else if ((int)attrType >= 3049 && (int)attrType < 3057)
                {
                    int index = (int)attrType - 3049;
                    dm.Nonlinear_Processing[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Nonlinear_Processing[index] = true;
                }
                else if ((int)attrType >= 3560 && (int)attrType < 3568)
                {
                    int index = (int)attrType - 3560;
                    dm.MinThreshold[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_MinThreshold[index] = true;
                }
                else if ((int)attrType >= 4719 && (int)attrType < 4727)
                {
                    int index = (int)attrType - 4719;
                    // Only channel 0's record also sets the single AecNumber field, in the lines
                    // below.
                    dm.AecNumbers[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);

                    // 导入时修复bug
                    if (index == 0)
                        dm.AecNumber = dm.AecNumbers[0];
                }
                else if ((int)attrType >= 4751 && (int)attrType < 4759)
                {
                    int index = (int)attrType - 4751;
                    dm.IsFromDMInput[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
            }
            else
            {
                // The identifier range spans 8 slots here, matching the other AEC ranges.
                if ((int)attrType >= 1996 && (int)attrType < 2004)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Only the AEC_Number attribute is read, as a signed byte; private records are ignored.
        /// </summary>
        private void UnpackAttrDmAecRef(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDmAecRef dm = coreData as DataDmAecRef;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.AEC_Number)
                {
                    dm.AecNumber = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Dante In >>

        /// <summary>
        /// Only private attributes are read: identifiers for 10 slots and 64 channel numbers taken
        /// as 32-bit integers from 8-byte records.
        /// </summary>
        private void UnpackAttrDanteInput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDanteIn dm = coreData as DataDanteIn;
            if (isPrivate)
            {
                if ((int)attrType >= 1996 && (int)attrType < 2006)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4784 && (int)attrType < 4848)
                {
                    int index = (int)attrType - 4784;
                    dm.ChannelNumbers[index] = GetAttrIntValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Dante Out >>

        /// <summary>
        /// Mirrors the Dante input handler with the same ranges, writing into the output data.
        /// </summary>
        private void UnpackAttrDanteOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDanteOut dm = coreData as DataDanteOut;
            if (isPrivate)
            {
                if ((int)attrType >= 1996 && (int)attrType < 2006)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4784 && (int)attrType < 4848)
                {
                    int index = (int)attrType - 4784;
                    dm.ChannelNumbers[index] = GetAttrIntValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << USB_Input >>

        /// <summary>
        /// Uses the same ranges as the 10-channel input module for input state, level and
        /// inversion, without gain or phantom power.
        /// </summary>
        private void UnpackAttrUSBInput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataUSBInput dm = coreData as DataUSBInput;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2492)
                {
                    int index = (int)attrType - 2482;
                    dm.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2588)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2677 && (int)attrType < 2687)
                {
                    int index = (int)attrType - 2677;
                    dm.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Inverted[index] = true;
                }
            }
            else
            {

                if ((int)attrType >= 1996 && (int)attrType < 2006)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }

            }
        }

        #endregion

        #region << USB_Output >>

        /// <summary>
        /// Uses the same ranges as the 6-channel output module, without full scale, bounded by
        /// dm.N.
        /// </summary>
        private void UnpackAttrUSBOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataUSBOutput dm = coreData as DataUSBOutput;
            if (!isPrivate)
            {
                if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.N)
                {
                    int index = (int)attrType - 3185;
                    dm.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output[index] = true;
                }
				else if ((int)attrType >= 3281 && (int)attrType < 3281 + dm.N)
                {
                    int index = (int)attrType - 3281;
                    dm.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_Level_dB[index] = true;
                }
				else if ((int)attrType >= 2677 && (int)attrType < 2677 + dm.N)
                {
                    int index = (int)attrType - 2677;
                    dm.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Inverted[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-AUX-IN >>

        /// <summary>
        /// The public Number attribute sets the pass-through ID from an 8-byte integer record, and
        /// the private records set identifiers bounded by dm.N.
        /// </summary>
        private void UnpackAttrPassThrough(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataPassThrough dm = coreData as DataPassThrough;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Number)
                {
                    dm.PassThroughID = GetAttrIntValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-auto >>

        /// <summary>
        /// Reads auto mixer attributes: per-input arrays bounded by dm.N, mix settings held once
        /// with mask slot 0, and enumerated settings turned into repository items from their stored
        /// byte. Several per-input settings are stored without masks. The private identifier ranges
        /// span a fixed 32 slots each, independent of dm.N.
        /// </summary>
        private void UnpackAttrAuto(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataAuto dm = coreData as DataAuto;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Level_dB[index] = true;
                }
                else if (attrType == EnumAttrType.Mix_Output)
                {
                    dm.Mix_Output = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mix_Output[0] = true;
                }
                else if (attrType == EnumAttrType.Mix_Level)
                {
                    dm.Mix_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mix_Level[0] = true;
                }
                else if (attrType == EnumAttrType.Mic_Logic)
                {
                    // The stored byte and DT._enum_Mic_Logic are passed to
                    // CRepositoryLib.Instance.EnumItem, and its result is stored.
                    dm.Mic_Logic = CRepositoryLib.Instance.EnumItem(DT._enum_Mic_Logic, GetAttrByteValue(data, attrInfoOffset));
                }
                else if (attrType == EnumAttrType.OML_Enabled)
                {
                    dm.OML_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Logic_Outs_Follow)
                {
                    dm.Logic_Outs_Follow = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.OML_Max_Open_Mics)
                {
                    dm.OML_Max_Open_Mics = GetAttrByteValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    dm.Level_State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_State[index] = true;
                }
                else if ((int)attrType >= 972 && (int)attrType < 972 + dm.N)
                {
                    int index = (int)attrType - 972;
                    // Handled like Mic_Logic, using DT._enum_Direct_Output and the per-input
                    // index.
                    dm.Direct_Output[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Direct_Output, GetAttrByteValue(data, attrInfoOffset));
                }
                else if ((int)attrType >= 1868 && (int)attrType < 1868 + dm.N)
                {
                    int index = (int)attrType - 1868;
                    dm.Manual[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1900 && (int)attrType < 1900 + dm.N)
                {
                    int index = (int)attrType - 1900;
                    dm.NOM_Gain_Enable[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1932 && (int)attrType < 1932 + dm.N)
                {
                    int index = (int)attrType - 1932;
                    dm.Off_Attenuation_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1004 && (int)attrType < 1004 + dm.N)
                {
                    int index = (int)attrType - 1004;
                    dm.Gate_Hold_Time[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3569 && (int)attrType < 3569 + dm.N)
                {
                    int index = (int)attrType - 3569;
                    // Uses DT._enum_Logic for the per-input logic output.
                    dm.Logic_Output[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Logic, GetAttrByteValue(data, attrInfoOffset));
                }
                else if ((int)attrType >= 2677 && (int)attrType < 2677 + dm.N)
                {
                    int index = (int)attrType - 2677;
                    dm.Inverted[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
            }
            else
            {
                // Private ranges use fixed widths of 32 regardless of dm.N.
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 2214 && (int)attrType < 2246)
                {
                    int index = (int)attrType - 2214;
                    dm.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Mix_Identifier)
                {
                    dm.Mix_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-GS-Auto-Mix >>

        /// <summary>
        /// Reads attributes of the gain-sharing auto mixer: per-input mute and state with masks,
        /// mix mute and level with mask slot 0, and direct output settings and limits without
        /// masks. Per-input ranges are bounded by dm.N, and private identifier ranges span 32
        /// slots.
        /// </summary>
        private void UnpackAttrAutoGainSharing(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataAutoGainSharing dm = coreData as DataAutoGainSharing;
            if (!isPrivate)
            {
                if ((int)attrType >= 4169 && (int)attrType < 4169 + dm.N)
                {
                    int index = (int)attrType - 4169;
                    dm.InputMuted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_InputMuted[index] = true;
                }
                else if ((int)attrType >= 4201 && (int)attrType < 4201 + dm.N)
                {
                    int index = (int)attrType - 4201;
                    dm.State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_State[index] = true;
                }
                else if (attrType == EnumAttrType.GSAutoM_Mix_Muted)
                {
                    dm.Mix_Muted = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mix_Muted[0] = true;
                }
                else if (attrType == EnumAttrType.GSAutoM_Mix_Level)
                {
                    dm.Mix_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mix_Level[0] = true;
                }
                else if (attrType == EnumAttrType.GSAutoM_Mix_LevelMax)
                {
                    dm.Mix_LevelMax = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.GSAutoM_Mix_LevelMin)
                {
                    dm.Mix_LevelMin = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4233 && (int)attrType < 4233 + dm.N)
                {
                    int index = (int)attrType - 4233;
                    dm.DirectOutput_Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4265 && (int)attrType < 4265 + dm.N)
                {
                    int index = (int)attrType - 4265;
                    dm.DirectOutput_Level[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4297 && (int)attrType < 4297 + dm.N)
                {
                    int index = (int)attrType - 4297;
                    dm.DirectOutput_LevelMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4329 && (int)attrType < 4329 + dm.N)
                {
                    int index = (int)attrType - 4329;
                    dm.DirectOutput_LevelMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.GSAutoM_Gain_Resp_Time)
                {
                    // The response time is kept as the raw byte.
                    dm.Gain_Resp_Time = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.GSAutoM_Mic_Isolation)
                {
                    dm.Mic_Isolation = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.DirectOutput_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Mix_Identifier)
                {
                    dm.Mix_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Standard-Mixer >>

        /// <summary>
        /// Reads standard mixer attributes. Input ranges are bounded by dm.N and output ranges by
        /// dm.M, and public values set masks on preset data.
        /// </summary>
        private void UnpackAttrStandard(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataStandard dm = coreData as DataStandard;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.M)
                {
                    int index = (int)attrType - 3185;
                    dm.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I[index] = true;
                }
                else if ((int)attrType >= 3217 && (int)attrType < 3217 + dm.M)
                {
                    int index = (int)attrType - 3217;
                    dm.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    // The level state of one input is a bitmask over rows: bit r sets row r for
                    // every r below dm.M. For example, a value of 5 with dm.M = 4 sets rows 0 and
                    // 2 and clears rows 1 and 3.
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Level_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                // This second test is a separate if rather than an else if, but the two ranges do
                // not overlap, so at most one applies.
                if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Matrix-Mixer >>

        /// <summary>
        /// Reads matrix mixer attributes: the same input, output and level-state handling as the
        /// standard mixer, plus one crosspoint level per input and output.
        /// </summary>
        private void UnpackAttrMatrix(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataMatrix dm = coreData as DataMatrix;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.M)
                {
                    int index = (int)attrType - 3185;
                    dm.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I[index] = true;
                }
                else if ((int)attrType >= 3217 && (int)attrType < 3217 + dm.M)
                {
                    int index = (int)attrType - 3217;
                    dm.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Level_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 1068 && (int)attrType < 1836)
                {
                    // Crosspoint types are flattened with 24 outputs per input, as type = 1068 + n
                    // * 24 + m, giving 768 types. For example, type 1118 gives offset 50, which is
                    // input 2, output 2. The 24 is fixed and independent of dm.M.
                    int indexMe = (int)attrType - 1068;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Level_dB[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[indexN][indexM] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Matrix-Mixer-With-Delay >>

        /// <summary>
        /// Reads attributes of the matrix mixer with delay, also on DataMatrix: the matrix
        /// attributes plus a per-crosspoint delay state bitmask and delay values, decoded like the
        /// level state and the crosspoint levels.
        /// </summary>
        private void UnpackAttrMatrixDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataMatrix dm = coreData as DataMatrix;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.M)
                {
                    int index = (int)attrType - 3185;
                    dm.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I[index] = true;
                }
                else if ((int)attrType >= 3217 && (int)attrType < 3217 + dm.M)
                {
                    int index = (int)attrType - 3217;
                    dm.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Level_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 1068 && (int)attrType < 1836)
                {
                    int indexMe = (int)attrType - 1068;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Level_dB[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[indexN][indexM] = true;
                }
                else if ((int)attrType >= 940 && (int)attrType < 940 + dm.N)
                {
                    // Delay state uses the same bit-per-row rule as level state; for example, 3
                    // with dm.M = 4 sets rows 0 and 1.
                    int index = (int)attrType - 940;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Delay_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 172 && (int)attrType < 940)
                {
                    // Delay crosspoints use the same 24-per-input layout starting at 172; for
                    // example, 172 + 2 * 24 + 5 = 225 gives input 2, output 5.
                    int indexMe = (int)attrType - 172;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Delay[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Delay[indexN][indexM] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Matrix-Mixer-Stereo >>

        /// <summary>
        /// Reads stereo matrix attributes: the matrix attributes plus a per-input pan from the
        /// range starting at 2514, bounded by dm.N.
        /// </summary>
        private void UnpackAttrMatrixStero(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataMatrixStereo dm = coreData as DataMatrixStereo;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2514 && (int)attrType < 2514 + dm.N)
                {
                    int index = (int)attrType - 2514;
                    // Pan is a float converted to decimal, with its own mask.
                    dm.Input_I_Pan[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Pan[index] = true;
                }
                else if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.M)
                {
                    int index = (int)attrType - 3185;
                    dm.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I[index] = true;
                }
                else if ((int)attrType >= 3217 && (int)attrType < 3217 + dm.M)
                {
                    int index = (int)attrType - 3217;
                    dm.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Level_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 1068 && (int)attrType < 1836)
                {
                    int indexMe = (int)attrType - 1068;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Level_dB[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[indexN][indexM] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Matrix-Mixer-With-Delay-Stero >>

        /// <summary>
        /// Combines the stereo pan attributes with the delay attributes of the delay matrix, on
        /// DataMatrixStereo.
        /// </summary>
        private void UnpackAttrMatrixDelayStereo(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataMatrixStereo dm = coreData as DataMatrixStereo;
            if (!isPrivate)
            {
                if ((int)attrType >= 2482 && (int)attrType < 2482 + dm.N)
                {
                    int index = (int)attrType - 2482;
                    dm.Input_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I[index] = true;
                }
                else if ((int)attrType >= 2578 && (int)attrType < 2578 + dm.N)
                {
                    int index = (int)attrType - 2578;
                    dm.Input_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2514 && (int)attrType < 2514 + dm.N)
                {
                    int index = (int)attrType - 2514;
                    dm.Input_I_Pan[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_I_Pan[index] = true;
                }
                else if ((int)attrType >= 3185 && (int)attrType < 3185 + dm.M)
                {
                    int index = (int)attrType - 3185;
                    dm.Output_I[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I[index] = true;
                }
                else if ((int)attrType >= 3217 && (int)attrType < 3217 + dm.M)
                {
                    int index = (int)attrType - 3217;
                    dm.Output_I_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_I_Level_dB[index] = true;
                }
                else if ((int)attrType >= 1836 && (int)attrType < 1836 + dm.N)
                {
                    int index = (int)attrType - 1836;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Level_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 1068 && (int)attrType < 1836)
                {
                    int indexMe = (int)attrType - 1068;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Level_dB[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[indexN][indexM] = true;
                }
                else if ((int)attrType >= 940 && (int)attrType < 940 + dm.N)
                {
                    int index = (int)attrType - 940;
                    int levelState = GetAttrIntValue(data, attrInfoOffset);
                    for (byte conn_Row = 0; conn_Row < dm.M; conn_Row++)
                    {
                        dm.Delay_State[index, conn_Row] = ((levelState >> conn_Row) & 1) != 0;
                    }
                }
                else if ((int)attrType >= 172 && (int)attrType < 940)
                {
                    int indexMe = (int)attrType - 172;
                    int indexN = indexMe / 24;
                    int indexM = indexMe % 24;
                    dm.Delay[indexN, indexM] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Delay[indexN][indexM] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_I_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Room-Combiner >>

        /// <summary>
        /// Reads room combiner attributes. Per-room tables use fixed ranges of 32 (64 for wall room
        /// IDs), independent of the room count. The mutes of outputs and sources each arrive as one
        /// bitmask, decoded for the RoomCount already read. The private set carries the cell map,
        /// room names and identifiers.
        /// </summary>
        private void UnpackAttrRoomCombiner(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataRoomCombiner dm = coreData as DataRoomCombiner;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.RC_WallLogic)
                {
                    dm.WallLogic = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_SourceLogic)
                {
                    dm.SourceLogic = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.LMH_Enabled)
                {
                    dm.LMH_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.OML_Enabled)
                {
                    dm.OML_Enabled = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.OML_Max_Open_Mics)
                {
                    dm.OML_Max_Open_Mics = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_RoomCount)
                {
                    // RoomCount must be read before RC_MuteOut and RC_MuteSource, because their
                    // bitmasks are decoded only for this many rooms.
                    dm.RoomCount = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_WallCount)
                {
                    dm.WallCount = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3692 && (int)attrType < 3724)
                {
                    int index = (int)attrType - 3692;
                    // Room groups are stored as signed bytes.
                    dm.RoomGroup[index] = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_GroupUsed)
                {
                    dm.GroupUsed = GetAttrIntValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3726 && (int)attrType < 3790)
                {
                    int index = (int)attrType - 3726;
                    dm.WallRoomIDs[index] = GetAttrShortValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_WallState)
                {
                    // The wall state is split over two integer records; the second uses the
                    // numeric type 3791 directly.
                    dm.WallState1 = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (attrType == (EnumAttrType)3791)
                {
                    dm.WallState2 = GetAttrIntValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3792 && (int)attrType < 3824)
                {
                    int index = (int)attrType - 3792;
                    dm.MuteIn[index] = GetAttrBoolValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3824 && (int)attrType < 3856)
                {
                    int index = (int)attrType - 3824;
                    dm.LevelIn[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3856 && (int)attrType < 3888)
                {
                    int index = (int)attrType - 3856;
                    dm.LevelInMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3888 && (int)attrType < 3920)
                {
                    int index = (int)attrType - 3888;
                    dm.LevelInMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_MuteOut)
                {
                    // Bit i gives room i; for example, 6 with RoomCount 3 sets rooms 1 and 2 and
                    // clears room 0.
                    int muteOut = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dm.RoomCount; i++)
                    {
                        dm.MuteOut[i] = (muteOut >> i) % 2 > 0;
                    }
                }
                else if ((int)attrType >= 3921 && (int)attrType < 3953)
                {
                    int index = (int)attrType - 3921;
                    dm.LevelOut[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3953 && (int)attrType < 3985)
                {
                    int index = (int)attrType - 3953;
                    dm.LevelOutMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3985 && (int)attrType < 4017)
                {
                    int index = (int)attrType - 3985;
                    dm.LevelOutMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4017 && (int)attrType < 4049)
                {
                    int index = (int)attrType - 4017;
                    dm.Source[index] = GetAttrSbyteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.RC_MuteSource)
                {
                    // Decoded with the same bit-per-room rule as RC_MuteOut.
                    int muteInt = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dm.RoomCount; i++)
                    {
                        dm.MuteSource[i] = (muteInt >> i) % 2 > 0;
                    }
                }
                else if ((int)attrType >= 4050 && (int)attrType < 4082)
                {
                    int index = (int)attrType - 4050;
                    dm.LevelSource[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4082 && (int)attrType < 4114)
                {
                    int index = (int)attrType - 4082;
                    dm.LevelSourceMin[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4114 && (int)attrType < 4146)
                {
                    int index = (int)attrType - 4114;
                    dm.LevelSourceMax[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
            }
            else
            {
                if (attrType == EnumAttrType.RC_CellData)
                {
                    // Cell data layout: 256 bytes of cell room IDs, then for each of 256 cells
                    // four 2-byte wall entries at 256 + cell * 8 + wall * 2, so the value must
                    // hold at least 2304 bytes.
                    byte[] dataCopy = GetAttrBytesValue(data, attrInfoOffset);
                    Array.Copy(dataCopy, dm.CellRoomID, 256);
                    for (int roomIndex = 0; roomIndex < 256; roomIndex++)
                    {
                        for (int wallIndex = 0; wallIndex < 4; wallIndex++)
                        {
                            int offset_wall = 256 + roomIndex * 8 + wallIndex * 2;
                            // The first byte of each wall entry is the wall ID, and the second
                            // packs two values: a nonzero low nibble marks the wall active and the
                            // high nibble is the wall type. For example, 0x21 gives an active wall
                            // of type 2, and 0x20 an inactive wall of type 2.
                            dm.CellWallID[roomIndex, wallIndex] = dataCopy[offset_wall];

                            // 此处是为了解决工程互导出问题．
                            dm.CellWallIsActive[roomIndex, wallIndex] = dataCopy[offset_wall + 1] % 16 > 0;
                            dm.CellWallType[roomIndex, wallIndex] = (byte)(dataCopy[offset_wall + 1] >> 4);
                        }
                    }
                }
                else if ((int)attrType >= 3660 && (int)attrType < 3692)
                {
                    int index = (int)attrType - 3660;
                    // Room names use a fixed 32-slot range.
                    dm.RoomName[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 2546 && (int)attrType < 2578)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3249 && (int)attrType < 3281)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 4146 && (int)attrType < 4150)
                {
                    int index = (int)attrType - 4146;
                    // Source identifiers span only 4 slots.
                    dm.Source_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Equalizer >>

        /// <summary>
        /// Reads parametric equalizer bands: centre frequency, bandwidth, gain and bypass per band,
        /// bounded by dm.N, plus Bypass_All as a single value with mask slot 0. With activateBand,
        /// a gain attribute also makes its band the current BandIndex. The private identifiers are
        /// bounded by ChannelCount rather than dm.N.
        /// </summary>
        private void UnpackAttrBandParametric(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataEq dm = coreData as DataEq;
            if (!isPrivate)
            {
                if ((int)attrType >= 139 && (int)attrType < 139 + dm.N)
                {
                    int index = (int)attrType - 139;
                    dm.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Center_Frequence_HZ[index] = true;
                }
                else if ((int)attrType >= 41 && (int)attrType < 41 + dm.N)
                {
                    int index = (int)attrType - 41;
                    dm.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bandwidth_octaves[index] = true;
                }
                else if ((int)attrType >= 2253 && (int)attrType < 2253 + dm.N)
                {
                    int index = (int)attrType - 2253;
                    dm.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Filter_Gain_dB[index] = true;
                    // When several gain records arrive with activateBand, the last one read
                    // decides BandIndex.
                    if (activateBand)
                        dm.BandIndex = index;
                }
                else if ((int)attrType >= 107 && (int)attrType < 107 + dm.N)
                {
                    int index = (int)attrType - 107;
                    dm.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_Band[index] = true;
                }
                else if (attrType == EnumAttrType.Bypass_All)
                {
                    dm.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.ChannelCount)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifiers[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        /// <summary>
        /// Reads graphic equalizer bands; centre frequencies are stored without a mask, unlike gain
        /// and bypass.
        /// </summary>
        private void UnpackAttrOctave(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataOctave dm = coreData as DataOctave;
            if (!isPrivate)
            {
                if ((int)attrType >= 139 && (int)attrType < 139 + dm.N)
                {
                    int index = (int)attrType - 139;
                    dm.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 2253 && (int)attrType < 2253 + dm.N)
                {
                    int index = (int)attrType - 2253;
                    dm.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Filter_Gain_dB[index] = true;
                }
                else if ((int)attrType >= 107 && (int)attrType < 107 + dm.N)
                {
                    int index = (int)attrType - 107;
                    dm.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_Band[index] = true;
                }
                else if (attrType == EnumAttrType.Bypass_All)
                {
                    dm.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Reads feedback suppressor attributes: per-band frequency, gain, bandwidth, fix and
        /// bypass with masks, and single values for fix all, bypass all, maximum depth and width
        /// with mask slot 0.
        /// </summary>
        private void UnpackAttrFeedback(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataFeedback dm = coreData as DataFeedback;
            if (!isPrivate)
            {
                if ((int)attrType >= 139 && (int)attrType < 139 + dm.N)
                {
                    int index = (int)attrType - 139;
                    dm.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Center_Frequence_HZ[index] = true;
                }
                else if ((int)attrType >= 2253 && (int)attrType < 2253 + dm.N)
                {
                    int index = (int)attrType - 2253;
                    dm.Filter_Gain_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Filter_Gain_dB[index] = true;
                }
                else if ((int)attrType >= 41 && (int)attrType < 41 + dm.N)
                {
                    int index = (int)attrType - 41;
                    dm.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bandwidth_octaves[index] = true;
                }
                else if ((int)attrType >= 2318 && (int)attrType < 2318 + dm.N)
                {
                    int index = (int)attrType - 2318;
                    dm.Fix_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Fix_Band[index] = true;
                }
                else if ((int)attrType >= 107 && (int)attrType < 107 + dm.N)
                {
                    int index = (int)attrType - 107;
                    dm.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_Band[index] = true;
                }
                else if (attrType == EnumAttrType.Fix_All_Bands)
                {
                    dm.Fix_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Fix_All[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass_All)
                {
                    dm.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_All[0] = true;
                }
                else if (attrType == EnumAttrType.Max_Depth_dB)
                {
                    dm.Max_Depth_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Max_Depth_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Width_1)
                {
                    // Width is read as a boolean.
                    dm.Width = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Width[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << Filter >>

        /// <summary>
        /// High-pass and low-pass filters of both slopes use this handler; the slope byte is passed
        /// with DT._enum_Filter_Type_Slope2 to CRepositoryLib.Instance.EnumItem in every case.
        /// </summary>
        private void UnpackAttrHighLowPass(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool is48)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataHighLowPass dm = coreData as DataHighLowPass;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Cutoff_Frequency)
                {
                    dm.Cutoff_Frequency = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Cutoff_Frequency[0] = true;
                }
                else if (attrType == EnumAttrType.Filter_Type_Slope)
                {
                    DT items = DT._enum_Filter_Type_Slope2;
                    dm.Filter_Type_Slope = CRepositoryLib.Instance.EnumItem(items, GetAttrByteValue(data, attrInfoOffset));

                    if (dm.IsPreset)
                        dm.Mask_Filter_Type_Slope[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Reads shelf filter attributes; the generic Filter_Gain_dB attribute sets Gain.
        /// </summary>
        private void UnpackAttrShelf(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataShelf dm = coreData as DataShelf;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Cutoff_Frequency)
                {
                    dm.Cutoff_Frequency = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Cutoff_Frequency[0] = true;
                }
                else if (attrType == EnumAttrType.Filter_Gain_dB)
                {
                    dm.Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Gain[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        /// <summary>
        /// Reads all-pass filter attributes: per-band frequency, bandwidth and bypass bounded by
        /// dm.N, plus Bypass_All.
        /// </summary>
        private void UnpackAttrAllPass(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataAllPass dm = coreData as DataAllPass;
            if (!isPrivate)
            {
                if ((int)attrType >= 139 && (int)attrType < 139 + dm.N)
                {
                    int index = (int)attrType - 139;
                    dm.Center_Frequence_HZ[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Center_Frequence_HZ[index] = true;
                }
                else if ((int)attrType >= 41 && (int)attrType < 41 + dm.N)
                {
                    int index = (int)attrType - 41;
                    dm.Bandwidth_octaves[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bandwidth_octaves[index] = true;
                }
                else if ((int)attrType >= 107 && (int)attrType < 107 + dm.N)
                {
                    int index = (int)attrType - 107;
                    dm.Bypass_Band[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_Band[index] = true;
                }
                else if (attrType == EnumAttrType.Bypass_All)
                {
                    dm.Bypass_All = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass_All[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << Crossover >>

        /// <summary>
        /// Reads crossover attributes for 4 output slots and 6 crossover points in fixed ranges,
        /// independent of the number of ways. With activateBand, an output level attribute also
        /// selects that output as CurveIndex.
        /// </summary>
        private void UnpackAttrCrossover(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate, bool activateBand)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataCrossover dm = coreData as DataCrossover;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Input)
                {
                    dm.Input = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input[0] = true;
                }
                else if (attrType == EnumAttrType.Input_Level_dB)
                {
                    dm.Input_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Level_dB[0] = true;
                }
                else if ((int)attrType >= 2170 && (int)attrType < 2174)
                {
                    int index = (int)attrType - 2170;
                    dm.Output[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output[index] = true;
                }
                else if ((int)attrType >= 2174 && (int)attrType < 2178)
                {
                    int index = (int)attrType - 2174;
                    dm.Output_Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_Level_dB[index] = true;

                    if (activateBand)
                        dm.CurveIndex = index;
                }
                else if ((int)attrType >= 2178 && (int)attrType < 2182)
                {
                    int index = (int)attrType - 2178;
                    dm.Output_Polarity[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Output_Polarity[index] = true;
                }
                else if ((int)attrType >= 2158 && (int)attrType < 2164)
                {
                    int index = (int)attrType - 2158;
                    dm.Cutoff_Frequency[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Cutoff_Frequency[index] = true;
                }
                else if ((int)attrType >= 2164 && (int)attrType < 2170)
                {
                    int index = (int)attrType - 2164;
                    // Each crossover point's slope is looked up with DT._enum_Filter_Type_Slope2,
                    // like the single filters.
                    dm.Filter_Type_Slope[index] = CRepositoryLib.Instance.EnumItem(DT._enum_Filter_Type_Slope2, GetAttrByteValue(data, attrInfoOffset));
                    if (dm.IsPreset)
                        dm.Mask_Filter_Type_Slope[index] = true;
                }
                else if (attrType == EnumAttrType.Synchronize_crossovers)
                {
                    dm.Synchronize_crossovers = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Synchronize_crossovers[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Input_Identifier)
                    dm.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if ((int)attrType >= 3249 && (int)attrType < 3253)
                {
                    int index = (int)attrType - 3249;
                    dm.Output_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CC-Leveler >>

        /// <summary>
        /// Reads leveler attributes: response time, threshold and bypass with mask slot 0, and
        /// three private labels.
        /// </summary>
        private void UnpackAttrLeveler(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataLeveler dm = coreData as DataLeveler;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Response_Time_ms)
                {
                    dm.Response_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Response_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Threshold_dB)
                {
                    dm.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Threshold_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Meter_Label)
                    dm.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << CC-Compressor-Limiter >>

        /// <summary>
        /// Reads compressor and limiter attributes: attack, release, ratio, threshold and bypass
        /// with mask slot 0.
        /// </summary>
        private void UnpackAttrComplimiter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataComplimiter dm = coreData as DataComplimiter;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Attack_Time_ms)
                {
                    dm.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Attack_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Release_Time_ms)
                {
                    dm.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Release_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Compression_Ratio)
                {
                    dm.Compression_Ratio = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Compression_Ratio[0] = true;
                }
                else if (attrType == EnumAttrType.Threshold_dB)
                {
                    dm.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Threshold_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Meter_Label)
                    dm.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << CC-Ducker >>

        /// <summary>
        /// Reads ducker attributes: single values for input, sense, threshold, ducking, timing,
        /// logic in and out, mix sense and bypass, each with mask slot 0, and five private
        /// identifiers.
        /// </summary>
        private void UnpackAttrDucker(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDucker dm = coreData as DataDucker;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Input)
                {
                    dm.Input = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input[0] = true;
                }
                else if (attrType == EnumAttrType.Input_Level_dB)
                {
                    dm.Input_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Input_Level_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Sense_Level)
                {
                    dm.Sense_Level = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Sense_Level[0] = true;
                }
                else if (attrType == EnumAttrType.Sense_Level_dB)
                {
                    dm.Sense_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Sense_Level_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Threshold_dB)
                {
                    dm.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Threshold_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Ducking_Level_dB)
                {
                    dm.Ducking_Level_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Ducking_Level_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Attack_Time_ms)
                {
                    dm.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Attack_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Release_Time_ms)
                {
                    dm.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Release_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Enable_Logic_In)
                {
                    dm.Enable_Logic_In = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Enable_Logic_In[0] = true;
                }
                else if (attrType == EnumAttrType.Invert_Logic_In)
                {
                    dm.Invert_Logic_In = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Invert_Logic_In[0] = true;
                }
                else if (attrType == EnumAttrType.Enable_Logic_Out)
                {
                    dm.Enable_Logic_Out = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Enable_Logic_Out[0] = true;
                }
                else if (attrType == EnumAttrType.Invert_Logic_Out)
                {
                    dm.Invert_Logic_Out = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Invert_Logic_Out[0] = true;
                }
                else if (attrType == EnumAttrType.Mix_Sense)
                {
                    dm.Mix_Sense = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mix_Sense[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Input_Identifier)
                    dm.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Sense_Identifier)
                    dm.Sense_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Ctrl_In_Identifier)
                    dm.Ctrl_In_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Ctrl_Out_Identifier)
                    dm.Ctrl_Out_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << CC-Noise-Gate >>

        /// <summary>
        /// Reads noise gate attributes: attack, release, threshold and bypass with mask slot 0.
        /// </summary>
        private void UnpackAttrNoiseGate(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataNoiseGate dm = coreData as DataNoiseGate;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Attack_Time_ms)
                {
                    dm.Attack_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Attack_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Release_Time_ms)
                {
                    dm.Release_Time_ms = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Release_Time_ms[0] = true;
                }
                else if (attrType == EnumAttrType.Threshold_dB)
                {
                    dm.Threshold_dB = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Threshold_dB[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Meter_Label)
                    dm.Meter_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << CC-ANC >>

        /// <summary>
        /// Reads ambient noise compensation attributes: program and ambient mute and level, ambient
        /// threshold and response time, gain limits, ratio, time and bypass, each with mask slot 0.
        /// </summary>
        private void UnpackAttrAnc(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataAnc dm = coreData as DataAnc;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Program_Mute)
                {
                    dm.Program_Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Program_Mute[0] = true;
                }
                else if (attrType == EnumAttrType.Program_Level)
                {
                    dm.Program_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Program_Level[0] = true;
                }
                else if (attrType == EnumAttrType.Ambient_Mute)
                {
                    dm.Ambient_Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Ambient_Mute[0] = true;
                }
                else if (attrType == EnumAttrType.Ambient_Level)
                {
                    dm.Ambient_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Ambient_Level[0] = true;
                }
                else if (attrType == EnumAttrType.Ambient_Threshold)
                {
                    dm.Ambient_Threshold = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Ambient_Threshold[0] = true;
                }
                else if (attrType == EnumAttrType.Ambient_Response_Time)
                {
                    dm.Ambient_Response_Time = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Ambient_Response_Time[0] = true;
                }
                else if (attrType == EnumAttrType.Minimum_Gain)
                {
                    dm.Minimum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Minimum_Gain[0] = true;
                }
                else if (attrType == EnumAttrType.Maximum_Gain)
                {
                    dm.Maximum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Maximum_Gain[0] = true;
                }
                else if (attrType == EnumAttrType.Gain_Ratio)
                {
                    dm.Gain_Ratio = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Gain_Ratio[0] = true;
                }
                else if (attrType == EnumAttrType.Time)
                {
                    dm.Time = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Time[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Program_Label)
                    dm.Program_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Program_Identifier)
                    dm.Program_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Ambient_Label)
                    dm.Ambient_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Ambient_Identifier)
                    dm.Ambient_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Gain_Label)
                    dm.Gain_Label = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << CC-AGC >>

        /// <summary>
        /// Reads automatic gain control attributes; every public value sets mask slot 0 on preset
        /// data.
        /// </summary>
        private void UnpackAttrAgc(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataAgc dm = coreData as DataAgc;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.AGC_Target_Level)
                {
                    dm.Target_Level = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Target_Level[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Minimum_Threshold)
                {
                    dm.Minimum_Threshold = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Minimum_Threshold[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Hold_Time)
                {
                    // Hold time is stored as an integer from an 8-byte record, unlike the float
                    // AGC values.
                    dm.Hold_Time = GetAttrIntValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Hold_Time[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Maximum_Attenuation)
                {
                    dm.Maximum_Attenuation = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Maximum_Attenuation[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Maximum_Gain)
                {
                    dm.Maximum_Gain = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Maximum_Gain[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Maximum_Gain_Adjustment_Rate)
                {
                    dm.Maximum_Gain_Adjustment_Rate = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Maximum_Gain_Adjustment_Rate[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Limiter)
                {
                    dm.Limiter = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Limiter[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Speech)
                {
                    dm.Speech = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Speech[0] = true;
                }
                else if (attrType == EnumAttrType.AGC_Minimum_SNR)
                {
                    dm.Minimum_SNR = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Minimum_SNR[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Input_Identifier)
                    dm.Input_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.AGC_SideChain_Identifier)
                    dm.SideChain_Identifier = GetAttrStringValue(data, attrInfoOffset);
                else if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << Router >>

        /// <summary>
        /// Reads router attributes. For each of 32 fixed input types one integer holds a bit per
        /// output, and bit i sets On[input, i] for every i below dm.M; for example, 3 with dm.M = 4
        /// turns on outputs 0 and 1. Router values set no masks.
        /// </summary>
        private void UnpackAttrRouter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataRouter dm = coreData as DataRouter;
            if (!isPrivate)
            {
                if ((int)attrType >= 3434 && (int)attrType < 3434 + 32)
                {
                    int index = (int)attrType - 3434;
                    int onState = GetAttrIntValue(data, attrInfoOffset);
                    for (int i = 0; i < dm.M; i++)
                    {
                        dm.On[index, i] = ((onState >> i) & 1) != 0;
                    }
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2546 + 32)
                {
                    int index = (int)attrType - 2546;
                    dm.InputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                if ((int)attrType >= 3249 && (int)attrType < 3249 + 32)
                {
                    int index = (int)attrType - 3249;
                    dm.OutputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Source >>

        /// <summary>
        /// Reads source selector attributes: per-source levels bounded by dm.N, the selected source
        /// as a byte, labels bounded by dm.N and input identifiers in a fixed 32-slot range.
        /// </summary>
        private void UnpackAttrSource(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataSource dm = coreData as DataSource;
            if (!isPrivate)
            {
                if ((int)attrType >= 2710 && (int)attrType < 2710 + dm.N)
                {
                    int index = (int)attrType - 2710;
                    dm.Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[index] = true;
                }
                else if (attrType == EnumAttrType.Selected_Source)
                {
                    dm.Selected_Source = GetAttrByteValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Selected_Source[0] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Source_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 2546 && (int)attrType < 2546 + 32)
                {
                    int index = (int)attrType - 2546;
                    dm.InputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Output_Identifier)
                {
                    dm.OutputIdentifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Source-Stereo >>

        /// <summary>
        /// Reads stereo source selector attributes; types 3601 and 3602 set the stereo selection
        /// and the right selection, and both set mask slot 0.
        /// </summary>
        private void UnpackAttrSourceStereo(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataSourceStereo dm = coreData as DataSourceStereo;
            if (!isPrivate)
            {
                if ((int)attrType >= 2710 && (int)attrType < 2710 + dm.N)
                {
                    int index = (int)attrType - 2710;
                    dm.Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[index] = true;
                }
                else if ((int)attrType >= 3601 && (int)attrType < 3601 + 2)
                {
                    int index = (int)attrType - 3601;
                    // Index 1 (type 3602) sets the right selection, and index 0 (type 3601) the
                    // stereo selection.
                    if (index > 0)
                        dm.Selected_Source_Right = GetAttrByteValue(data, attrInfoOffset);
                    else
                        dm.Selected_Source_Stereo = GetAttrByteValue(data, attrInfoOffset);

                    if (dm.IsPreset)
                        dm.Mask_Selected_Source[0] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Source_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 2546 && (int)attrType < 2546 + 32)
                {
                    int index = (int)attrType - 2546;
                    dm.InputIdentifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Output_Identifier)
                {
                    dm.OutputIdentifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << Delay >>

        /// <summary>
        /// Reads delay attributes; the units byte is passed with DT._enum_Units to
        /// CRepositoryLib.Instance.EnumItem.
        /// </summary>
        private void UnpackAttrDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataDelay dm = coreData as DataDelay;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Units)
                {
                    byte index = GetAttrByteValue(data, attrInfoOffset);
                    dm.Units = CRepositoryLib.Instance.EnumItem(DT._enum_Units, index);
                    if (dm.IsPreset)
                        dm.Mask_Delay_Value[0] = true;
                }
                else if (attrType == EnumAttrType.Delay_value)
                {
                    dm.Delay_Value = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Delay_Value[0] = true;
                }
                else if (attrType == EnumAttrType.Bypass)
                {
                    dm.Bypass = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Channel_Identifier)
                    dm.Channel_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << Control >>

        #region << 信号探头 >>

        /// <summary>
        /// Reads level control attributes, each per slot bounded by dm.N: mute, level, maximum,
        /// minimum, increment step and ramp rate.
        /// </summary>
        private void UnpackAttrLevel(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataLevel dm = coreData as DataLevel;
            if (!isPrivate)
            {
                if ((int)attrType >= 3009 && (int)attrType < 3009 + dm.N)
                {
                    int index = (int)attrType - 3009;
                    dm.Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Muted[index] = true;
                }
                else if ((int)attrType >= 2710 && (int)attrType < 2710 + dm.N)
                {
                    int index = (int)attrType - 2710;
                    // A failure while storing the level is written to the debug output with the
                    // attribute type, the record offset and the record's first 8 bytes in hex, and
                    // loading continues; the mask below is still set.
                    try
                    {
                        dm.Level_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    }
                    catch (Exception)
                    {
                        string msg = "Exception  attrType = " + attrType.ToString();
                        msg += string.Format("  attrInfo: 0x{0:X2}", attrInfoOffset);
                        msg += " = " + Util.BytesToHex(data, attrInfoOffset, 8);

                        Debug.Print(msg);
                    }
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2873 && (int)attrType < 2873 + dm.N)
                {
                    int index = (int)attrType - 2873;
                    // This catch rethrows the exception unchanged, so the load stops just as it
                    // would without the try block.
                    try
                    {
                        dm.Maximum[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2939 && (int)attrType < 2939 + dm.N)
                {
                    int index = (int)attrType - 2939;
                    try
                    {
                        dm.Minimum[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (dm.IsPreset)
                        dm.Mask_Level_dB[index] = true;
                }
                else if ((int)attrType >= 2743 && (int)attrType < 2743 + dm.N)
                {
                    int index = (int)attrType - 2743;
                    try
                    {
                        dm.Level_Inc_Dec_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (dm.IsPreset)
                        dm.Mask_Level_Inc_Dec_dB[index] = true;
                }
                else if ((int)attrType >= 3368 && (int)attrType < 3368 + dm.N)
                {
                    int index = (int)attrType - 3368;
                    try
                    {
                        // The ramp rate comes from a 6-byte short record; any other length stores
                        // 0.
                        dm.Ramp_Rate[index] = GetAttrShortValue(data, attrInfoOffset);
                    }
                    catch (Exception)
                    {
                        throw;
                    }
                    if (dm.IsPreset)
                        dm.Mask_Ramp_Rate[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2775 && (int)attrType < 2775 + dm.N)
                {
                    int index = (int)attrType - 2775;
                    dm.Level_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << 信号反相 >>

        /// <summary>
        /// Reads inversion control attributes: invert states with masks, and private labels and
        /// identifiers, each bounded by dm.N.
        /// </summary>
        private void UnpackAttrInvert(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataInvert dm = coreData as DataInvert;
            if (!isPrivate)
            {
                if ((int)attrType >= 2611 && (int)attrType < 2611 + dm.N)
                {
                    int index = (int)attrType - 2611;
                    dm.Invert[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Invert[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2643 && (int)attrType < 2643 + dm.N)
                {
                    int index = (int)attrType - 2643;
                    dm.Invert_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << 信号静音 >>

        /// <summary>
        /// Reads mute control attributes: mute states with masks, and private labels and
        /// identifiers bounded by dm.N.
        /// </summary>
        private void UnpackAttrMute(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataMute dm = coreData as DataMute;
            if (!isPrivate)
            {
                if ((int)attrType >= 3009 && (int)attrType < 3009 + dm.N)
                {
                    int index = (int)attrType - 3009;
                    dm.Muted[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Muted[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2977 && (int)attrType < 2977 + dm.N)
                {
                    int index = (int)attrType - 2977;
                    dm.Mute_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << 预设按钮 >>

        /// <summary>
        /// Preset buttons keep the stored preset IDs as 16-bit values in TempNPresetIDs. The first
        /// such record allocates the array with dm.N slots and clears Presets, and the IDs stay raw
        /// here.
        /// </summary>
        private void UnpackAttrPresetBtn(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataPresetBtn dm = coreData as DataPresetBtn;
            if (!isPrivate)
            {
                if ((int)attrType >= 3330 && (int)attrType < 3330 + dm.N)
                {
                    int index = (int)attrType - 3330;
                    if (dm.TempNPresetIDs == null)
                    {
                        dm.TempNPresetIDs = new short[dm.N];
                        dm.Presets = null;
                    }
                    dm.TempNPresetIDs[index] = GetAttrShortValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 2182 && (int)attrType < 2182 + dm.N)
                {
                    int index = (int)attrType - 2182;
                    dm.Ctrl_In_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << 数字逻辑门 >>

        /// <summary>
        /// Reads logic gate, flip-flop and logic state attributes: a per-slot state with masks,
        /// labels bounded by dm.N and one control output identifier.
        /// </summary>
        private void UnpackAttrLogicGate(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataLogicGate dm = coreData as DataLogicGate;
            if (!isPrivate)
            {
                if ((int)attrType >= 1964 && (int)attrType < 1964 + dm.N)
                {
                    int index = (int)attrType - 1964;
                    dm.Channel_State[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Channel_State[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2028 && (int)attrType < 2028 + dm.N)
                {
                    int index = (int)attrType - 2028;
                    dm.Channel_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.Ctrl_Out_Identifier)
                {
                    dm.Ctrl_Out_Identifier = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << 逻辑延时 >>

        /// <summary>
        /// Reads logic delay attributes; the on and off delays are integers from 8-byte records,
        /// and bypass uses the range starting at 74.
        /// </summary>
        private void UnpackAttrLogicDelay(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataLogicDelay dm = coreData as DataLogicDelay;
            if (!isPrivate)
            {
                if ((int)attrType >= 3153 && (int)attrType < 3153 + dm.N)
                {
                    int index = (int)attrType - 3153;
                    dm.On_Delay[index] = GetAttrIntValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_On_Delay[index] = true;
                }
                else if ((int)attrType >= 3057 && (int)attrType < 3057 + dm.N)
                {
                    int index = (int)attrType - 3057;
                    dm.Off_Delay[index] = GetAttrIntValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Off_Delay[index] = true;
                }
                else if ((int)attrType >= 74 && (int)attrType < 74 + dm.N)
                {
                    int index = (int)attrType - 74;
                    dm.Bypass[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Bypass[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << GPIO - Select >>

        /// <summary>
        /// The GPIO ID is the only public value; control output identifiers use a fixed 8-slot
        /// range.
        /// </summary>
        private void UnpackAttrGpioSelect(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataGpioSelect dm = coreData as DataGpioSelect;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.GPIO_ID)
                {
                    dm.GpioID = GetAttrByteValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 2246 && (int)attrType < 2254)
                {
                    int index = (int)attrType - 2246;
                    dm.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << GPIO - Volume >>

        /// <summary>
        /// Three public values are read: a GPIO ID byte, an instance ID byte and a 16-bit attribute
        /// type. There are no private attributes.
        /// </summary>
        private void UnpackAttrGpioVolume(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataGpioVolume dm = coreData as DataGpioVolume;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.GPIO_ID)
                {
                    dm.GpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.InstanceID)
                {
                    dm.Instance_ID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.AttrType)
                {
                    dm.ChannelAttrType = GetAttrShortValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << GPIO - LogicOutput >>

        /// <summary>
        /// Reads GPIO IDs per slot bounded by dm.N, and control input identifiers privately.
        /// </summary>
        private void UnpackAttrGpioLogicOutput(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataGpioLogicOutput dm = coreData as DataGpioLogicOutput;
            if (!isPrivate)
            {
                if ((int)attrType >= 3623 && (int)attrType < 3623 + dm.N)
                {
                    int index = (int)attrType - 3623;
                    dm.GpioIDs[index] = GetAttrByteValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 2182 && (int)attrType < 2182 + dm.N)
                {
                    int index = (int)attrType - 2182;
                    dm.Ctrl_In_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CP8000 >>

        /// <summary>
        /// Reads six instance IDs from 3643 and six channel attribute types from 3649, plus the
        /// select and volume GPIO IDs, the selection and the mute-after-start flag; the volume GPIO
        /// uses the numeric type 3624 directly.
        /// </summary>
        private void UnpackAttrCP8000(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataCP8000 dm = coreData as DataCP8000;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.GPIO_ID)
                {
                    dm.SelectGpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (attrType == (EnumAttrType)3624)
                {
                    dm.VolumeGpioID = GetAttrByteValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3643 && (int)attrType < 3643 + 6)
                {
                    int index = (int)attrType - 3643;
                    dm.Instance_IDs[index] = GetAttrByteValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 3649 && (int)attrType < 3649 + 6)
                {
                    int index = (int)attrType - 3649;
                    dm.ChannelAttrTypes[index] = GetAttrShortValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.CP8000_Select)
                {
                    dm.Select = GetAttrByteValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.CP8000_MuteAfterStart)
                {
                    dm.MuteAfterStart = GetAttrBoolValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CPE8000 >>

        /// <summary>
        /// Reads up to 32 items, each with name, instance ID, attribute type and logic index in
        /// four consecutive 32-type ranges, with GetItem receiving the index for each; device name
        /// and select text are single strings.
        /// </summary>
        private void UnpackAttrCPE8000(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataCPE8000 dm = coreData as DataCPE8000;
            if (!isPrivate)
            {
                if ((int)attrType >= 4366 && (int)attrType < 4366 + 32)
                {
                    int index = (int)attrType - 4366;
                    dm.GetItem(index).ItemName = GetAttrStringValue(data, attrInfoOffset);
                }
				else if ((int)attrType >= 4430 && (int)attrType < 4430 + 32)
				{
					int index = (int)attrType - 4430;
					dm.GetItem(index).InstanceID = GetAttrByteValue(data, attrInfoOffset);
				}
				else if ((int)attrType >= 4462 && (int)attrType < 4462 + 32)
				{
					int index = (int)attrType - 4462;
					dm.GetItem(index).AttrType = GetAttrShortValue(data, attrInfoOffset);
				}
				else if ((int)attrType >= 4494 && (int)attrType < 4494 + 32)
				{
					int index = (int)attrType - 4494;
					dm.GetItem(index).LogicIndex = GetAttrByteValue(data, attrInfoOffset);
				}
                else if (attrType == EnumAttrType.CPE8000_DeviceName)
                {
                    dm.DeviceName = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (attrType == EnumAttrType.CPE8000_SelectText)
                {
                    dm.SelectText = GetAttrStringValue(data, attrInfoOffset);
                }
            }
            else
            {
                if ((int)attrType >= 2214 && (int)attrType < 2214 + dm.N)
                {
                    int index = (int)attrType - 2214;
                    dm.Ctrl_Out_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << CommandString >>

        /// <summary>
        /// Reads command IDs and strings for 32 slots with GetAttrHeaderStringValue, which skips
        /// four more bytes than the plain string reader, and removes every NUL from the result.
        /// </summary>
        private void UnpackAttrCommand(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataCommand dm = coreData as DataCommand;
            if (!isPrivate)
            {
                if ((int)attrType >= 2060 && (int)attrType < 2060 + 32)
                {
                    int index = (int)attrType - 2060;
                    dm.Command_ID[index] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", "");
                    if (dm.IsPreset)
                        dm.Mask_Command_ID[index] = true;
                }
                else if ((int)attrType >= 2092 && (int)attrType < 2092 + 32)
                {
                    int index = (int)attrType - 2092;
                    dm.Command_String[index] = GetAttrHeaderStringValue(data, attrInfoOffset).Replace("\0", "");
                    if (dm.IsPreset)
                        dm.Mask_Command_String[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2546 && (int)attrType < 2546 + 32)
                {
                    int index = (int)attrType - 2546;
                    dm.Input_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << Signal Present >>
        /// <summary>
        /// Reads signal presence thresholds per slot with masks, and private labels and identifiers
        /// bounded by dm.N.
        /// </summary>
        private void UnpackAttrSignal(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataSignal dm = coreData as DataSignal;
            if (!isPrivate)
            {
                if ((int)attrType >= 3474 && (int)attrType < 3474 + dm.N)
                {
                    int index = (int)attrType - 3474;
                    dm.Threshold_dB[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Threshold_dB[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << Peak >>
        /// <summary>
        /// Reads peak meter hold time, hold and indefinite hold per slot with masks, and private
        /// labels and identifiers.
        /// </summary>
        private void UnpackAttrPeak(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataPeak dm = coreData as DataPeak;
            if (!isPrivate)
            {
                if ((int)attrType >= 2386 && (int)attrType < 2386 + dm.N)
                {
                    int index = (int)attrType - 2386;
                    dm.Hold_Time_ms[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Hold_Time_ms[index] = true;
                }
                else if ((int)attrType >= 3288 && (int)attrType < 3288 + dm.N)
                {
                    int index = (int)attrType - 3288;
                    dm.Peak_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Peak_Hold[index] = true;
                }
                else if ((int)attrType >= 2418 && (int)attrType < 2418 + dm.N)
                {
                    int index = (int)attrType - 2418;
                    dm.Indefinite_Peak_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Indefinite_Peak_Hold[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << RMS >>
        /// <summary>
        /// Uses the same hold time range as the peak meter, plus RMS hold and indefinite hold
        /// ranges.
        /// </summary>
        private void UnpackAttrRms(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataRMS dm = coreData as DataRMS;
            if (!isPrivate)
            {
                if ((int)attrType >= 2386 && (int)attrType < 2386 + dm.N)
                {
                    int index = (int)attrType - 2386;
                    dm.Hold_Time_ms[index] = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Hold_Time_ms[index] = true;
                }
                else if ((int)attrType >= 3402 && (int)attrType < 3402 + dm.N)
                {
                    int index = (int)attrType - 3402;
                    dm.RMS_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_RMS_Hold[index] = true;
                }
                else if ((int)attrType >= 2450 && (int)attrType < 2450 + dm.N)
                {
                    int index = (int)attrType - 2450;
                    dm.Indefinite_RMS_Hold[index] = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Indefinite_RMS_Hold[index] = true;
                }
            }
            else
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }
        #endregion

        #region << Logic Meter >>

        /// <summary>
        /// Only private labels and identifiers are read; public records are ignored.
        /// </summary>
        private void UnpackAttrLogicMeter(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataLogicMeter dm = coreData as DataLogicMeter;
            if (isPrivate)
            {
                if ((int)attrType >= 2906 && (int)attrType < 2906 + dm.N)
                {
                    int index = (int)attrType - 2906;
                    dm.Meter_Label[index] = GetAttrStringValue(data, attrInfoOffset);
                }
                else if ((int)attrType >= 1996 && (int)attrType < 1996 + dm.N)
                {
                    int index = (int)attrType - 1996;
                    dm.Channel_Identifier[index] = GetAttrStringValue(data, attrInfoOffset);
                }
            }
        }

        #endregion

        #region << 音源生成器 >>

        /// <summary>
        /// Reads tone generator attributes. The sweep interval byte is passed with
        /// DT._enum_Sweep_Interval to CRepositoryLib.Instance.EnumItem, and the other values are
        /// floats or booleans that set a mask at slot 0.
        /// </summary>
        private void UnpackAttrTone(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataTone dm = coreData as DataTone;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Mute)
                {
                    dm.Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mute[0] = true;
                }
                else if (attrType == EnumAttrType.Level_dBu)
                {
                    dm.Level_dBu = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dBu[0] = true;
                }
                else if (attrType == EnumAttrType.Frequency_HZ)
                {
                    dm.Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Frequency_HZ[0] = true;
                }
                else if (attrType == EnumAttrType.Sweep)
                {
                    dm.Sweep = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Sweep[0] = true;
                }
                else if (attrType == EnumAttrType.Start_Frequency_HZ)
                {
                    dm.Start_Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Frequency_HZ[0] = true;
                }
                else if (attrType == EnumAttrType.Stop_Frequency_HZ)
                {
                    dm.Stop_Frequency_HZ = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Frequency_HZ[0] = true;
                }
                else if (attrType == EnumAttrType.Sweep_Interval)
                {
                    int index = (int)GetAttrByteValue(data, attrInfoOffset);
                    dm.Sweep_Interval = CRepositoryLib.Instance.EnumItem(DT._enum_Sweep_Interval, index);
                    if (dm.IsPreset)
                        dm.Mask_Sweep_Interval[0] = true;
                }
                else if (attrType == EnumAttrType.Time_Interval)
                {
                    dm.Time_Interval = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Time_Interval[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #region << 噪声生成器 >>

        /// <summary>
        /// Pink and white noise generators share this handler: mute and level are public, and the
        /// output identifier is private.
        /// </summary>
        private void UnpackAttrNoise(CDataBase coreData, byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            DataNoise dm = coreData as DataNoise;
            if (!isPrivate)
            {
                if (attrType == EnumAttrType.Mute)
                {
                    dm.Mute = GetAttrBoolValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Mute[0] = true;
                }
                else if (attrType == EnumAttrType.Level_dBu)
                {
                    dm.Level_dBu = (decimal)GetAttrFloatValue(data, attrInfoOffset);
                    if (dm.IsPreset)
                        dm.Mask_Level_dBu[0] = true;
                }
            }
            else
            {
                if (attrType == EnumAttrType.Output_Identifier)
                    dm.Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }
        }

        #endregion

        #endregion

        #endregion
    }

}
