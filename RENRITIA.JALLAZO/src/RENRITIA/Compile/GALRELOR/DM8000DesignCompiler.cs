using RENRITIA.Compile;
#if JALLAZO
using RENRITIA.JALLAZO;
#else
using IXRATOR;
#endif
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using Node;
using log4net;
using RENRITIA.Utils;

namespace RENRITIA.Compile.GALRELOR
{
    public class DM8000DesignCompiler : DesignCompiler
    {
        /// <summary>
        /// The layer index of each link, in the order of the all-links zone; each link generation
        /// starts it anew.
        /// </summary>
        internal static List<short> OrderList = new List<short>();

        /// <summary>
        /// 生成所有连接线段数据区
        /// <para>list:所有连接线段列表</para>
        /// CRC没有加入
        /// </summary>
        /// <returns></returns>
        static byte[] GenerateAllLinksZoneBytes(ControlDesignView designView)
        {
            // Fixed 10 KB scratch buffer. Links needing more bytes than this overflow it, and the
            // result is trimmed to the real size at the end.
            byte[] buf = new byte[10 * 1024];//按照最大
            byte[] tmp;
            // The zone header is 8 bytes: total size as Int32, format as Int16, link count as
            // Int16. Records start right after it.
            int size = 8;//大小包含自身4字节和format2+count2字节
            int offset = 8;//起始偏移
            List<CLink> list = designView.GetAllLinks();
            OrderList.Clear();

            foreach(CLink link in list)
            {
                // Each record is 10 bytes plus 8 per inserted point, e.g. 2 points give 10 + 16 =
                // 26 bytes. The Int16 length field caps a record at 32767 bytes.
                int length = 10 + link.UserInsertedPoints.Count  * 8;//长度2+起始模块id2+端口2+结束模块id2+端口2+拐点数量*8
                byte[] lengthBytes = BitConverter.GetBytes((Int16)length);
                //赋值length
                Util.BytesCopy(lengthBytes, ref buf, offset);
                //赋值起始模块id(模块索引)
                CModuleNode n1 = link.FromNode as CModuleNode;
                CModuleNode n2 = link.ToNode as CModuleNode;
                UnitNodePort up1 = link.FromPort as UnitNodePort;
                UnitNodePort up2 = link.ToPort as UnitNodePort;
                // Every link must join module nodes through unit ports, otherwise the whole zone
                // is rejected.
                if (n1 == null || n2 == null || up1 == null || up2 == null)
                    throw new Exception("link node==null");

                // Module IDs are written as Int16, and side and index as single bytes, so larger
                // values are truncated.
                tmp = BitConverter.GetBytes((Int16)n1.Module.ID);
                Util.BytesCopy(tmp, ref buf, offset + 2);
                //赋值起始模块方位和端口序号
                Util.ByteCopy((byte)up1.WhichSide, ref buf, offset + 4);
                Util.ByteCopy((byte)up1.SideIndex, ref buf, offset + 5);
                //赋值结束模块id(模块索引)
                tmp = BitConverter.GetBytes((Int16)n2.Module.ID);
                Util.BytesCopy(tmp, ref buf, offset + 6);
                //赋值结束模块方位和端口序号
                Util.ByteCopy((byte)up2.WhichSide, ref buf, offset + 8);
                Util.ByteCopy((byte)up2.SideIndex, ref buf, offset + 9);
                //拐点起始位置
                int insertPointStart = offset + 10;
                //同步赋值拐点坐标
                for (int j = 0; j < link.UserInsertedPoints.Count; j++)
                {
                    PointF p = link.UserInsertedPoints[j];

                    byte[] px = BitConverter.GetBytes(p.X);
                    byte[] py = BitConverter.GetBytes(p.Y);

                    // Each point is two 4-byte floats, X then Y, in the machine's byte order as
                    // BitConverter produces it.
                    Util.BytesCopy(px, ref buf, insertPointStart + 8 * j);
                    Util.BytesCopy(py, ref buf, insertPointStart + 8 * j + 4);
                }

                offset += length;
                size += length;

                OrderList.Add((Int16)link.LayerIndex);
            }

            // The header is written last because size and count are only known after all records
            // are packed. The size includes the 8 header bytes.
            tmp = BitConverter.GetBytes(size);
            Util.BytesCopy(tmp, ref buf, 0);

            Int16 format = 8;
            tmp = BitConverter.GetBytes(format);
            Util.BytesCopy(tmp, ref buf, 4);

            tmp = BitConverter.GetBytes((Int16)list.Count);
            Util.BytesCopy(tmp, ref buf, 6);

            // Trimming to the real size lets callers take the returned length as the zone length.
            // With no links this is just the 8-byte header.
            Array.Resize(ref buf, size);
            return buf;
        }

