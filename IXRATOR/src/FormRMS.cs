using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using RENRITIA.DrawLib.GraphControls;

using DevExpress.XtraEditors;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public class FormRMS : FormStatusCtrlDlg, Node.IEmbedForm, IMode
	{
		#region Private variables
		DataRMS rms;
		int N;

		ControlVolumeBar[] status;
		GroupControl[] groups;
		CheckEdit[] checkHolds;
		SpinEdit[] spins;
		CheckEdit[] checkIndefinites;
        Label[] labelMeters;
        TextEdit[] textMeterLabels;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();
        private System.ComponentModel.IContainer components = null;
		#endregion

		public FormRMS(CModule module) : base(module)
		{
			// All per-channel arrays are sized by the module's input count, so every array in rms
			// needs at least N entries.
			N = module.ModuleProto.nIn;
			rms = (DataRMS)Module.CoreData;

			StatusAttrType = EnumAttrType.RMS_Status;

			InitializeComponent();
			// This must come after InitializeComponent, which turns AutoScroll on.
			AutoScroll = false;

			InitUI();
			UpdateUIForPrivilege();
			UpdateUIForMode();

			// Status is opened only after the bars exist, because updates write into them.
			OpenStatus(StatusAttrType);
		}

		void InitUI()
		{
			// Control & Event Handler
			groups = new GroupControl[N];
            checkHolds = new CheckEdit[N];
			spins = new SpinEdit[N];
            checkIndefinites = new CheckEdit[N];
			status = new ControlVolumeBar[N];
            textMeterLabels = new TextEdit[N];
            labelMeters = new Label[N];

			Size statSize = new Size(50, 160);
			Point statLoc = Point.Empty;

			for(int i = 0; i < N; i++)
			{
                textMeterLabels[i] = new ControlTextEdit();
				status[i] = new ControlVolumeBar();
                labelMeters[i] = new Label();

				groups[i] = new GroupControl();
                checkHolds[i] = new DevExpress.XtraEditors.CheckEdit();
				spins[i] = new ControlSpinEdit();
				checkIndefinites[i] = new DevExpress.XtraEditors.CheckEdit();

                ((System.ComponentModel.ISupportInitialize)(spins[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(checkHolds[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(checkIndefinites[i].Properties)).BeginInit();
			}

			int cols = 1, rows = 1;

			// The grid shape depends on the channel count. For example, 7 or 8 channels give 4×2,
			// 13 to 15 give 5×3, and 16 gives 4×4. Above 16, four columns and as many rows as
			// needed.
			if (N <= 5)
			{
				cols = N;
			}
			else if (N == 6)
			{
				cols = 3;
				rows = 2;
			}
			else if (N == 7 || N == 8)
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

            SuspendLayout();

			for(int i = 0; i < N; i++)
			{
				int c = i % cols;
				int r = i / cols;

				groups[i].SuspendLayout();

                checkHolds[i].Location = new System.Drawing.Point(7, 27);
                checkHolds[i].Properties.Caption = "Hold Time (ms)";
                checkHolds[i].Size = new System.Drawing.Size(104, 21);
                // Tab indexes step by 10 per channel so each channel's controls stay together.
                // Channel index 2 uses 21 to 24.
                checkHolds[i].TabIndex = 10 * i + 1;
                checkHolds[i].Checked = rms.RMS_Hold[i];
                checkHolds[i].CheckedChanged += new EventHandler(checkHold_CheckedChanged);

                spins[i].Location = new System.Drawing.Point(25, 50);
                spins[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton() });
                spins[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
                spins[i].Properties.MaxValue = 2000;
                spins[i].Properties.MinValue = 0;
                spins[i].Size = new System.Drawing.Size(77, 22);
                spins[i].TabIndex = 10 * i + 2;
                spins[i].EditValue = rms.Hold_Time_ms[i];
                spins[i].EditValueChanged += new EventHandler(spins_EditValueChanged);
                // Hold time is editable only while hold is on.
                spins[i].Enabled = rms.RMS_Hold[i];

                checkIndefinites[i].Location = new System.Drawing.Point(7, 78);
                checkIndefinites[i].Properties.Caption = "Indefinite Hold";
                checkIndefinites[i].Size = new System.Drawing.Size(109, 21);
                checkIndefinites[i].TabIndex = 10 * i + 3;
                checkIndefinites[i].Checked = rms.Indefinite_RMS_Hold[i];
                checkIndefinites[i].CheckedChanged += new EventHandler(checkIndefinite_CheckedChanged);

                labelMeters[i].AutoSize = true;
                labelMeters[i].Location = new System.Drawing.Point(9, 108);
                labelMeters[i].Text = "Meter Label";

                textMeterLabels[i].Location = new System.Drawing.Point(9, 125);
                textMeterLabels[i].Size = new System.Drawing.Size(97, 22);
                textMeterLabels[i].TabIndex = 10 * i + 4;
                textMeterLabels[i].Text = rms.Meter_Label[i];
                textMeterLabels[i].TextChanged += new EventHandler(textMeterLabel_TextChanged);

                // Each cell is 185 wide: a 50 px bar, a 3 px gap, a 120 px group and a 12 px
                // margin. Each cell is 170 tall: a 160 px bar plus 10. For example, i = 5 with
                // cols = 4 gives c = 1 and r = 1, so the bar sits at (197, 185) and its group at
                // (250, 185).
                statLoc = new Point(12 + 185 * c, 15 + 170 * r);

                groups[i].Controls.Add(checkHolds[i]);
                groups[i].Controls.Add(spins[i]);
                groups[i].Controls.Add(checkIndefinites[i]);
                groups[i].Controls.Add(labelMeters[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
				groups[i].Location = new Point(statLoc.X + statSize.Width + 3, statLoc.Y);
				groups[i].Size = new Size(120, statSize.Height);
				groups[i].TabStop = false;
				groups[i].Text = "Channel " + (i + 1).ToString();
                Controls.Add(groups[i]);

                ((System.ComponentModel.ISupportInitialize)(spins[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkHolds[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(checkIndefinites[i].Properties)).EndInit();
                groups[i].ResumeLayout(false);

				status[i].BeginUpdate();
				status[i].Font = Font;
				status[i].Location = statLoc;
				status[i].Size = statSize;
                status[i].BorderStyle = BorderStyle.FixedSingle;
				status[i].TabStop = false;

				status[i].ControlBackColor = BackColor;

				status[i].ClearColorScales();
				status[i].AddColorScale(0, TColorPair.VolGreenColorPair);
				status[i].AddColorScale(16, TColorPair.VolYellowColorPair);
				status[i].AddColorScale(36, TColorPair.VolRedColorPair);

				status[i].ClearValueScales();
				status[i].AddValueScales(new float[]{-64, -54, -45, -36, -27, -18, -9, 0, 9, 18, 27, 36 });
				// Values are clamped to the range -100 to 36, while the printed scale starts at
				// -64.
				status[i].ValueMinLtd = -100;
				status[i].ValueMaxLtd = 36;

				status[i].Value = rms.Status[i];
				status[i].EndUpdate(false);

				Controls.Add(status[i]);
			}

			// With 8 channels the client size is 12 + 4·185 = 752 wide by 12 + 2·170 = 352 tall.
			ClientSize = new Size(12 + cols * 185, 12 + rows * 170);

			m_ControlStateManager.MinRect = new Rectangle(0, 0, ClientSize.Width, ClientSize.Height);
			Text = "RMS Meter " + N.ToString() + " Channels";

            ResumeLayout(false);
			// This is captured after the full layout so NormalizeForm can return to this size.
			m_ControlStateManager.OldFormSize = this.Size;
		}

		public override void UpdateUIFromCoreData()
		{
			// FireByCode stops the edit handlers from writing these values back to core data and
			// the property grid.
			FireByCode = true;

			for(int i = 0; i < N; i++)
			{
				checkHolds[i].Checked = rms.RMS_Hold[i];
                spins[i].EditValue = rms.Hold_Time_ms[i];
				spins[i].Enabled = rms.RMS_Hold[i];
				checkIndefinites[i].Checked = rms.Indefinite_RMS_Hold[i];
			}

			FireByCode = false;
		}

		public override void ModulePropertyChangedOutside(object sender, EventArgs args)
		{
			FireByCode = true;

			ModulePropertyDescriptor property = (ModulePropertyDescriptor)sender;

			// Outside edits always apply to the channel the property grid currently shows.
			int channel = rms.ChannelIndex;

			if(property.Name == "Hold Time (ms)")
			{
                // The unboxing cast needs property.Value to hold a boxed decimal. Any other
                // numeric type throws.
                spins[channel].Value = (decimal)property.Value;
			}
			else if(property.Name == "RMS Hold" || property.Name == "Indefinite RMS Hold")
			{
                checkHolds[channel].Checked = rms.RMS_Hold[channel];
                checkIndefinites[channel].Checked = rms.Indefinite_RMS_Hold[channel];
                spins[channel].Enabled = rms.RMS_Hold[channel];
			}
            else if (property.Name == "Meter Label")
            {
                textMeterLabels[channel].Text = (string)property.Value;
            }

			FireByCode = false;
		}

		void ChangeChannel(int i)
		{
			rms.ChannelIndex = i;

			// Every per-channel property is pushed so the grid shows channel i as a whole.
			Module.SetPropertyValue("Channel", rms.Channel[i]);
            Module.SetPropertyValue("Hold Time (ms)", rms.Hold_Time_ms[i]);
			// The grid shows boolean settings as "YES" or "NO" strings.
			Module.SetPropertyValue("RMS Hold", rms.RMS_Hold[i] ? "YES" : "NO");
			Module.SetPropertyValue("Indefinite RMS Hold", rms.Indefinite_RMS_Hold[i] ? "YES" : "NO");
            Module.SetPropertyValue("Meter Label", rms.Meter_Label[i]);
            Module.SetPropertyValue("Channel Identifier", rms.Channel_Identifier[i]);

			FormMain.Instance.propertyGrid.Refresh();
		}

		void spins_EditValueChanged(object sender, EventArgs e)
		{
			if(FireByCode) return;

			// A sender that is not one of these controls gives -1 and is ignored.
			int i = System.Array.IndexOf(spins, sender as SpinEdit);

			if (i >= 0)
			{
                decimal val = spins[i].Value;
				rms.Hold_Time_ms[i] = val;

				// Editing a channel that the property grid is not showing switches the grid to
				// that channel, which pushes all of its values. Otherwise only the changed
				// property is pushed.
				if(i != rms.ChannelIndex)
					ChangeChannel(i);
				else 
					Module.SetPropertyValueImmediately("Hold Time (ms)", val);
			}
		}

		void checkHold_CheckedChanged(object sender, EventArgs e)
		{
			if(FireByCode) return;

			int i = System.Array.IndexOf(checkHolds, sender as CheckEdit);

			if (i >= 0)
			{
				string labelVal = checkHolds[i].Checked ? "YES" : "NO";

				rms.RMS_Hold[i] = checkHolds[i].Checked;
                spins[i].Enabled = rms.RMS_Hold[i];

				// Hold and indefinite hold are mutually exclusive. Turning hold on clears
				// indefinite hold, and FireByCode stops the indefinite handler from running again
				// when its check box is changed here.
				if(rms.RMS_Hold[i] && rms.Indefinite_RMS_Hold[i])
				{
					rms.Indefinite_RMS_Hold[i] = false;

					FireByCode = true;
					checkIndefinites[i].Checked = false;
					FireByCode = false;
				}

				// The grid already shows this channel, so it updates hold, the enabled state of
				// hold time and the indefinite hold value that may have just been cleared.
				if(i != rms.ChannelIndex)
					ChangeChannel(i);
				else
				{
					Module.SetPropertyValue("RMS Hold", labelVal);
					Module.EnableProperty("Hold Time (ms)", rms.RMS_Hold[i]);
					Module.SetPropertyValueImmediately("Indefinite RMS Hold", rms.Indefinite_RMS_Hold[i] ? "YES" : "NO");
				}
			}
		}

		void checkIndefinite_CheckedChanged(object sender, EventArgs e)
		{
			if(FireByCode) return;

			int i = System.Array.IndexOf(checkIndefinites, sender as CheckEdit);

			if (i >= 0)
			{
				string labelVal = checkIndefinites[i].Checked ? "YES" : "NO";

				rms.Indefinite_RMS_Hold[i] = checkIndefinites[i].Checked;

				// This is the mirror of the rule in checkHold_CheckedChanged. Turning indefinite
				// hold on clears hold and disables the hold-time spin, and FireByCode keeps the
				// hold handler quiet.
				if(rms.Indefinite_RMS_Hold[i] && rms.RMS_Hold[i])
				{
					rms.RMS_Hold[i] = false;
					FireByCode = true;
					checkHolds[i].Checked = false;
                    spins[i].Enabled = false;
					FireByCode = false;
				}

				if(i != rms.ChannelIndex)
					ChangeChannel(i);
				else
				{
					Module.SetPropertyValue("Indefinite RMS Hold", labelVal);
					Module.SetPropertyValueImmediately("RMS Hold", rms.RMS_Hold[i] ? "YES" : "NO");
				}
			}
		}

        void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int i = System.Array.IndexOf(textMeterLabels, sender as TextEdit);
            if (i >= 0)
            {
                string val = textMeterLabels[i].Text;
                rms.Meter_Label[i] = val;

                if (i != rms.ChannelIndex)
                    ChangeChannel(i);
                else
                    Module.SetPropertyValueImmediately("Meter Label", val);
            }
        }

		public void UpdateStatus()
		{
			// Status values arrive off the UI thread and are marshalled through Invoke. status[0]
			// serves as the thread check, so at least one channel must exist.
			if(status[0].InvokeRequired)
			{
				if(StopStatusUpdate) return;

				try
				{
					IsInvoking = true;
					Invoke(new MethodInvoker(UpdateStatus), null);
					IsInvoking = false;
				}
				catch (Exception e)
				{
					Log.Error(e.ToString());
				}
			}
			else
			{
				lock (this)
				{
					try
					{
						// StopStatusUpdate is checked again here because it may change while the
						// Invoke is pending.
						if(StopStatusUpdate) return;

						SuspendLayout();

						for(int i = 0; i < N; i++)
							status[i].Value = rms.Status[i];

						ResumeLayout(false);
					}
					catch (Exception e)
					{
						Log.Error(e.ToString());
					}
				}
			}
		}

		#region Implementation of IEmbedForm
		public void MinimizeForm()
		{
			// The minimized view hides everything, then lines up the bars side by side with each
			// label below its bar. With 50 px bars the bars sit at x = 2, 53, 104 and so on.
			m_ControlStateManager.AddFormChildren(this);
			m_ControlStateManager.HiddenAllControls();

			Size rectSize = m_ControlStateManager.MinRect.Size;

            for (int n = N, GAP=70, i = 0; i < n; i++)
            {
                GAP = status[i].Width + 1;
                m_ControlStateManager.MoveControlTo(new Point(2 + GAP * i, 2), status[i]);
                status[i].Width = status[i].Width;
                status[i].BorderStyle = BorderStyle.FixedSingle;

                // The label leaves its group because the group is hidden in this view.
                // NormalizeForm puts it back.
                groups[i].Controls.Remove(textMeterLabels[i]);
                Controls.Add(textMeterLabels[i]);
                textMeterLabels[i].BorderStyle = BorderStyles.NoBorder;

                m_ControlStateManager.MoveChanControlTo(textMeterLabels[i], new Point(status[i].Left, status[i].Bottom + 1),
                                            status[i].Width + 2,
                                            0);

                if (i == n - 1)
                {
                   
                    textMeterLabels[i].Width = status[i].Width;
                }

                // The last label's right and bottom edges set the final form size.
                rectSize.Width = textMeterLabels[i].Right + 1;
                rectSize.Height = textMeterLabels[i].Bottom + 1;
            }
		    Size = new Size(rectSize.Width, rectSize.Height);

		
		}

		public void NormalizeForm()
		{

            for (int n = N, i = 0; i < n; i++)
            {
                // Labels must go back into their groups before Restore brings back the full
                // layout.
                Controls.Remove(textMeterLabels[i]);
                groups[i].Controls.Add(textMeterLabels[i]);
                textMeterLabels[i].BorderStyle = BorderStyles.Default;
            }
			Size = m_ControlStateManager.OldFormSize;
			m_ControlStateManager.Restore();

			// This re-applies the run-mode read-only state to the labels after the restore.
			UpdateUIForMode();
		}
		#endregion

		#region Implementation of IMode
		public override void UpdateUIForModeImpl()
		{
		    // The hold check boxes carry the privilege read-only state, so it is kept here.
		    for (int i = 0; i < N; i++)
		        textMeterLabels[i].ReadOnly = checkHolds[i].ReadOnly || Module.View.RunMode;
		}
		#endregion

		#region Implementation of IPrivilege
		public override void UpdateUIForPrivilegeImpl(bool readOnly)
		{
            // Privilege and run mode are combined here so a privilege update never unlocks labels
            // while in run mode.
            foreach (TextEdit t in textMeterLabels)
                t.ReadOnly = readOnly || Module.View.RunMode;
            foreach (CheckEdit t in checkHolds)
                t.ReadOnly = readOnly;
            foreach (SpinEdit t in spins)
                t.ReadOnly = readOnly;
            foreach (CheckEdit t in checkIndefinites)
                t.ReadOnly = readOnly;
		}
		#endregion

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
			this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
			this.SuspendLayout();
			// 
			// backstageViewItemSeparator1
			// 
			this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
			// 
			// FormRMS
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(282, 272);
			this.MinimizeBox = true;
			this.Name = "FormRMS";
			this.ShowInTaskbar = false;
			this.ResumeLayout(false);
		}
	}
}
