using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Editor panel for a signal-present module. Each input channel gets a group with a threshold
    /// spin, a meter label box and a status bulb, and N is taken from the module's input count.
    /// </summary>
    public class FormSignal : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        private DataSignal signal;
        private int N;
        private Label[] labels;
        private DevExpress.XtraEditors.SpinEdit[] spins;
        private RENRITIA.DrawLib.GraphControls.ControlBulb[] checks;
        private Label[] labelMeters;
        private DevExpress.XtraEditors.TextEdit[] textMeterLabels;
        private DevExpress.XtraEditors.GroupControl[] groups;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();
        private System.ComponentModel.IContainer components = null;

        public FormSignal(CModule module)
            : base(module)
        {
            // N sets the length of every per-channel array built in InitUI. The core data arrays
            // are read with the same index, so they need at least N entries.
            N = module.ModuleProto.nIn;

            signal = (DataSignal)Module.CoreData;
            StatusAttrType = EnumAttrType.SigPresent_Status;

            // InitializeComponent runs first so that InitUI's ClientSize replaces the designer's
            // 219x48 size.
            InitializeComponent();

            InitUI();
            // The privilege and mode updates come after InitUI because they walk the spins and
            // textMeterLabels arrays it creates.
            UpdateUIForPrivilege();
            UpdateUIForMode();

            this.AutoScroll = false;  // twice OpenStatus fails
            OpenStatus(StatusAttrType);
        }
        void InitUI()
        {
            labels = new Label[N];
            spins = new DevExpress.XtraEditors.SpinEdit[N];
            checks = new RENRITIA.DrawLib.GraphControls.ControlBulb[N];
            textMeterLabels = new DevExpress.XtraEditors.TextEdit[N];
            labelMeters = new Label[N];
            groups = new DevExpress.XtraEditors.GroupControl[N];
            for (int i = 0; i < N; i++)
            {
                labels[i] = new Label();
                spins[i] = new ControlSpinEdit();
                checks[i] = new RENRITIA.DrawLib.GraphControls.ControlBulb();
                labelMeters[i] = new Label();
                textMeterLabels[i] = new ControlTextEdit();
                groups[i] = new DevExpress.XtraEditors.GroupControl();
                (spins[i].Properties as System.ComponentModel.ISupportInitialize).BeginInit();
            }

            this.SuspendLayout();

            // Up to three channels use one column and more use two. N=5 gives cols=2, rows=3.
            int cols = N > 3 ? 2 : 1;
            int rows = (int)Math.Ceiling((double)N / (double)cols);

            for (int i = 0; i < N; i++)
            {
                // Channels fill a column before moving to the next one. With rows=3, i=3 lands at
                // col 1, row 0.
                int col = i/rows, row = i%rows;

                // label
                labels[i].AutoSize = true;
                labels[i].Location = new System.Drawing.Point(36, 26);
                labels[i].Text = "Threshold (dBu)";
                // spin edit
                spins[i].Location = new System.Drawing.Point(136, 23);
                spins[i].Size = new System.Drawing.Size(97, 22);
                spins[i].Properties.Buttons.AddRange(
                    new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
                spins[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                spins[i].Properties.MaxValue = 30;
                spins[i].Properties.MinValue = -64;
                // Tab order steps by 10 per channel so a group's spin, text box and bulb (offsets
                // 1, 2, 3) stay together.
                spins[i].TabIndex = 10 * i + 1;
                spins[i].EditValue = signal.Threshold_dB[i];
                spins[i].EditValueChanged += new EventHandler(spins_EditValueChanged);

                // label
                labelMeters[i].AutoSize = true;
                labelMeters[i].Text = "Meter Label";
                labelMeters[i].Location = new System.Drawing.Point(36, 51);
                // textMeterLabels
                textMeterLabels[i].Location = new System.Drawing.Point(136, 48);
                textMeterLabels[i].Size = new System.Drawing.Size(97, 22);
                textMeterLabels[i].TabIndex = 10 * i + 2;
                textMeterLabels[i].Text = signal.Meter_Label[i];
                textMeterLabels[i].TextChanged += new EventHandler(textMeterLabel_TextChanged);

                // check
                checks[i].TabIndex = 10 * i + 3;
                checks[i].Location = new System.Drawing.Point(10, 33);
                checks[i].Size = new System.Drawing.Size(21, 21);
                CFormUtil.gInitControlBolb(this, checks[i], "Bolb" + i.ToString(), signal.Status[i]);
                

                // group
                groups[i].Controls.Add(labels[i]);
                groups[i].Controls.Add(spins[i]);
                groups[i].Controls.Add(labels[i]);
                groups[i].Controls.Add(labelMeters[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                groups[i].Controls.Add(checks[i]);
                // Each grid cell is 256 x 80 px and holds a 245 x 75 group. Channel i=3 with
                // rows=3 sits at (268, 7).
                groups[i].Location = new System.Drawing.Point(12 + 256 * col, 7 + 80 * row);
                groups[i].Size = new System.Drawing.Size(245, 75);
                groups[i].TabStop = false;
                groups[i].Text = "Channel " + (i+1).ToString();
                this.Controls.Add(groups[i]);

                (spins[i].Properties as System.ComponentModel.ISupportInitialize).EndInit();
            }

            // The client area fits the grid plus a 12 px margin. N=5 gives 524 x 252.
            ClientSize = new System.Drawing.Size(12 + 256 * cols, 12 + 80 * rows);
            // MinimizeForm starts its size from MinRect, so MinRect is the size it keeps when
            // there are no channels.
            m_ControlStateManager.MinRect = new System.Drawing.Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            this.Text = "Signal Present Meter " + N.ToString() + " Channels";

            this.ResumeLayout(false);
            // Taken after ResumeLayout so that NormalizeForm can return to the full layout size.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            // While FireByCode is set, the edit handlers return early, so reloading values is not
            // sent back to the module as a user change.
            FireByCode = true;
            for (int i = 0; i < N; i++)
            {
                spins[i].EditValue = signal.Threshold_dB[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor prop = (ModulePropertyDescriptor)sender;
            // The property editor shows one channel at a time, so an outside change applies to the
            // channel at signal.ChannelIndex.
            int i = signal.ChannelIndex;
            if (prop.Name == "Threshold (dBu)")
            {
                spins[i].Value = (decimal)prop.Value;
            }
            else if (prop.Name == "Meter Label")
            {
                textMeterLabels[i].Text = (string)prop.Value;
            }
            FireByCode = false;
        }
        /// <summary>
        /// Stores the new threshold in core data. Editing a channel other than the property
        /// editor's current one switches the editor to that channel. Otherwise only the threshold
        /// property is pushed.
        /// </summary>
        void spins_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // The sender identifies the channel, and a control that is not in spins is ignored.
            int i = Array.IndexOf(spins, (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0) return;

            decimal thr = spins[i].Value;
            signal.Threshold_dB[i] = thr;
            if (i != signal.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Threshold (dBu)", thr);  // update prop in property editor
        }
        void ChangeChannel(int i)
        {
            // ChannelIndex is set before the properties are pushed, so anything that reads
            // ChannelIndex sees the new channel.
            signal.ChannelIndex = i;

            Module.SetPropertyValue("Channel", signal.Channel[i]);
            Module.SetPropertyValue("Threshold (dBu)", signal.Threshold_dB[i]);
            Module.SetPropertyValue("Meter Label", signal.Meter_Label[i]);
            Module.SetPropertyValueImmediately("Channel Identifier", signal.Channel_Identifier[i]);
        }
        void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(textMeterLabels, (DevExpress.XtraEditors.TextEdit)sender);
            if (i < 0) return;
            string thr = textMeterLabels[i].Text;
            signal.Meter_Label[i] = thr;
            if (i != signal.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Meter Label", thr);  // update prop in property editor
        }

        /// <summary>
        /// May be called from a non-UI thread, in which case it calls itself again on the UI thread
        /// through Invoke. It tests checks[0], so it requires at least one channel.
        /// </summary>
        public void UpdateStatus()
        {
            if (checks[0].InvokeRequired)
            {
                // StopStatusUpdate is tested here and again on the UI thread, because it can
                // change while the call waits.
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    // Exceptions are logged and not rethrown, so a status update never throws to
                    // its caller.
                    Log.Error(e.ToString());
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
                        this.SuspendLayout();   // reduce flicker
                        for (int i = 0; i < N; i++)
                            checks[i].SetChecked(signal.Status[i]);
                        this.ResumeLayout(false); // reduce flicker
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// Compact view that hides everything and then shows one bulb per channel in a single row,
        /// with each channel's meter label under its bulb.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            System.Drawing.Size size = m_ControlStateManager.MinRect.Size;
            int n = N;
            int diff = 70;
            for (int i = 0; i < n; i++)
            {
                // The bulb and label move from their group onto the form so they can be placed
                // without the group.
                groups[i].Controls.Remove(checks[i]);
                Controls.Add(checks[i]);
                groups[i].Controls.Remove(textMeterLabels[i]);
                Controls.Add(textMeterLabels[i]);

                checks[i].Width = 45;
                // Channels are spaced one pixel past the bulb width, giving 46 px per channel, so
                // i=2 sits at x=94.
                diff = checks[i].Width + 1;
                m_ControlStateManager.MoveControlTo(new System.Drawing.Point(2 + diff * i, 2), checks[i]);

                textMeterLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                m_ControlStateManager.MoveChanControlTo(textMeterLabels[i],
                    new System.Drawing.Point(checks[i].Left, checks[i].Bottom + 1),
                   checks[i].Width + 2, 0);

                if (i == n - 1)
                {
                    textMeterLabels[i].Width = checks[i].Width;
                }

                // The final size comes from the last channel's label plus 1 px.
                size.Width = textMeterLabels[i].Right + 1;
                size.Height = textMeterLabels[i].Bottom + 1;
            }

            this.Size = new System.Drawing.Size(size.Width, size.Height);
        }

        /// <summary>
        /// Undoes MinimizeForm by putting bulbs and labels back into their groups, restoring
        /// borders and the saved size, and then reapplying run-mode read-only state.
        /// </summary>
        public void NormalizeForm()
        {
            int n = N;
            for (int i = 0; i < n; i++)
            {
                Controls.Remove(checks[i]);
                groups[i].Controls.Add(checks[i]);

                Controls.Remove(textMeterLabels[i]);
                groups[i].Controls.Add(textMeterLabels[i]);

                textMeterLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            }
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        /// <summary>
        /// In run mode meter labels are read-only, but thresholds stay editable.
        /// </summary>
        public override void UpdateUIForModeImpl()
        {
            foreach (var ctl in textMeterLabels)
                ctl.ReadOnly = Module.View.RunMode;
        }
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (var ctl in spins)
                ctl.ReadOnly = readOnly;
            foreach (var ctl in textMeterLabels)
                ctl.ReadOnly = readOnly || Module.View.RunMode;
        }
        #region INIT_CODE
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormSignal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(219, 48);
            this.MinimizeBox = true;
            this.Name = "FormSignal";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
