using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using JALLAZO.Net.Cmd;
using RENRITIA.JALLAZO.Net.Cmd;
using Xunit;

namespace Tests.Protocol
{
    public class FrameTests
    {
        static readonly byte[] Code = { 0x80, 0x01 };
        static readonly byte[] Data = { 1, 2, 3, 4, 5, 0x5B, 0x44, 0x4D, 0x38 };

        static List<byte[]> Feed(CmdBuf buf, byte[] stream, int piece)
        {
            var frames = new List<byte[]>();
            for (int i = 0; i < stream.Length; i += piece)
            {
                int n = Math.Min(piece, stream.Length - i);
                buf.ExtendBufSizeIfNeeded();
                Array.Copy(stream, i, buf.Buf, buf.EndIndex, n);
                buf.EndIndex += n;
                frames.AddRange(buf.ParseCmds());
            }
            return frames;
        }

        [Fact]
        public void Dm8000FrameSurvivesPackingSplittingAndUnpacking()
        {
            byte[] frame = new DM8000CmdPacker().Pack(Code, 0, Data);
            Assert.Equal(Data.Length + 13, frame.Length);
            Assert.Equal(frame.Take(Data.Length + 10).Sum(b => (int)b) & 0xFFFF, BitConverter.ToUInt16(frame, Data.Length + 10));

            var frames = Feed(new DM8000CmdBuf(), frame.Concat(frame).ToArray(), 5);
            Assert.Equal(2, frames.Count);
            CCmdRaw raw = new DM8000CmdUnpacker().Unpack(frames[1]);
            Assert.True(raw.IsCmd(Code));
            Assert.Equal(Data, raw.CmdData);
        }

        [Fact]
        public void Dm8500FrameSurvivesPackingSplittingAndUnpacking()
        {
            byte[] frame = new DM8500CmdPacker().Pack(Code, 0, Data);
            Assert.Equal(Data.Length + 36, frame.Length);
            Assert.Equal(frame.Length, BitConverter.ToInt32(frame, 4));

            var frames = Feed(new DM8500CmdBuf(), frame, 7);
            CCmdRaw raw = new DM8500CmdUnpacker().Unpack(Assert.Single(frames));
            Assert.True(raw.IsCmd(Code));
            Assert.Equal(unchecked((short)0xFFF0), raw.ClientID);
            Assert.Equal(Data, raw.CmdData);

            raw = new DM8500CmdUnpacker().Unpack(new DM8500CmdPacker().Pack(Code, 7, Data));
            Assert.Equal(7, raw.ClientID);
        }

        [Fact]
        public void GalrelorFrameCutBeforeItsLengthWaitsForTheRest()
        {
            byte[] frame = new DM8000CmdPacker().Pack(Code, 0, Data);
            var client = new IXRATOR.CClient(null);
            for (int i = 0; i < client.ReadBuf.Length; i++)
                client.ReadBuf[i] = 0xFF;   // bytes left behind by earlier reads
            Array.Copy(frame, 0, client.ReadBuf, 5, 8);
            MethodInfo parse = typeof(IXRATOR.CCmdProcessor).GetMethod("ParseCmds", BindingFlags.NonPublic | BindingFlags.Instance);
            object[] args = { client.ReadBuf, 13 };
            Assert.Empty((List<byte[]>)parse.Invoke(client.CmdProcessor, args));
            int size = (int)args[1];
            Array.Copy(frame, 8, client.ReadBuf, size, frame.Length - 8);
            args = new object[] { client.ReadBuf, size + frame.Length - 8 };
            Assert.Equal(frame, Assert.Single((List<byte[]>)parse.Invoke(client.CmdProcessor, args)));
        }

        [Fact]
        public void BrokenFramesAreSkippedAndTheNextGoodOneIsFound()
        {
            byte[] good8000 = new DM8000CmdPacker().Pack(Code, 0, Data);
            byte[] badTail = (byte[])good8000.Clone();
            badTail[badTail.Length - 1] = 0;
            byte[] badLength = (byte[])good8000.Clone();
            BitConverter.GetBytes(-5).CopyTo(badLength, 6);
            var frames = Feed(new DM8000CmdBuf(), badTail.Concat(badLength).Concat(good8000).ToArray(), 1);
            Assert.Equal(good8000, Assert.Single(frames));
            // A broken frame and a good one in the same read: the good one is parsed at once.
            Assert.Equal(good8000, Assert.Single(Feed(new DM8000CmdBuf(), badTail.Concat(good8000).ToArray(), 64)));

            byte[] good8500 = new DM8500CmdPacker().Pack(Code, 3, Data);
            byte[] bad8500 = (byte[])good8500.Clone();
            bad8500[bad8500.Length - 2] = 0;
            frames = Feed(new DM8500CmdBuf(), new byte[] { 9, 9 }.Concat(bad8500).Concat(good8500).ToArray(), 1);
            Assert.Equal(good8500, Assert.Single(frames));
        }
    }
}
