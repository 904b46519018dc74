// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: what its DSP/FPGA factory
// test finds. The stand-in has no chips to test, so which ones pass is set when it starts.
namespace Device
{
    public partial class DeviceStore
    {
        /// <summary>
        /// Chips whose test passes: GALRELOR bit 0 FPGA, bit 1 PP-DSP, bits 2-5 AEC-DSP1..4;
        /// JALLAZO bits 0-5 AEC-DSP1..6 (its FPGA, PP-DSPs and SD card pass).
        /// </summary>
        public byte DspPassMask = 0x3F;
    }
}
