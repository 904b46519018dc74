using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing;

using RENRITIA.DrawLib;
using RENRITIA.DrawLib.GraphControls;
using Node;
using RENRITIA.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormPeak : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
		#region field
		private DataPeak peak;
        private int N;
		
        private ControlVolumeBar[] status;
        private GroupControl[] groups;
        private CheckEdit[] checkHolds;
        private SpinEdit[] spins;
        private CheckEdit[] checkIndefinites;
        private Label[] labelMeters;
        private TextEdit[] textMeterLabels;

        int cols, rows;
        private bool m_PrivilegeReadOnly;
        CControlStateManager m_ControlStateManager = new CControlStateManager();
        
        #endregion

        #region initiate
        public FormPeak(CModule module)
            : base(module)
        {
            N = module.ModuleProto.nIn;
            peak = (DataPeak)Module.CoreData;
            StatusAttrType = EnumAttrType.Peak_Status;

			InitializeComponent();

            // This overrides the designer setting. InitUI sizes the client area to fit the full
            // channel grid.
            this.AutoScroll = false;
            InitUI();
            UpdateUIForPrivilege();
            UpdateUIForMode();

            OpenStatus(StatusAttrType);
        }

        private void InitUI()
        {
            groups = new GroupControl[N];
            checkHolds = new CheckEdit[N];
            spins = new SpinEdit[N];
            checkIndefinites = new CheckEdit[N];
            status = new ControlVolumeBar[N];
            textMeterLabels = new TextEdit[N];
            labelMeters = new Label[N];
            Size statusSize = new Size(50, 160);
            Point loc = Point.Empty;
            for (int i = 0; i < N; i++)
            {
                textMeterLabels[i] = new ControlTextEdit();
                status[i] = new ControlVolumeBar();
                labelMeters[i] = new Label();
                groups[i] = new GroupControl();
                checkHolds[i] = new CheckEdit();
                spins[i] = new ControlSpinEdit();
                checkIndefinites[i] = new CheckEdit();

                ((System.ComponentModel.ISupportInitialize)(spins[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(checkHolds[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(checkIndefinites[i].Properties)).BeginInit();
            }

            // This picks a grid of cols by rows cells for the channel count. Any N above 16 uses
            // four columns and as many rows as needed.
            cols = 1; rows = 1;
            if (N <= 5)
            {
                cols = N;
            }
            else if (N == 6)
            {
                cols = 3;
                rows = 2;
            }
            else if (N == 7 || N == 8 )
            {
                cols = 4;
                rows = 2;
            }
            else if (N == 9 || N == 10)
            {
                cols = 5;
                rows = 2;
            }
            else if (N == 11 || N == 12)
            {
                cols = 4;
                rows = 3;
            }
            else if (N >= 13 && N <= 15)
            {
                cols = 5;
                rows = 3;
            } 
            else if (N == 16)
            {
                cols = 4;
                rows = 4;
            }
            else if (N > 16)
            {
                cols = 4;
                rows = (N + cols - 1) / cols;
            }
            this.SuspendLayout();
            for (int i = 0; i < N; i++)
            {

                // Channels fill rows left to right. For N=7 (cols 4), channel index 5 sits at c=1,
                // r=1.
                int c = i % cols;
                int r = i / cols;

                groups[i].SuspendLayout();
                // 
                // ckHold
                // 
                checkHolds[i].Location = new System.Drawing.Point(7, 27); ;
                checkHolds[i].Properties.Caption = "Hold Time (ms)";
                checkHolds[i].Size = new System.Drawing.Size(104, 21);
                // TabIndex 10*i + k keeps each channel's controls together in tab order.
                checkHolds[i].TabIndex = 10 * i + 1;
                checkHolds[i].Checked = peak.Peak_Hold[i];
                checkHolds[i].CheckedChanged += new System.EventHandler(checkHold_CheckedChanged);
                // 
                // spinHoldTime
                // 
                spins[i].Location = new System.Drawing.Point(25, 50);
                spins[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                            new DevExpress.XtraEditors.Controls.EditorButton()});
                spins[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
                // Hold time is limited to 0 through 2000 ms.
                spins[i].Properties.MaxValue = new decimal(new int[] {
                            2000,
                            0,
                            0,
                            0});
                spins[i].Properties.MinValue = new decimal(new int[] {
                            0,
                            0,
                            0,
                            0});
                spins[i].Size = new System.Drawing.Size(77, 22);
                spins[i].TabIndex = 10 * i + 2;
                spins[i].EditValue = peak.Hold_Time_ms[i];
                spins[i].EditValueChanged += new EventHandler(spins_EditValueChanged);
                // The hold time can only be edited while Peak Hold is on for that channel.
                spins[i].Enabled = peak.Peak_Hold[i];
                // 
                // checkIndefinite
                // 
                checkIndefinites[i].Location = new System.Drawing.Point(7, 78);
                checkIndefinites[i].Properties.Caption = "Indefinite Hold";
                checkIndefinites[i].Size = new System.Drawing.Size(109, 21);
                checkIndefinites[i].TabIndex = 10 * i + 3;
                checkIndefinites[i].Checked = peak.Indefinite_Peak_Hold[i];
                checkIndefinites[i].CheckedChanged += new EventHandler(checkIndefinite_CheckedChanged);
                // 
                // labelMeterLabel
                // 
                labelMeters[i].AutoSize = true;
                labelMeters[i].Location = new System.Drawing.Point(9, 108);
                labelMeters[i].Text = "Meter Label";
                // 
                // textMeterLabel
                // 
                textMeterLabels[i].Location = new System.Drawing.Point(9, 125);
                textMeterLabels[i].Size = new System.Drawing.Size(97, 22);
                textMeterLabels[i].TabIndex = 10 * i + 4;
                textMeterLabels[i].Text = peak.Meter_Label[i];
                textMeterLabels[i].TextChanged += new System.EventHandler(textMeterLabel_TextChanged);
                // controlGroup
                // 
                loc = new Point(12 + 185 * c, 15 + 170 * r);
                groups[i].Controls.Add(checkHolds[i]);
                groups[i].Controls.Add(spins[i]);
                groups[i].Controls.Add(checkIndefinites[i]);
                groups[i].Controls.Add(labelMeters[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                groups[i].Location = new System.Drawing.Point(loc.X + statusSize.Width + 3, loc.Y);
                groups[i].Size = new System.Drawing.Size(120, statusSize.Height);
                groups[i].TabStop = false;
                groups[i].Text = "Channel " + (i + 1).ToString();
                this.Controls.Add(groups[i]);
                ((System.ComponentModel.ISupportInitialize)(spins[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkHolds[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkIndefinites[i].Properties)).EndInit();
                groups[i].ResumeLayout(false);
                // 
                // status[i]
                // 

                status[i].BeginUpdate();
                // 
                // Peak
                // 
                status[i].Font = this.Font;
                status[i].Location = loc;
                status[i].Size = statusSize;
                status[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                status[i].TabStop = false;

                status[i].ControlBackColor = this.BackColor;
                status[i].ClearColorScales();
                status[i].AddColorScale(0.0f, TColorPair.VolGreenColorPair);
                status[i].AddColorScale(16.0f, TColorPair.VolYellowColorPair);
                status[i].AddColorScale(36.0f, TColorPair.VolRedColorPair);

                status[i].ClearValueScales();
                status[i].AddValueScales(new float[] { -64, -54, -45, -36, -27, -18, -9, 0, 9, 18, 27, 36 });
                status[i].ValueMinLtd = -100;
                status[i].ValueMaxLtd = 36;
                status[i].Value = peak.Status[i];
                status[i].EndUpdate(false);

                this.Controls.Add(status[i]);
            }

            // For cols 4 and rows 2 this gives a client area of 752 by 352.
            ClientSize = new Size(12 + cols * 185, 12 + rows * 170);
            
            // MinRect records the full layout size, and MinimizeForm starts its size calculation
            // from it.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
            this.Text = "Peak Meter " + N.ToString() + " Channels";
            this.ResumeLayout(false);

            // NormalizeForm restores this outer size after the compact view.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        #endregion

        #region Rule
        public override void UpdateUIFromCoreData()
        {
            // FireByCode stops the edit handlers from treating this refresh as user input and
            // writing it back to the module.
            FireByCode = true; 
            for (int i = 0; i < N; i++)
            {
                checkHolds[i].Checked = peak.Peak_Hold[i];
                spins[i].EditValue = peak.Hold_Time_ms[i];
                spins[i].Enabled  = peak.Peak_Hold[i];
                checkIndefinites[i].Checked = peak.Indefinite_Peak_Hold[i];
            }
            FireByCode = false;
        }
        //
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor mpd = (ModulePropertyDescriptor)sender;
            // The property grid only shows the channel at peak.ChannelIndex, so an outside edit
            // always lands on that channel's controls.
            int curInd = peak.ChannelIndex;
            if (mpd.Name == "Hold Time (ms)")
            {
                // This unboxes, so mpd.Value must hold a boxed decimal; any other boxed numeric
                // type throws InvalidCastException.
                spins[curInd].Value = (decimal)mpd.Value;
            }
            else if (mpd.Name == "Peak Hold" || mpd.Name == "Indefinite Peak Hold")
            {
                // Both flags and the spin state are reread from peak, because an edit to either
                // flag may have cleared the other.
                checkHolds[curInd].Checked = peak.Peak_Hold[curInd];
                checkIndefinites[curInd].Checked = peak.Indefinite_Peak_Hold[curInd];
                spins[curInd].Enabled = peak.Peak_Hold[curInd];
            }
            else if (mpd.Name == "Meter Label")
            {
                textMeterLabels[curInd].Text = (string)mpd.Value;
            }
            FireByCode = false;
        }
        
        // ChangeChannel: when modify a channel through UI
        //
        private void ChangeChannel(int i)
        {
            peak.ChannelIndex = i;
            Module.SetPropertyValue("Channel", peak.Channel[i]);
            Module.SetPropertyValue("Hold Time (ms)", peak.Hold_Time_ms[i]);
            Module.SetPropertyValue("Peak Hold", peak.Peak_Hold[i] ? "YES" : "NO");
            Module.SetPropertyValue("Indefinite Peak Hold", peak.Indefinite_Peak_Hold[i] ? "YES" : "NO");
            Module.SetPropertyValue("Meter Label", peak.Meter_Label[i]);
            Module.SetPropertyValueImmediately("Channel Identifier", peak.Channel_Identifier[i]);
        }

        #endregion


        #region UI Event

        void spins_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int chanIndex = Array.IndexOf<SpinEdit>(spins, (SpinEdit)sender);

            // Ignore any sender that is not one of this form's spins.
            if (chanIndex < 0) return;

            decimal val = spins[chanIndex].Value;
            peak.Hold_Time_ms[chanIndex] = val;

            // When another channel was edited, ChangeChannel republishes all of its values,
            // including the one just stored in peak. Otherwise only the changed property is
            // pushed.
            if (chanIndex != peak.ChannelIndex) 
                ChangeChannel(chanIndex);
            else
                Module.SetPropertyValueImmediately("Hold Time (ms)", val);
        }

        private void checkHold_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int chanIndex = Array.IndexOf<CheckEdit>(checkHolds, (CheckEdit)sender);
            if (chanIndex < 0) return;

            string val = checkHolds[chanIndex].Checked ? "YES" : "NO";
            peak.Peak_Hold[chanIndex] = checkHolds[chanIndex].Checked;
            spins[chanIndex].Enabled = peak.Peak_Hold[chanIndex];

            // Peak Hold and Indefinite Hold are kept mutually exclusive per channel. Turning Peak
            // Hold on clears Indefinite Hold, and the programmatic uncheck runs under FireByCode
            // so checkIndefinite_CheckedChanged does not fire and push the change a second time.
            if (peak.Peak_Hold[chanIndex] && peak.Indefinite_Peak_Hold[chanIndex])
            {
                peak.Indefinite_Peak_Hold[chanIndex] = false;
                FireByCode = true;
                checkIndefinites[chanIndex].Checked = false;
                FireByCode = false;
            }

            if (chanIndex != peak.ChannelIndex)
                ChangeChannel(chanIndex);
            else
            {
                Module.SetPropertyValue("Peak Hold", val);
                // The hold time is editable in the property grid only while Peak Hold is on.
                Module.EnableProperty("Hold Time (ms)", peak.Peak_Hold[chanIndex]);
                Module.SetPropertyValueImmediately("Indefinite Peak Hold", peak.Indefinite_Peak_Hold[chanIndex] ? "YES" : "NO");
            }
        }

        private void checkIndefinite_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int chanIndex = Array.IndexOf<CheckEdit>(checkIndefinites, (CheckEdit)sender);
            if (chanIndex < 0) return;

            string val = checkIndefinites[chanIndex].Checked ? "YES" : "NO";
            peak.Indefinite_Peak_Hold[chanIndex] = checkIndefinites[chanIndex].Checked;

            // This mirrors checkHold_CheckedChanged. Turning Indefinite Hold on clears Peak Hold,
            // and the hold-time spin is disabled with it because it is only editable while Peak
            // Hold is on.
            if (peak.Indefinite_Peak_Hold[chanIndex] && peak.Peak_Hold[chanIndex])
            {
                peak.Peak_Hold[chanIndex] = false;
                FireByCode = true;
                checkHolds[chanIndex].Checked = false;
                spins[chanIndex].Enabled = false;
                FireByCode = false;
            }

            if (chanIndex != peak.ChannelIndex)
                ChangeChannel(chanIndex);
            else
            {
                Module.SetPropertyValue("Indefinite Peak Hold", val);
                Module.SetPropertyValueImmediately("Peak Hold", peak.Peak_Hold[chanIndex] ? "YES" : "NO");
            }
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int chanIndex = Array.IndexOf<TextEdit>(textMeterLabels, (TextEdit)sender);

            if (chanIndex < 0) return;
            string tx = textMeterLabels[chanIndex].Text;
            peak.Meter_Label[chanIndex] = tx;
            if (chanIndex != peak.ChannelIndex)
                ChangeChannel(chanIndex);
            else
                Module.SetPropertyValueImmediately("Meter Label", tx);
        }


        /// <summary>
        /// This can be called off the UI thread. status[0] serves as the thread probe, which
        /// assumes N is at least 1. Invoke blocks until the UI-thread pass has finished.
        /// </summary>
        public void UpdateStatus()
        {
            if (status[0].InvokeRequired)
            {
                if (StopStatusUpdate)
                    return;

                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }
                return;
            }

            lock (this)
            {
                try
                {
                    // StopStatusUpdate is checked again here because it may have been set while
                    // the marshalled call waited in the queue.
                    if (StopStatusUpdate)
                        return;

                    SuspendLayout();

                    for (int i = 0; i < N; i++)
                        status[i].Value = peak.Status[i];


                    ResumeLayout(false);
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }
            }

        }

        //embed form
        public void MinimizeForm()
        {
            // The compact view puts the bars in a single row with each meter label directly under
            // its bar.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size s = m_ControlStateManager.MinRect.Size;


            int count = N;

            int height = 10;
            int textEditHeight = height + 20;
            int width = 70;
            for (int i = 0; i < count; i++)
            {
                // The bar pitch is bar width plus 1. With 50-wide bars, bar i sits at x = 2 +
                // 51*i, so index 2 is at x=104.
                width = status[i].Width + 1;
                m_ControlStateManager.MoveControlTo(new Point(2 + width * i, 2), status[i]);
                status[i].Width = status[i].Width;
                status[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                // The labels are moved out of their groups onto the form so they can be shown
                // under the bars in the compact view.
                groups[i].Controls.Remove(textMeterLabels[i]);
                this.Controls.Add(textMeterLabels[i]);
                textMeterLabels[i].BorderStyle = BorderStyles.NoBorder;
                m_ControlStateManager.MoveChanControlTo(textMeterLabels[i], new Point(status[i].Left, status[i].Bottom + 1), status[i].Width + 2, 0);
                // The last label is trimmed to its bar's width, and the final form width is taken
                // from that label's right edge.
                if (i == count - 1)
                {
                    textMeterLabels[i].Width = status[i].Width;
                }

                // After the loop, s covers the last label plus a 1-pixel margin.
                s.Width = textMeterLabels[i].Right + 1;
                s.Height = textMeterLabels[i].Bottom + 1;

            }

            this.Size = new Size(s.Width, s.Height);
        }

        /// <summary>
        /// This undoes MinimizeForm. Each label goes back into its group with its border before the
        /// saved size and control states are restored.
        /// </summary>
        public void NormalizeForm()
        {
            //restore textMeterLabels
            int count = N;

            for (int i = 0; i < count; i++)
            {
                this.Controls.Remove(textMeterLabels[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                textMeterLabels[i].BorderStyle = BorderStyles.Default;
            }

            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            // Mode-dependent state is applied again after the restore.
            UpdateUIForMode();
        }


        #endregion

        #region IMode 成员

        /// <summary>
        /// Meter labels become read-only in run mode. The other editors follow privilege only.
        /// </summary>
        public override void UpdateUIForModeImpl()
        {
            //PropertyGrid --> TextEdit
            foreach (TextEdit tb in textMeterLabels)
                tb.ReadOnly = m_PrivilegeReadOnly || Module.View.RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            m_PrivilegeReadOnly = readOnly;
            foreach (CheckEdit tb in checkHolds)
                tb.ReadOnly = readOnly;
            foreach (SpinEdit tb in spins)
                tb.ReadOnly = readOnly;
            foreach (CheckEdit tb in checkIndefinites)
                tb.ReadOnly = readOnly;
            foreach (TextEdit tb in textMeterLabels)
                tb.ReadOnly = readOnly || Module.View.RunMode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormPeak
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(334, 224);
            this.MinimizeBox = true;
            this.Name = "FormPeak";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }

        #endregion
    }
}
