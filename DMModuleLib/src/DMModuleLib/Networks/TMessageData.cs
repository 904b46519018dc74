/*
 * Writes and reads the 20-byte MsgData header: a 2-byte command ID at 0, ClientID as UInt16 at 2,
 * the protocol type byte at 4, and 15 reserved bytes at 5. The static PackCommand builds an
 * instance, and the private PackCommand puts header plus payload in one array. PackMsgData then
 * adds the frame head, total length, CRC32 and tail, and stores the length and checksum in
 * MsgLength and CheckSum. GetBufferWriter and PackCommand(wt, cmdData) instead write into a
 * caller's writer starting at FirstOffset. UnpackCommandHead reads the same header fields back.
 */
using System;
using DMModuleLib.DataAccess.DesignFiles;
using RENRITIA.Utils;

namespace DMModuleLib.Networks
{
    public class TMessageData
    {
        public byte[] CommandID = new byte[2];//指令协议
        public ushort ClientID = 0;           //客户端ID
        public MyCommandProtocolType CommandProtocolType = MyCommandProtocolType.DmDesigner;  //协议版本类型
        /// <summary>
        /// 15 bytes written at offset 5, which brings the header to exactly 20 bytes.
        /// </summary>
        public byte[] Reserves = new byte[15]; //保留
        public byte[] CommandData = null;     //指令数据内容
        /// <summary>
        /// Holds the same array object as TProcessCmdConst.CMD_HEAD, not a copy.
        /// </summary>
        public byte[] MsgHeader = TProcessCmdConst.CMD_HEAD;   //NetMsg头
        public byte[] MsgTail = TProcessCmdConst.CMD_END;  //NetMsg尾
        public UInt32 CheckSum = 0;           //校验码
        /// <summary>
        /// 16 is the length of a frame with no MsgData; PackMsgData overwrites it with the real
        /// total.
        /// </summary>
        public int MsgLength = 16;            //数据包长度

        private byte[] m_MessageData;//Netmsg数据
        private int m_FirstOffset = 0;

        public TMessageData() { }

        /// <summary>
        /// Only the first two bytes of cmdID are used, so it needs at least two. msgData is kept by
        /// reference, not copied.
        /// </summary>
        public TMessageData(byte[] cmdID, ushort nClientID, int nFirstOffset, byte[] msgData)
        {
            this.CommandID[0] = cmdID[0]; this.CommandID[1] = cmdID[1];
            this.ClientID = nClientID;
            this.m_FirstOffset = nFirstOffset;
            this.m_MessageData = msgData;
        }

        public byte[] MessageData
        {
            get
            {
                return m_MessageData;
            }
        }

        public int FirstOffset
        {
            get
            {
                return m_FirstOffset;
            }
        }

        /// <summary>
        /// MessageData 头部 20字节
        /// </summary>
        /// <returns></returns>
        public static int MsgDataHeadSize()
        {
            return 20;
        }
        /// <summary>
        /// MessageData 数据最少字节数
        /// </summary>
        /// <returns></returns>
        public static int MinMsgDataSize()
        {
            return 20;
        }

        /// <summary>
        /// NetMsg 头部 16字节
        /// </summary>
        /// <returns></returns>
        public static int MsgHeadSize()
        {
            // The 16 bytes are the frame's overhead around MsgData: head 4, length 4, checksum 4
            // and tail 4, as PackMsgData lays them out.
            return 16;
        }

        public static int CalcPackedSize(int nCmdDataLen)
        {
            // Gives the MsgData size (header plus command data), not the full frame size; 10 data
            // bytes give 30.
            return MsgDataHeadSize() + nCmdDataLen;
        }

        public int CmdDataOffset
        {
            get
            {
                // Command data follows the 20-byte header, so a FirstOffset of 0 puts it at 20.
                return FirstOffset + MsgDataHeadSize();
            }
        }

        public TBufferWriter GetBufferWriter(int nCmdDataLen, bool bWriteMsgDataHead = true)
        {
            // Sized for header plus data only. The header is written at FirstOffset, so a non-zero
            // FirstOffset needs that much extra room from the writer.
            TBufferWriter wt = new TBufferWriter(nCmdDataLen + MsgDataHeadSize());
            if (bWriteMsgDataHead)
            {
                WriteMsgDataHead(wt, this.FirstOffset);
            }
            return wt;
        }

