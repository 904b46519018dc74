using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using IXRATOR;
using Node;
using Tests.Protocol;
using Xunit;

namespace Tests.Galrelor
{
    /// <summary>
    /// The GALRELOR module side: modules placed on a design view connected (on loopback) to a
    /// device, edited as the property grid and the control dialogs edit them.
    /// </summary>
    public class ModuleTests : LoopbackModuleTests
    {
        private readonly CClient client;
        private readonly ControlDesignView view;

        public ModuleTests()
        {
            client = new CClient(tcp) { RunningMode = true };
            // The network service's send thread waits on this event; here nothing sends.
            if (CClientManager.ValueChangedEvent == null)
                CClientManager.ValueChangedEvent = new System.Threading.AutoResetEvent(false);
            view = new ControlDesignView { ConnetedClient = client };
        }

        /// <summary>A module of the type placed on the sheet, as the designer's drop and design load do.</summary>
        private CModule Place(EnumModuleType type)
        {
            CModule module = new CModule(type);
            view.Document.Add(module.Node);
            module.View = view;
            return module;
        }

        private CCmd QueuedCommand(EnumAttrType attr)
        {
            return client.Cmds.LastOrDefault(c => c.AttrType == (int)attr);
        }

        [Fact]
        public void ParametricEqFrequencyGoesToDataAndDevice()
        {
            CModule eq = Place(EnumModuleType.Equalizer_Band_Parametric);
            EditProperty(eq, "Center Frequence (Hz)", 2500m);
            Assert.Equal(2500m, eq.GetPropertyValue("Center Frequence (Hz)"));
            Assert.Equal(2500m, Convert.ToDecimal(QueuedCommand(EnumAttrType.Center_Frequence_HZ).Value));
        }

        [Fact]
        public void CompLimiterThresholdGoesToDataAndDevice()
        {
            CModule comp = Place(EnumModuleType.Dynamic_CompLimiter);
            EditProperty(comp, "Threshold (dBu)", -12m);
            Assert.Equal(-12m, Convert.ToDecimal(QueuedCommand(EnumAttrType.Threshold_dB).Value));
        }

        [Fact]
        public void RouterCrosspointFromItsDialog()
        {
            CModule router = Place(EnumModuleType.Module_Router);
            using (FormRouter dlg = new FormRouter(router))
                dlg.SetCheckOfMainGrid(1, 2, true, true);
            Assert.True(((IMatrixModuleData)router.CoreData).GetLevel_State(1, 2));
            Assert.NotNull(client.Cmds.FirstOrDefault(c => c.ModuleType == EnumModuleType.Module_Router));
        }

        [Fact]
        public void MuteStatusFromTheDeviceIsNotSentBack()
        {
            CModule mute = Place(EnumModuleType.Control_Mute);
            Bools muted = (Bools)mute.CoreData.GetType().GetField("Muted").GetValue(mute.CoreData);
            object channel = mute.GetPropertyValue("Channel");
            using (FormMute dlg = new FormMute(mute))
            {
                muted[1] = true;
                int sent = client.Cmds.Count;
                dlg.UpdateStatus();
                Assert.Equal(sent, client.Cmds.Count);
            }
            Assert.Equal(channel, mute.GetPropertyValue("Channel"));
        }

        [Fact]
        public void LevelIsClampedToItsRangeAndSent()
        {
            CModule level = Place(EnumModuleType.Control_Level);
            EditProperty(level, "Maximum", 6m);
            EditProperty(level, "Level (dB)", 10m);
            Assert.Equal(6m, level.GetPropertyValue("Level (dB)"));
            Assert.Equal(6m, Convert.ToDecimal(QueuedCommand(EnumAttrType.Level_dB).Value));
        }

        [Fact]
        public void LogicDelayOnDelayIsSent()
        {
            CModule delay = Place(EnumModuleType.Control_Logic_Delay);
            EditProperty(delay, "On Delay (ms)", 250m);
            Assert.Equal(250m, Convert.ToDecimal(QueuedCommand(EnumAttrType.On_Delay_ms).Value));
        }

        [Fact]
        public void ToneFrequencyIsSent()
        {
            CModule tone = Place(EnumModuleType.Generator_Tone);
            EditProperty(tone, "Frequency (Hz)", 440m);
            Assert.Equal(440m, tone.GetPropertyValue("Frequency (Hz)"));
            Assert.NotEmpty(client.Cmds.Where(c => c.ModuleType == EnumModuleType.Generator_Tone));
        }

