/*
 * Splits received bytes into complete framed commands. CmdBuf owns the array, whose unparsed bytes
 * lie between StartIndex and EndIndex. ParseCmds calls the subclass's ParseCmd repeatedly, then
 * ReorderBuf moves the leftover bytes to the front. Each ParseCmd finds the head marker, reads a
 * length field, waits while the frame is incomplete and checks the end marker; a bad length or end
 * marker skips one byte past that head so the search can resume. DM8000CmdBuf and DM8500CmdBuf
 * differ in their markers, where the length sits and whether it counts the framing bytes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JALLAZO.Net.Cmd
{
    /// <summary>
    /// ParseCmd must do one of three things: return a command after moving StartIndex past it,
    /// return null after moving StartIndex to skip bad data, or return null without moving
    /// StartIndex to signal that more data is needed.
    /// </summary>
    public abstract class CmdBuf 
    {
        /// <summary>
        /// ExtendBufSizeIfNeeded replaces this array, so a reference to the old array goes stale
        /// after that call.
        /// </summary>
        public byte[] Buf;
        /// <summary>
        /// StartIndex is the first unparsed byte and EndIndex is one past the last stored byte;
        /// ReorderBuf requires 0 &lt;= StartIndex &lt;= EndIndex.
        /// </summary>
        public int StartIndex;
        public int EndIndex;

        protected abstract byte[] CMD_HEAD { get; }
        protected abstract byte[] CMD_END { get; }
        protected abstract byte[] ParseCmd();

        public CmdBuf()
        {
            int iInit = 1024 * 16;
            Buf = new byte[iInit];
            StartIndex = 0;
            EndIndex = 0;
        }

        public void Reset()
        {
            // Discards all buffered data by resetting the indices, without clearing the array.
            StartIndex = 0;
            EndIndex = 0;
        }

        public void ExtendBufSizeIfNeeded()
        {
            // Doubles the array once EndIndex passes half the capacity, copying bytes only up to
            // EndIndex; a 16384-byte Buf grows to 32768 when EndIndex reaches 8193.
            if (Buf.Length/2 < EndIndex)
            {
                byte[] tmpBuf = new byte[Buf.Length*2];
                Array.Copy(Buf, 0, tmpBuf, 0, EndIndex);
                Buf = tmpBuf;
            }
        }

        public List<byte[]> ParseCmds()
        {
            List<byte[]> cmds = new List<byte[]>();
            // After a null result the loop continues only if ParseCmd moved StartIndex, and it
            // stops at the first call that leaves StartIndex unchanged.
            while(true)
            {
                int iStart = StartIndex;
                byte[] cmd = ParseCmd();
                if (cmd != null)
                    cmds.Add(cmd);
                else if (StartIndex == iStart)
                     break;
            }
            //整理存储空间
            ReorderBuf();
            return cmds;
        }

        protected int SearchMsgHead()
        {
            // Searches only the unparsed range; the callers treat a negative result as no head
            // found.
            return RENRITIA.Utils.Util.BytesIndexOf(Buf, StartIndex, EndIndex - StartIndex, CMD_HEAD);
        }

        /// <summary>
        ///  Keep wrong data Length
        ///  len("[DM8")-1 = 3
        /// </summary>
        protected void CleanDataButKeepHeadPart()
        {
            if (EndIndex > (CMD_HEAD.Length - 1))
            {
                // Drops all but the last CMD_HEAD.Length + 1 bytes, where a head split across
                // receives could begin. With a 4-byte head and EndIndex 100, StartIndex becomes
                // 95, and Math.Max keeps it from moving backward.
                StartIndex = Math.Max(StartIndex, EndIndex - CMD_HEAD.Length - 1);
            }
        }

        protected bool IsMsgTail(int iEnd)
        {
            // iEnd is where CMD_END is expected to begin.
            return RENRITIA.Utils.Util.BytesStartWith(Buf, iEnd, CMD_END);
        }

        protected byte[] CreateCmd(byte[] buf, int iHead, int cmdLen)
        {
            // The frame is copied out so the returned command is unaffected when ReorderBuf later
            // shifts Buf.
            byte[] cmd = new byte[cmdLen]; 
            Array.Copy(buf, iHead, cmd, 0, cmd.Length);
            return cmd;
        }

        /// <summary>
        /// 重新整理数据缓冲区，整理后数据如下：
        ///     1.数据的起始点从下标0开始
        ///     2.结束点一般在数据的尾部
        ///     3.忽略无效的一些数据，例如非命令的部分
        /// 注意：本方法只可以整理出多条命令的位置
        /// </summary>
        protected void ReorderBuf()
        {
            // Throws on inconsistent indices instead of moving any data.
            if (StartIndex < 0 || EndIndex < StartIndex)//记录数据没有解析过程中StartIndex不会小于0,EndIndex不会小于StartIndex
                throw new Exception("Buf DataSize wrong");
            // Moves the leftover bytes to index 0; with StartIndex 40 and EndIndex 50, ten bytes
            // are copied and the indices become 0 and 10. Array.Copy handles the overlapping
            // ranges.
            if (StartIndex > 0)
            {
                if (EndIndex > StartIndex) 
                    Array.Copy(Buf, StartIndex, Buf, 0, EndIndex - StartIndex);
                EndIndex = EndIndex - StartIndex;
                StartIndex = 0;
            }
        }
    }

    /// <summary>
    /// 根据协议规则进行解码
    /// 
    /// 解码规则：
    /// 
    /// 数据结构无效
    /// 1、命令块查找到正起始块，命令长度大于10M 的没有可能数据，跳过该起始位置
    /// 2、命令结尾不匹配，跳过该起始位置
    /// 
    /// 数据结构有效
    /// 1、解码完成，保留可用数据
    /// 
    /// 解码规则说明：
    /// 1、无需重新申请内存保存未用完的数据
    /// 2、命令块查找到正起始块，命令长度加上13大于可用数据时等待后续数据
    /// 
    /// </summary>
    public class DM8000CmdBuf : CmdBuf
    {
        private byte[] _CMD_HEAD = System.Text.Encoding.ASCII.GetBytes("[DM8");
        private byte[] _CMD_END = System.Text.Encoding.ASCII.GetBytes("]");
        protected override byte[] CMD_HEAD { get { return _CMD_HEAD; } }
        protected override byte[] CMD_END { get { return _CMD_END; } }

        protected override byte[] ParseCmd()
        {
            // A frame is the payload length plus 13 framing bytes, so fewer than 13 stored bytes
            // cannot hold one.
            int MIN_LIMIT = 13;           //命令的最小限制为13

            //缓冲区不够
            if (EndIndex < MIN_LIMIT) return null;

            //重新搜索头字符位置, 这条必须，因为上一次的索引与本命令最小长度索引有重叠的部分
            int iHead = SearchMsgHead();
            if (iHead < 0)
            {
                CleanDataButKeepHeadPart();
                return null;
            }
            // Checked again from the found head, because bytes before it are not part of this
            // frame.
            if (EndIndex - iHead < MIN_LIMIT) return null;

            int iInvalidCmdLen = 0xA00000;                                  //命令长度是非法的
            // The payload length is read from 4 bytes at head offset 6, which the MIN_LIMIT check
            // guarantees are present.
            int iCmdLen = System.BitConverter.ToInt32(Buf, iHead + 6);
            // A negative or over-cap length means this head is not a real frame, so it is skipped
            // by one byte and ParseCmds searches again.
            if (iCmdLen < 0 || iCmdLen > iInvalidCmdLen)
            {
                StartIndex = iHead + 1;
                return null;
            }

            //数据长度不够
            bool bNotEnoughBuffer = (EndIndex - iHead < iCmdLen + 13);
            // For an incomplete frame, StartIndex stays put, so ParseCmds stops and waits for more
            // data.
            if (bNotEnoughBuffer) return null;

            //本段命令长度
            int iEnd = iHead + iCmdLen + 12;
            // For iCmdLen 20 at head 0, the tail byte should sit at 32 and the frame is 33 bytes
            // long.
            int len = iCmdLen + 13;
            //开始命令匹配成功
            if (IsMsgTail(iEnd))
            {
                // The tail matched, so the frame is copied out and consumed, and the next ParseCmd
                // starts right after it.
                byte[] bufCMD = CreateCmd(Buf, iHead, len);
                StartIndex = iHead + len;
                return bufCMD;
            }
            else
            {
                // The tail did not match, so this head was a false match and is skipped by one
                // byte.
                StartIndex = iHead + 1;
                return null;
            }
        }
    }

    /// <summary>
    /// [REN-0e-03-4b-58-00-00-00-06-00-00-00-00-fe-00-00-00-00-00-00-00-00-00-00-00-00-ff-ff-00-00-4e-41-4d-45-01-00-10-00-41-2d-31-30-39-43-41-38-38-30-31-41-37-45-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-44-6d-11-80-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-00-4e-52-5d 
    /// 标准 长度为28
    /// </summary>
    public class DM8500CmdBuf : CmdBuf
    {
        private byte[] _CMD_HEAD = System.Text.Encoding.ASCII.GetBytes("[REN");
        private byte[] _CMD_END = System.Text.Encoding.ASCII.GetBytes("-NR]");
        protected override byte[] CMD_HEAD { get { return _CMD_HEAD; } }
        protected override byte[] CMD_END { get { return _CMD_END; } }

        protected override byte[] ParseCmd()
        {
            // Unlike DM8000CmdBuf, the Int32 at head offset 4 counts the whole frame, head and
            // tail included; MIN_LIMIT only decides when parsing is attempted.
            int MIN_LIMIT = 16;       //命令的最小限制为16

            //缓冲区不够
            if (EndIndex < MIN_LIMIT) return null;

            //重新搜索头字符位置, 这条必须，因为上一次的索引与本命令最小长度索引有重叠的部分
            int iHead = SearchMsgHead();
            if (iHead < 0)
            {
                CleanDataButKeepHeadPart();
                return null;
            }
            if (EndIndex - iHead < MIN_LIMIT) return null;

            //命令长度是非法的
            int iInvalidCmdLen = 0x6400000;
            int iCmdLen = System.BitConverter.ToInt32(Buf, iHead + 4);
            // A length below head plus tail cannot hold both markers, and a length above the cap
            // is treated as garbage; either way this head is skipped by one byte.
            if (iCmdLen < CMD_HEAD.Length + CMD_END.Length || iCmdLen > iInvalidCmdLen)
            {
                StartIndex = iHead + 1;
                return null;
            }

            //数据长度不够
            bool bNotEnoughBuffer = (EndIndex - iHead < iCmdLen);
            // Waits for the whole frame with StartIndex unchanged.
            if (bNotEnoughBuffer) return null;

            //本段命令长度
            int iEnd = iHead + iCmdLen - CMD_END.Length;

            //开始命令匹配成功
            if (this.IsMsgTail(iEnd))
            {
                // The tail fills the last CMD_END.Length bytes; for iCmdLen 40 at head 0 it starts
                // at 36, and StartIndex then moves to 40.
                byte[] bufCMD = CreateCmd(Buf, iHead, iCmdLen);
                StartIndex = iHead + iCmdLen;
                return bufCMD;
            }
            // The tail did not match, so the search resumes one byte past this head.
            StartIndex = iHead + 1;
            return null;
        }
    }
}
