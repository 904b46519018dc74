// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the factory tests that the
// tester judges on the device itself (GPIO outputs, panel LEDs). The device answers neither; the
// stand-in keeps what it was set to and logs it, as the tester would see it.
namespace Device
{
    public partial class DesignerLink
    {
        /// <summary>GPIO_OUTPUT_TEST: output index from 0, level (1 high, 0 low).</summary>
        void SetGpioOutput(byte[] d)
        {
            int bit = 1 << d[0];
            m_Store.GpioOutputHighMask = (byte)(d[1] != 0 ? m_Store.GpioOutputHighMask | bit : m_Store.GpioOutputHighMask & ~bit);
            Program.Log("gpio output " + (d[0] + 1) + (d[1] != 0 ? " high" : " low") + ", high mask " + m_Store.GpioOutputHighMask);
        }

        /// <summary>Panel_LED_TEST: LED number from 1, colour code.</summary>
        void SetLed(byte[] d)
        {
            m_Store.LedColors[d[0] % m_Store.LedColors.Length] = d[1];
            Program.Log("panel led " + d[0] + " colour " + d[1]);
        }
    }
}
