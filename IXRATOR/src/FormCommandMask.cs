#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Dialog that picks which command fields a preset applies.
    /// </summary>
    public class FormCommandMask : FormMaskBase
    {
        private System.ComponentModel.IContainer components = null;
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private DataCommand command;

        /// <summary>
        /// This constructor runs no InitUI, so command stays null.
        /// </summary>
        public FormCommandMask()
        {
            InitializeComponent();
        }

        public FormCommandMask(CDataBase presetCoreData)
            : base(presetCoreData)
        {
            // Must be set before InitUI, which reads its masks.
            command = (DataCommand)presetCoreData;

            InitializeComponent();
            InitUI();
        }

        private void InitUI()
        {
            var group = Mask.AddGroup();
            // Row names pair by position with MaskValuesOrg, so both lists must keep the same
            // order.
            group.RowNames = new string[]
            {
                "Command Id",
                "Command String"
            };
            group.MaskValuesOrg = new bool[][]
            {
                command.Mask_Command_ID,
                command.Mask_Command_String
            };

            CreateLayout(Mask);

            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
        }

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

        #region Component Designer generated code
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
            // FormDelayMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormDelayMask";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
