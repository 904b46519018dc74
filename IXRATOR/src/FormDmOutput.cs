using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Drawing;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraNavBar;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars.Ribbon;
using RENRITIA.DrawLib;
using DevExpress.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Six rows of editors, one per channel, bound to the module's DataDmOutput. An edit writes to
	/// core data and then updates the property grid, which shows one channel at a time
	/// (output.ChannelIndex).
	/// </summary>
	public class FormDmOutput : FormBaseCtrlDlg
	{
		/// <summary>
		/// The editor arrays have N entries, and every output.* array is read at indices 0..N-1.
		/// </summary>
		private const int N = 6;

		private FormTableLayout m_FormTableLayout;
		private DataDmOutput output;

		private Label[] labels;
		private CheckEdit[] checkInputs;
		private SpinEdit[] spinLeveldbs;
		private CheckEdit[] checkInverts;
		private ComboBoxEdit[] comboFullScales;

		private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TableLayoutPanel tlpTop;
		private System.ComponentModel.IContainer components = null;

		public FormDmOutput(CModule module)
			: base(module)
		{
			// This must run before InitUI, which reads the initial values from output.
			output = (DataDmOutput)Module.CoreData;
			InitializeComponent();
			InitUI();
			UpdateUIForPrivilege();
		}

		void InitUI()
		{
			this.m_FormTableLayout = new FormTableLayout(tlpTop, -1, 30, 24);

			labels = new Label[N];
			checkInputs = new CheckEdit[N];
			spinLeveldbs = new SpinEdit[N];
			checkInverts = new CheckEdit[N];
			comboFullScales = new ComboBoxEdit[N];

			for (int i = 0; i < N; i++)
			{
				labels[i] = new Label();
				checkInputs[i] = new ControlCheckEdit();
				spinLeveldbs[i] = new ControlSpinEdit();
				checkInverts[i] = new ControlCheckEdit();
				comboFullScales[i] = new ControlComboBoxEdit();

				((System.ComponentModel.ISupportInitialize)(this.checkInputs[i].Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.spinLeveldbs[i].Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.checkInverts[i].Properties)).BeginInit();
				((System.ComponentModel.ISupportInitialize)(this.comboFullScales[i].Properties)).BeginInit();
			}
			this.SuspendLayout();

			for (int i = 0; i < N; i++)
			{
				this.labels[i].Text = (i + 1).ToString();
				m_FormTableLayout.PlaceControl(this.labels[i], i, 0);

				// checkInput
				this.checkInputs[i].Properties.Caption = "";
				this.checkInputs[i].Properties.FullFocusRect = true;
				this.checkInputs[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.checkInputs[i].Margin = new System.Windows.Forms.Padding(0);
				m_FormTableLayout.PlaceControl(this.checkInputs[i], i, 1);
				// Tab order runs row by row, four editors per channel. For example, channel 2 (i =
				// 1) gets tab indexes 4 to 7.
				this.checkInputs[i].TabIndex = 4 * i + 0;
				// The value is set before the handler is attached, so this initial assignment does
				// not write back to the module.
				this.checkInputs[i].Checked = output.Output[i];
				this.checkInputs[i].CheckedChanged += new EventHandler(this.checkOutput_CheckedChanged);

				// spinLeveldbs
				this.spinLeveldbs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
				this.spinLeveldbs[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
				this.spinLeveldbs[i].Properties.MaxValue = decimal.Zero;
				// This decimal is { lo = 100, mid = 0, hi = 0, flags = sign bit }, which is -100.
				// Levels therefore range from -100 to 0 dB.
				this.spinLeveldbs[i].Properties.MinValue = new decimal(new int[] {
																				  100,
																				  0,
																				  0,
																				  -2147483648});
				this.spinLeveldbs[i].TabIndex = 4 * i + 1;
				m_FormTableLayout.PlaceControl(this.spinLeveldbs[i], i, 2);

				this.spinLeveldbs[i].EditValue = output.Output_Level_dB[i];
				this.spinLeveldbs[i].EditValueChanged += new EventHandler(this.spins_EditValueChanged);

				// checkInverts
				this.checkInverts[i].Properties.Caption = "";
				this.checkInverts[i].Properties.FullFocusRect = true;
				this.checkInverts[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
				this.checkInverts[i].Margin = new System.Windows.Forms.Padding(0);
				m_FormTableLayout.PlaceControl(this.checkInverts[i], i, 3);
				this.checkInverts[i].TabIndex = 4 * i + 2;

				this.checkInverts[i].Checked = output.Inverted[i];
				this.checkInverts[i].CheckedChanged += new EventHandler(this.checkInvert_CheckedChanged);

				// comboFullScales
				this.comboFullScales[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
				this.comboFullScales[i].Properties.Items.AddRange(new object[] {
				"24",
				"18",
				"12",
				"6",
				"0",
				"-31"});
				// The list cannot be typed into, so the handler's int.Parse only ever sees one of
				// these strings.
				this.comboFullScales[i].Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
				m_FormTableLayout.PlaceControl(this.comboFullScales[i], i, 4);
				this.comboFullScales[i].TabIndex = 4 * i + 3;
				this.comboFullScales[i].Text = output.Full_Scale_dBu[i].ToString();
				this.comboFullScales[i].SelectedIndexChanged += new EventHandler(this.comboFullScale_SelectedIndexChanged);

				// UI
				this.Controls.Add(this.labels[i]);
				this.Controls.Add(this.checkInputs[i]);
				this.Controls.Add(this.spinLeveldbs[i]);
				this.Controls.Add(this.checkInverts[i]);
				this.Controls.Add(this.comboFullScales[i]);

				((System.ComponentModel.ISupportInitialize)(this.checkInputs[i].Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.checkInverts[i].Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.spinLeveldbs[i].Properties)).EndInit();
				((System.ComponentModel.ISupportInitialize)(this.comboFullScales[i].Properties)).EndInit();
			}
			this.ResumeLayout(false);

			// The form is sized to enclose the last row's full-scale combo, plus a 5 px margin.
			ClientSize = new Size(comboFullScales[N - 1].Right + 5, comboFullScales[N - 1].Bottom + 5);
		}

		/// <summary>
		/// FireByCode stops the change handlers from treating these assignments as user edits and
		/// writing them back.
		/// </summary>
		public override void UpdateUIFromCoreData()
		{
			FireByCode = true;
			for (int i = 0; i < N; i++)
			{
				checkInputs[i].Checked = output.Output[i];
				spinLeveldbs[i].EditValue = output.Output_Level_dB[i];
				checkInverts[i].Checked = output.Inverted[i];
				comboFullScales[i].Text = output.Full_Scale_dBu[i].ToString();
			}
			FireByCode = false;
		}


		/// <summary>
		/// Only the row of the channel the grid currently shows is updated. The names here must
		/// match the property names used with SetPropertyValue.
		/// </summary>
		public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
		{
			FireByCode = true;
			ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;
			int chanIndex = output.ChannelIndex;
			if (pd.Name == "Output")
			{
				checkInputs[chanIndex].Checked = output.Output[chanIndex];
			}
			else if (pd.Name == "Output Level(dB)")
			{
				spinLeveldbs[chanIndex].Value = output.Output_Level_dB[chanIndex];
			}
			else if (pd.Name == "Inverted")
			{
				checkInverts[chanIndex].Checked = output.Inverted[chanIndex];
			}
			else if (pd.Name == "Full Scale(dBu)")
			{
				comboFullScales[chanIndex].Text = output.Full_Scale_dBu[chanIndex].ToString();
			}
			FireByCode = false;
		}

		/// <summary>
		/// All four change handlers follow this pattern. A sender that is not in the array (index
		/// -1) is ignored. An edit on another channel's row switches the grid to that channel. An
		/// edit on the current row pushes only the changed property.
		/// </summary>
		private void spins_EditValueChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;
			int index = Array.IndexOf(spinLeveldbs, (SpinEdit)sender);
			if (index >= 0)
			{
				decimal v = spinLeveldbs[index].Value;
				// Core data is written first, so ChangeChannel publishes the new value along with
				// the rest of the channel.
				output.Output_Level_dB[index] = v;
				if (index != output.ChannelIndex)
					ChangeChannel(index);
				else
					Module.SetPropertyValueImmediately("Output Level(dB)", v);
			}
		}

		/// <summary>
		/// ChannelIndex is set before the properties are pushed, so that
		/// ModulePropertyChangedOutside targets the new row. Every per-channel property is then
		/// reloaded from core data.
		/// </summary>
		private void ChangeChannel(int i)
		{
			output.ChannelIndex = i;
			Module.SetPropertyValue("Channel", output.Channel[i]);
			// A true Output value is shown as "Muted". These strings and "YES"/"NO" must match the
			// grid's values.
			Module.SetPropertyValue("Output", output.Output[i] ? ("Muted") : ("Unmuted"));
			Module.SetPropertyValue("Output Level(dB)", output.Output_Level_dB[i]);
			Module.SetPropertyValue("Inverted", output.Inverted[i] ? ("YES") : ("NO"));
			Module.SetPropertyValue("Full Scale(dBu)", output.Full_Scale_dBu[i].ToString());
			Module.SetPropertyValue("Channel Identifier", output.Channel_Identifier[i]);
			FormMain.Instance.propertyGrid.Refresh();
		}

		private void checkOutput_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;
			int index = Array.IndexOf(checkInputs, (CheckEdit)sender);
			if (index >= 0)
			{
				bool v = checkInputs[index].Checked;
				output.Output[index] = v;
				if (index != output.ChannelIndex)
					ChangeChannel(index);
				else
					Module.SetPropertyValueImmediately("Output", v ? ("Muted") : ("Unmuted"));
			}
		}

		private void checkInvert_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;
			int index = Array.IndexOf(checkInverts, (CheckEdit)sender);
			if (index >= 0)
			{
				bool v = checkInverts[index].Checked;
				output.Inverted[index] = v;
				if (index != output.ChannelIndex)
					ChangeChannel(index);
				else
					Module.SetPropertyValueImmediately("Inverted", v ? ("YES") : ("NO"));
			}
		}

		private void comboFullScale_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;
			int index = Array.IndexOf(comboFullScales, (ComboBoxEdit)sender);
			if (index >= 0)
			{
				// Every list value from -31 to 24 fits in an sbyte.
				output.Full_Scale_dBu[index] = (sbyte)int.Parse(comboFullScales[index].Text);
				if (index != output.ChannelIndex)
					ChangeChannel(index);
				else
					Module.SetPropertyValueImmediately("Full Scale(dBu)", comboFullScales[index].Text);
			}
		}

		/// <summary>
		/// Only the editors become read-only. The channel labels are left as they are.
		/// </summary>
		public override void UpdateUIForPrivilegeImpl(bool readOnly)
		{
			foreach (CheckEdit c in checkInputs)
				c.Properties.ReadOnly = readOnly;
			foreach (SpinEdit c in spinLeveldbs)
				c.Properties.ReadOnly = readOnly;
			foreach (CheckEdit c in checkInverts)
				c.Properties.ReadOnly = readOnly;
			foreach (ComboBoxEdit c in comboFullScales)
				c.Properties.ReadOnly = readOnly;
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
			this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tlpTop.SuspendLayout();
			this.SuspendLayout();
			// backstageViewItemSeparator1
			this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
			// tlpTop
			this.tlpTop.ColumnCount = 6;
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 84F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 87F));
			this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTop.Controls.Add(this.label1, 4, 0);
			this.tlpTop.Controls.Add(this.label5, 3, 0);
			this.tlpTop.Controls.Add(this.label2, 0, 0);
			this.tlpTop.Controls.Add(this.label4, 2, 0);
			this.tlpTop.Controls.Add(this.label3, 1, 0);
			this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.tlpTop.Location = new System.Drawing.Point(0, 0);
			this.tlpTop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
			this.tlpTop.Name = "tlpTop";
			this.tlpTop.RowCount = 1;
			this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tlpTop.Size = new System.Drawing.Size(346, 35);
			this.tlpTop.TabIndex = 20;
			// label1
			this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label1.Location = new System.Drawing.Point(257, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(81, 35);
			this.label1.TabIndex = 10;
			this.label1.Text = "Full Scale(dBu)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label5
			this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label5.Location = new System.Drawing.Point(202, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(49, 35);
			this.label5.TabIndex = 9;
			this.label5.Text = "Invert";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label2
			this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label2.Location = new System.Drawing.Point(3, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(54, 35);
			this.label2.TabIndex = 6;
			this.label2.Text = "Channel";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label4
			this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label4.Location = new System.Drawing.Point(118, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(78, 35);
			this.label4.TabIndex = 8;
			this.label4.Text = "Level (dB)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// label3
			this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label3.Location = new System.Drawing.Point(63, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(49, 35);
			this.label3.TabIndex = 7;
			this.label3.Text = "Mute";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// FormDmOutput
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(346, 162);
			this.Controls.Add(this.tlpTop);
			this.Name = "FormDmOutput";
			this.ShowInTaskbar = false;
			this.Text = "GALRELOR - Output 6 Channel";
			this.tlpTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}

	}
}
