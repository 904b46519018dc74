using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormSourceMask : FormMaskBase
    {
        #region Data
        private DataSource source;
        private int N;
        #endregion

        #region Constructor
        /// <summary>
        /// Leaves source null and builds no mask groups.
        /// </summary>
        public FormSourceMask()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Throws InvalidCastException unless presetCoreData is a DataSource; the base constructor
        /// has already received it by then.
        /// </summary>
        public FormSourceMask(CDataBase presetCoreData)
            :base(presetCoreData)
        {
            source = (DataSource)presetCoreData;
            N = source.N;
            InitializeComponent();
            InitUI();
        }
        #endregion

        #region UI
        private void InitUI()
        {
            CMaskAttrGroup g2 = Mask.AddGroup();
            g2.RowNames = new string[]{"Level"};
            // Values pair with RowNames by index, so both arrays keep one entry each.
            g2.MaskValuesOrg = new[] { source.Mask_Level_dB };

            CMaskAttrGroup g3 = Mask.AddGroup();
            g3.RowNames = new string[] { "Selected Source" };
            g3.MaskValuesOrg = new[] { source.Mask_Selected_Source };

            CreateLayout(Mask);

            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }
        #endregion

        #region Non-automatically generated methods
        #endregion
    }
}
