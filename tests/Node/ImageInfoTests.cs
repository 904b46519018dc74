using System;
using System.IO;
using Firmware.Upgrade;
using Node;
using Xunit;

namespace Tests.Node
{
    public class ImageInfoTests
    {
        [Fact]
        public void ImageFromAnLdrFileSurvivesWriteAndReadAndACorruptCopyIsRefused()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string name = "GALRELOR_DSP_20120131_V1_2_3_4.ldr";
            File.WriteAllLines(Path.Combine(dir, name), new[] { "0x1234,5678", "ab", "0xA0B0C0D0" });
            try
            {
                CImageInfo image = new CImageInfo();
                image.LoadFromFile(Path.Combine(dir, name), name);
                image.SetImageFileDesc("DSP image");
                Assert.Equal("DSP", image.GetImageType());
                Assert.Equal("V1.2.3.4", image.GetImageVersion());
                Assert.Equal(new byte[] { 0x78, 0x56, 0x34, 0x12, 0xD0, 0xC0, 0xB0, 0xA0 }, image.ImageData);

                MemoryStream ms = new MemoryStream();
                image.Write(new BinaryWriter(ms), new CWriteArgs(null, lbeRWType.bit32_little));
                byte[] bytes = ms.ToArray();

                CImageInfo copy = new CImageInfo();
                copy.Read(new BinaryReader(new MemoryStream(bytes)), new CReadArgs(null, lbeRWType.bit32_little, null));
                Assert.Equal(image.ImageCheckCode, copy.ImageCheckCode);
                Assert.Equal(image.ImageData, copy.ImageData);
                Assert.Equal("DSP image", copy.ImageDescription.Text);
                Assert.Equal(20120131, copy.ImageReleaseTime);

                bytes[bytes.Length - 1] ^= 0xFF;
                Exception ex = Assert.ThrowsAny<Exception>(() => new CImageInfo().Read(new BinaryReader(new MemoryStream(bytes)), new CReadArgs(null, lbeRWType.bit32_little, null)));
                Assert.Contains("ImageCheckCode", ex.Message);
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
    }
}
