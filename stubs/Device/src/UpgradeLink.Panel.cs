// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: when it plays a CPE8000 wall
// panel (--model cpe8000), the panel's screen and key test in the upgrade tool's dialect C. The screen
// takes a brightness level in test mode; a key press is a line "key <n>" on standard input.
using System;

namespace Device
{
    public partial class UpgradeLink
    {
        Action<int, byte[]> m_PanelSend;

        /// <summary>01 40 enter test mode, 01 41 leave it, 01 42 screen brightness 0-12 (reply: level, status).</summary>
        void PanelTest(int code1, byte[] d, Action<int, byte[]> send)
        {
            if (code1 != 0x42)
            {
                m_Store.PanelTestMode = code1 == 0x40;
                m_PanelSend = m_Store.PanelTestMode ? send : null;
                return;
            }
            bool ok = m_Store.PanelTestMode && d[0] <= 12;
            if (ok)
                m_Store.Brightness = d[0];
            Program.Log("screen brightness " + m_Store.Brightness + (ok ? "" : ", level " + d[0] + " refused"));
            send(0x42, new byte[] { d[0], (byte)(ok ? 1 : 0) });
        }

        /// <summary>A key of the panel pressed (0 center, 1 up, 2 down, 3 left, 4 right): reported to the tool in test mode.</summary>
        public void PressKey(byte key)
        {
            lock (m_Store)
            {
                Program.Log("key " + key + (m_PanelSend != null ? " reported" : " pressed outside test mode"));
                if (m_PanelSend != null)
                    m_PanelSend(0x43, new byte[] { key });
            }
        }
    }
}
