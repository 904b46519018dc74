// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: what it does with a
// firmware image the upgrade tool (dialect C) sent it in full. The tool sends the .bin file from byte
// 144 on, without its header; the real image format is not in the tree, so the stand-in reads the
// version the image carries from the image's first four bytes (a.b.c.d) and reports that one from
// then on, to the designer and to the tool.
using System;

namespace Device
{
    public partial class UpgradeLink
    {
        void StoreFirmware(byte[] image)
        {
            m_Store.FirmwareImage = image;
            if (image.Length >= 4)
                Array.Copy(image, 0, m_Store.FirmwareVersion, 0, 4);
            Program.Log("firmware " + DeviceStore.VersionText(m_Store.FirmwareVersion) + " stored");
        }
    }
}
