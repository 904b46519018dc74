using System;
using System.Collections.Generic;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog with one row per input channel: a channel label, an AEC checkbox, an "Adv" button and
    /// a noise-reduction combo. Edits write straight into the AEC core data and make the edited
    /// channel the one shown in the property grid.
    /// </summary>
    public class FormDmAec : FormBaseCtrlDlg
    {
        private FormTableLayout m_FormTableLayout;

        DataDmAec aec;
        int N;
        public FormAecAdv[] FormAdvs;

        Label[] labels;
        DevExpress.XtraEditors.CheckEdit[] checkAecs;
        DevExpress.XtraEditors.SimpleButton[] btnAdvs;
        DevExpress.XtraEditors.ComboBoxEdit[] comboNRs;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelRight;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormDmAec(CModule module) : base(module)
        {
            // These two must be set before InitUI, because InitUI sizes every control array by N.
            aec = (DataDmAec)Module.CoreData;
            N = Module.ModuleProto.nIn;
            InitializeComponent();

            InitUI();
            UpdateUIForPrivilege();
        }

        void InitUI()
        {
            m_FormTableLayout = new FormTableLayout(tlpTop, -1,
                30, 24);

            labels = new Label[N];
            checkAecs = new DevExpress.XtraEditors.CheckEdit[N];
            btnAdvs = new DevExpress.XtraEditors.SimpleButton[N];
            comboNRs = new ControlComboBoxEdit[N];
            for (int i = 0; i < N; i++)
            {
                labels[i] = new Label();
                checkAecs[i] = new DevExpress.XtraEditors.CheckEdit();
                btnAdvs[i] = new DevExpress.XtraEditors.SimpleButton();
                comboNRs[i] = new ControlComboBoxEdit();

                ((System.ComponentModel.ISupportInitialize)(this.checkAecs[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.comboNRs[i].Properties)).BeginInit();
            }

            this.SuspendLayout();

                for (int i = 0; i < N; i++)
                {
                    labels[i].Text = "";
                    m_FormTableLayout.PlaceControl(labels[i], i, 0);

                    checkAecs[i].Properties.Caption = "";
                    checkAecs[i].Properties.FullFocusRect = false;
                    checkAecs[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                    checkAecs[i].Margin = new System.Windows.Forms.Padding(0);
                    m_FormTableLayout.PlaceControl(checkAecs[i], i, 1);
                    // Each row gets a block of 8 tab indexes, so row 0 uses 5, 6 and 7 and row 1
                    // uses 13, 14 and 15, keeping the tab order row by row.
                    checkAecs[i].TabIndex = 8 * i + 5;
                    // The value is loaded before the handler is attached, so filling the dialog
                    // does not write back to the data.
                    checkAecs[i].Checked = aec.IsAecEnabled(i);
                    checkAecs[i].CheckedChanged += checkAec_CheckedChanged;

                    btnAdvs[i].Text = "Adv";
                    m_FormTableLayout.PlaceControl(btnAdvs[i], i, 2);
                    btnAdvs[i].TabIndex = 8 * i + 6;
                    btnAdvs[i].Click += btnAdv_Click;
                    btnAdvs[i].Enabled = (aec.Aec_Enabled[i] == 1);

                    comboNRs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                    this.comboNRs[i].Properties.Items.AddRange(new object[] {
            "Off",
            "Low",
            "Soft",
            "Medium",
            "Aggressive"});
                    comboNRs[i].Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                    comboNRs[i].Properties.DropDownRows = 16;

                    // Column 3 stays empty as the 20-pixel gap of the header table, whose column
                    // widths are 80, 60, 50, 20 and 80.
                    m_FormTableLayout.PlaceControl(comboNRs[i], i, 4);
                    comboNRs[i].TabIndex = 8 * i + 7;
                    // Set before SelectedIndexChanged is hooked, so the initial text does not
                    // count as a user edit.
                    comboNRs[i].Text = aec.NRValueToText(i);
                    comboNRs[i].SelectedIndexChanged += comboNR_SelectedIndexChanged;
                    btnAdvs[i].Enabled = aec.IsAecEnabled(i);

                    this.Controls.Add(labels[i]);
                    this.Controls.Add(checkAecs[i]);
                    this.Controls.Add(btnAdvs[i]);
                    this.Controls.Add(comboNRs[i]);
                    ((System.ComponentModel.ISupportInitialize)(this.checkAecs[i].Properties)).EndInit();
                    ((System.ComponentModel.ISupportInitialize)(this.comboNRs[i].Properties)).EndInit();
                }
                UpdateAecLabels();

            this.ResumeLayout(false);

            // Fits the height to the last row plus 5 pixels; this assumes N is at least 1.
            ClientSize = new System.Drawing.Size(Width, comboNRs[N - 1].Bottom + 5);
        }

        /// <summary>
        /// Labels a channel with a value of 3 as "AEC3" when it comes from a GALRELOR input,
        /// otherwise as the pair "U/D-AEC3/4". A value of 0 or less shows "?". Open advanced forms
        /// are refreshed as well.
        /// </summary>
        public void UpdateAecLabels()
        {
            for (int i = 0; i < N; i++)
            {
                if(aec.AecNumbers[i] > 0)
                {
#if JALLAZO
                    if(aec.IsFromDMInput[i])
#else
                    if(aec.IsFromDM8000Input[i])
#endif
                        labels[i].Text = "AEC" + aec.AecNumbers[i].ToString();
                    else
                        labels[i].Text = "U/D-AEC" + aec.AecNumbers[i].ToString() + "/" + (aec.AecNumbers[i] + 1).ToString();
                }
                else
                    labels[i].Text = "?";
            }
            if (FormAdvs != null)
            {
                foreach (FormAecAdv formAdv in FormAdvs)
                {
                    if(formAdv != null)
                        formAdv.UpdateAecIndexAndTitle();
                }
            }
        }

        public override void UpdateUIFromCoreData()
        {
            // While FireByCode is set the control handlers return at once, so this refresh does
            // not write the data back or switch the channel.
            FireByCode = true;

            for (int i = 0; i < N; i++)
            {
                checkAecs[i].Checked = aec.IsAecEnabled(i);
                comboNRs[i].Text = aec.NRValueToText(i);
                // This can close the advanced form of a channel whose AEC is now off.
                UpdateBtnEnable(i);
            }

            if (FormAdvs != null)
            {
                foreach (FormAecAdv formAdv in FormAdvs)
                {
                    if(formAdv != null)
                        formAdv.UpdateUIFromCoreData();
                }
            }

            FireByCode = false;
        }


        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor mpd = (ModulePropertyDescriptor)sender;

            // Only the row of the channel now shown in the property grid is updated.
            int channelIndex = aec.ChannelIndex;
            if (mpd.Name == "AEC Enabled")
            {
                checkAecs[channelIndex].Checked = aec.IsAecEnabled(channelIndex);
                UpdateBtnEnable(channelIndex);
            }
            else if (mpd.Name == "Noise Reduction")
            {
                comboNRs[channelIndex].Text = (String)mpd.Value;
            }
            FireByCode = false;
        }


        /// <summary>
        /// Points the property grid at channel i. ChannelIndex is set first so that the values
        /// below, and later outside changes, refer to channel i.
        /// </summary>
        private void ChangeChannel(int i)
        {
            aec.ChannelIndex = i;
            Module.SetPropertyValue("Channel", aec.Channel[i]);
            Module.SetPropertyValue("AEC Enabled", aec.IsAecEnabled(i) ? "YES" : "NO");
            Module.SetPropertyValue("Noise Reduction", aec.NRValueToText(i));
            Module.SetPropertyValue("Channel Identifier", aec.Channel_Identifier[i]);
            Module.SetPropertyValue("Non-linear Processing", CRepositoryLib.Instance.EnumItem(DT._enum_Non_linear_processing, aec.Nonlinear_Processing[i]));
            // Non-linear Processing can be edited only while AEC is on for the channel.
            Module.EnableProperty("Non-linear Processing", aec.IsAecEnabled(i));
            FormMain.Instance.propertyGrid.Refresh();
        }

        // Event Handlers

        void checkAec_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int i = Array.IndexOf(checkAecs, (DevExpress.XtraEditors.CheckEdit)sender);
            if(i >= 0)
            {
                // Aec_Enabled holds two flags: 1 for AEC and 2 for noise reduction, where any
                // combo index above 0 ("Off") counts as on. For example, NR "Low" with AEC off
                // gives 2.
                bool nrEnabled = (comboNRs[i].SelectedIndex > 0);
                bool aecEnabled = checkAecs[i].Checked;
                if(!nrEnabled && !aecEnabled)
                    aec.Aec_Enabled[i] = 0;
                else if(!nrEnabled && aecEnabled)
                    aec.Aec_Enabled[i] = 1;
                else if(nrEnabled && !aecEnabled)
                    aec.Aec_Enabled[i] = 2;
                else if(nrEnabled && aecEnabled)
                    aec.Aec_Enabled[i] = 3;

                UpdateBtnEnable(i);
                // Switching channel reloads every property from the data, so the single-property
                // update is needed only for the channel already shown.
                if(i != aec.ChannelIndex)
                    ChangeChannel(i);
                else
                {
                    Module.EnableProperty("Non-linear Processing", aecEnabled);
                    Module.SetPropertyValueImmediately("AEC Enabled", aecEnabled ? "YES" : "NO");
                }
            }
        }

        void comboNR_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int i = Array.IndexOf(comboNRs, (DevExpress.XtraEditors.ComboBoxEdit)sender);
            if (i >= 0)
            {
                // NRAggressiveness
                aec.SetNRByText(i, comboNRs[i].Text);
                if(i != aec.ChannelIndex)
                    ChangeChannel(i);
                else
                    Module.SetPropertyValueImmediately("Noise Reduction", comboNRs[i].Text);
            }
        }

        /// <summary>An advanced window is closing: its channel slot is freed.</summary>
        public void ChildFormClosing(FormAecAdv child)
        {
            int i = FormAdvs == null ? -1 : Array.IndexOf(FormAdvs, child);
            if (i >= 0)
                FormAdvs[i] = null;
        }

        void btnAdv_Click(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // Created on the first click only, which is why other code checks FormAdvs for null.
            if (FormAdvs == null)
                FormAdvs = new FormAecAdv[N];

            int i = Array.IndexOf(btnAdvs, (DevExpress.XtraEditors.SimpleButton)sender);
            if (i >= 0)
            {
                if(i != aec.ChannelIndex)
                    ChangeChannel(i);
                // There is at most one advanced form per channel; a second click brings the open
                // one to the front. Show(this) makes this dialog its owner.
                if (FormAdvs[i] == null)
                {
                    FormAdvs[i] = new FormAecAdv(Module, i);
                    FormAdvs[i].ParentFormAec = this;
                    FormAdvs[i].Show(this);
                }
                else
                    FormAdvs[i].Activate();
            }
        }

        /// <summary>
        /// When AEC is off, the channel's advanced form is closed and its slot cleared, so the next
        /// click builds a new one.
        /// </summary>
        void UpdateBtnEnable(int i)
        {
            btnAdvs[i].Enabled = aec.IsAecEnabled(i);

            if (!btnAdvs[i].Enabled)
            {
                if (FormAdvs != null)
                {
                    if (FormAdvs[i] != null)
                    {
                        FormAdvs[i].Close();
                        FormAdvs[i] = null;
                    }
                }
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            // Controls are only ever switched to read-only here; passing false leaves them as they
            // are.
            if (readOnly)
            {
                foreach(DevExpress.XtraEditors.CheckEdit c in checkAecs)
                    c.ReadOnly = readOnly;
                foreach (DevExpress.XtraEditors.ComboBoxEdit c in comboNRs)
                    c.ReadOnly = readOnly;
            }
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
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.labelRight = new System.Windows.Forms.Label();
            this.tlpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(143, 3);
            this.label7.Margin = new System.Windows.Forms.Padding(3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 34);
            this.label7.TabIndex = 16;
            this.label7.Text = "AEC \r\nAdv";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 3);
            this.label2.Margin = new System.Windows.Forms.Padding(3);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 34);
            this.label2.TabIndex = 13;
            this.label2.Text = "AEC Channel";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 6;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 80F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Controls.Add(this.label1, 0, 0);
            this.tlpTop.Controls.Add(this.label2, 0, 0);
            this.tlpTop.Controls.Add(this.labelRight, 4, 0);
            this.tlpTop.Controls.Add(this.label7, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(10, 1, 10, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(293, 40);
            this.tlpTop.TabIndex = 17;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(83, 3);
            this.label1.Margin = new System.Windows.Forms.Padding(3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 34);
            this.label1.TabIndex = 17;
            this.label1.Text = "AEC \r\nEnabled";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelRight
            // 
            this.labelRight.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelRight.Location = new System.Drawing.Point(213, 3);
            this.labelRight.Margin = new System.Windows.Forms.Padding(3);
            this.labelRight.Name = "labelRight";
            this.labelRight.Size = new System.Drawing.Size(74, 34);
            this.labelRight.TabIndex = 15;
            this.labelRight.Text = "Noise Reduction";
            this.labelRight.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormDmAec
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(293, 86);
            this.Controls.Add(this.tlpTop);
            this.Name = "FormDmAec";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "GALRELOR - AEC";
            this.tlpTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
