using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using RENRITIA.JALLAZO.Extends;
using Xunit;

namespace Tests.Jallazo
{
    /// <summary>
    /// The jobs on the module side of the JALLAZO designer, through 003's own CModule:
    /// a module of each family placed in a design, every module type's control and parameters
    /// dialogs opened, a filter's channel count changed, a calendar trigger and a command
    /// sequence packed and unpacked, an audio player action turned into its command, a Dante
    /// module's channels. The views are hosted in a plain form (the window's own jobs are
    /// JallazoDesignTests').
    /// </summary>
    public class JallazoModuleTests : IDisposable
    {
        readonly Form host = new Form { Width = 1000, Height = 700 };
        readonly Timer answerer = new Timer { Interval = 50 };

        public JallazoModuleTests()
        {
            answerer.Tick += (s, e) => CloseModalDialogs();
            answerer.Start();
            host.Show();
        }

        public void Dispose()
        {
            answerer.Stop();
            host.Close();
        }

        /// <summary>Confirms the designer chooser and any message box or parameters dialog.</summary>
        static void CloseModalDialogs()
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Modal);
            if (box == null) return;
            // A parameters dialog of an existing module keeps OK off until something changes:
            // then it is cancelled. Setting DialogResult ends ShowDialog.
            Control ok = AllControls(box).FirstOrDefault(c => c is IButtonControl && c.Enabled && new[] { "JALLAZO", "Yes", "OK" }.Contains((c.Text ?? "").Replace("&", "")));
            if (ok != null) ((IButtonControl)ok).PerformClick();
            else box.DialogResult = DialogResult.Cancel;
        }

        static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in AllControls(c)) yield return d;
            }
        }

        /// <summary>A new design view (as File > New gives) holding one module of the type.</summary>
        CModule Insert(EnumModuleType type)
        {
            ControlDesignView view = new ControlDesignView { Dock = DockStyle.Fill };
            host.Controls.Clear();
            host.Controls.Add(view);
            Assert.True(view.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(100, 100)));
            return view.GetModules().Last();
        }

        [Theory]
        [InlineData(EnumModuleType.Control_Level, typeof(DataLevel))]
        [InlineData(EnumModuleType.Mixer_Matrix_Stereo, typeof(DataMatrixStereo))]
        [InlineData(EnumModuleType.Mixer_Matrix_wDelay_Stereo, typeof(DataMatrixStereo))]
        [InlineData(EnumModuleType.Router_SourceSelection_Stereo, typeof(DataSourceStereo))]
        [InlineData(EnumModuleType.Equalizer_Band_Parametric, typeof(DataEq))]
        [InlineData(EnumModuleType.Filter_HighPass_24, typeof(DataHighLowPass))]
        [InlineData(EnumModuleType.Filter_HighShelf, typeof(DataShelf))]
        [InlineData(EnumModuleType.Crossover_3_Way_48, typeof(DataCrossover))]
        [InlineData(EnumModuleType.Dynamic_Leveler, typeof(DataLeveler))]
        [InlineData(EnumModuleType.Module_Router, typeof(DataRouter))]
        [InlineData(EnumModuleType.Calendar, typeof(DataCalendar))]
        [InlineData(EnumModuleType.CommandStringExtend, typeof(DataCommandExtend))]
        [InlineData(EnumModuleType.AudioPlayer, typeof(DataAudioPlayer))]
        [InlineData(EnumModuleType.AudioRecorder, typeof(DataAudioRecorder))]
        [InlineData(EnumModuleType.Amplifiers_D_Series_Lake, typeof(DataDSeriesLake))]
        [InlineData(EnumModuleType.External_IO_KT_4X_WP, typeof(DataKonneKT_4XWP))]
        [InlineData(EnumModuleType.External_IO_KT_22X_WP, typeof(DataKonneKT))]
        public void AModuleOfEachFamilyOpensItsControlAndParametersDialogs(EnumModuleType type, Type dataType)
        {
            CModule module = Insert(type);
            Assert.IsType(dataType, module.CoreData);

            MethodInfo create = typeof(CModuleNode).GetMethod("CreateControlDlg", BindingFlags.NonPublic | BindingFlags.Static);
            Form dlg = (Form)create.Invoke(null, new object[] { module });
            if (dlg != null)
            {
                dlg.Show();
                Application.DoEvents();
                dlg.Close();
            }
            // Modal: the answerer confirms it; whether the type has one or not, no exception.
            ModuleParameters.ShowParameterDialog(module, false);
        }

        /// <summary>Every module type the designer knows: its control dialog and its parameters
        /// dialog open (and close) without an exception.</summary>
        [Fact]
        public void EveryModuleTypesDialogsOpen()
        {
            List<string> failures = new List<string>();
            MethodInfo create = typeof(CModuleNode).GetMethod("CreateControlDlg", BindingFlags.NonPublic | BindingFlags.Static);
            foreach (EnumModuleType type in CModuleProtoLib.DictModuleProtos.Keys.ToList())
            {
                try
                {
                    CModule module = Insert(type);
                    Form dlg = (Form)create.Invoke(null, new object[] { module });
                    if (dlg != null)
                    {
                        dlg.Show();
                        Application.DoEvents();
                        dlg.Close();
                    }
                    ModuleParameters.ShowParameterDialog(module, false);
                }
                catch (Exception e)
                {
                    Exception inner = e is TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    failures.Add(type + ": " + inner.GetType().Name + " " + inner.Message + " " + (inner.StackTrace ?? "").Split('\n').FirstOrDefault(l => l.Contains("RENRITIA")));
                }
            }
            Assert.True(failures.Count == 0, string.Join("\n", failures));
        }

        [Fact]
        public void AChannelCountChangeReshapesTheFilter()
        {
            CModule module = Insert(EnumModuleType.Filter_HighPass_24);
            ((DataHighLowPass)module.CoreData).ChannelCount = 4;
            Assert.Equal(4, module.ModuleProto.nIn);
            Assert.Equal(4, module.ModuleProto.nOut);
        }

        /// <summary>Feeds every attribute record PackAttrs wrote back through UnpackAttr.</summary>
        static void PackInto(CDataBase from, CDataBase to)
        {
            byte[] map = new byte[64], pv = new byte[64];
            short count = 0, countPv = 0, len = 0, lenPv = 0;
            int offset = 0, offsetPv = 0;
            from.PackAttrs(true, ref map, ref pv, ref count, ref countPv, ref offset, ref offsetPv, ref len, ref lenPv);
            for (int at = 0; at < offset; at += BitConverter.ToInt16(map, at))
                to.UnpackAttr(map, at, false);
            for (int at = 0; at < offsetPv; at += BitConverter.ToInt16(pv, at))
                to.UnpackAttr(pv, at, true);
        }

        [Fact]
        public void ACalendarTriggerIsPackedAndUnpackedToTheSameValues()
        {
            DataCalendar source = (DataCalendar)Insert(EnumModuleType.Calendar).CoreData;
            TCalendarTriggerList triggers = new TCalendarTriggerList();
            TCalendarTrigger trigger = new TCalendarTrigger();
            trigger.TriggerTime = new DateTime(2026, 3, 14, 7, 30, 0);
            trigger.TriggerEnabled = true;
            trigger.TriggerType = (MyCalendarTriggerType)1;
            trigger.WeekdayRepeatOptionBits.ByteValue = 0x15;
            trigger.TriggerInterval = 3;
            trigger.TriggerIntervalType = (MyCalendarTriggerIntervalType)1;
            trigger.TriggerLogicOutState = 0;
            triggers.Add(trigger);
            source.UpdateData(triggers, true);

            DataCalendar target = (DataCalendar)Insert(EnumModuleType.Calendar).CoreData;
            target.UpdateData(new TCalendarTriggerList { new TCalendarTrigger() }, true);
            PackInto(source, target);

            TCalendarTriggerList back = new TCalendarTriggerList();
            target.UpdateData(back, false);
            TCalendarTrigger got = back.Single();
            Assert.Equal(trigger.TriggerTime, got.TriggerTime);
            Assert.Equal(trigger.TriggerType, got.TriggerType);
            Assert.Equal(0x15, got.WeekdayRepeatOptionBits.ByteValue);
            Assert.Equal(3, got.TriggerInterval);
            Assert.Equal(trigger.TriggerIntervalType, got.TriggerIntervalType);
            Assert.Equal(0, got.TriggerLogicOutState);
        }

        [Fact]
        public void ACalendarTriggerWithItsDateClearedIsNotSaved()
        {
            TCalendarTrigger trigger = new TCalendarTrigger();
            trigger.TriggerTime = new DateTime(2026, 3, 14, 7, 30, 0);
            using (FormCalendarTriggerItem form = new FormCalendarTriggerItem(Insert(EnumModuleType.Calendar), trigger))
            {
                form.Show();
                BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
                ((ControlDateEdit)typeof(FormCalendarTriggerItem).GetField("txtTriggerDate", field).GetValue(form)).EditValue = null;
                ((Button)typeof(FormCalendarTriggerItem).GetField("btnOK", field).GetValue(form)).PerformClick();
                Assert.Equal(DialogResult.None, form.DialogResult);
                Assert.Equal(new DateTime(2026, 3, 14, 7, 30, 0), trigger.TriggerTime);
            }
        }

        [Fact]
        public void ACommandSequenceIsPackedAndUnpackedToTheSameValues()
        {
            DataCommandExtend source = (DataCommandExtend)Insert(EnumModuleType.CommandStringExtend).CoreData;
            BindingList<DataCommandExtend.TCmdSequence> items = new BindingList<DataCommandExtend.TCmdSequence>
            {
                new DataCommandExtend.TCmdSequence { Expected = "login:", Response = "admin" },
                new DataCommandExtend.TCmdSequence { Expected = "password:", Response = "secret" },
            };
            source.SetSequenceItems(items);

            DataCommandExtend target = (DataCommandExtend)Insert(EnumModuleType.CommandStringExtend).CoreData;
            target.SetSequenceItems(new BindingList<DataCommandExtend.TCmdSequence> { new DataCommandExtend.TCmdSequence(), new DataCommandExtend.TCmdSequence() });
            PackInto(source, target);

            BindingList<DataCommandExtend.TCmdSequence> back = target.GetSequenceItems();
            Assert.Equal(new[] { "login:", "password:" }, back.Select(i => i.Expected));
            Assert.Equal(new[] { "admin", "secret" }, back.Select(i => i.Response));
        }

        /// <summary>Every command a data object fires is printed as "attribute,value".</summary>
        class CommandListener : TraceListener
        {
            public readonly List<string> Lines = new List<string>();
            public override void Write(string message) { }
            public override void WriteLine(string message) { Lines.Add(message); }
        }

        [Fact]
        public void AnAudioPlayerActionBecomesTheCommandTheDeviceGets()
        {
            DataAudioPlayer player = (DataAudioPlayer)Insert(EnumModuleType.AudioPlayer).CoreData;
            CommandListener listener = new CommandListener();
            Trace.Listeners.Add(listener);
            try
            {
                player.do_cmd_play("2");
                player.do_cmd_add("song.mp3");
                player.do_cmd_playlistadd("Lobby", "song.mp3");
            }
            finally
            {
                Trace.Listeners.Remove(listener);
            }
            Assert.Contains((int)EnumAttrType.MusicPlr_cmd_play + ",2", listener.Lines);
            Assert.Contains((int)EnumAttrType.MusicPlr_cmd_add + ",song.mp3", listener.Lines);
            Assert.Contains((int)EnumAttrType.MusicPlr_cmd_playlistadd + ",Lobby|song.mp3", listener.Lines);
        }

        [Fact]
        public void ADanteModuleListsItsChannels()
        {
            CModule module = Insert(EnumModuleType.Dante_In);
            Assert.IsType<DanteInModule>(module);
            DataDanteIn data = (DataDanteIn)module.CoreData;
            Assert.Equal(module.ModuleProto.nOut, data.ChannelNumbers.Length);
            ((DanteModule)module).ChangeChannelNumbers(new[] { 1, 2, 5 });
            Assert.Equal(3, module.ModuleProto.nOut);
            Assert.Equal(new[] { 1, 2, 5 }, data.ChannelNumbers);
        }
    }
}
