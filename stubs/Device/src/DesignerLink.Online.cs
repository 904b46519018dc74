// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the keep-alive as the
// device checks it (the PC echoes each TICK's tag).
using System;

namespace Device
{
    public partial class DesignerLink
    {
        void TickAnswered(byte[] d)
        {
            if (d.Length >= 4 && BitConverter.ToInt32(d, 0) == m_TickTag)
                Program.Log("tick answered " + m_TickTag);
        }
    }
}
