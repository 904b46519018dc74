using System.ComponentModel;
using System.Windows.Forms;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLogicStateMask : FormMaskBase
    {
        DataLogicGate logic;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;

        public FormLogicStateMask()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Throws unless the data is a DataLogicGate. InitUI needs the field set first.
        /// </summary>
        public FormLogicStateMask(CDataBase presetCoreData):base(presetCoreData)
        {
            logic = (DataLogicGate)presetCoreData;
            N = logic.N;
            InitializeComponent();
            InitUI();
        }
        void InitUI()
        {
            CMaskAttrGroup group = Mask.AddGroup();
            group.RowNames =new string[] { "State"  };
            // Only one row, so this array is paired with the single name in RowNames at index 0.
            group.MaskValuesOrg = new bool[][]{ logic.Mask_Channel_State};
            CreateLayout(Mask);
            this.Text = Module.ModuleProto.FullName;
            ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormLogicStateMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