        [Fact]
        public void CommandStringFromItsEditDialog()
        {
            CModule command = Place(EnumModuleType.CommandString);
            using (FormCommandEdit dlg = new FormCommandEdit(command, 0))
            {
                dlg.Show();
                TextEdit[] texts = dlg.Controls.OfType<TextEdit>().ToArray();
                texts[0].Text = "PWR";
                texts[1].Text = "POWER ON\\r";
                dlg.Controls.OfType<SimpleButton>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
            }
            Assert.NotNull(QueuedCommand((EnumAttrType)2060));
            Assert.NotNull(QueuedCommand((EnumAttrType)2092));
        }

        [Fact]
        public void ACommandIdLongerThanItsFieldIsSentCutToTheField()
        {
            CModule command = Place(EnumModuleType.CommandString);
            ((DataCommand)command.CoreData).SetCommandId(0, "PROJECTOR-POWER-ON-1");
            byte[] sent = (byte[])QueuedCommand((EnumAttrType)2060).Value;
            Assert.Equal(16 + 4, sent.Length);
            Assert.Equal(16, BitConverter.ToInt16(sent, 0));
        }

        [Fact]
        public void DmInputGainIsSent()
        {
            CModule input = Place(EnumModuleType.DM_Input_10_Channel);
            EditProperty(input, "Input Gain(dB)", "24");
            Assert.Equal(24, Convert.ToInt32(QueuedCommand(EnumAttrType.Input_Gain_dB).Value));
        }

        [Fact]
        public void UsbInputLevelIsSent()
        {
            CModule usb = Place(EnumModuleType.USB_Input);
            EditProperty(usb, "Input Level(dB)", -3m);
            Assert.Equal(-3m, Convert.ToDecimal(QueuedCommand(EnumAttrType.Input_Level_dB).Value));
        }

