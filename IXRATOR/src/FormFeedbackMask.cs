using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using RENRITIA.DrawLib;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Chooses which feedback-suppressor settings a preset includes, as two groups of checkbox
	/// rows.
	/// </summary>
	public class FormFeedbackMask : FormMaskBase
	{
		DataFeedback feedback;
		int N;

		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds only the designer controls. feedback stays null and no groups are created.
		/// </summary>
		public FormFeedbackMask()
		{
			InitializeComponent();
		}

		public FormFeedbackMask(CDataBase presetCoreData)
			: base(presetCoreData)
		{
			feedback = (DataFeedback)presetCoreData;
			N = feedback.N;
			InitializeComponent();
			InitUI();
		}

		void InitUI()
		{
			CMaskAttrGroup group1 = Mask.AddGroup();
			group1.RowNames = new string[] { "Frequency", "Gain", "Bandwidth", "Fix", "Bypass" };
			// RowNames and MaskValuesOrg are paired by position, so both lists must keep the same
			// order.
			group1.MaskValuesOrg = new bool[][] { 
				feedback.Mask_Center_Frequence_HZ, feedback.Mask_Filter_Gain_dB, 
				feedback.Mask_Bandwidth_octaves, feedback.Mask_Fix_Band, feedback.Mask_Bypass_Band };

			CMaskAttrGroup group2 = Mask.AddGroup();
			group2.RowNames = new string[] { "Max Depth", "Width", "Fix All", "Bypass All" };
			group2.MaskValuesOrg = new bool[][] { 
				feedback.Mask_Max_Depth_dB, feedback.Mask_Width,
				feedback.Mask_Fix_All, feedback.Mask_Bypass_All };

			CreateLayout(Mask);

			this.Text = this.Module.ModuleProto.FullName;
			this.ResumeLayout(false);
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
			// backstageViewItemSeparator1
			this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
			// FormFeedbackMask
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(104, 135);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormFeedbackMask";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	}
}
