using System.ComponentModel;
using System.Windows.Forms;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLogicDelayMask : FormMaskBase
    {
        DataLogicDelay delay;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;
        /// <summary>
        /// Skips InitUI, so no mask group is added and delay stays null.
        /// </summary>
        public FormLogicDelayMask()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Throws unless the data is a DataLogicDelay. The field must be set before InitUI reads
        /// its arrays.
        /// </summary>
        public FormLogicDelayMask(CDataBase presetCoreData) : base(presetCoreData)
        {
            delay = (DataLogicDelay)presetCoreData;
            N = delay.N;
            InitializeComponent();
            InitUI();
        }
        void InitUI()
        {
            CMaskAttrGroup group = Mask.AddGroup();
            group.RowNames =new string[] { "On Delay", "Off Delay", "Bypass" };
            // Each array fills the row at the same index in RowNames, so the two lists must stay
            // in the same order.
            group.MaskValuesOrg = new bool[][]
                {
                delay.Mask_On_Delay,
                delay.Mask_Off_Delay,
                delay.Mask_Bypass

                };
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
            this.Name = "FormLogicDelayMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
