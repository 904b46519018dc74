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
    /// Source selection panel with one row per input: level spin, channel number, radio-style check
    /// and label. At most one check is on. Selected_Source holds its 1-based row number, and 0
    /// means none.
    /// </summary>
    public class FormSource : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        private DataSource source;
        private int N;
        private System.Windows.Forms.Label labelLevel;
        private System.Windows.Forms.Label labelSource;
        private System.Windows.Forms.Label labelLabel;
        private DevExpress.XtraEditors.SpinEdit[] spinLevel;
        private DevExpress.XtraEditors.CheckEdit[] checkSource;
        private System.Windows.Forms.Label[] labelChannel;
        private DevExpress.XtraEditors.TextEdit[] textSourceLabels;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();
        private System.ComponentModel.IContainer components = null;

        public FormSource(CModule module) : base(module)
        {
            // N sets the length of every per-row array built in InitUI. The core data arrays need
            // at least N entries.
            N = module.ModuleProto.nIn;

            source = (DataSource)Module.CoreData;
            StatusAttrType = EnumAttrType.SourceSelection_Status;

            InitializeComponent();

            InitUI();
            UpdateUIForPrivilege();
            UpdateUIForMode();

            this.AutoScroll = false;  // twice OpenStatus fails
            OpenStatus(StatusAttrType);
        }
        void InitUI()
        {
            labelLevel = new Label();
            labelSource = new Label();
            labelLabel = new Label();
            spinLevel = new DevExpress.XtraEditors.SpinEdit[N];
            checkSource = new DevExpress.XtraEditors.CheckEdit[N];
            textSourceLabels = new DevExpress.XtraEditors.TextEdit[N];
            labelChannel = new Label[N];
            for (int i = 0; i < N; i++)
            {
                spinLevel[i] = new ControlSpinEdit();
                checkSource[i] = new DevExpress.XtraEditors.CheckEdit();
                labelChannel[i] = new Label();
                textSourceLabels[i] = new ControlTextEdit();
                (spinLevel[i].Properties as System.ComponentModel.ISupportInitialize).BeginInit();
                (checkSource[i].Properties as System.ComponentModel.ISupportInitialize).BeginInit();
            }

            this.SuspendLayout();

            // 
            // labelLevel
            // 
            labelLevel.AutoSize = true;
            labelLevel.Location = new System.Drawing.Point(6, 8);
            labelLevel.Text = "Level (dB)";
            // 
            // labelSource
            // 
            labelSource.AutoSize = true;
            labelSource.Location = new System.Drawing.Point(90, 8);
            labelSource.Text = "Source";
            // 
            // labelLabel
            // 
            labelLabel.AutoSize = true;
            labelLabel.Location = new System.Drawing.Point(145, 8);
            labelLabel.Text = "Label";
            // 
            // FormSource
            // 
            this.Controls.Add(labelLevel);
            this.Controls.Add(labelSource);
            this.Controls.Add(labelLabel);

            for (int i = 0; i < N; i++)
            {
                // spinLevel[i]
                spinLevel[i].Location = new System.Drawing.Point(8, 30 + i*30);
                spinLevel[i].Size = new System.Drawing.Size(60, 22);
                spinLevel[i].Properties.Buttons.AddRange(
                    new DevExpress.XtraEditors.Controls.EditorButton[] {new DevExpress.XtraEditors.Controls.EditorButton()});
                spinLevel[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                spinLevel[i].Properties.MaxValue = 12;
                spinLevel[i].Properties.MinValue = -100;
                // Each row takes three tab stops: level 3i, check 3i+1, label 3i+2.
                spinLevel[i].TabIndex = i*3;
                spinLevel[i].EditValue = source.Level_dB[i];
                spinLevel[i].EditValueChanged += new EventHandler(spinLevel_EditValueChanged);
                // labelChannel[i]
                labelChannel[i].AutoSize = true;
                labelChannel[i].Text = (i+1).ToString();
                labelChannel[i].Location = new System.Drawing.Point(80, 33 + i*30);
                // check
                checkSource[i].Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                checkSource[i].Properties.Caption = "";
                checkSource[i].Properties.FullFocusRect = true;
                checkSource[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                // Radio only changes the glyph. Exclusive selection is kept by
                // checkSource_CheckedChanged.
                checkSource[i].Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
                checkSource[i].Margin = new Padding(0);
                checkSource[i].TabIndex = i*3 + 1;
                checkSource[i].Location = new System.Drawing.Point(100, 31 + i*30);
                checkSource[i].Size = new System.Drawing.Size(21, 21);
                // Selected_Source is 1-based: a value of 2 checks row index 1, and 0 checks no
                // row.
                checkSource[i].Checked = source.Selected_Source == i+1;
                checkSource[i].CheckedChanged += new EventHandler(checkSource_CheckedChanged);
                // textSourceLabels[i]
                textSourceLabels[i].Location = new System.Drawing.Point(130, 30 + i*30);
                textSourceLabels[i].Size = new System.Drawing.Size(97, 22);
                textSourceLabels[i].TabIndex = 3*i + 2;
                textSourceLabels[i].Text = source.Source_Label[i];
                textSourceLabels[i].TextChanged += new EventHandler(textSourceLabel_TextChanged);

                Controls.Add(spinLevel[i]);
                Controls.Add(labelChannel[i]);
                Controls.Add(textSourceLabels[i]);
                Controls.Add(checkSource[i]);

                (checkSource[i].Properties as System.ComponentModel.ISupportInitialize).EndInit();
                (spinLevel[i].Properties as System.ComponentModel.ISupportInitialize).EndInit();
            }

            // Height fits the header plus N rows of 30 px. N=4 gives 233 x 150.
            ClientSize = new System.Drawing.Size(233, 30 + N * 30);
            m_ControlStateManager.MinRect = new System.Drawing.Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            this.Text = "Source Selection " + N.ToString() + " Channels";

            this.ResumeLayout(false);
            m_ControlStateManager.OldFormSize = this.Size;

        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            for (int i = 0; i < N; i++)
            {
                spinLevel[i].EditValue = source.Level_dB[i];
                checkSource[i].Checked = source.Selected_Source == i+1;
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor prop = (ModulePropertyDescriptor)sender;
            // Level and label changes apply to the property editor's current channel. The selected
            // source is not per channel.
            int i = source.ChannelIndex;
            if (prop.Name == "Selected Source")
            {
                for (int j = 0; j < N; j++)
                    checkSource[j].Checked = false;
                // A value of 0 means none. Any other value must be at most N to index a row.
                if (source.Selected_Source > 0)
                    checkSource[source.Selected_Source-1].Checked = true;
            }
            else if (prop.Name == "Level (dB)")
            {
                spinLevel[i].Value = (decimal)prop.Value;
            }
            else if (prop.Name == "Source Label")
            {
                textSourceLabels[i].Text = (string)prop.Value;
            }
            FireByCode = false;
        }

        void spinLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(spinLevel, (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0) return;

            decimal lvl = spinLevel[i].Value;
            source.Level_dB[i] = lvl;
            if (i != source.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Level (dB)", lvl);  // update prop in property editor
        }
        void ChangeChannel(int i)
        {
            source.ChannelIndex = i;
            Module.SetPropertyValue("Channel", source.Channel[i]);
            Module.SetPropertyValue("Level (dB)", source.Level_dB[i]);
            Module.SetPropertyValue("Source Label", source.Source_Label[i]);
            // Selected Source is sent as the chosen row's label, or "None", rather than as a
            // number.
            Module.SetPropertyValueImmediately("Selected Source", source.Selected_Source == 0 ? "None" : source.Source_Label[source.Selected_Source-1]);
        }

        void checkSource_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // FireByCode is set before other rows are unchecked, so their own CheckedChanged
            // events return early instead of re-entering.
            FireByCode = true;
            int i = Array.IndexOf(checkSource, (DevExpress.XtraEditors.CheckEdit)sender);
            if (i >= 0)
            {
                if (checkSource[i].Checked)
                    for (int j = 0; j < N; j++) 
                        if (j != i) checkSource[j].Checked = false;
                // Unchecking the selected row leaves no source, stored as 0.
                source.Selected_Source = checkSource[i].Checked ? (byte)(i + 1) : (byte)0;
                // When the value is non-zero, i is the checked row, so Source_Label[i] is the
                // selected source's label.
                Module.SetPropertyValueImmediately("Selected Source", source.Selected_Source == 0 ? "None" : source.Source_Label[i]);
            }
            FireByCode = false;
        }
        void textSourceLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(textSourceLabels, (DevExpress.XtraEditors.TextEdit)sender);
            if (i < 0) return;
            string lbl = textSourceLabels[i].Text;
            source.Source_Label[i] = lbl;
            // "None" goes first so a combo position equals Selected_Source: position 0 is none and
            // position k is row k-1.
            List<string> list = new List<string>();
            list.Add("None");
            list.AddRange(source.Source_Label);
            Module.SetPropEditorCombo("Selected Source", list.ToArray());
            if (i != source.ChannelIndex) ChangeChannel(i);
            else
            {
                Module.SetPropertyValue("Source Label", lbl);
                // Renaming the selected row changes the text shown for Selected Source, so it is
                // pushed again.
                Module.SetPropertyValueImmediately("Selected Source", source.Selected_Source == 0 ? "None" : source.Source_Label[source.Selected_Source - 1]);
            }
        }

        public void UpdateStatus()
        {
            // May be called from a non-UI thread, in which case it calls itself again on the UI
            // thread through Invoke.
            if (this.InvokeRequired)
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
                        // FireByCode is saved and put back rather than cleared, so a refresh
                        // during a code-driven update does not end that update's suppression
                        // early.
                        bool oldFirCode = FireByCode;
                        FireByCode = true;

                        this.SuspendLayout();   // reduce flicker
                        if (source.Selected_Source == 0)
                        {
                            for (int i = 0; i < N; i++)
                                checkSource[i].Checked = false;
                        }
                        else
                        {
                            for (int i = 0; i < N; i++)
                                checkSource[i].Checked = source.Selected_Source-1 == i;
                        }
                        this.ResumeLayout(false); // reduce flicker

                        FireByCode = oldFirCode;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }
            }
        }
        
        /// <summary>
        /// Compact view that moves each row's check and label to the left and up, closing the gaps
        /// between rows.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            System.Drawing.Size size = m_ControlStateManager.MinRect.Size;

            int n = N;
            int checkWidth = 10, ctlHeight = 10;
            // delta equals the 30 px row pitch, so the first row moves up into the header's space.
            int delta = checkWidth + 20, checkDeltaX = -ctlHeight, checkDeltaY = -delta;  // moving

            m_ControlStateManager.MoveControls(0, 0, this);
            
            for (int i = 0; i < n; i++)
            {
                if (i == 0)
                {
                    // Set from the first row and used for all rows. With checks at x=100 the shift
                    // is -98, so checks land at x=2 and labels at x=32.
                    checkDeltaX = -checkSource[i].Left + 2;
                }
                m_ControlStateManager.MoveControls(checkDeltaX, checkDeltaY, 
                    checkSource[i], textSourceLabels[i]);

                m_ControlStateManager.MoveChanControlTo(textSourceLabels[i],
                    new System.Drawing.Point(textSourceLabels[i].Left, textSourceLabels[i].Top),
                   0, 0);

                size.Width = textSourceLabels[i].Right + 1;
                size.Height = textSourceLabels[i].Bottom + 1;

                // The upward shift grows by 5 per row, so the row pitch drops from 30 to 25:
                // labels end at y=0, 25, 50 and so on.
                checkDeltaY -= 5;
            }

            // The final size comes from the last row's label plus 1 px. With N=0 the MinRect size
            // is kept.
            this.Size = new System.Drawing.Size(size.Width, size.Height);
        }

        public void NormalizeForm()
        {
            int n = N;

            for (int i = 0; i < n; i++)
            {
                textSourceLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            }
            // The saved size is set first and Restore runs after it, followed by run-mode
            // read-only state.
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            // In run mode source labels are read-only, but levels and selection stay editable.
            foreach (var ctl in textSourceLabels)
                ctl.ReadOnly = Module.View.RunMode;
        }
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (var ctl in spinLevel)
                ctl.ReadOnly = readOnly;
            foreach (var ctl in checkSource)
                ctl.ReadOnly = readOnly;
            foreach (var ctl in textSourceLabels)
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
            // FormSource
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(219, 48);
            this.MinimizeBox = true;
            this.Name = "FormSource";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }

        #endregion
    }
}
