using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using RENRITIA.JALLAZO.Extends;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// The JALLAZO audio player's file manager against stubs/Device: a design holding an audio
    /// player runs bound to the connected device, as an opened device design does, and the file
    /// manager page's own methods push, list and pull (the methods its menu items call once the
    /// file and folder pickers have answered).
    /// </summary>
    public class JallazoFilesTests : IDisposable
    {
        readonly string dir = Path.Combine(Path.GetTempPath(), "JallazoFilesTests-" + Guid.NewGuid().ToString("N"));
        readonly Timer answerer = Online.PressOnDialogs("JALLAZO");
        readonly FormMain form;
        Process device;
        CClient client;

        public JallazoFilesTests()
        {
            Directory.CreateDirectory(dir);
            // Windows of earlier tests stay subscribed to the shared client manager: this one gets its own.
            NetService.ClientManager = new CClientManager();
            DesignerSwitcher switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            form = new FormMain();
            switcher.Add(DesignerType.JALLAZO, form);
        }

        public void Dispose()
        {
            NetService.Instance.StopService();
            if (device != null)
                device.Kill();
            answerer.Dispose();
            form.Dispose();
            Directory.Delete(dir, true);
        }

        static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        static void Call(object owner, string name, params object[] args)
        {
            owner.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>Connects the device and opens the control dialog of a module of this type in a design running on it.</summary>
        T OpenOnDevice<T>(EnumModuleType type) where T : Form
        {
            form.Show();
            Online.PumpUntil(() => form.ActiveDesignView != null, 20000);
            Assert.True(NetService.Instance.StartService());
            device = Online.StartDevice("--model jallazo --id FILES-1");
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("FILES-1")) != null && client.DeviceState.IsReady, 15000);
            NetService.Instance.UdpServer.SendBroadcastReply(client);
            Online.PumpUntil(() => (client = NetService.ClientManager.GetInUseDeviceByID("FILES-1")) != null && client.DeviceState.IsConnected, 15000);

            ControlDesignView design = form.ActiveDesignView;
            Assert.True(design.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(100, 100)));
            CDesignCompile.Instance.CompileView(design, false);
            client.DesignData = design.CompileResult.DesignData;
            client.PresetData = new byte[] { 6, 0, 0, 0, 0, 0 };
            ControlDesignView running = form.CreateRunningDesign(client);
            ((CModuleNode)running.FindModule(type)[0].Node).ShowControlDlg();
            return Application.OpenForms.OfType<T>().Last();
        }

        [Fact]
        public void AFilePushedToTheDeviceIsListedAndPulledBackEqual()
        {
            FormAudioPlayer player = OpenOnDevice<FormAudioPlayer>(EnumModuleType.AudioPlayer);
            TControlMusicDirAndFiles files = (TControlMusicDirAndFiles)Field(player, "controlFileManager");
            byte[] song = new byte[1572864];
            new Random(14).NextBytes(song);
            File.WriteAllBytes(Path.Combine(dir, "song.mp3"), song);

            TMpdFileList push = new TMpdFileList();
            push.AddFileNames(new[] { Path.Combine(dir, "song.mp3") });
            Call(files, "SendPushFiles", files.CurrentClient, push);

            // Choosing the File Manager page lists the device's top directory.
            ((DevExpress.XtraTab.XtraTabControl)Field(player, "xtraTabControl1")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Field(player, "tabPageFileManager");
            Assert.Contains((TMpdItemBindingList)files.gridDetail.DataSource, item => item.Title == "song.mp3" && item.FileSizeMB == 1.5f);

            TMpdFileList pull = new TMpdFileList { SaveAsPath = Path.Combine(dir, "pulled") };
            pull.AddFileName("song.mp3");
            Call(files, "SendPullFiles", files.CurrentClient, pull);
            Assert.Equal(song, File.ReadAllBytes(Path.Combine(dir, "pulled", "song.mp3")));
            player.Close();
        }
    }
}
