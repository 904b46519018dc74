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
    /// The JALLAZO audio player's file manager and the calendar's device clock against stubs/Device:
    /// a design holding the module runs bound to the connected device, as an opened device design
    /// does. Rename, delete and the clock go through their menu items and buttons; push and pull
    /// through the methods their menu items call once the file and folder pickers have answered.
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
            form = Online.OpenJallazoWindow();
        }

        public void Dispose()
        {
            NetService.Instance.StopService();
            Online.StopMonitor(NetService.ClientManager);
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

        static void Push(TControlMusicDirAndFiles files, string path)
        {
            TMpdFileList push = new TMpdFileList();
            push.AddFileNames(new[] { path });
            Call(files, "SendPushFiles", files.CurrentClient, push);
        }

        static string[] Listed(TControlMusicDirAndFiles files)
        {
            files.ActiveMe(null);
            return ((TMpdItemBindingList)files.gridDetail.DataSource).Select(item => item.Title).ToArray();
        }

        [Fact]
        public void AFilePushedToTheDeviceIsListedAndPulledBackEqual()
        {
            FormAudioPlayer player = OpenOnDevice<FormAudioPlayer>(EnumModuleType.AudioPlayer);
            TControlMusicDirAndFiles files = (TControlMusicDirAndFiles)Field(player, "controlFileManager");
            byte[] song = new byte[1572864];
            new Random(14).NextBytes(song);
            File.WriteAllBytes(Path.Combine(dir, "song.mp3"), song);

            Push(files, Path.Combine(dir, "song.mp3"));

            // Choosing the File Manager page lists the device's top directory.
            ((DevExpress.XtraTab.XtraTabControl)Field(player, "xtraTabControl1")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Field(player, "tabPageFileManager");
            Assert.Contains((TMpdItemBindingList)files.gridDetail.DataSource, item => item.Title == "song.mp3" && item.FileSizeMB == 1.5f);

            TMpdFileList pull = new TMpdFileList { SaveAsPath = Path.Combine(dir, "pulled") };
            pull.AddFileName("song.mp3");
            Call(files, "SendPullFiles", files.CurrentClient, pull);
            Assert.Equal(song, File.ReadAllBytes(Path.Combine(dir, "pulled", "song.mp3")));
            player.Close();
        }
    
        [Fact]
        public void AFileOnTheDeviceIsRenamedAndDeletedFromItsMenu()
        {
            FormAudioPlayer player = OpenOnDevice<FormAudioPlayer>(EnumModuleType.AudioPlayer);
            TControlMusicDirAndFiles files = (TControlMusicDirAndFiles)Field(player, "controlFileManager");
            ((DevExpress.XtraTab.XtraTabControl)Field(player, "xtraTabControl1")).SelectedTabPage = (DevExpress.XtraTab.XtraTabPage)Field(player, "tabPageFileManager");
            File.WriteAllBytes(Path.Combine(dir, "a.mp3"), new byte[] { 1, 2, 3 });
            Push(files, Path.Combine(dir, "a.mp3"));
            Assert.Equal(new[] { "a.mp3" }, Listed(files));

            Online.RunModal(() => ((DevExpress.XtraBars.BarItem)Field(player, "file_RenameFile")).PerformClick(), 15000, () =>
            {
                TFormRename rename = Online.Open<TFormRename>();
                if (rename != null)
                    ((Control)Field(rename, "textName")).Text = "b.mp3";
                return Online.Press(rename, "OK");
            });
            Assert.Equal(new[] { "b.mp3" }, Listed(files));

            ((DevExpress.XtraBars.BarItem)Field(player, "file_DelFile")).PerformClick();
            Assert.Empty(Listed(files));
            player.Close();
        }

        [Fact]
        public void TheDeviceClockSetFromTheCalendarIsReadBack()
        {
            FormCalendar calendar = OpenOnDevice<FormCalendar>(EnumModuleType.Calendar);
            DateTime time = new DateTime(2031, 5, 6, 7, 8, 9);
            Online.RunModal(() => Call(calendar, "btnSetDateTime_Click", null, EventArgs.Empty), 20000, () =>
            {
                TFormSetDateTime setter = Online.Open<TFormSetDateTime>();
                if (setter == null)
                    return false;
                // Typed and confirmed at once, before the next device time shown could replace it.
                setter.BeginInvoke(new Action(() =>
                {
                    ((DevExpress.XtraEditors.TimeEdit)Field(setter, "txtNowTime")).MaskBox.Text = "2031/05/06 07:08:09";
                    ((Button)Field(setter, "btnOK")).PerformClick();
                }));
                return true;
            }, () => Online.Answer("Set device datetime succeed.", "OK"));

            // Opened again, the dialog shows the time the device answers.
            calendar.CurrentClient.DeviceDateTime = DateTime.MinValue;
            Online.RunModal(() => Call(calendar, "btnSetDateTime_Click", null, EventArgs.Empty), 20000, () =>
            {
                TFormSetDateTime getter = Online.Open<TFormSetDateTime>();
                object shown = getter == null ? null : ((DevExpress.XtraEditors.TimeEdit)Field(getter, "txtNowTime")).EditValue;
                return shown is DateTime && (DateTime)shown >= time && (DateTime)shown < time.AddMinutes(1) && Online.Press(getter, "Cancel");
            });
            calendar.Close();
        }
    }
}
