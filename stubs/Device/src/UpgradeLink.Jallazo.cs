// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: its RS-232 test answer to
// the upgrade tool (dialect C), from the pass mask it keeps, and what it does with a firmware image
// the tool sent it in full. The tool sends the .bin file from byte 144 on, without its header; the
// real image format is not in the tree, so the stand-in reads the version the image carries from the
// image's first four bytes (a.b.c.d) and reports that one from then on, to the designer and the tool.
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

        /// <summary>RS-232 test: port count, int32 pass bitmask; the ports are those up to the highest the kept mask names.</summary>
        byte[] Rs232Reply()
        {
            byte ports = 1;
            while (ports < 8 && (m_Store.Rs232PassMask >> ports) != 0)
                ports++;
            byte[] data = new byte[5];
            data[0] = ports;
            data[1] = m_Store.Rs232PassMask;
            return data;
        }
    }
}