        /// <summary>
        /// 设置实例标签数据区
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offsetTagZone"></param>
        /// <param name="instanceTagList"></param>
        /// <returns></returns>
        internal int PackPrivateInstanceTagZone(ref byte[] buf, int offsetTagZone, InstanceTagItem[] instanceTagList)
        {
            // Header of 8 bytes (size and CRC), then 34 bytes per tag: 32 bytes of ASCII name,
            // module type, instance ID. Two tags give 8 + 68 = 76 bytes.
            int minSize = 8 + 34 * instanceTagList.Length;
            byte[] zoneBuf = new byte[minSize];

            byte[] tmp = BitConverter.GetBytes(minSize);
            Array.Copy(tmp, 0, zoneBuf, 0, 4);

            for(int i=0;i< instanceTagList.Length; i++)
            {
                byte[] tmpBytes = ASCIIEncoding.ASCII.GetBytes(instanceTagList[i].InstanceTag);
                // Names over 32 bytes are cut to the 32-byte name field. Shorter names are
                // zero-padded because the array starts zeroed.
                Array.Copy(tmpBytes, 0, zoneBuf, 8 + 34 * i, Math.Min(tmpBytes.Length, 32));
                zoneBuf[8 + 34 * i+32] = instanceTagList[i].ModuleType;
                zoneBuf[8 + 34 * i+33] = instanceTagList[i].InstanceID;
            }

            // The CRC covers only the tag entries, not the 8-byte header, and is stored at offset
            // 4.
            UInt32 crc = CRC.CRC32Mcu(zoneBuf, 8, 34 * instanceTagList.Length);
            byte[] crcBytes = BitConverter.GetBytes(crc);
            Array.Copy(crcBytes, 0, zoneBuf, 4, 4);

            Util.BytesCopy(zoneBuf, ref buf, offsetTagZone);
            return minSize;
        }




        /// <summary>
        /// 设置兼容性数据区
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offsetCompatibleZone"></param>
        /// <returns></returns>
        internal int PackPrivateCompatibleZone(ref byte[] buf, int offsetCompatibleZone)
        {
            // Fixed 64-byte zone: size, firmware version, then minimum and maximum compatible
            // firmware, each 4 bytes. The rest stays zero.
            int minSize = 64;
            byte[] zoneBuf = new byte[minSize];

            byte[] tmp = BitConverter.GetBytes(minSize);
            Array.Copy(tmp, 0, zoneBuf, 0, 4);

            //firmware版本号
            Array.Copy(AppSettings.VersionBytes, 0, zoneBuf, 4, 4);

            //firmware兼容版本最小值
            Array.Copy(AppSettings.SupportFirmwareMinVersionBytes, 0, zoneBuf, 8, 4);
            //firmware兼容版本最大值
            Array.Copy(AppSettings.SupportFirmwareMaxVersionBytes, 0, zoneBuf, 12, 4);

            Util.BytesCopy(zoneBuf, ref buf, offsetCompatibleZone);

            return minSize;
        }

        /// <summary>
        /// 设置NetLink(格式3),offsetNetLinkZone是数据区的偏移位置。NetLink的大小为总长度4+format2+bits4=10
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offsetNetLinkZone"></param>
        /// <param name="netLinkBits"></param>
        /// <returns></returns>
        internal int PackPrivateNetLinkZone(ref byte[] buf, int offsetNetLinkZone,int netLinkBits)
        {
            // 10 bytes total: the size is written as an Int32 over the first 4 bytes, then format
            // 3 at offset 4 and the 4-byte bits at offset 6.
            int size = 2 + 2 + 2 + 4;
            byte[] bLength = BitConverter.GetBytes(size);
            Util.BytesCopy(bLength, ref buf, offsetNetLinkZone);

            byte[] bFormat = BitConverter.GetBytes((Int16)3);
            Util.BytesCopy(bFormat, ref buf, offsetNetLinkZone + 2 + 2);

            byte[] bBits = BitConverter.GetBytes(netLinkBits);
            Util.BytesCopy(bBits, ref buf, offsetNetLinkZone + 2 + 2 + 2);

            return size;
        }

