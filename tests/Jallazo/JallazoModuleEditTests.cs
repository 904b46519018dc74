using System;
using System.IO;
using System.Linq;
using Node;
using RENRITIA.JALLAZO;
using Tests.Protocol;
using Xunit;

namespace Tests.Jallazo
{
    /// <summary>
    /// The JALLAZO module side edited as the property grid edits it, on a design view connected
    /// (on loopback) to a device; copy with settings and DSP write/read of JALLAZO-only data.
    /// </summary>
    public class JallazoModuleEditTests : LoopbackModuleTests
    {
        private readonly CClient client;
        private readonly ControlDesignView view;

        public JallazoModuleEditTests()
        {
            client = new CClient(tcp) { RunningMode = true };
            if (CClientManager.ValueChangedEvent == null)
                CClientManager.ValueChangedEvent = new System.Threading.AutoResetEvent(false);
            view = new ControlDesignView { ConnetedClient = client };
        }

        private CModule Place(EnumModuleType type)
        {
            CModule module = ModuleCreator.Create(type);
            view.Document.Add(module.Node);
            module.View = view;
            return module;
        }

        [Fact]
        public void HighPassCutoffFromThePropertyGridGoesToDataAndDevice()
        {
            CModule filter = Place(EnumModuleType.Filter_HighPass_24);
            EditProperty(filter, "Cutoff Frequency", 120m);
            Assert.Equal(120m, ((DataHighLowPass)filter.CoreData).Cutoff_Frequency);
            Assert.Contains(client.Cmds, c => c.InstanceId == filter.ID && Convert.ToDecimal(c.Value) == 120m);
        }

        [Fact]
        public void StereoMatrixInputMuteFromThePropertyGridGoesToBothChannelsOfThePair()
        {
            CModuleProto proto = CModuleProtoLib.Clone(EnumModuleType.Mixer_Matrix_Stereo);
            proto.nIn = 4;
            proto.nOut = 2;
            proto.nPara = DataMatrixStereo.MergePara(1, 1);    // inputs 1-2 mono, 3-4 a pair; outputs a pair
            CModule matrix = ModuleCreator.Create(proto);
            view.Document.Add(matrix.Node);
            matrix.View = view;
            DataMatrixStereo data = (DataMatrixStereo)matrix.CoreData;
            Assert.Equal(3, data.InputCount_Mix);
            EditProperty(matrix, "Input 3", "Muted");
            Assert.True(data.Input_I[2]);
            Assert.True(data.Input_I[3]);
            Assert.False(data.Input_I[0]);
        }

        [Fact]
        public void EightChannelEqKeepsItsLastChannelIdentifier()
        {
            CModuleProto proto = CModuleProtoLib.Clone(EnumModuleType.Equalizer_Band_Parametric);
            proto.nIn = proto.nOut = 8;
            CModule eq = ModuleCreator.Create(proto);
            view.Document.Add(eq.Node);
            eq.View = view;
            EditProperty(eq, "Channel Identifier 8", "Sub");
            Assert.Equal("Sub", ((DataEq)eq.CoreData).Channel_Identifiers[7]);
        }

        [Fact]
        public void CopiedCalendarKeepsItsOutputState()
        {
            CModule calendar = Place(EnumModuleType.Calendar);
            ((DataCalendar)calendar.CoreData).LogicOutState = 1;
            CModuleNode copy = (CModuleNode)calendar.Node.CopyObject(new CCopyDictionary(view));
            Assert.NotSame(calendar, copy.Module);
            Assert.Equal(1, ((DataCalendar)copy.Module.CoreData).LogicOutState);
        }

        [Fact]
        public void AudioPlayerSettingsSurviveDspWriteAndRead()
        {
            CModule player = Place(EnumModuleType.AudioPlayer);
            DataAudioPlayer data = (DataAudioPlayer)player.CoreData;
            data.Repeat = true;
            data.Random = true;
            MemoryStream stream = new MemoryStream();
            BinaryWriter wt = new BinaryWriter(stream);
            player.Node.WriteDSP(wt, new CWriteArgs(wt, lbeRWType.All, view));
            stream.Position = 0;
            CModule copy = Place(EnumModuleType.AudioPlayer);
            BinaryReader rd = new BinaryReader(stream);
            Assert.True(copy.Node.ReadDSP(rd, new CReadArgs(rd, lbeRWType.All, view)));
            DataAudioPlayer back = (DataAudioPlayer)copy.CoreData;
            Assert.True(back.Repeat);
            Assert.True(back.Random);
            Assert.False(back.SingleSongMode);
        }
    }
}
