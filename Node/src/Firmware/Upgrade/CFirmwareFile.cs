namespace Firmware.Upgrade
{
    using Node;
    using System.IO;
    using System.Text;

    /// <summary>
    /// A GALRELOR firmware file: device type, firmware version, description and release time,
    /// then the four images (AEC, DSP, FPGA, MCU, in lbeImageType order), each a CImageInfo with
    /// its header and data. Read throws when an image is empty or fails its check code.
    /// </summary>
    public class CFirmwareFile : IReadWrite
    {
        public int DeviceType = 1;
        public byte[] FirmwareVersion = new byte[4];
        public CFixedString FirmwareDescription = new CFixedString(0x60, Encoding.UTF8);
        public int FirmwareReleaseTime;
        public CImageInfo[] ImageInfoList = new CImageInfo[4];

        public bool Read(BinaryReader rd, CReadArgs e)
        {
            DeviceType = rd.ReadInt32();
            ReadWriteFixedLengthArray.ReadByteArray(rd, FirmwareVersion);
            FirmwareDescription.Read(rd, e);
            FirmwareReleaseTime = rd.ReadInt32();
            for (int i = 0; i < ImageInfoList.Length; i++)
            {
                ImageInfoList[i] = new CImageInfo();
                ImageInfoList[i].Read(rd, e);
            }
            return true;
        }

        public bool Write(BinaryWriter wt, CWriteArgs e)
        {
            wt.Write(DeviceType);
            ReadWriteFixedLengthArray.WriteByteArray(wt, FirmwareVersion);
            FirmwareDescription.Write(wt, e);
            wt.Write(FirmwareReleaseTime);
            foreach (CImageInfo info in ImageInfoList)
                info.Write(wt, e);
            return true;
        }
    }
}
