using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Jallazo
{
    /// <summary>
    /// The classic modules' values through CDesignCompile and back through the loader of the
    /// format it writes (1.8), as a design read from a file or the device is loaded.
    /// </summary>
    public class DesignCompileTests
    {
        static T Insert<T>(ControlDesignView view, EnumModuleType type) where T : CDataBase
        {
            Assert.True(view.InsertModule(type, CModuleProtoLib.Clone(type).nPara, new PointF(100 * view.GetModules().Count, 100)));
            return (T)view.GetModules().Last().CoreData;
        }

        static T Find<T>(ControlDesignView view, EnumModuleType type) where T : CDataBase
        {
            return (T)view.FindModule(type)[0].CoreData;
        }

        [Fact]
        public void ClassicModulesKeepTheirValuesThroughCompileAndLoad()
        {
            using (Form host = new Form())
            {
                ControlDesignView saved = new ControlDesignView { Dock = DockStyle.Fill };
                host.Controls.Add(saved);
                host.Show();
                Insert<DataEq>(saved, EnumModuleType.Equalizer_Band_Parametric).Filter_Gain_dB[0] = 4.5m;
                Insert<DataHighLowPass>(saved, EnumModuleType.Filter_HighPass_24).Cutoff_Frequency = 250m;
                Insert<DataComplimiter>(saved, EnumModuleType.Dynamic_CompLimiter).Threshold_dB = -18.5m;
                Insert<DataRouter>(saved, EnumModuleType.Module_Router).On[1, 0] = true;
                Insert<DataSource>(saved, EnumModuleType.Router_SourceSelection).Selected_Source = 2;
                Insert<DataPeak>(saved, EnumModuleType.Meter_Peak).Hold_Time_ms[0] = 750m;
                Insert<DataTone>(saved, EnumModuleType.Generator_Tone).Frequency_HZ = 2000m;
                Insert<DataLogicDelay>(saved, EnumModuleType.Control_Logic_Delay).On_Delay[0] = 500m;
                Insert<DataCrossover>(saved, EnumModuleType.Crossover_2_Way_24).Cutoff_Frequency[1] = 1200m;
                Insert<DataDucker>(saved, EnumModuleType.Dynamic_Ducker).Ducking_Level_dB = -24m;
                DataMatrix matrix = Insert<DataMatrix>(saved, EnumModuleType.Mixer_Matrix_wDelay);
                matrix.Level_dB[1, 0] = -6.5m;
                matrix.Delay[0, 1] = 12.5m;
                Insert<DataMatrixStereo>(saved, EnumModuleType.Mixer_Matrix_Stereo).Level_dB[0, 0] = -3m;
                Insert<DataAuto>(saved, EnumModuleType.Mixer_Auto).Mix_Level = -10m;
                Insert<DataLevel>(saved, EnumModuleType.Control_Level_ganged).Level_dB[0] = -20m;
                Insert<DataRoomCombiner>(saved, EnumModuleType.Mixer_Room_Combiner).LevelIn[0] = -7.5m;

                byte[] blob = CDesignCompile.PackDesign(saved);
                ControlDesignView opened = new ControlDesignView { Dock = DockStyle.Fill };
                host.Controls.Add(opened);
                Assert.True(CDesignLoad.GetLoader(0x01080000U).LoadDesign(opened, blob, 0));

                Assert.Equal(4.5m, Find<DataEq>(opened, EnumModuleType.Equalizer_Band_Parametric).Filter_Gain_dB[0]);
                Assert.Equal(250m, Find<DataHighLowPass>(opened, EnumModuleType.Filter_HighPass_24).Cutoff_Frequency);
                Assert.Equal(-18.5m, Find<DataComplimiter>(opened, EnumModuleType.Dynamic_CompLimiter).Threshold_dB);
                Assert.True(Find<DataRouter>(opened, EnumModuleType.Module_Router).On[1, 0]);
                Assert.Equal(2, Find<DataSource>(opened, EnumModuleType.Router_SourceSelection).Selected_Source);
                Assert.Equal(750m, Find<DataPeak>(opened, EnumModuleType.Meter_Peak).Hold_Time_ms[0]);
                Assert.Equal(2000m, Find<DataTone>(opened, EnumModuleType.Generator_Tone).Frequency_HZ);
                Assert.Equal(500m, Find<DataLogicDelay>(opened, EnumModuleType.Control_Logic_Delay).On_Delay[0]);
                Assert.Equal(1200m, Find<DataCrossover>(opened, EnumModuleType.Crossover_2_Way_24).Cutoff_Frequency[1]);
                Assert.Equal(-24m, Find<DataDucker>(opened, EnumModuleType.Dynamic_Ducker).Ducking_Level_dB);
                matrix = Find<DataMatrix>(opened, EnumModuleType.Mixer_Matrix_wDelay);
                Assert.Equal(-6.5m, matrix.Level_dB[1, 0]);
                Assert.Equal(12.5m, matrix.Delay[0, 1]);
                Assert.Equal(-3m, Find<DataMatrixStereo>(opened, EnumModuleType.Mixer_Matrix_Stereo).Level_dB[0, 0]);
                Assert.Equal(-10m, Find<DataAuto>(opened, EnumModuleType.Mixer_Auto).Mix_Level);
                Assert.Equal(-20m, Find<DataLevel>(opened, EnumModuleType.Control_Level_ganged).Level_dB[0]);
                Assert.Equal(-7.5m, Find<DataRoomCombiner>(opened, EnumModuleType.Mixer_Room_Combiner).LevelIn[0]);
            }
        }
    }
}
