// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the levels its GPIO
// outputs and the colours its panel LEDs were last set to by the factory tests; as a CPE8000 panel,
// its screen.
namespace Device
{
    public partial class DeviceStore
    {
        /// <summary>GPIO outputs driven high, bit 0 = GPIO1.</summary>
        public byte GpioOutputHighMask;
        /// <summary>Colour code of each panel LED by number (0 = never set).</summary>
        public byte[] LedColors = new byte[8];
        /// <summary>A CPE8000 wall panel (device type 3) rather than a matrix: its screen test mode and brightness.</summary>
        public bool IsPanel, PanelTestMode;
        public byte Brightness = 12;
    }
}
