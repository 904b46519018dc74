using System.ComponentModel;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Mask dialog that lists the automatic gain control's parameters.
    /// </summary>
    public class FormAgcMask : FormMaskBase
    {
        private DataAgc anc;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;

        /// <summary>
        /// Only builds the controls: anc stays null and no mask rows are added.
        /// </summary>
        public FormAgcMask()
        {
            InitializeComponent(); 
        }

        public FormAgcMask(CDataBase presetCoreData): base(presetCoreData)
        {
            anc = (DataAgc) presetCoreData;

            InitializeComponent();

            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup grp   = Mask.AddGroup();
            // Names and mask values are paired by index, so both arrays must list the ten
            // parameters in the same order.
            grp.RowNames         = new[] {"Target Level", "Minimum Threshold", "Hold Time", "Maximum Attenuation", "Maximum Gain","Maximum Gain Adjustment Rate","Limiter","Bypass","Speech","Minimum SNR"};
            grp.MaskValuesOrg    = new[] {anc.Mask_Target_Level, 
                                          anc.Mask_Minimum_Threshold,
                                          anc.Mask_Hold_Time, 
                                          anc.Mask_Maximum_Attenuation, 
                                          anc.Mask_Maximum_Gain, 
                                          anc.Mask_Maximum_Gain_Adjustment_Rate,
                                          anc.Mask_Limiter, 
                                          anc.Mask_Bypass, 
                                          anc.Mask_Speech, 
                                          anc.Mask_Minimum_SNR };
            
            
            // Runs after the group is filled, so the layout has rows to place.
            CreateLayout(Mask);

            // form
            Text = Module.ModuleProto.FullName;
                
            ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormAgcMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAgcMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
