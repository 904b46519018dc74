using System.Drawing;
using RENRITIA.DrawLib.GraphControls;
using Xunit;

namespace Tests.Node
{
    public class DrawLibControlTests
    {
        private static Bitmap Paint(System.Windows.Forms.Control c)
        {
            Bitmap bmp = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(bmp, new Rectangle(0, 0, c.Width, c.Height));
            return bmp;
        }

        private static Bitmap Solid(Color color)
        {
            Bitmap b = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(b)) g.Clear(color);
            return b;
        }

        [Fact]
        public void BulbPaintsTheImageOfItsState()
        {
            using (ControlBulb bulb = new ControlBulb())
            {
                bulb.SetImages(Solid(Color.Gray), Solid(Color.Lime), Solid(Color.Red), Solid(Color.Yellow));
                bulb.SetChecked(true);
                Assert.Equal(BulbState.On, bulb.State);
                Assert.Equal(Color.Lime.ToArgb(), Paint(bulb).GetPixel(bulb.Width / 2, bulb.Height / 2).ToArgb());
                bulb.State = BulbState.Red;
                Assert.Equal(Color.Red.ToArgb(), Paint(bulb).GetPixel(bulb.Width / 2, bulb.Height / 2).ToArgb());
                bulb.SetChecked(false);
                Assert.Equal(Color.Gray.ToArgb(), Paint(bulb).GetPixel(bulb.Width / 2, bulb.Height / 2).ToArgb());
            }
        }

        private static int LitPixels(Bitmap b)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                {
                    Color c = b.GetPixel(x, y);
                    if (c.G > 120 && c.B < 100) n++;
                }
            return n;
        }

        [Fact]
        public void VolumeBarLightsMoreOfTheBarForAHigherValue()
        {
            using (ControlVolumeBar bar = new ControlVolumeBar())
            {
                bar.Size = new Size(40, 200);
                bar.Value = -64;
                int atMin = LitPixels(Paint(bar));
                bar.Value = 0;
                int atZero = LitPixels(Paint(bar));
                bar.Value = 30;
                int high = LitPixels(Paint(bar));
                Assert.Equal(30f, bar.Value);
                Assert.True(atMin < atZero && atZero < high, atMin + " " + atZero + " " + high);
            }
        }

        [Fact]
        public void VolumeScaleReadsBackTheColoursItWrote()
        {
            TVolumeScale scale = new TVolumeScale(-10f, TColorPair.VolGreenColorPair);
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            scale.Write(new System.IO.BinaryWriter(ms), null);
            ms.Position = 0;
            TVolumeScale loaded = new TVolumeScale();
            loaded.Read(new System.IO.BinaryReader(ms), null);
            Assert.Equal(-10f, loaded.ScaleValue);
            Assert.Equal(scale.FillColorDark.ToArgb(), loaded.FillColorDark.ToArgb());
            Assert.Equal(scale.FillColorActive.ToArgb(), loaded.FillColorActive.ToArgb());
            Assert.Equal(scale.FillColorActiveTo.ToArgb(), loaded.FillColorActiveTo.ToArgb());
        }

        [Fact]
        public void StaticBitSetterChangesTheCallersByte()
        {
            byte flags = 1;
            TBitArray.SetBitValue(ref flags, true, 3);
            Assert.Equal(9, flags);
            TBitArray.SetBitValue(ref flags, false, 0);
            Assert.Equal(8, flags);
        }
    }
}
