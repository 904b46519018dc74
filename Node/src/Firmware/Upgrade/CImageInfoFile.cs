/*
 * Pairs an image file name with a description text; both start empty and are set together by the
 * constructor.
 */
namespace Firmware.Upgrade
{
    public class CImageInfoFile
    {
        public string ImageFileName = "";
        public string ImageFileDesc = "";

        public CImageInfoFile(string sImageFileName, string sImageFileDesc)
        {
            this.ImageFileName = sImageFileName;
            this.ImageFileDesc = sImageFileDesc;
        }
    }
}
