using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using RENRITIA.Utils;
using Node;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog for the gain-sharing auto mixer: N is the input count (2..32), M the output count,
    /// always 1 mix output plus N direct outputs when direct output is on.
    /// </summary>
    public class FormAutoMixerGainSharingPara : FormBasePara
    {
        public bool DirectOut;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.CheckEdit checkDirectOutput;
        private ControlSpinEdit spinInCount;
        private ControlComboBoxEdit comboCount;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private System.Windows.Forms.Label label1;
        string[] items = new string[] {"4x1", "8x1","10x1","12x1", "16x1","32x1", "Custom"};
        private System.ComponentModel.IContainer components = null;

        public FormAutoMixerGainSharingPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            N = Module.ModuleProto.nIn;
            M = Module.ModuleProto.nOut;
            // A saved block with more than one output is taken to have direct outputs on.
            DirectOut = M > 1 ? true : false;

            InitializeComponent();
            Init();
        }

        void Init()
        {
            // Suppresses the change handlers while the controls are filled from the module.
            FireByCode = true;
            comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(items);
            // The preset is matched by text, so N=8 selects "8x1"; any other count falls back to
            // Custom with the spin box enabled.
            int nIndex = Array.IndexOf(items, N.ToString() + "x1");
            if (nIndex >= 0)
            {
                comboCount.SelectedIndex = nIndex;
                spinInCount.Enabled = false;
            }
            else
            {
                comboCount.Text = "Custom";
                spinInCount.Enabled = true;
            }
            spinInCount.Value = N;
            checkDirectOutput.Checked = DirectOut;

            EnableOK();
            FireByCode = false;

        }
 
        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            FireByCode = true;
            
            if (comboCount.Text == "Custom")
                spinInCount.Enabled = true;
            else
            {
                // Presets are "<count>x1", so the part before 'x' is the input count.
                string s = items[comboCount.SelectedIndex];
                string[] ss = s.Split('x');
                N = Int32.Parse(ss[0]);
                spinInCount.Enabled = false;
                spinInCount.Value = N;
            }

            // One mix output plus one direct output per input when direct output is on.
            M = 1 + (checkDirectOutput.Checked ? N : 0);

            EnableOK();

            FireByCode = false;
        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            N =decimal.ToInt32(spinInCount.Value);
            M = 1 + (checkDirectOutput.Checked ? N : 0);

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
            // A block being inserted can always be confirmed; an existing one only when N or M
            // differs.
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled = ( N != Module.ModuleProto.nIn || M != Module.ModuleProto.nOut);  
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int linkCountOldOut = Module.ModuleProto.nOut;
            int linkCountNewOut = M;
            if (!IsInserting)
            {
                // Links must be cleared and moved before the port count shrinks, while the old
                // ports still exist.
                SaveOldLinks(linkCountOldOut, linkCountNewOut);
            }

            Module.ChangeInOutNum(N, M);

            if (!IsInserting)
            {
                // Growing is handled after the resize because the new last port exists only then.
                RestoreOldLinks(linkCountOldOut, linkCountNewOut);
            }
            Close();
        }

        void SaveOldLinks(int linkCountOld, int linkCountNew)
        {
            //port number decrease, clear the extra links
            if (linkCountNew < linkCountOld)
            {
                // Clear ports linkCountNew-1..linkCountOld-2, e.g. 10 outputs down to 1 clears
                // ports 0..8; the last old port keeps its link so it can be moved.
                for (int i = linkCountNew - 1; i <= linkCountOld - 2; i++)
                {
                    ((Node.CPort)Module.Node.RightPorts[i]).ClearLinks();
                }

                UnitNodePort fromPortLast = Module.Node.RightPorts[linkCountOld - 1];
                //move the last port's link to the new last port
                if (fromPortLast.LinksCount > 0)
                {
                    CPortLinkEnumerator le = fromPortLast.Links;
                  if (le.MoveNext())
                    {
                        ILink link = le.Current;
                        // Only the first link of the old last port is moved onto the new last
                        // port; any further links stay where they were.
                        link.FromPort = Module.Node.RightPorts[linkCountNew - 1];
                    }
                }
            }
        }

        void RestoreOldLinks(int linkCountOld, int linkCountNew)
        {
            //port number increase, move the old last port's link to the new last port
            if (linkCountNew > linkCountOld)
            {
                // Runs after ChangeInOutNum, so the old last port still holds the mix link, e.g. 1
                // to 9 outputs moves it from port 0 to port 8.
                UnitNodePort fromPortLast = Module.Node.RightPorts[linkCountOld - 1];
                if (fromPortLast.LinksCount > 0)
                {
                    CPortLinkEnumerator le = fromPortLast.Links;
                    if (le.MoveNext())
                    {
                        ILink link = le.Current;
                        link.FromPort = Module.Node.RightPorts[linkCountNew - 1];
                    }
                }
            }
        }

        private void btnCancel_Click(object sender,EventArgs e)
        {
            Close();
        }

        private void spinInCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle((DevExpress.XtraEditors.SpinEdit)sender, e.IsSpinUp);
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
            this.comboCount = new ControlComboBoxEdit();
            this.spinInCount = new ControlSpinEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkDirectOutput = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDirectOutput.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(9, 43);
            this.comboCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 20;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(128, 22);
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
            this.spinInCount.Location = new System.Drawing.Point(267, 42);
            this.spinInCount.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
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
            this.spinInCount.Size = new System.Drawing.Size(59, 22);
            this.spinInCount.TabIndex = 28;
            this.spinInCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinInCount_Spin);
            this.spinInCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(204, 170);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 28);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(71, 170);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 28);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkDirectOutput
            // 
            this.checkDirectOutput.Location = new System.Drawing.Point(16, 123);
            this.checkDirectOutput.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.checkDirectOutput.Name = "checkDirectOutput";
            this.checkDirectOutput.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkDirectOutput.Properties.Appearance.Options.UseFont = true;
            this.checkDirectOutput.Properties.Caption = "Enable Direct Output";
            this.checkDirectOutput.Size = new System.Drawing.Size(192, 20);
            this.checkDirectOutput.TabIndex = 31;
            this.checkDirectOutput.CheckedChanged += new System.EventHandler(this.checkDirectOutput_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinInCount);
            this.groupControl1.Location = new System.Drawing.Point(12, 15);
            this.groupControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(342, 90);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "Input Channel Count";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(178, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(83, 17);
            this.label1.TabIndex = 30;
            this.label1.Text = "Input Count";
            // 
            // FormAutoMixerGainSharingPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(367, 215);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.checkDirectOutput);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAutoMixerGainSharingPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Gain Sharing Automatic Mixer";
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinInCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDirectOutput.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
