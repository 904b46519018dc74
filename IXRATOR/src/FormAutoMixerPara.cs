using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public class FormAutoMixerPara : FormBasePara
    {
        public int LogicOutCount;

        public bool DirectOut;

        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private Label label1;
        private Label label2;
        private CheckEdit checkDirectOutput;
        private ControlSpinEdit spinInCount;
        private ControlComboBoxEdit comboCount;
        private ControlSpinEdit spinLogicOutCount;
        private GroupControl groupControl1;

        string[] items = new string[] { "4x1", "8x1", "10x1", "12x1", "16x1", "32x1", "Custom" };

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

        public FormAutoMixerPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            N = Module.ModuleProto.nIn;
            M = Module.ModuleProto.nOut;
            B = Module.ModuleProto.nBottom;

            LogicOutCount = B;
            // Direct outputs are considered enabled whenever the block currently has more than the
            // single mixed output pin.
            DirectOut = M > 1;

			InitializeComponent();
            Init();
        }

        void Init()
        {
            // Suppresses the change handlers while the controls are loaded from the module's
            // values.
            FireByCode = true;

            // count
            comboCount.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(items);
            // An input count matching a preset selects that preset and locks the spin edit. Any
            // other count shows "Custom" with the spin edit enabled.
            int index = Array.IndexOf(items, N + "x1");
            if (index >= 0)
            {
                comboCount.SelectedIndex = index;
                spinInCount.Enabled = false;
            }
            else
            {
                comboCount.Text = "Custom";
                spinInCount.Enabled = true;
            }

            spinInCount.Value = N;

            spinLogicOutCount.Properties.MaxValue = N;
            spinLogicOutCount.Properties.MinValue = 0;
            spinLogicOutCount.Value = LogicOutCount;

            checkDirectOutput.Checked = DirectOut;

            EnableOK();

            FireByCode = false;
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            FireByCode = true;

            if (comboCount.Text == "Custom")
            {
                spinInCount.Enabled = true;
            }
            else
            {
                // Preset names have the form "<count>x1". The text before 'x' is the input count.
                string name = items[comboCount.SelectedIndex];
                string[] temp = name.Split(new char[] { 'x' });
                N = int.Parse(temp[0]);

                spinInCount.Enabled = false;
                spinInCount.Value = N;
            }

            // Output pins are one mixed output plus one direct output per input when direct
            // output is enabled. Example: N = 8 with direct gives M = 9.
            M = 1 + (checkDirectOutput.Checked ? N : 0);
            // Logic-out values are recalculated only when the input count differs from
            // the module's current one. Reselecting the current size keeps the existing B.
            if (N != Module.ModuleProto.nIn)
            {
                // The logic-out count may not exceed the input count, so it is clamped before the
                // new maximum is applied.
                if (N < spinLogicOutCount.Value)
                    spinLogicOutCount.Value = N;
                spinLogicOutCount.Properties.MaxValue = N;
                spinLogicOutCount.Properties.MinValue = 0;
                B = decimal.ToInt32(spinLogicOutCount.Value);
            }

            EnableOK();

            FireByCode = false;
        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            N = decimal.ToInt32(spinInCount.Value);
            M = 1 + (checkDirectOutput.Checked ? N : 0);
            if (N != Module.ModuleProto.nIn)
            {
                spinLogicOutCount.Properties.MaxValue = N;
                spinLogicOutCount.Properties.MinValue = 0;
                // Unlike a preset change, a typed custom count resets the logic-out count to 0
                // rather than clamping it.
                spinLogicOutCount.Value = 0;
                B = decimal.ToInt32(spinLogicOutCount.Value);
            }

            EnableOK();
        }

        private void spinLogicOutCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            B = decimal.ToInt32(spinLogicOutCount.Value);
            EnableOK();
        }

        private void checkDirectOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            M = 1 + (checkDirectOutput.Checked ? N : 0);

            EnableOK();
        }

        void EnableOK()
        {
            // When inserting a new block, OK is always available. When editing, OK is enabled only
            // if N, M or B differs from the module.
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = (N != Module.ModuleProto.nIn || M != Module.ModuleProto.nOut || B != Module.ModuleProto.nBottom);
        }

        void btnOK_Click(object sender, EventArgs e)
        {
            int linkCountOld = Module.ModuleProto.nOut;
            int linkCountNew = M;

            if (!IsInserting)
            {
                // Must run before the resize while the old ports still exist. RestoreOldLinks must
                // run after it, once the new ports exist. Each handles only one direction,
                // shrinking or growing.
                SaveOldLinks(linkCountOld, linkCountNew);
            }


            Module.ChangeInOutBottomNum(N, M, B);


            if (!IsInserting)
            {
                RestoreOldLinks(linkCountOld, linkCountNew);
            }

            Close();
        }

        void SaveOldLinks(int linkCountOld, int linkCountNew)
        {
            if (linkCountNew < linkCountOld)
            {
                // Retires the ports from the new last index up to the old second-to-last. The new
                // last port then takes over the old last port's link below. Example: old 5, new 2
                // clears ports 1..3.
                for (int j = linkCountNew - 1; j <= linkCountOld - 2; j++)
                {
                    Module.Node.RightPorts[j].ClearLinks();
                }

                // The old last port (the logic-out pin when M = 1 + direct outputs) must keep its
                // wire. One link is moved to the new last index before the pins are resized.
                Node.UnitNodePort rightPort = Module.Node.RightPorts[linkCountOld - 1];

                if (rightPort.LinksCount > 0)
                {
                    foreach (Node.ILink link in rightPort.Links)
                    {
                        link.FromPort = Module.Node.RightPorts[linkCountNew - 1];
                        // Only the first link is reassigned, because changing FromPort may change
                        // the Links collection being enumerated.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Runs after ChangeInOutBottomNum, so RightPorts already holds linkCountNew entries. The
        /// wire that was on the old last port is moved out to the new last port.
        /// </summary>
        void RestoreOldLinks(int linkCountOld, int linkCountNew)
        {
            if (linkCountNew > linkCountOld)
            {
                Node.UnitNodePort rightPort = Module.Node.RightPorts[linkCountOld - 1];

                if (rightPort.LinksCount > 0)
                {
                    foreach (Node.ILink link in rightPort.Links)
                    {
                        link.FromPort = Module.Node.RightPorts[linkCountNew - 1];
                        break;
                    }
                }
            }
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void spinInCount_Spin(object sender, SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle((SpinEdit)sender, e.IsSpinUp);
        }

        private void spinLogicOutCount_Spin(object sender, SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle((SpinEdit)sender, e.IsSpinUp);
        }

        protected override void Dispose(bool disposing)
        {

            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboCount = new ControlComboBoxEdit();
            this.spinInCount = new ControlSpinEdit();
            this.spinLogicOutCount = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkDirectOutput = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLogicOutCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDirectOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(158, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Input Count";
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(8, 35);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 20;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(110, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // spinInCount
            // 
            this.spinInCount.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinInCount.Location = new System.Drawing.Point(229, 34);
            this.spinInCount.Name = "spinInCount";
            this.spinInCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinInCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinInCount.Properties.IsFloatValue = false;
            this.spinInCount.Properties.Mask.EditMask = "d";
            this.spinInCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinInCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinInCount.Properties.MaxValue = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.spinInCount.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinInCount.Size = new System.Drawing.Size(51, 20);
            this.spinInCount.TabIndex = 28;
            this.spinInCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinInCount_Spin);
            this.spinInCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // spinLogicOutCount
            // 
            this.spinLogicOutCount.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLogicOutCount.Location = new System.Drawing.Point(128, 95);
            this.spinLogicOutCount.Name = "spinLogicOutCount";
            this.spinLogicOutCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLogicOutCount.Properties.IsFloatValue = false;
            this.spinLogicOutCount.Properties.Mask.EditMask = "d";
            this.spinLogicOutCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinLogicOutCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinLogicOutCount.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinLogicOutCount.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinLogicOutCount.Size = new System.Drawing.Size(51, 20);
            this.spinLogicOutCount.TabIndex = 28;
            this.spinLogicOutCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinLogicOutCount_Spin);
            this.spinLogicOutCount.EditValueChanged += new System.EventHandler(this.spinLogicOutCount_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(13, 98);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 13);
            this.label2.TabIndex = 30;
            this.label2.Text = "Logic Out Count";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(175, 171);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(61, 171);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkDirectOutput
            // 
            this.checkDirectOutput.Location = new System.Drawing.Point(14, 133);
            this.checkDirectOutput.Name = "checkDirectOutput";
            this.checkDirectOutput.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDirectOutput.Properties.Appearance.Options.UseFont = true;
            this.checkDirectOutput.Properties.Caption = "Enable Direct Output";
            this.checkDirectOutput.Size = new System.Drawing.Size(165, 19);
            this.checkDirectOutput.TabIndex = 31;
            this.checkDirectOutput.CheckedChanged += new System.EventHandler(this.checkDirectOutput_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinInCount);
            this.groupControl1.Location = new System.Drawing.Point(10, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(293, 73);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "Input/Output Channel Count";
            // 
            // FormAutoMixerPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(315, 206);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.checkDirectOutput);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.spinLogicOutCount);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoMixerPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Automatic Mixer";
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLogicOutCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDirectOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