        private static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T found = c as T;
                if (found == null || (match != null && !match(found)))
                    found = Find(c, match);
                if (found != null)
                    return found;
            }
            return null;
        }

        [Fact]
        public void MatrixParaDialogResizesPortsDataAndName()
        {
            CModule matrix = Place(EnumModuleType.Mixer_Matrix);
            using (FormMatrixPara dlg = new FormMatrixPara(matrix, false))
            {
                dlg.Show();
                Find<ComboBoxEdit>(dlg).SelectedIndex = 5;      // "8x4"
                dlg.Controls.OfType<SimpleButton>().First(b => b.DialogResult == DialogResult.OK).PerformClick();
            }
            Assert.Equal(8, matrix.Node.LeftPortsCount);
            Assert.Equal(4, matrix.Node.RightPortsCount);
            IMatrixModuleData data = (IMatrixModuleData)matrix.CoreData;
            data.SetLevel_State(7, 3, true);
            Assert.True(data.GetLevel_State(7, 3));
            Assert.Equal("Matrix 8x4", matrix.ModuleProto.NodeText);
        }

        [Fact]
        public void OctaveTypeChangeResizesItsPresetMasks()
        {
            CModule octave = Place(EnumModuleType.Equalizer_Octave_1);
            CModuleProto p = octave.ModuleProto;
            octave.ChangeTypeAndNum(EnumModuleType.Equalizer_Octave_1_3, p.nIn, p.nOut, p.nTop, p.nBottom, p.nPara);
            octave.CoreData.TurnAllMask(false);
            octave.CoreData.ClonePresetFromMe().RestoreMeToMain(octave.CoreData);
        }

        [Fact]
        public void GpioLogicOutputTakesAllEightGpios()
        {
            CModule output = Place(EnumModuleType.GPIO_Logic_Output);
            using (FormGpioLogicOutputPara dlg = new FormGpioLogicOutputPara(output, true))
            {
                dlg.Show();
                Find<ComboBoxEdit>(dlg, c => c.Name == "comboCount").SelectedIndex = 7;     // 8 outputs
                Find<SimpleButton>(dlg, b => b.Text == "OK").PerformClick();
            }
            Assert.Equal(8, output.Node.TopPortsCount);
        }

        [Fact]
        public void GpioSelectOpensWhenEveryGpioIsTaken()
        {
            for (int i = 0; i <= 8; i++)
                using (FormGpioSelectPara dlg = new FormGpioSelectPara(Place(EnumModuleType.GPIO_Select), true))
                {
                    dlg.Show();
                    SimpleButton ok = Find<SimpleButton>(dlg, b => b.Text == "OK");
                    Assert.Equal(i < 8, ok.Enabled);
                    ok.PerformClick();
                }
        }

        [Fact]
        public void AutoMixerSizeBackWithDirectOutputs()
        {
            CModule auto = Place(EnumModuleType.Mixer_Auto);
            int n = auto.Node.LeftPortsCount;
            using (FormAutoMixerPara dlg = new FormAutoMixerPara(auto, false))
            {
                dlg.Show();
                Find<CheckEdit>(dlg, c => c.Name == "checkDirectOutput").Checked = true;
                ComboBoxEdit count = Find<ComboBoxEdit>(dlg, c => c.Name == "comboCount");
                int size = count.SelectedIndex;
                count.SelectedIndex = size == 0 ? 1 : 0;
                count.SelectedIndex = size;
                Find<SimpleButton>(dlg, b => b.Text == "OK").PerformClick();
            }
            Assert.Equal(n, auto.Node.LeftPortsCount);
            Assert.Equal(n + 1, auto.Node.RightPortsCount);
        }

        [Fact]
        public void GainSharingMixerSizeBackWithDirectOutputs()
        {
            CModule mixer = Place(EnumModuleType.Mixer_Auto_GainSharing);
            int n = mixer.Node.LeftPortsCount;
            using (FormAutoMixerGainSharingPara dlg = new FormAutoMixerGainSharingPara(mixer, false))
            {
                dlg.Show();
                Find<CheckEdit>(dlg, c => c.Name == "checkDirectOutput").Checked = true;
                ComboBoxEdit count = Find<ComboBoxEdit>(dlg, c => c.Name == "comboCount");
                int size = count.SelectedIndex;
                count.SelectedIndex = size == 0 ? 1 : 0;
                count.SelectedIndex = size;
                count.SelectedIndex = 6;     // "Custom"
                SpinEdit custom = Find<SpinEdit>(dlg, c => c.Name == "spinInCount");
                custom.Value = n + 1;
                custom.Value = n;
                Find<SimpleButton>(dlg, b => b.Text == "OK").PerformClick();
            }
            Assert.Equal(n, mixer.Node.LeftPortsCount);
            Assert.Equal(n + 1, mixer.Node.RightPortsCount);
        }

        [Fact]
        public void PresetMaskDialogClearsAField()
        {
            CModule agc = Place(EnumModuleType.Dynamic_AGC);
            CDataBase preset = agc.CoreData.ClonePresetFromMe();
            using (FormAgcMask dlg = new FormAgcMask(preset))
            {
                dlg.Show();
                Find<ControlTableCheck>(dlg).Checked = false;
                Find<SimpleButton>(dlg, b => b.Text == "OK").PerformClick();
            }
            Assert.True(preset.MaskOn);
        }

        [Fact]
        public void CopiedModuleKeepsItsSettings()
        {
            CModule level = Place(EnumModuleType.Control_Level);
            EditProperty(level, "Level (dB)", -7m);
            CModuleNode copy = (CModuleNode)level.Node.CopyObject(new CCopyDictionary(view));
            Assert.NotSame(level, copy.Module);
            Assert.Equal(-7m, copy.Module.GetPropertyValue("Level (dB)"));
        }

        [Fact]
        public void DspValuesSurviveWriteAndRead()
        {
            CModule eq = Place(EnumModuleType.Equalizer_Band_Parametric);
            EditProperty(eq, "Filter Gain (dB)", -4.5m);
            MemoryStream stream = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(stream);
            eq.Node.WriteDSP(wt, new CWriteArgs(wt, lbeRWType.All, view));
            stream.Position = 0;
            CModule copy = Place(EnumModuleType.Equalizer_Band_Parametric);
            BinaryReader rd = new BinaryReader(stream);
            Assert.True(copy.Node.ReadDSP(rd, new CReadArgs(rd, lbeRWType.All, view)));
            Assert.Equal(-4.5m, copy.GetPropertyValue("Filter Gain (dB)"));
        }
    }
}
