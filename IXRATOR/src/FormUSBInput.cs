using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog with one row per USB input channel (N rows, taken from DataUSBInput.N): channel
    /// number, peak light, mute, level and invert. It also shows the USB connected and streaming
    /// lights. User edits go to the module; outside changes are copied back into the row of the
    /// current channel.
    /// </summary>
    public class FormUSBInput : FormStatusCtrlDlg
    {
        FormTableLayout m_FormTableLayout;
        DataUSBInput input;
        int N;
        Label[] labels;
        RENRITIA.DrawLib.GraphControls.ControlBulb[] bulbPeak;
        DevExpress.XtraEditors.CheckEdit[] checkInputs;
        DevExpress.XtraEditors.SpinEdit[] spinLeveldbs;
        DevExpress.XtraEditors.CheckEdit[] checkInverts;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label9;
        private TableLayoutPanel tlpTop;
        private Label label1;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkConnected;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkStreaming;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public FormUSBInput(CModule module)
            : base(module)
        {
            input = (DataUSBInput)Module.CoreData;
            N = input.N;


            StatusAttrType = EnumAttrType.USB_Input_Status;

            InitializeComponent();
            InitUI();

            UpdateUIForPrivilege();

            // Status is opened only after InitUI, because UpdateStatus indexes the bulb arrays
            // that InitUI creates.
            OpenStatus(StatusAttrType);
        }



        public void InitUI()
        {
            m_FormTableLayout = new FormTableLayout(tlpTop, -1, 30, 24);


            labels = new Label[N];
            bulbPeak = new RENRITIA.DrawLib.GraphControls.ControlBulb[N];
            checkInputs = new DevExpress.XtraEditors.CheckEdit[N];
            // The array is really ControlSpinEdit[]. Because of array covariance, storing a plain
            // SpinEdit in it would throw ArrayTypeMismatchException.
            spinLeveldbs = new ControlSpinEdit[N];
            checkInverts = new DevExpress.XtraEditors.CheckEdit[N];


            // BeginInit runs for every editor before any is set up. The matching EndInit calls
            // close the second loop.
            for (int i = 0; i < N; i++)
            {
                labels[i] = new Label();
                bulbPeak[i] = new RENRITIA.DrawLib.GraphControls.ControlBulb();
                checkInputs[i] = new ControlCheckEdit();
                spinLeveldbs[i] = new ControlSpinEdit();
                checkInverts[i] = new ControlCheckEdit();

                ((System.ComponentModel.ISupportInitialize)(checkInputs[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(spinLeveldbs[i].Properties)).BeginInit();

                ((System.ComponentModel.ISupportInitialize)(checkInverts[i].Properties)).BeginInit();
            }

            SuspendLayout();
            for (int i = 0; i < N; i++)
            {
                labels[i].Text = (i + 1).ToString();
                m_FormTableLayout.PlaceControl(labels[i], i, 0);


                CFormUtil.gInitControlBolb(this, bulbPeak[i], "controlBulb" + i, UtilUI.CalcBulbState(input.Peak[i]));
                m_FormTableLayout.PlaceControl(bulbPeak[i], i, 1);

                checkInputs[i].Properties.Caption = "";
                checkInputs[i].Properties.FullFocusRect = true;
                checkInputs[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                checkInputs[i].Margin = new Padding(0);
                m_FormTableLayout.PlaceControl(checkInputs[i], i, 2);
                // Each channel takes a block of 8 tab stops, so its controls stay together;
                // channel 2 gets 16, 17 and 18.
                this.checkInputs[i].TabIndex = 8 * i;
                // The value is set before the handler is attached, so loading it does not write to
                // the device.
                this.checkInputs[i].Checked = input.Input[i];
                this.checkInputs[i].CheckedChanged += new System.EventHandler(checkInput_CheckedChanged);

                this.spinLeveldbs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
                // Buffered mode raises EditValueChanged after a short pause rather than on every
                // step, so holding a spin button sends fewer writes.
                spinLeveldbs[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                // Level range is -100 to +12 dB.
                this.spinLeveldbs[i].Properties.MaxValue = 12;
                this.spinLeveldbs[i].Properties.MinValue = -100;
                this.spinLeveldbs[i].TabIndex = 8 * i + 1;
                m_FormTableLayout.PlaceControl(spinLeveldbs[i], i, 3);
                this.spinLeveldbs[i].EditValue = input.Input_Level_dB[i];
                this.spinLeveldbs[i].EditValueChanged += new System.EventHandler(this.spins_EditValueChanged);

                checkInverts[i].Properties.Caption = "";
                checkInverts[i].Properties.FullFocusRect = true;
                checkInverts[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                checkInverts[i].Margin = new Padding(0);
                m_FormTableLayout.PlaceControl(checkInverts[i], i, 4);
                this.checkInverts[i].TabIndex = 8 * i + 2;
                this.checkInverts[i].Checked = input.Inverted[i];
                this.checkInverts[i].CheckedChanged += new System.EventHandler(checkInvert_CheckedChanged);


                this.Controls.Add(labels[i]);
                this.Controls.Add(bulbPeak[i]);
                this.Controls.Add(checkInputs[i]);
                this.Controls.Add(spinLeveldbs[i]);
                this.Controls.Add(checkInverts[i]);

                ((System.ComponentModel.ISupportInitialize)(checkInputs[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(spinLeveldbs[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkInverts[i].Properties)).EndInit();

            }
            ResumeLayout(false);


            // The width is fitted to the last invert box and the height is kept. This needs N of
            // at least 1.
            this.ClientSize = new System.Drawing.Size(this.checkInverts[N - 1].Right, this.ClientSize.Height);


            checkConnected.SetChecked(input.Connected);
            checkStreaming.SetChecked(input.Streaming);
        }


        public override void UpdateUIFromCoreData()
        {
            // While set, the edit handlers return early, so copying device data into the controls
            // does not send it back.
            this.FireByCode = true;

            for (int i = 0; i < N; i++)
            {
                bulbPeak[i].State = UtilUI.CalcBulbState(input.Peak[i]);
                this.checkInputs[i].Checked = input.Input[i];
                this.spinLeveldbs[i].EditValue = input.Input_Level_dB[i];
                this.checkInverts[i].Checked = input.Inverted[i];
            }


            checkConnected.SetChecked(input.Connected);
            checkStreaming.SetChecked(input.Streaming);

            this.FireByCode = false;
        }


        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            this.FireByCode = true;

            ModulePropertyDescriptor p = (ModulePropertyDescriptor)sender;

            // Only the row of the current channel is refreshed. The property names must match the
            // strings used in ChangeChannel and the edit handlers.
            int i = input.ChannelIndex;

            if (p.Name == "Input")
            {
                this.checkInputs[i].Checked = input.Input[i];
            }
            else if (p.Name == "Input Level(dB)")
            {
                this.spinLeveldbs[i].Value = input.Input_Level_dB[i];
            }
            else if (p.Name == "Inverted")
            {
                this.checkInverts[i].Checked = input.Inverted[i];
            }

            this.FireByCode = false;
        }



        /// <summary>
        /// May be called off the UI thread. It re-enters itself through the blocking Invoke.
        /// bulbPeak[0] is used to test InvokeRequired, so N must be at least 1.
        /// </summary>
        public void UpdateStatus()
        {
            if (this.bulbPeak[0].InvokeRequired)
            {
                // Checked here so no call is queued once status updates are stopped. It is checked
                // again on the UI thread because stopping can happen while the call waits.
                if (StopStatusUpdate)
                    return;

                try
                {
                    this.IsInvoking = true;
                    this.Invoke(new MethodInvoker(this.UpdateStatus), null);
                    this.IsInvoking = false;
                }
                catch (Exception e)
                {
                    this.Log.Error(e.ToString());
                }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate)
                            return;

                        this.SuspendLayout();

                        for (int i = 0; i < N; i++)
                            bulbPeak[i].State = UtilUI.CalcBulbState(input.Peak[i]);

                        checkConnected.SetChecked(input.Connected);
                        checkStreaming.SetChecked(input.Streaming);

                        this.ResumeLayout(false);
                    }
                    catch (Exception e)
                    {
                        this.Log.Error(e.ToString());
                    }
                }
            }
        }




        private void spins_EditValueChanged(object sender, System.EventArgs e)
        {
            if (FireByCode)
                return;

            // IndexOf returns -1 for a sender that is not in the array; such events are ignored.
            int i = Array.IndexOf(spinLeveldbs, (DevExpress.XtraEditors.SpinEdit)sender);

            if (i >= 0)
            {
                decimal level_dB = spinLeveldbs[i].Value;
                input.Input_Level_dB[i] = level_dB;

                // Editing a row other than the current channel switches the module to it and sends
                // all of that row's values, the new one included. Otherwise only the changed
                // property is sent at once.
                if (i != input.ChannelIndex)
                    ChangeChannel(i);
                else
                    Module.SetPropertyValueImmediately("Input Level(dB)", level_dB);
            }
        }


        /// <summary>
        /// ChannelIndex is set before any property, so code that reads it while these values change
        /// sees the new channel. Every per-channel value is read from input, so callers store the
        /// edited value there first.
        /// </summary>
        private void ChangeChannel(int i)
        {
            input.ChannelIndex = i;

            Module.SetPropertyValue("Channel", input.Channel[i]);
            // A checked mute box means "Muted"; the strings must match those in
            // checkInput_CheckedChanged.
            Module.SetPropertyValue("Input", input.Input[i] ? "Muted" : "Unmuted");
            Module.SetPropertyValue("Input Level(dB)", input.Input_Level_dB[i]);
            Module.SetPropertyValue("Inverted", input.Inverted[i] ? "YES" : "NO");
            Module.SetPropertyValue("Channel Identifier", input.Channel_Identifier[i]);

            FormMain.Instance.propertyGrid.Refresh();
        }


        private void checkInput_CheckedChanged(object sender, System.EventArgs e)
        {
            if (FireByCode)
                return;

            int i = Array.IndexOf(checkInputs, (DevExpress.XtraEditors.CheckEdit)sender);

            if (i >= 0)
            {
                bool mute = checkInputs[i].Checked;
                input.Input[i] = mute;

                if (i != input.ChannelIndex)
                    ChangeChannel(i);
                else
                    Module.SetPropertyValueImmediately("Input", mute ? "Muted" : "Unmuted");
            }
        }


        private void checkInvert_CheckedChanged(object sender, System.EventArgs e)
        {
            if (FireByCode)
                return;

            int i = Array.IndexOf(checkInverts, (DevExpress.XtraEditors.CheckEdit)sender);

            if (i >= 0)
            {
                bool inverted = checkInverts[i].Checked;
                input.Inverted[i] = inverted;

                if (i != input.ChannelIndex)
                    ChangeChannel(i);
                else
                    Module.SetPropertyValueImmediately("Inverted", inverted ? "YES" : "NO");
            }
        }

        /// <summary>
        /// Read-only privilege locks every channel editor; the status lights are not affected.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (var c in checkInputs)
                c.ReadOnly = readOnly;

            foreach (var s in spinLeveldbs)
                s.ReadOnly = readOnly;


            foreach (var c in checkInverts)
                c.ReadOnly = readOnly;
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


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkConnected = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkStreaming = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkConnected);
            this.groupControl1.Controls.Add(this.checkStreaming);
            this.groupControl1.Location = new System.Drawing.Point(49, 105);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(202, 69);
            this.groupControl1.TabIndex = 20;
            this.groupControl1.Text = "USB Status";
            // 
            // checkConnected
            // 
            this.checkConnected.BackColor = System.Drawing.Color.Transparent;
            this.checkConnected.Caption = "Connected";
            this.checkConnected.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkConnected.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkConnected.Location = new System.Drawing.Point(12, 31);
            this.checkConnected.Name = "checkConnected";
            this.checkConnected.Size = new System.Drawing.Size(86, 22);
            this.checkConnected.State = RENRITIA.DrawLib.GraphControls.BulbState.gray;
            this.checkConnected.TabIndex = 21;
            // 
            // checkStreaming
            // 
            this.checkStreaming.BackColor = System.Drawing.Color.Transparent;
            this.checkStreaming.Caption = "Streaming";
            this.checkStreaming.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkStreaming.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkStreaming.Location = new System.Drawing.Point(106, 31);
            this.checkStreaming.Name = "checkStreaming";
            this.checkStreaming.Size = new System.Drawing.Size(86, 22);
            this.checkStreaming.State = RENRITIA.DrawLib.GraphControls.BulbState.gray;
            this.checkStreaming.TabIndex = 22;
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 6;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.label4, 3, 0);
            this.tlpTop.Controls.Add(this.label2, 0, 0);
            this.tlpTop.Controls.Add(this.label9, 1, 0);
            this.tlpTop.Controls.Add(this.label3, 2, 0);
            this.tlpTop.Controls.Add(this.label1, 4, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTop.Size = new System.Drawing.Size(304, 24);
            this.tlpTop.TabIndex = 19;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(168, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 24);
            this.label4.TabIndex = 10;
            this.label4.Text = "Level (dB)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 24);
            this.label2.TabIndex = 13;
            this.label2.Text = "Channel";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Location = new System.Drawing.Point(58, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(49, 24);
            this.label9.TabIndex = 18;
            this.label9.Text = "Peak";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(113, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 24);
            this.label3.TabIndex = 12;
            this.label3.Text = "Mute";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label1.Location = new System.Drawing.Point(243, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(49, 24);
            this.label1.TabIndex = 10;
            this.label1.Text = "Invert";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormUSBInput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(304, 185);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.tlpTop);
            this.Name = "FormUSBInput";
            this.ShowInTaskbar = false;
            this.Text = "USB Audio Input";
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
