using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormStandardMask : FormMaskBase
    {
        #region Data
        private DataStandard standard;
        private int N;
        #endregion

        #region Constructor
        public FormStandardMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Throws InvalidCastException unless presetCoreData is a DataStandard, after the base
        /// constructor has already run.
        /// </summary>
        public FormStandardMask(CDataBase presetCoreData)
            :base(presetCoreData)
        {
            standard = (DataStandard)presetCoreData;
            N = standard.N;
            InitializeComponent();
            InitUI();
        }
        #endregion

        #region UI
        private void InitUI()
        {
            CMaskAttrGroup g1 = Mask.AddGroup();
            g1.ColHead = "Inputs";
            g1.RowNames = new string[]{"Mute In", "Level In"};
            // RowNames and MaskValuesOrg pair by index: Mute In takes Mask_Input_I, Level In takes
            // Mask_Input_I_Level_dB. Reordering one array alone mislabels a row.
            g1.MaskValuesOrg = new[]{ standard.Mask_Input_I, standard.Mask_Input_I_Level_dB };

            CMaskAttrGroup g2 = Mask.AddGroup();
            g2.ColHead = "Outputs";
            g2.RowNames = new string[] { "Mute Out", "Level Out" };
            g2.MaskValuesOrg = new[] { standard.Mask_Output_I, standard.Mask_Output_I_Level_dB };

            CreateLayout(Mask);

            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }
        #endregion

        #region Non-automatically generated methods
        #endregion
    }
}
