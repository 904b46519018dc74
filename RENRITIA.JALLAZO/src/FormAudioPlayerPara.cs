/*
 * Edits the ShowLogicInputs flag of the module's DataAudioPlayer. The constructor snapshots the
 * flag, Init loads it into the checkbox, and OK writes the checkbox back, while Cancel closes
 * without writing.
 */
namespace RENRITIA.JALLAZO
{
	//core
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	//3rdlib
	using RENRITIA.JALLAZO;
	using DevExpress.Utils;
	using DevExpress.XtraBars.Ribbon;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraTreeList;//tl
	using DevExpress.XtraTreeList.Nodes;

	public class FormAudioPlayerPara : FormBasePara
	{
		/// <summary>
		/// Value captured at construction; EnableOK compares the checkbox against it.
		/// </summary>
		bool ShowLogicInputs;
		DataAudioPlayer audioPlayer;

		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		private CheckEdit checkShowLogicInputs;
		private System.ComponentModel.IContainer components = null;

		public FormAudioPlayerPara(CModule module, bool inserting) : base(module, inserting)
		{
			// Throws InvalidCastException if CoreData is not a DataAudioPlayer.
			audioPlayer = (DataAudioPlayer)module.CoreData;
			ShowLogicInputs = audioPlayer.ShowLogicInputs;

			InitializeComponent();
			Init();
		}

		void Init()
		{
			// Makes checkShowLogicInputs_CheckedChanged return early while the checkbox is set
			// from code.
			FireByCode = true;

			checkShowLogicInputs.Checked = ShowLogicInputs;
			EnableOK();

			FireByCode = false;
		}

		private void checkShowLogicInputs_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode) return;
			EnableOK();
		}

		void EnableOK()
		{
			// A new module can always be confirmed; an existing one only on change, e.g. snapshot
			// false and box checked enables OK.
			if (IsInserting)
				btnOK.Enabled = true;
			else
				btnOK.Enabled = checkShowLogicInputs.Checked != ShowLogicInputs;
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			audioPlayer.ShowLogicInputs = checkShowLogicInputs.Checked;
			Close();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			Close();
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
			this.btnCancel = new SimpleButton();
			this.btnOK = new SimpleButton();
			this.checkShowLogicInputs = new CheckEdit();
			((System.ComponentModel.ISupportInitialize)(this.checkShowLogicInputs.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(163, 71);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(66, 23);
			this.btnCancel.TabIndex = 29;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(49, 71);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(66, 23);
			this.btnOK.TabIndex = 28;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			// 
			// checkShowLogicInputs
			// 
			this.checkShowLogicInputs.Location = new Point(49, 27);
			this.checkShowLogicInputs.Name = "checkShowLogicInputs";
			this.checkShowLogicInputs.Properties.Caption = "Control Inputs";
			this.checkShowLogicInputs.Size = new Size(212, 19);
			this.checkShowLogicInputs.TabIndex = 30;
			this.checkShowLogicInputs.CheckedChanged += new EventHandler(this.checkShowLogicInputs_CheckedChanged);
			// 
			// FormAudioPlayerPara
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(287, 110);
			this.Controls.Add(this.checkShowLogicInputs);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormAudioPlayerPara";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Audio Player";
			((System.ComponentModel.ISupportInitialize)(this.checkShowLogicInputs.Properties)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
