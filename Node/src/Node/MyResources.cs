/*
 * Keeps one shared off-screen 50x50 bitmap and a Graphics drawn on it, reference-counted through
 * Init and Release. GetMeasureGraphics recreates either object on demand, so it still works after
 * Release has disposed them.
 */
using System.Drawing;
using System.Resources;

namespace Node
{
	internal class MyResources
	{
        static int gCounter = 0;
        static System.Drawing.Graphics gMeasureGraphics = null;

        static System.Drawing.Image gMeasureImage = new System.Drawing.Bitmap(50, 50);

        public static void Init()
        {
            ++gCounter;
        }

        public static void Release()
        {
            --gCounter;
            // Disposal happens once the count reaches zero or below, so each Init should be
            // matched by exactly one Release.
            if (gCounter > 0)
                return;

            if (gMeasureGraphics != null)
            {
                gMeasureGraphics.Dispose();
                gMeasureGraphics = null;
            }

            if (gMeasureImage!= null)
            {
                gMeasureImage.Dispose();
                gMeasureImage = null;
            }
        }

        public static Graphics GetMeasureGraphics()
        {
            if (gMeasureImage == null)
                gMeasureImage = new System.Drawing.Bitmap(50, 50);

            if (gMeasureGraphics == null)
                gMeasureGraphics = Graphics.FromImage(gMeasureImage);

            return gMeasureGraphics;
        }

	}
}
