using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormShelfMask : FormMaskBase
    {
        DataShelf shelf;

        /// <summary>
        /// This leaves shelf null and adds no mask rows. Only the other constructor fills the
        /// dialog.
        /// </summary>
        public FormShelfMask()
        {
            InitializeComponent();
        }

        public FormShelfMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            shelf = (DataShelf)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup g1 = Mask.AddGroup();
            g1.RowNames = new string[] { "Frequency", "Gain", "Bypass" };
            // These are matched to RowNames by position, so the Frequency row uses
            // Mask_Cutoff_Frequency.
            g1.MaskValuesOrg = new bool[][] { shelf.Mask_Cutoff_Frequency, shelf.Mask_Gain, shelf.Mask_Bypass };

            CreateLayout(Mask);

            Text = Module.ModuleProto.FullName;
            ResumeLayout(false);
        }
    }
}
