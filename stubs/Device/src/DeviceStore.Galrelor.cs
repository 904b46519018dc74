// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: what its factory tests
// find. The stand-in has no ports to loop back, so which ones pass is set when it starts.
namespace Device
{
    public partial class DeviceStore
    {
        /// <summary>RS-232 ports whose loop-back test passes, bit 0 = COM1.</summary>
        public byte Rs232PassMask = 1;
        /// <summary>GPIO inputs whose test passes, bit 0 = GPIO1.</summary>
        public byte GpioInputPassMask = 0x3F;
    }
}
