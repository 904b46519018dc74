using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;
using Xunit;

namespace Tests.Protocol
{
    public class BufferTests
    {
        [Fact]
        public void WriterAndReadersRoundTripEveryType()
        {
            var w = new TBufferWriter(4);
            int o = 0;
            o += w.WriteByte(o, 200);
            o += w.WriteSByte(o, -3);
            o += w.WriteInt16(o, -1234);
            o += w.WriteUInt16(o, 60000);
            o += w.WriteInt32(o, -123456789);
            o += w.WriteUInt32(o, 4000000000);
            o += w.WriteInt64(o, -1234567890123L);
            o += w.WriteUInt64(o, 18000000000000000000UL);
            o += w.WriteSingle(o, 1.5f);
            o += w.WriteDouble(o, -2.25);
            o += w.WriteDecimal(o, 3.5m);
            o += w.WriteString(o, "désign");
            o += w.WriteFixedString(o, "name", 8);
            byte[] buf = w.GetActualBuffer();
            Assert.Equal(o, buf.Length);

            var r = new TBufferReaderExtend(buf);
            int p = 0;
            Assert.Equal(200, r.ReadByte(ref p));
            Assert.Equal(-3, r.ReadSByte(ref p));
            Assert.Equal(-1234, r.ReadInt16(ref p));
            Assert.Equal(60000, r.ReadUInt16(ref p));
            Assert.Equal(-123456789, r.ReadInt32(ref p));
            Assert.Equal(4000000000u, r.ReadUInt32(ref p));
            Assert.Equal(-1234567890123L, r.ReadInt64(ref p));
            Assert.Equal(18000000000000000000UL, r.ReadUInt64(ref p));
            Assert.Equal(1.5f, r.ReadSingle(ref p));
            Assert.Equal(-2.25, r.ReadDouble(ref p));
            Assert.Equal(3.5m, r.ReadDecimal(ref p));
            Assert.Equal("désign", r.ReadString(ref p));
            Assert.Equal("name", r.ReadFixedString(ref p, 8));
            Assert.Equal(o, p);

            var f = new TBufferReader(buf);
            Assert.Equal(-1234567890123L, f.ReadInt64(14));
            Assert.Equal(18000000000000000000UL, f.ReadUInt64(22));
        }

        [Fact]
        public void BufferReusedForSmallerDataComparesByItsValidBytes()
        {
            var reused = new TBuffer(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 });
            reused.CopyFrom(new TBuffer(new byte[] { 1, 2, 3, 4 }));
            Assert.True(reused == new TBuffer(new byte[] { 1, 2, 3, 4 }));
            Assert.True(reused != new TBuffer(new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 }));
        }
    }
}
