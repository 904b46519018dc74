#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	/// <summary>
	/// Dialog that switches a graphic equaliser between 1/3, 2/3 and full-octave bands; OK renames
	/// the module and changes its type.
	/// </summary>
	public class FormOctavePara : FormBasePara
	{
		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		private ControlComboBoxEdit comboType;
		private GroupControl groupControl1;
		private System.ComponentModel.IContainer components = null;
		private string[] items = new string[] { "1/3 Octave", "2/3 Octave", "1 Octave" };

		public FormOctavePara(CModule module, bool inserting) : base(module, inserting)
		{
			// N records the current band choice as a combo index: 1/3 octave is 0, 2/3 octave is
			// 1, any other type is 2.
			this.N = (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3) ? 0 : ((module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3) ? 1 : 2);
			this.InitializeComponent();
			this.Init();
		}

		private void Init()
		{
			this.comboType.Properties.Items.AddRange(this.items);
			// Setting the index raises SelectedIndexChanged, so OK's enabled state is worked out
			// here from the starting choice.
			this.comboType.SelectedIndex = this.N;
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			int selectedIndex = this.comboType.SelectedIndex;
			// Index order must match the items array; any index other than 0 or 1 maps to full
			// octave.
			EnumModuleType moduleType = (selectedIndex == 0) ? EnumModuleType.Equalizer_Octave_1_3 : ((selectedIndex == 1) ? EnumModuleType.Equalizer_Octave_2_3 : EnumModuleType.Equalizer_Octave_1);
			// The name is set before ChangeType, so the type change runs with the new name already
			// in place.
			base.Module.ModuleProto.FullName = (selectedIndex == 0) ? "1/3 Octave Graphic EQ" : ((selectedIndex == 1) ? "2/3 Octave Graphic EQ" : "1 Octave Graphic EQ");
			base.Module.ChangeType(moduleType);
			base.Close();
		}

		private void comboType_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.EnableOK();
		}

		private void EnableOK()
		{
			if (base.IsInserting)
			{
				this.btnOK.Enabled = true;
			}
			else
			{
				// When editing, OK is enabled only if the choice differs from the module's current
				// type.
				this.btnOK.Enabled = this.N != this.comboType.SelectedIndex;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.comboType = new ControlComboBoxEdit();
			this.btnCancel = new SimpleButton();
			this.btnOK = new SimpleButton();
			this.groupControl1 = new GroupControl();
			this.comboType.Properties.BeginInit();
			this.groupControl1.BeginInit();
			this.groupControl1.SuspendLayout();
			base.SuspendLayout();
			this.comboType.Location = new Point(14, 0x1f);
			this.comboType.Name = "comboType";
			this.comboType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
			this.comboType.Properties.DropDownRows = 0x10;
			this.comboType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			this.comboType.Size = new Size(110, 20);
			this.comboType.TabIndex = 0x1d;
			this.comboType.SelectedIndexChanged += new EventHandler(this.comboType_SelectedIndexChanged);
			this.btnCancel.Location = new Point(0x54, 0x6f);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(0x42, 0x17);
			this.btnCancel.TabIndex = 0x1d;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Enabled = false;
			this.btnOK.Location = new Point(10, 0x6f);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(0x42, 0x17);
			this.btnOK.TabIndex = 0x1c;
			this.btnOK.Text = "OK";
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.groupControl1.Controls.Add(this.comboType);
			this.groupControl1.Location = new Point(10, 12);
			this.groupControl1.Name = "groupControl1";
			this.groupControl1.Size = new Size(140, 0x4b);
			this.groupControl1.TabIndex = 0x20;
			this.groupControl1.Text = "Equaliser Type";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(0xa5, 0x92);
			base.Controls.Add(this.groupControl1);
			base.Controls.Add(this.btnCancel);
			base.Controls.Add(this.btnOK);
			base.FormBorderStyle = FormBorderStyle.FixedDialog;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "FormOctavePara";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "Ocatave Graphic Equaliser";
			this.comboType.Properties.EndInit();
			this.groupControl1.EndInit();
			this.groupControl1.ResumeLayout(false);
			base.ResumeLayout(false);
		}
	}
}
