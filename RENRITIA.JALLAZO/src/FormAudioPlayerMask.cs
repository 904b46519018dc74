/*
 * Builds a mask-editing form for a tone: the passed data is cast to DataTone and its six mask
 * arrays become one named row group laid out by the base form.
 */
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    public partial class FormAudioPlayerMask : FormMaskBase
    {
        private DataTone tone;

        public FormAudioPlayerMask()
        {
            InitializeComponent();
        }
        public FormAudioPlayerMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Set before InitUI, which reads tone; a non-DataTone argument throws
            // InvalidCastException.
            tone = (DataTone)presetCoreData;

            InitializeComponent();

            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup mask0 = Mask.AddGroup();
            // Names pair with the arrays below by position, so keep order and count matched.
            mask0.RowNames = new string[] { "Mute", "Level", "Frequency", "Sweep", "Sweep Interval", "Time Interval"};
            mask0.MaskValuesOrg = new bool[][] { tone.Mask_Mute, tone.Mask_Level_dBu, tone.Mask_Frequency_HZ, tone.Mask_Sweep, tone.Mask_Sweep_Interval, tone.Mask_Time_Interval };
            CreateLayout(Mask);

            this.Text = base.Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }

    }
}
