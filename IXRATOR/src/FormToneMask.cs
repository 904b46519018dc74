using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraNavBar;
using DevExpress.XtraVerticalGrid;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public class FormToneMask : FormMaskBase
	{
		private DataTone tone;

		#region 自动生成代码
		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Leaves tone null and builds no mask rows.
		/// </summary>
		public FormToneMask() {
			InitializeComponent();
		}
		public FormToneMask( CDataBase presetCoreData )
			: base( presetCoreData ) {
			// Throws InvalidCastException unless the data is a DataTone, and must run before
			// InitUI, which reads tone.
			tone = (DataTone)presetCoreData;
			InitializeComponent();
			InitUI();
		}

		private void InitUI() {
			CMaskAttrGroup attrgGroup = Mask.AddGroup();

			attrgGroup.RowNames = new string[]{
				"Mute" , "Level" , "Frequency" , "Sweep" , "Sweep Interval" , "Time Interval"
			};

			// Each array lines up by index with RowNames, so both lists must keep the same order
			// and length.
			attrgGroup.MaskValuesOrg = new bool[][] {
				tone.Mask_Mute ,
				tone.Mask_Level_dBu ,
				tone.Mask_Frequency_HZ ,
				tone.Mask_Sweep ,
				tone.Mask_Sweep_Interval ,
				tone.Mask_Time_Interval
			};

			// Runs only after the group is filled, so the layout sees all six rows.
			CreateLayout( Mask );

			this.Text = Module.ModuleProto.FullName;

			ResumeLayout( false );
		}

		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码

		/// <summary> 
		/// 设计器支持所需的方法 - 不要
		/// 使用代码编辑器修改此方法的内容。
		/// </summary>
		private void InitializeComponent() {
			this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator( );
			this.SuspendLayout();
			// 
			// backstageViewItemSeparator1
			// 
			this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
			// 
			// FormToneMask
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(104, 135);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormToneMask";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
