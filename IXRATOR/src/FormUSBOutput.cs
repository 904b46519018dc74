using System;
using System.Collections.Generic;
using System.Windows.Forms;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormUSBOutput : FormStatusCtrlDlg
    {
        FormTableLayout m_FormTableLayout;
        DataUSBOutput output;
        int N;

        System.Windows.Forms.Label[] labels;
        DevExpress.XtraEditors.CheckEdit[] checkInputs;
        DevExpress.XtraEditors.SpinEdit[] spinLeveldbs;
        DevExpress.XtraEditors.CheckEdit[] checkInverts;

        public FormUSBOutput(CModule module):base(module)
        {
            // N is read from the core data before InitializeComponent. InitUI sizes every
            // per-channel array from it.
            output = (DataUSBOutput)Module.CoreData;
            N = output.N;
            this.StatusAttrType = EnumAttrType.USB_Output_Status;
            InitializeComponent();
            InitUI();
            // Privilege is applied after InitUI, because it sets ReadOnly on the per-channel
            // controls that InitUI creates.
            this.UpdateUIForPrivilege();
            OpenStatus(StatusAttrType);
        }

        void InitUI()
        {
            m_FormTableLayout = new FormTableLayout(tlpTop, -1, 30, 24);

            labels = new System.Windows.Forms.Label[N];
            checkInputs = new DevExpress.XtraEditors.CheckEdit[N];
            spinLeveldbs = new DevExpress.XtraEditors.SpinEdit[N];
            checkInverts = new DevExpress.XtraEditors.CheckEdit[N];

            // Every control is created and put into BeginInit before any is configured. The
            // matching EndInit calls run at the end of each row in the next loop.
            for(int i=0; i<N;i++)
            {
                labels[i] = new System.Windows.Forms.Label();
                checkInputs[i] = new ControlCheckEdit();
                spinLeveldbs[i] = new ControlSpinEdit();
                checkInverts[i] = new ControlCheckEdit();

                ((System.ComponentModel.ISupportInitialize)(checkInputs[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(spinLeveldbs[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(checkInverts[i].Properties)).BeginInit();
            }

            this.SuspendLayout();
            for (int i = 0; i < N; i++)
            {
                labels[i].Text = (i + 1).ToString();
                m_FormTableLayout.PlaceControl(labels[i], i, 0);

                // 
                // checkInputs
                // 
                checkInputs[i].Properties.Caption = "";
                checkInputs[i].Properties.FullFocusRect = true;
                checkInputs[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                checkInputs[i].Margin = new Padding(0);
                m_FormTableLayout.PlaceControl(checkInputs[i], i, 1);
                // Each row takes four tab slots and uses three, so focus moves across a row before
                // going down. For example, row i=1 gets tab indexes 4, 5 and 6.
                checkInputs[i].TabIndex = 4*i;
                checkInputs[i].Checked = output.Output[i];
                checkInputs[i].CheckedChanged += new System.EventHandler(this.checkOutput_CheckedChanged);
                // 
                // spinLeveldb
                // 
                spinLeveldbs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
                // Buffered mode holds EditValueChanged back until editing pauses, so a burst of
                // spin steps reaches the module as fewer writes.
                spinLeveldbs[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                // The decimal(int[]) layout here is low bits 100 with the sign bit set and scale
                // 0, so the minimum is -100. Together with the maximum of 0, each level stays
                // between -100 dB and 0 dB.
                spinLeveldbs[i].Properties.MaxValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
                spinLeveldbs[i].Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
                spinLeveldbs[i].TabIndex = 4 * i+1;
                m_FormTableLayout.PlaceControl(spinLeveldbs[i], i, 2);

                spinLeveldbs[i].EditValue = output.Output_Level_dB[i];
                spinLeveldbs[i].EditValueChanged += new System.EventHandler(this.spins_EditValueChanged);
                // 
                // checkInverts
                // 
                checkInverts[i].Properties.Caption = "";
                checkInverts[i].Properties.FullFocusRect = true;
                checkInverts[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                checkInverts[i].Margin = new Padding(0);
                m_FormTableLayout.PlaceControl(checkInverts[i], i, 3);
                checkInverts[i].TabIndex = 4 * i+2;
                checkInverts[i].Checked = output.Inverted[i];
                checkInverts[i].CheckedChanged += new System.EventHandler(this.checkInvert_CheckedChanged);

                this.Controls.Add(labels[i]);
                this.Controls.Add(checkInputs[i]);
                this.Controls.Add(spinLeveldbs[i]);
                this.Controls.Add(checkInverts[i]);
                ((System.ComponentModel.ISupportInitialize)(checkInputs[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(spinLeveldbs[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkInverts[i].Properties)).EndInit();
            }
            this.ResumeLayout(false);

            // The form width is fitted to the right edge of the last Invert box. With N of 0 this
            // index is out of range.
            this.ClientSize = new System.Drawing.Size(checkInverts[N-1].Right, this.ClientSize.Height);
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode makes the change handlers return early, so refreshing from core data does
            // not write values back to the module.
            FireByCode = true;
            for (int i = 0; i < N; i++)
            {
                checkInputs[i].Checked = output.Output[i];
                spinLeveldbs[i].EditValue = output.Output_Level_dB[i];
                checkInverts[i].Checked= output.Inverted[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;
            // The module exposes one channel at a time, so an outside change only touches the row
            // at ChannelIndex.
            int index = output.ChannelIndex;

            if (desc.Name == "Output")
            {
                checkInputs[index].Checked = output.Output[index];
            }
            else if (desc.Name == "Output Level(dB)")
            {
                spinLeveldbs[index].Value = output.Output_Level_dB[index];
            }
            else if (desc.Name == "Inverted")
            {
                checkInverts[index].Checked = output.Inverted[index];
            }

            FireByCode = false;
        }

        public void UpdateStatus()
        {
            // Status may arrive from a non-UI thread. Invoke re-enters this method on the UI
            // thread. StopStatusUpdate is checked before the invoke and again inside it, so a stop
            // requested in between still takes effect.
            if (checkConnected.InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new System.Windows.Forms.MethodInvoker(this.UpdateStatus));
                    IsInvoking = false;
                }
                catch (Exception e)
                { Log.Error(e.ToString()); }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate) return;
                        this.SuspendLayout();
                        checkConnected.SetChecked(output.Connected);
                        checkStreaming.SetChecked(output.Streaming);
                        this.ResumeLayout(false);
                    }
                    catch (Exception e)
                    { Log.Error(e.ToString()); }
                }
            }
        }

        private void spins_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // The sender's position in the array is its channel. A sender not found there is
            // ignored.
            int i = Array.IndexOf(spinLeveldbs,(DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0) return;
            decimal dB = spinLeveldbs[i].Value;
            output.Output_Level_dB[i]=dB;

            // An edit on a row other than the current channel sends that whole row through
            // ChangeChannel. The array was written first, so the new value goes along with it.
            if (i != output.ChannelIndex)
                ChangeChannel(i);
            else
                Module.SetPropertyValueImmediately("Output Level(dB)", dB);
        }

        /// <summary>
        /// ChannelIndex must change before the properties are set, because outside change
        /// notifications are applied to ChannelIndex. Mute is sent as "Muted"/"Unmuted" and invert
        /// as "YES"/"NO".
        /// </summary>
        void ChangeChannel(int i)
        {
            output.ChannelIndex = i;
            Module.SetPropertyValue("Channel", output.Channel[i]);
            // A checked box means muted, matching the "Mute" column heading.
            Module.SetPropertyValue("Output", output.Output[i] ? "Muted" : "Unmuted");
            Module.SetPropertyValue("Output Level(dB)", output.Output_Level_dB[i]);
            Module.SetPropertyValue("Inverted", output.Inverted[i] ? "YES" : "NO");
            Module.SetPropertyValue("Channel Identifier", output.Channel_Identifier[i]);
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void checkOutput_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(checkInputs, (DevExpress.XtraEditors.CheckEdit)sender);
            if (i < 0) return;
            bool bOutput = checkInputs[i].Checked;
            output.Output[i] = bOutput;

            if (i != output.ChannelIndex)
                ChangeChannel(i);
            else
                Module.SetPropertyValueImmediately("Output", bOutput ? "Muted" : "Unmuted");
        }

        private void checkInvert_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(checkInverts, (DevExpress.XtraEditors.CheckEdit)sender);
            if (i < 0) return;
            bool bValue= checkInverts[i].Checked;
            output.Inverted[i] = bValue;

            if (i != output.ChannelIndex)
                ChangeChannel(i);
            else
                Module.SetPropertyValueImmediately("Inverted", bValue ? "YES" : "NO");
        }

        /// <summary>
        /// Read-only mode locks all three columns together. The status bulbs are not affected.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (DevExpress.XtraEditors.CheckEdit e in checkInputs)
                e.ReadOnly = readOnly;
            foreach (DevExpress.XtraEditors.SpinEdit e in spinLeveldbs)
                e.ReadOnly = readOnly;
            foreach (DevExpress.XtraEditors.CheckEdit e in checkInverts)
                e.ReadOnly = readOnly;
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TableLayoutPanel tlpTop;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkConnected;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkStreaming;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.checkConnected = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkStreaming = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.tlpTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 5;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tlpTop.Controls.Add(this.label5, 3, 0);
            this.tlpTop.Controls.Add(this.label2, 0, 0);
            this.tlpTop.Controls.Add(this.label4, 2, 0);
            this.tlpTop.Controls.Add(this.label3, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tlpTop.Size = new System.Drawing.Size(244, 24);
            this.tlpTop.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label5.Location = new System.Drawing.Point(188, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(49, 24);
            this.label5.TabIndex = 9;
            this.label5.Text = "Invert";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 24);
            this.label2.TabIndex = 6;
            this.label2.Text = "Channel";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label4.Location = new System.Drawing.Point(113, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(69, 24);
            this.label4.TabIndex = 8;
            this.label4.Text = "Level (dB)";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.Location = new System.Drawing.Point(58, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(49, 24);
            this.label3.TabIndex = 7;
            this.label3.Text = "Mute";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.checkConnected);
            this.groupControl1.Controls.Add(this.checkStreaming);
            this.groupControl1.Location = new System.Drawing.Point(20, 110);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(202, 69);
            this.groupControl1.TabIndex = 21;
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
            this.checkConnected.State = RENRITIA.DrawLib.GraphControls.BulbState.Hollow;
            this.checkConnected.TabIndex = 23;
            // 
            // checkStreaming
            // 
            this.checkStreaming.BackColor = System.Drawing.Color.Transparent;
            this.checkStreaming.Caption = "Streaming";
            this.checkStreaming.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkStreaming.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkStreaming.Location = new System.Drawing.Point(105, 31);
            this.checkStreaming.Name = "checkStreaming";
            this.checkStreaming.Size = new System.Drawing.Size(86, 22);
            this.checkStreaming.State = RENRITIA.DrawLib.GraphControls.BulbState.Hollow;
            this.checkStreaming.TabIndex = 24;
            // 
            // FormUSBOutput
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(244, 185);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.tlpTop);
            this.Name = "FormUSBOutput";
            this.ShowInTaskbar = false;
            this.Text = "USB Audio Output";
            this.tlpTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
