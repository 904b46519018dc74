using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLevelMask : FormMaskBase
    {
        DataLevel level;
        int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;

        public FormLevelMask()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Throws unless the data is a DataLevel. The field is set before InitUI, which reads its
        /// mask arrays.
        /// </summary>
        public FormLevelMask(CDataBase presetCoreData) : base(presetCoreData)
        {
            level = (DataLevel)presetCoreData;
            N = level.N;
            InitializeComponent();
            InitUI();
        }
        void InitUI()
        {
            CMaskAttrGroup group = Mask.AddGroup();
            List<string> names = new List<string> { "Muted", "Level" };
            List<bool[]> arr = new List<bool[]> { level.Mask_Muted, level.Mask_Level_dB };
            // Optional rows are appended after the two fixed ones in this order. The grid
            // therefore holds two to four rows, depending on whether the block has Inc/Dec and
            // ramp enabled.
            if (level.IsIncDec) { arr.Add( level.Mask_Level_Inc_Dec_dB); names.Add("Level Inc/Dec"); }
            if (level.RampEnabled) { arr.Add(level.Mask_Ramp_Rate); names.Add("Ramp Rate"); }
            group.RowNames = names.ToArray();
            group.MaskValuesOrg = arr.ToArray();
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
            this.Name = "FormLevelMask";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
