using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors;
using RENRITIA.DrawLib;



#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// OctaveCore Attributes
    /// </summary>
    public class FormOctaveMask : FormMaskBase
    {
        private int N;
        private DataOctave octave;

        #region Design Members Declaration
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;
        #endregion

        #region Constructors
        /// <summary>
        /// Parameterless constructor for the forms designer only. It skips InitUI and leaves octave
        /// null.
        /// </summary>
        public FormOctaveMask()//帮助设计器的
        {
            InitializeComponent();
        }

        /// <summary>
        /// New Form by "Designer"
        /// </summary>
        public FormOctaveMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Any type other than DataOctave throws InvalidCastException. A null passes the cast
            // but fails on reading N just below.
            this.octave = (DataOctave)presetCoreData;
            this.N = octave.N;

            InitializeComponent();

            InitUI();
        }
        #endregion

        #region Construct Module-Dependent GUI Objects
        private void InitUI()
        {
            //Grp1
            CMaskAttrGroup grp = Mask.AddGroup();
            // "Gain" pairs with Mask_Filter_Gain_dB and "Bypass" with Mask_Bypass_Band. Keep both
            // lists in matching order.
            grp.RowNames = new string[] 
            {
                "Gain", "Bypass"

            };
            grp.MaskValuesOrg = new bool[][]
            {
                octave.Mask_Filter_Gain_dB, octave.Mask_Bypass_Band
            };

            // "Bypass All" goes in its own second group rather than as a third row of the group
            // above.
            CMaskAttrGroup grp1 = Mask.AddGroup();
            grp1.RowNames = new string[] 
            {
                 "Bypass All"
            };
            grp1.MaskValuesOrg = new bool[][]
            {
                octave.Mask_Bypass_All
            };

            //创建布局
            CreateLayout(Mask);

            // The dialog title is the block's full prototype name.
            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }
        #endregion

        #region  Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormOctaveMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
