/*
 * Rebuilds a design view from a binary design file. UnpackPrivateZone walks the private sub-zones
 * back to back in a fixed order, and each unpacker returns the size of its zone so the next one
 * knows where to start. UnpackPrivateDanteZone turns module records into document nodes.
 * UnpackLinksZone turns fixed 8-byte records into polygon links between node ports. Parsed nodes
 * and links are also appended to the inherited lists ObjListForOrder and LinkListForUserPoints.
 */
using System;
using System.Collections.Generic;

using RENRITIA.Interfaces;
using Node;

namespace RENRITIA.JALLAZO
{
    public class InstanceTagItem
    {
        public byte ModuleType;
        public byte InstanceID;
        public String InstanceTag;
    }
    public class CDesignLoad0108 : CDesignLoad
    {
        /// <summary>
        /// No zone offsets are stored in the file, so the call order here must match the order the
        /// zones were written in. A negative count from any unpacker makes this return false at
        /// once, and the later zones are not read.
        /// </summary>
        protected override Boolean UnpackPrivateZone(ControlDesignView view, Byte[] data, Int32 offset)
        {
            //файлы начиная с версии 0x0102 содержат приватную зону
            //заголовок 4 байта
            Int32 pos = offset + 4;

            //6. Приватная зона
            Int32 numTagBytes = UnpackPrivateTagZone(view, data, pos);
            if (numTagBytes < 0)
            {
                return false;
            }

            //приватная зона совместимости
            pos += numTagBytes;
            Int32 numCompatibleBytes = UnpackPrivateCompatibleZone(view, data, pos);
            if (numCompatibleBytes < 0)
            {
                return false;
            }

            //приватная зона группы соединений
            pos += numCompatibleBytes;
            Int32 numNetLinkBytes = UnpackPrivateNetLinkZone(view, data, pos);
            if (numNetLinkBytes < 0)
            {
                return false;
            }

            //приватная зона транзитных устройств
            pos += numNetLinkBytes;
            Int32 numPassThroughBytes = UnpackPrivatePassThroughZone(view, data, pos);
            if (numPassThroughBytes < 0)
            {
                return false;
            }

            //приватная зона устройств Dante
            pos += numPassThroughBytes;
            Int32 numDanteBytes = UnpackPrivateDanteZone(view, data, pos);
            if (numDanteBytes < 0)
            {
                return false;
            }

            pos += numDanteBytes;
            Int32 numGruopsBytes = UnpackPrivateGroupsZone(view, data, pos);
            if (numGruopsBytes < 0)
            {
                return false;
            }

            //приватная зона полного указания полигонов
            pos += numGruopsBytes;
            Int32 numAllLinksBytes = UnpackPrivateAllLinksZone(view, data, pos);
            if (numAllLinksBytes < 0)
            {
                return false;
            }
            
            //приватная зона порядка взаимодействия
            pos += numAllLinksBytes;
            Int32 numOrderBytes = UnpackPrivateOrderZone(view, data, pos);
            if (numOrderBytes < 0)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Layout: an Int32 total zone size at the start, an Int16 record count at +6, and records
        /// from +8, each led by its own Int32 length. The returned size is the declared total, not
        /// the sum of the records. For example, a total of 100 with records of 40 and 52 bytes
        /// moves pos from 8 to 48 to 100, and 100 is returned.
        /// </summary>
        protected Int32 UnpackPrivateDanteZone(ControlDesignView view, Byte[] data, Int32 offsetDanteZone)
        {
            Int32 numAllBytes = BitConverter.ToInt32(data, offsetDanteZone);
            Int16 countDanteDevices = BitConverter.ToInt16(data, offsetDanteZone + 6);
            Int32 pos = offsetDanteZone + 8;
            Int32 counter = 0;
            while (counter < countDanteDevices)
            {
                // This checks that the 4-byte record length can be read before it is read.
                if (pos < 0 || pos > data.Length - 4)
                {
                    return -1;
                }
                Int32 daneBytesCount = BitConverter.ToInt32(data, pos);
                // A zero or negative length would leave pos where it is or move it backwards, and
                // a length past the end of data is rejected too.
                if (daneBytesCount <= 0 || daneBytesCount > data.Length - pos)
                {
                    return -1;
                }
                CModule module = UnpackModule(data, pos, true);
                // A record that UnpackModule turns into null is skipped, but its bytes are still
                // stepped over.
                if (module != null)
                {
                    view.Document.Add(module.Node);
                    module.View = view;
                    ObjListForOrder.Add(module.Node);
                }
                pos += daneBytesCount;
                counter++;
            }
            // Called once, after every record has been added.
            view.RebuildIDs();
            return numAllBytes;
        }
        
        /// <summary>
        /// Layout: an Int16 link count at +4, then 8-byte records from +6, so record i = 2 starts
        /// at offset + 22. A record that would run past the data ends the loop, and all later links
        /// are dropped.
        /// </summary>
        protected override void UnpackLinksZone(ControlDesignView view, Byte[] data, Int32 offset)
        {
            Int16 linkCount = BitConverter.ToInt16(data, offset + 4);
            for (Int32 i = 0; i < linkCount; i++)
            {
                Int32 pos = offset + 6 + i * 8;
                if (pos < 0 || pos > data.Length - 8)
                {
                    break;
                }

                Byte FromId = data[pos + 0];
                // The *To* orientation and number bytes pick the port on the node read from byte
                // 0, and the *From* bytes pick the port on the node read from byte 4. Bytes 1 and
                // 5 are not read.
                Byte PortOrientTo = data[pos + 2];
                Byte PortNumTo = data[pos + 3];

                Byte ToId = data[pos + 4];
                Byte PortOrientFrom = data[pos + 6];
                Byte PortNumFrom = data[pos + 7];

                // The link is built before the checks below, so a record that fails them drops the
                // link without adding it to the document.
                CLink link = new CPolygonLink();
                UtilUI.SetSkinLinkColor(link);

                CModuleNode nFrom = view.GetNodeById(FromId);
                CModuleNode nTo = view.GetNodeById(ToId);
                // The node ids must resolve in the view, and each orientation must be 0 to 3.
                if (nFrom == null || nTo == null || PortOrientTo < 0 || PortOrientTo > 3 || PortOrientFrom < 0 || PortOrientFrom > 3)
                {
                    continue;
                }

                // Orientation 0 keeps the left ports, 1 selects right, 2 top and 3 bottom. For
                // example, orientation 2 gives TopPorts.
                List<UnitNodePort> lstPortsFrom = nFrom.LeftPorts;
                if (PortOrientTo == 1) lstPortsFrom = nFrom.RightPorts;
                else if (PortOrientTo == 2) lstPortsFrom = nFrom.TopPorts;
                else if (PortOrientTo == 3) lstPortsFrom = nFrom.BottomPorts;

                List<UnitNodePort> lstPortsTo = nTo.LeftPorts;
                if (PortOrientFrom == 1) lstPortsTo = nTo.RightPorts;
                else if (PortOrientFrom == 2) lstPortsTo = nTo.TopPorts;
                else if (PortOrientFrom == 3) lstPortsTo = nTo.BottomPorts;

                // A port number must index into the chosen list, or the record is skipped.
                if (PortNumTo < 0 || PortNumTo >= lstPortsFrom.Count)
                {
                    continue;
                }
                if (PortNumFrom < 0 || PortNumFrom >= lstPortsTo.Count)
                {
                    continue;
                }

                link.FromPort = lstPortsFrom[PortNumTo];
                link.ToPort = lstPortsTo[PortNumFrom];

                view.Document.Add(link);

                // Each accepted link is also kept in LinkListForUserPoints, in file order.
                this.LinkListForUserPoints.Add(link);
            }
        }
    }
}
