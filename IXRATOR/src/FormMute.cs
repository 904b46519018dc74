using System;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;


using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormMute : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        private CControlStateManager m_ControlStateManager = new CControlStateManager();

        private DataMute mute;
        private int N;

        private Label labelMute;
        private Label labelLabel;
        private CheckEdit[] checkMutes;
        private TextEdit[] textLabels;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.ComponentModel.IContainer components = null;

        public FormMute(CModule module) : base(module)
        {
            N = module.ModuleProto.nIn;
            mute = (DataMute)Module.CoreData;

            // Must be set before OpenStatus, which receives it at the end of the constructor.
            StatusAttrType = EnumAttrType.Mute_Status;

            InitializeComponent();

            // Overrides the AutoScroll = true set in InitializeComponent.
            AutoScroll = false;

            InitUI();

            UpdateUIForPrivilege();
            UpdateUIForMode();

            OpenStatus(StatusAttrType);
        }

        private void InitUI()
        {
            // When ganged there is one row for all channels, and every array below is sized to
            // mod, not N.
            int mod = mute.GangEnabled? 1: N;

            int left1 = 10, left2 = 100, left3 = 90;
            int top1 = 10, top2 = top1 + 20;
            int width1 = 80, width2 = 80, width3 = 80;
            int height1 = 13, height2 = 21, height3 = 21;
            int step = 25;

            // Example: w = 90 + 80 + 10 = 180. With N = 4, h = 30 + 4 * 25 + 5 = 135; when ganged,
            // h = 30 + 25 + 5 = 60.
            int w = left3 + width2 + 10;
            int h = top2 + step * mod + 5;


            labelMute = new Label();
            labelLabel = new Label();
            

            checkMutes = new CheckEdit[mod];
            textLabels = new TextEdit[mod];
            for (int i = 0; i < mod; i++)
            {
                checkMutes[i] = new ControlCheckEdit();
                textLabels[i] = new ControlTextEdit();

                checkMutes[i].Properties.BeginInit();
                textLabels[i].Properties.BeginInit();
            }

            SuspendLayout();

            // labelMute
            labelMute.Location = new System.Drawing.Point(left1, top1);
            labelMute.Size = new System.Drawing.Size(width1, height1);
            labelMute.Text = "Mute";

            // labelLabel
            labelLabel.Location = new System.Drawing.Point(left2, top1);
            labelLabel.Size = new System.Drawing.Size(width1, height1);
            labelLabel.Text = "Label";

            Controls.Add(labelMute);
            Controls.Add(labelLabel);

            // checkMutes
            for (int i = 0; i < mod; i++)
            {
                checkMutes[i].Properties.Caption = "Mute";
                checkMutes[i].Location = new System.Drawing.Point(10, top2 + step * i);
                checkMutes[i].Size = new System.Drawing.Size(width3, height3);
                // Tab order runs checkbox then label within each row. Row 0 gets 1 and 2, row 1
                // gets 11 and 12.
                checkMutes[i].TabIndex = (int)(10 * i + 1);
                // The initial value is set before the handler is attached, so building the form
                // does not push properties.
                checkMutes[i].EditValue = mute.Muted[i];
                checkMutes[i].CheckedChanged += new System.EventHandler(this.checkMute_CheckedChanged);

                textLabels[i].TabIndex = (int)(10 * i + 2);
                textLabels[i].Location = new Point(left3, top2 + step * i);
                textLabels[i].Size = new Size(width2, height2);
                textLabels[i].Text = mute.Mute_Label[i];
                textLabels[i].EditValueChanged += new System.EventHandler(this.textLabel_EditValueChanged);

                
                Controls.Add(checkMutes[i]);
                Controls.Add(textLabels[i]);

                checkMutes[i].Properties.EndInit();
                textLabels[i].Properties.EndInit();
            }

            ClientSize = new Size(w, h);
            m_ControlStateManager.MinRect = new Rectangle(0, 0, w, h);
            Text = N.ToString() + " Channels Mute Control";

            ResumeLayout(false);

            // Saved after layout resumes; NormalizeForm sets this size again.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode makes the change handlers return early, so refreshing controls from the
            // data does not push the same values back to the module.
            FireByCode = true;

            int mod = mute.GangEnabled ? 1 : N;
            for (int i = 0; i < mod; i++)
            {
                checkMutes[i].EditValue = mute.Muted[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;

            ModulePropertyDescriptor d = (ModulePropertyDescriptor)sender;
            if (d.Name == "Muted")
            {
                checkMutes[mute.ChannelIndex].Checked = mute.Muted[mute.ChannelIndex];
            }
            else if (d.Name == "Mute Label")
            {
                textLabels[mute.ChannelIndex].Text = mute.Mute_Label[mute.ChannelIndex];
            }

            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            mute.ChannelIndex = i;
            // The channel name is 1-based: index 0 is shown as "Channel 1".
            Module.SetPropertyValue("Channel", "Channel " + (i+1).ToString());
            Module.SetPropertyValue("Muted", mute.Muted[i] ? "YES" : "NO");
            Module.SetPropertyValue("Mute Label", mute.Mute_Label[i]);
            Module.SetPropertyValueImmediately("Channel Identifier", mute.Channel_Identifier[i]);
        }

        private void checkMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            // Finds which row raised the event; a sender that is not in the array gives -1 and is
            // ignored.
            int i = Array.IndexOf(checkMutes, (CheckEdit) sender);
            if (i < 0) return;

            mute.Muted[i] = checkMutes[i].Checked;

            // Touching another channel's row makes it the selected channel and pushes all of its
            // properties; only the selected channel's edit is sent on its own, immediately.
            if (i != mute.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Muted", mute.Muted[i] ? "YES" : "NO");
        }

        private void textLabel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            int i = Array.IndexOf(textLabels, (TextEdit)sender);
            if (i < 0) return;

            mute.Mute_Label[i] = textLabels[i].Text;

            if (i != mute.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Mute Label", mute.Mute_Label[i]);
        }

        public void UpdateStatus()
        {
            // Status can arrive off the UI thread; it is re-run through Invoke, and IsInvoking
            // stays true while that synchronous call is in progress.
            if (checkMutes[0].InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke((MethodInvoker)delegate
                    { UpdateStatus(); });
                    IsInvoking = false;
                }
                catch (Exception ex) { Log.Error(ex.ToString()); }
            }
            else
            {
                lock (this)
                {
                    try
                    {
                        // Checked again inside the lock, because StopStatusUpdate may have been
                        // set while this call waited for the UI thread or the lock.
                        if (this.StopStatusUpdate) return;

                        SuspendLayout();

                        FireByCode = true;
                        for (int i = 0; i < checkMutes.Length; i++) checkMutes[i].Checked = mute.Muted[i];
                        FireByCode = false;

                        ResumeLayout(false);
                    }
                    catch (Exception ex) { Log.Error(ex.ToString()); }
                }
            }
        }

        public void MinimizeForm()
        {
            // Children are recorded before hiding, so that Restore in NormalizeForm can bring them
            // back.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size newSize = m_ControlStateManager.MinRect.Size;

            int mod = mute.GangEnabled ? 1 : N;
            int left1 = 10, left2 = 10, left3 = left1 + 20;
            int top1 = -left2, top2 = -left3;
            int interV = 15;
            Point cur = new Point(0, 5); // left, top
            int widthT = 0, heightT = 0;

            m_ControlStateManager.MoveControls(0, 0, this);

           

            for (int i = 0; i < mod; i++)
            {
                if (!mute.AlignHorizontal)
                {
                    m_ControlStateManager.MoveControls(top1, top2, checkMutes[i], textLabels[i]);
                    m_ControlStateManager.MoveChanControlTo(textLabels[i], new Point(textLabels[i].Left, textLabels[i].Top), 0, 0);
                    if (mute.HideLabel)
                    {
                        textLabels[i].Visible = false;
                        // Each pass overwrites newSize, so the final size is taken from the last
                        // channel's row.
                        newSize.Width = textLabels[i].Left + 1;
                        newSize.Height = textLabels[i].Bottom + 1;
                    }
                    else
                    {
                        newSize.Width = textLabels[i].Right + 1;
                        newSize.Height = textLabels[i].Bottom + 1;
                    }
                    
                }
                else
                {
                    // The first checkbox's size becomes the column width and height for every
                    // channel, so the columns stay evenly spaced.
                    if (i == 0) { widthT = checkMutes[i].Width; heightT = checkMutes[i].Height; }

                    m_ControlStateManager.MoveControlTo(cur, checkMutes[i]);
                    // The label goes under its checkbox with a 4 px gap.
                    m_ControlStateManager.MoveChanControlTo(textLabels[i], new Point(cur.X, cur.Y + heightT + 4), widthT + 1, 0);

                    textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    textLabels[i].Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;

                    if (mute.HideLabel)
                    {
                        textLabels[i].Visible = false;
                        newSize.Width = cur.X + widthT + 1;
                        newSize.Height = textLabels[i].Top + 2;
                    }
                    else
                    {
                        newSize.Width = cur.X + widthT + 1;
                        newSize.Height = textLabels[i].Bottom + 1;
                    }

                    // The next column starts one checkbox width to the right, at 0, 80, 160 and so
                    // on for 80 px checkboxes.
                    cur.X = cur.X + widthT;
                }
            }

            // In the horizontal layout the width is trimmed by interV. For example, with three
            // channels and 80 px checkboxes: 160 + 80 + 1 = 241, so the width becomes 226.
            int shiftV = mute.AlignHorizontal ? interV : 0;
            Size = new Size(newSize.Width - shiftV, newSize.Height);
        }

        public void NormalizeForm()
        {
            int mod = mute.GangEnabled ? 1 : N;
            for (int i = 0; i < mod; i++)
            {
                textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                textLabels[i].Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                if (!textLabels[i].Visible) textLabels[i].Visible = false;
            }

            // The saved full size is set back before the controls are restored.
            Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();

            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            // Labels are read-only in run mode whatever the privilege is; checkboxes follow
            // privilege only.
            foreach (TextEdit t in textLabels) t.ReadOnly = Module.View.RunMode || checkMutes[0].ReadOnly;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (CheckEdit c in checkMutes) c.ReadOnly = readOnly;
            foreach (TextEdit t in textLabels) t.ReadOnly = readOnly || Module.View.RunMode;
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
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormMute
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(167, 66);
            this.MinimizeBox = true;
            this.Name = "FormMute";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
