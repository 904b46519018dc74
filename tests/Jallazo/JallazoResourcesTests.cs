using System.Drawing;
using System.Reflection;
using System.Resources;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Jallazo
{
    /// <summary>
    /// 003's resources (blank placeholder images, shared/PLAN.md "Resources") load under their
    /// JALLAZO names, and the enum names 003 uses that stand for existing values are those values.
    /// </summary>
    public class JallazoResourcesTests
    {
        private static readonly Assembly Jallazo = typeof(EnumModuleType).Assembly;

        private static object Resource(string name)
        {
            var resources = Jallazo.GetType("RENRITIA.JALLAZO.Properties.Resources", true);
            var property = resources.GetProperty(name, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
            Assert.NotNull(property);
            return property.GetValue(null);
        }

        [Fact]
        public void GeneratedResourcesHoldTheCheckImagesTheGridsDraw()
        {
            foreach (string name in new[] { "check_off", "check_on", "check_peak", "check_yellow", "trackbar_bg" })
                Assert.IsAssignableFrom<Image>(Resource(name));
        }

        [Fact]
        public void FormResourcesAreEmbeddedUnderTheJallazoNames()
        {
            var player = new ResourceManager("RENRITIA.JALLAZO.FormAudioPlayer", Jallazo);
            Assert.IsAssignableFrom<Image>(player.GetObject("btnPlay.Image"));
            var dante = new ResourceManager("RENRITIA.JALLAZO.FormDanteInParameter", Jallazo);
            Assert.IsAssignableFrom<Image>(dante.GetObject("repositoryItemCheckEdit2.PictureChecked"));
        }

        [Fact]
        public void AliasNamesAreTheValuesTheyStandFor()
        {
            Assert.Equal(EnumModuleType.Dynamic_Leveler, EnumModuleType.Filter_Compressor_Expander);
            Assert.Equal(EnumModuleType.Module_Router, EnumModuleType.Router_Level);
            Assert.Equal(EnumAttrType.Lake_IRAM_MixerGain, EnumAttrType.Lake_MixerGain_1);
            Assert.Equal((int)EnumAttrType.Lake_ShowMain, TConstant.CMD_LAKE_SHOWMAINS);
        }
    }
}
