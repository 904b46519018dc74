using DevExpress.XtraBars.Ribbon;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormAncMask : FormMaskBase
    {
        private DataAnc anc;

        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves anc null and adds no mask rows.
        /// </summary>
        public FormAncMask()
        {
            InitializeComponent();
        }

        public FormAncMask(CDataBase presetCoreData) : base(presetCoreData)
        {
            // Throws InvalidCastException unless the preset is a DataAnc; it must be set before
            // InitUI reads its mask arrays.
            anc = (DataAnc)presetCoreData;

            InitializeComponent();

            InitUI();
        }

        private void InitUI()
        {
            CMaskAttrGroup maskAttrGroup = Mask.AddGroup();
            maskAttrGroup.RowNames = new string[] 
            { 
                "Program Mute", 
                "Program Level", 
                "Ambient Mute",
                "Ambient Level",  
                "Ambient Threshold",  
                "Ambient Response Time",  
                "Minimum Gain",  
                "Maximum Gain",  
                "Gain Ratio", 
                "Time",  
                "Bypass"
            };
            // Row i of the dialog pairs RowNames[i] with this array's i-th entry, so both lists
            // must keep the same order and length of eleven.
            maskAttrGroup.MaskValuesOrg = new bool[][] 
            { 
                anc.Mask_Program_Mute, 
                anc.Mask_Program_Level, 
                anc.Mask_Ambient_Mute, 
                anc.Mask_Ambient_Level,
                anc.Mask_Ambient_Threshold,                  
                anc.Mask_Ambient_Response_Time,                  
                anc.Mask_Minimum_Gain,
                anc.Mask_Maximum_Gain,                  
                anc.Mask_Gain_Ratio,                   
                anc.Mask_Time,                 
                anc.Mask_Bypass
            };

            // Runs only after the group's names and values are filled in.
            CreateLayout(Mask);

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

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormAncMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAncMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
