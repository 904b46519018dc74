using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormSignalMask : FormMaskBase
    {
        DataSignal signal;

        /// <summary>
        /// This leaves signal null and adds no mask rows. Only the other constructor fills the
        /// dialog.
        /// </summary>
        public FormSignalMask()
        {
            InitializeComponent();
        }
        public FormSignalMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            signal = (DataSignal)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup g1 = Mask.AddGroup();
            g1.RowNames = new string[] { "Threshold" };
            // This is matched to RowNames by position, so the single Threshold row uses
            // Mask_Threshold_dB.
            g1.MaskValuesOrg = new bool[][] { signal.Mask_Threshold_dB };

            CreateLayout(Mask);

            Text = Module.ModuleProto.FullName;
            ResumeLayout(false);
        }
    }
}
