using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Mask dialog for a DataDmAec preset that picks which echo-cancellation functions appear in
    /// presets.
    /// </summary>
    public class FormDmAecMask : FormMaskBase
    {
        DataDmAec aec;
        private int N; // 路数

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor only builds the controls: aec stays null and no mask rows are added.
        /// </summary>
        public FormDmAecMask()
        {
            InitializeComponent();
        }

        public FormDmAecMask( CDataBase presetCoreData )
            : base( presetCoreData )
        {
            aec = ( DataDmAec )( presetCoreData );
            N = aec.N;

            InitializeComponent();

            InitUI();
        }

        // 功能屏蔽界面
        private void InitUI()
        {
            CMaskAttrGroup thisGroup = Mask.AddGroup();
            // Row i is paired with MaskValuesOrg[i], so both lists must stay in the same order.
            thisGroup.RowNames = new string[] { "Aec Enabled",
                                                "Noise Reduction",
                                                "Nonlinear Processing" };
            thisGroup.MaskValuesOrg = new bool[][] { aec.Mask_Aec_Enabled,
                                                     aec.Mask_Noise_Reduction,
                                                     aec.Mask_Nonlinear_Processing };
            // The layout is built only after the group's rows and values are filled in.
            CreateLayout( Mask );

            // 界面标题
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout( false );
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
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
            // FormDmAecMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 104, 135 );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDmAecMask";
            this.ResumeLayout( false );
            this.PerformLayout();
        }
    }
}