        /// <summary>
        /// 设置群组数据区(格式2),返回块总大小
        /// </summary>
        /// <param name="designView"></param>
        /// <param name="buf"></param>
        /// <param name="offsetGroupZone"></param>
        /// <returns></returns>
        internal int PackPrivateGroupsZone(ControlDesignView designView, ref byte[] buf, int offsetGroupZone)
        {
            int bytesCount = 0;
            // Header: 4-byte total size, 2-byte format 2, 1-byte group count.
            bytesCount += 4 + 2;//数据区总大小4字节+format2字节
            bytesCount += 1;//群组数量1字节

            int groupCount = designView.Groups.Count;
            // Group count is stored in one byte, so more than 255 groups wrap.
            Util.ByteCopy((byte)groupCount, ref buf, offsetGroupZone + 4 + 2);

            int offset = offsetGroupZone + 4 + 2 + 1;//offset=数据区总大小4字节+format2字节+群组数量1字节
            for (int i = 0; i < designView.Groups.Count; i++)
            {
                IList<CModule> groups = designView.Groups[i].Modules;

                // One length byte plus 2 bytes per module ID, e.g. 3 modules give 7. The length
                // byte counts itself, and groups over 127 modules overflow it.
                int size = 2 * groups.Count + 1;

                Util.ByteCopy((byte)size, ref buf, offset);

                for (int j = 0; j < groups.Count; j++)
                {
                    int id = groups[j].ID;

                    byte[] bid = BitConverter.GetBytes((Int16)id);
                    Util.BytesCopy(bid, ref buf, offset + 1 + 2 * j);
                }

                offset += size;//每个群组:1字节长度+每个模块id2字节
                bytesCount += size;
            }

            // The size and format are written after the loop because the total depends on every
            // group's length.
            byte[] bGroupZoneSize = BitConverter.GetBytes(bytesCount);//写入总数据区大小
            Util.BytesCopy(bGroupZoneSize, ref buf, offsetGroupZone);

            byte[] bGroupFormat = BitConverter.GetBytes((Int16)2);//写入格式，群组数据格式为2
            Util.BytesCopy(bGroupFormat, ref buf, offsetGroupZone + 2 + 2);

            return bytesCount;
        }

        /// <summary>
        /// 设置所有连接线段数据区(格式8)
        /// </summary>
        /// <param name="designView"></param>
        /// <param name="buf"></param>
        /// <param name="offsetAllLinksZone"></param>
        /// <returns></returns>
        internal int PackPrivateAllLinksZone(ControlDesignView designView, ref byte[] buf, int offsetAllLinksZone)
        {
            // The link records also append to the static OrderList as a side effect.
            byte[] linksBuf = GenerateAllLinksZoneBytes(designView);
            Util.BytesCopy(linksBuf, ref buf, offsetAllLinksZone);

            return linksBuf.Length;
        }


        /// <summary>
        /// 计算小模块order数组数据区
        /// </summary>
        /// <param name="buf"></param>
        /// <param name="offsetOrderZone"></param>
        /// <param name="orderList"></param>
        /// <returns></returns>
        internal int PackPrivateOrderZone(ref byte[] buf, int offsetOrderZone, short[] orderList)
        {
            // Header: 4-byte size, Int16 format 4, Int16 count, then one Int16 per entry. Three
            // entries give 8 + 6 = 14 bytes.
            int size = 4 + 2 + 2 + orderList.Length * 2;
            byte[] sizeBuf = BitConverter.GetBytes(size);
            Util.BytesCopy(sizeBuf, ref buf, offsetOrderZone);

            byte[] formatBuf = BitConverter.GetBytes((Int16)4);
            Util.BytesCopy(formatBuf, ref buf, offsetOrderZone + 4);

            byte[] countBuf = BitConverter.GetBytes((Int16)orderList.Length);
            Util.BytesCopy(countBuf, ref buf, offsetOrderZone + 6);

            for (int i = 0; i < orderList.Length; i++)
            {
                byte[] bOrder = BitConverter.GetBytes(orderList[i]);
                Util.BytesCopy(bOrder, ref buf, offsetOrderZone + 8 + i * 2);
            }

            return size;
        }     
    }

}
