using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;

using DevExpress.XtraTab;
using IXRATOR;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Maskeditor für DataMatrix
	/// </summary>
	public class FormMatrixMask : FormMaskBase
	{

		private DataMatrix matrix;
		private int N;
		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// This constructor leaves matrix null and builds no mask groups.
		/// </summary>
		public FormMatrixMask()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		public FormMatrixMask(CDataBase presetCoreData) :base(presetCoreData)
		{   
			matrix = (DataMatrix)presetCoreData; // Referenz auf Core-Data
			N = matrix.N;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitUI reads matrix and N, so both must be set before this call.
			InitUI();
		}

		private void InitUI()
		{
			CMaskAttrGroup FGroup;
		
			FGroup = Mask.AddGroup();
            FGroup.ColHead = "Inputs";
            // Row names pair by index with the arrays in MaskValuesOrg, so both lists must keep
            // the same order.
            FGroup.RowNames = new String[] { "Mute In", "Level In" };
            FGroup.MaskValuesOrg = new bool[][] { matrix.Mask_Input_I,
                                                  matrix.Mask_Input_I_Level_dB };

            FGroup = Mask.AddGroup();
            FGroup.ColHead = "Outputs";
            FGroup.RowNames = new String[] { "Mute Out", "Level Out" };
            FGroup.MaskValuesOrg = new bool[][] { matrix.Mask_Output_I, 
                                                  matrix.Mask_Output_I_Level_dB };

            FGroup = Mask.AddGroup();
            FGroup.ColHead = "Levels";
            // One row per input, labelled from 1: with N = 4 the rows are "Input 1" to "Input 4".
            FGroup.RowNames = new String[N];
            for (int i = 0; i < N; i++)
                FGroup.RowNames[i] = "Input " + (i + 1).ToString();
            FGroup.MaskValuesOrg = matrix.Mask_Level_dB;

            CreateLayout(Mask);

            this.Text = Module.ModuleProto.FullName;
            this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// InitializeComponent never assigns components, so it can still be null here.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.scrollPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollPanel
            // 
            this.scrollPanel.Size = new System.Drawing.Size(104, 135);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormMatrixMask
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(104, 135);
            this.Name = "FormMatrixMask";
            this.scrollPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}

}