        /// <summary>
        /// 将消息数据写入到缓冲
        /// </summary>
        /// <param name="wt"></param>
        /// <param name="offsetMsgData"></param>
        /// <returns></returns>
        public int WriteMsgDataHead(TBufferWriter wt, int offsetMsgData = 0)
        {
            // Field offsets are relative to offsetMsgData, and the return value is always the
            // header size, 20.
            int offset = offsetMsgData;
            wt.WriteBytes(offset, CommandID);
            wt.WriteUInt16(offset + 2, ClientID);
            wt.WriteByte(offset + 4, (byte)(this.CommandProtocolType));
            wt.WriteBytes(offset + 5, Reserves);
            return MsgDataHeadSize();
        }

        /// <summary>
        /// 将消息数据打包,返回完整的数据帧,用于客户端或者PC端
        /// </summary>
        /// <param name="msgData"></param>
        public static byte[] PackCommand(byte[] cmdID, ushort nClientID, int nFirstOffset, byte[] msgData)
        {
            TMessageData tData = new TMessageData(cmdID, nClientID, nFirstOffset, msgData);

            return tData.PackCommand();
        }

        /// <summary>
        /// 将消息数据打包,返回完整的数据帧,用于客户端或者PC端
        /// </summary>
        private byte[] PackCommand()
        {
            // A null payload becomes empty, so the MsgData is just the 20-byte header.
            if (m_MessageData == null) m_MessageData = new byte[0];
            TBufferWriter wt = new TBufferWriter(m_MessageData.Length + MsgDataHeadSize());
            int offset = 0;
            WriteMsgDataHead(wt, offset);
            // The payload starts right after the header; with 3 payload bytes the MsgData is 23
            // bytes.
            wt.WriteBytes(offset + MsgDataHeadSize(), m_MessageData);
            byte[] pData = wt.GetActualBuffer();
            return PackMsgData(pData);//MsgData打包
        }

        /// <summary>
        /// 将MsgData打包,返回完整的CMD帧
        /// </summary>
        /// <param name="arrMsgData"></param>
        /// <returns></returns>
        private byte[] PackMsgData(byte[] arrMsgData)
        {
            if (arrMsgData == null) arrMsgData = new byte[0];
            int nDataLen = arrMsgData.Length;
            // Example: 23 MsgData bytes give 39. The length goes at 4, data at 8, the CRC over 31
            // bytes at 31, and the tail at 35.
            int nTotalLen = MsgHeadSize() + nDataLen;
            this.MsgLength = nTotalLen;

            TBufferWriter wt = new TBufferWriter(nTotalLen);
            // Every frame field is placed relative to FirstOffset, while the writer is sized for
            // the frame alone; the static path always passes 0.
            int offset = this.FirstOffset;
            wt.WriteBytes(offset, MsgHeader);
            wt.WriteInt32(offset + 4, nTotalLen);
            wt.WriteBytes(offset + 8, arrMsgData);

            // The checksum covers the head, the length field and the data, but not the checksum
            // slot or the tail.
            this.CheckSum = CRC.CRC32Mcu(wt.GetActualBuffer(), offset, 8 + nDataLen);
            wt.WriteUInt32(offset + 8 + nDataLen, this.CheckSum);
            wt.WriteBytes(offset + 12 + nDataLen, MsgTail);
            return wt.GetActualBuffer();
        }

        /// <summary>
        /// 将消息数据以指定的格式打包
        /// </summary>
        /// <param name="cmdData"></param>
        public void PackCommand(TBufferWriter wt, byte[] cmdData)
        {
            // The caller's writer must already hold FirstOffset plus 20 plus the data length; null
            // cmdData writes the header only.
            WriteMsgDataHead(wt, this.FirstOffset);

            int offset = CmdDataOffset;
            if (cmdData != null)
            {
                wt.WriteBytes(offset, cmdData);
            }
        }

        /// <summary>
        /// 从一个帧缓中解出消息头部
        /// </summary>
        /// <param name="rd">元缓冲读取对象</param>
        /// <param name="nMsgDataLen">帧缓冲长度</param>
        /// <param name="offset">帧缓冲偏移量</param>
        public void UnpackCommandHead(TBufferReader rd, int nMsgDataLen, int offset = 0)
        {
            // Input shorter than 20 bytes returns at once and leaves every field unchanged.
            if (nMsgDataLen < MsgDataHeadSize())
            {
                return;
            }
            byte[] arrBytes = rd.ReadBytes(offset, 2);
            this.CommandID[0] = arrBytes[0];
            this.CommandID[1] = arrBytes[1];
            this.ClientID = rd.ReadUInt16(offset + 2);
            this.CommandProtocolType = (MyCommandProtocolType)rd.ReadByte(offset + 4);
            // Reserves is replaced by whatever array ReadBytes returns, not filled in place.
            this.Reserves = rd.ReadBytes(offset + 5, 15);
        }
    }
}
