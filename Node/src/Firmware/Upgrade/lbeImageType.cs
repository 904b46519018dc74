namespace Firmware.Upgrade
{
    /// <summary>The four images of a firmware file, in file order; a name "GALRELOR_&lt;type&gt;..." selects one.</summary>
    public enum lbeImageType : short { AEC, DSP, FPGA, MCU, Unknown }

    /// <summary>The device an image is for (CImageInfo.DeviceType, 1 by default).</summary>
    public enum lbeImageDeviceType { Unknown, DM8000, DM8500 }
}
