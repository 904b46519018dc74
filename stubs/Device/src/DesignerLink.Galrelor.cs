// Part of stubs/Device, the stand-in for a GALRELOR/JALLAZO matrix device: the restart after a
// firmware upgrade (dialect A). The boot loader announces itself (80 00 BOOT_BROADCAST); the designer
// answers 00 00 with status 1 while its upgrade manager is open, and the boot loader then connects
// (80 08 BOOT_CONNECT) and waits for 00 09 ENTER_MAIN; status 0, or no answer, starts the main
// program, which connects back to the designer that held it (80 02).
using System;
using System.Threading;

namespace Device
{
    public partial class DesignerLink
    {
        /// <summary>True while the device is restarting: it sends no 80 01 then.</summary>
        bool m_Restarting;
        /// <summary>True while the boot loader holds the TCP link (it connects with 80 08).</summary>
        bool m_Boot;

        void Restart()
        {
            m_Restarting = true;
            Drop();
            Thread.Sleep(1000);
            for (int i = 0; i < 10 && m_Restarting; i++)
            {
                SendUdp(0x80, 0x00, Identity(), m_PcUdp);
                Thread.Sleep(500);
            }
            if (m_Restarting)
                BootLoaderDone(false);
        }

        /// <summary>00 00 BOOT_BROADCAST_REPLY: type 4, ID 20, status 1 = stay in the boot loader.</summary>
        void BootBroadcastReply(byte[] d)
        {
            if (!m_Restarting || d.Length < 25 || DeviceStore.GetString(d, 4, 20) != m_Store.ID)
                return;
            BootLoaderDone(d[24] == 1);
        }

        void BootLoaderDone(bool stay)
        {
            m_Boot = stay;
            m_Restarting = false;
            Program.Log(stay ? "boot loader waits" : "main program " + DeviceStore.VersionText(m_Store.FirmwareVersion) + " starts");
            StartThread(Connect);
        }

        /// <summary>00 09 ENTER_MAIN: the boot loader starts the main program.</summary>
        void EnterMain()
        {
            if (!m_Boot)
                return;
            m_Boot = false;
            Later(300, () =>
            {
                Drop();
                Thread.Sleep(1000);
                Program.Log("main program " + DeviceStore.VersionText(m_Store.FirmwareVersion) + " starts");
                Connect();
            });
        }
    }
}
