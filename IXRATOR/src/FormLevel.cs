using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.DrawLib;
using System.Reflection;
using RENRITIA.Interfaces;

using Microsoft.Win32;
using Node;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLevel : FormStatusCtrlDlg, Node.IEmbedForm, IMode
    {
        protected Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        private System.ComponentModel.IContainer components = null;

        DataLevel level;

        int N;
        int Group_W = 0;
        int Group_H = 0;
        DevExpress.XtraEditors.CheckEdit[] checkMutes;
        DevExpress.XtraEditors.SpinEdit[] spinLevels;
        DevExpress.XtraEditors.SpinEdit[] spinMaxs;
        DevExpress.XtraEditors.SpinEdit[] spinMins;
        DevExpress.XtraEditors.SpinEdit[] spinSteps;
        Label[] labelMax;
        Label[] labelMin;
        Label[] labelStep;
        Label[] labelRate;
        Label[] labelLevel;
        PictureBox[] pic;
        DevExpress.XtraEditors.TrackBarControl[] trackLevels;
        DevExpress.XtraEditors.ComboBoxEdit[] comboRates;
        DevExpress.XtraEditors.TextEdit[] textLabels;

        int cols;
        int rows;

        public FormLevel(CModule module)
            : base(module)
        {
            N = module.ModuleProto.nIn;
            level = (DataLevel)Module.CoreData;

            // N and level must be set before InitUI, which sizes every array from them. The
            // privilege and mode updates come after InitUI because they walk those arrays.
            InitializeComponent();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.AutoScroll = false;

            InitUI();

            UpdateUIForPrivilege();
            UpdateUIForMode();

            // Live level status is only opened for inc/dec modules. Other modules record
            // Attr_Unknown.
            if (level.IsIncDec)
            {
                StatusAttrType = EnumAttrType.LevelRamp_Status;
                OpenStatus(StatusAttrType);
            }
            else StatusAttrType = EnumAttrType.Attr_Unknown;
        }

        /// <summary>
        /// The whole background is cleared in one call. Together with the double-buffering styles
        /// above, this avoids painting the parent background first.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
        }

        private void InitUI()
        {
            const int space = 4;

            // A ganged module builds only one set of controls, at index 0, whatever N is.
            int level_N = level.GangEnabled ? 1 : N;

            int left = 0;
            int top = 0;

            int muteLeft = 23, muetTop = 3 + 1;
            int picBetweenICMWWLeft = 20;
            int picTop = 28;
            int trackBarTop = 28 + 3;
            int labelHeight = (int)CForm.GetFormLabelHeight(this);
            int labelWidth = 80;

            Size trackBarSize = new Size(42, 124);
            Size checkSize = new Size(trackBarSize.Width + 8, 20);
            Size picSize = new Size(trackBarSize.Width + 10, 130);

            Control ctlByLeftRight = null;
            Control ctlByTopBottom = null;

            Control wa = null;

            int groupWidth = 71;
            int editHeight = 20;
            int rowSpacing = 37;
            int maxTop = 185;
            int stepTop = maxTop + rowSpacing * 2;
            int rateTop = stepTop + (level.IsIncDec ? rowSpacing : 0);
            int labelTop = rateTop + (level.RampEnabled ? rowSpacing : 0);

            int _levelLabelHeight = labelTop + labelHeight;

            int labelLeft = 0;

            // These are starting estimates only. Once channel 0 has been laid out, Group_W and
            // Group_H are replaced with measured values. Channel 0 sits at offset 0, so it is
            // unaffected by the estimates.
            Group_W = groupWidth + 10;
            Group_H = _levelLabelHeight + editHeight + 10;


            // Up to 10 channels lie in one row. More are split over two rows with the first row
            // holding the odd one, so 15 channels give 8 columns and 7 in row 2.
            if (level_N <= 10)
            {
                cols = level_N;
                rows = 1;
            }
            else
            {
                cols = (level_N + 1) / 2;
                rows = 2;
            }

            int formWidth = Group_W * cols + 10;
            int formHeight = Group_H * rows + 10;



            checkMutes = new DevExpress.XtraEditors.CheckEdit[level_N];
            pic = new PictureBox[level_N];
            trackLevels = new DevExpress.XtraEditors.TrackBarControl[level_N];
            spinLevels = new DevExpress.XtraEditors.SpinEdit[level_N];
            labelMax = new Label[level_N];
            spinMaxs = new DevExpress.XtraEditors.SpinEdit[level_N];
            labelMin = new Label[level_N];
            spinMins = new DevExpress.XtraEditors.SpinEdit[level_N];
            if (level.IsIncDec)
            {
                labelStep = new Label[level_N];
                spinSteps = new DevExpress.XtraEditors.SpinEdit[level_N];
            }
            if (level.RampEnabled)
            {
                labelRate = new Label[level_N];
                comboRates = new DevExpress.XtraEditors.ComboBoxEdit[level_N];
            }
            labelLevel = new Label[level_N];
            textLabels = new DevExpress.XtraEditors.TextEdit[level_N];


            SuspendLayout();

            for (int i = 0; i < level_N; ++i)
            {
                int col = i % cols;
                int row = i / cols;

                checkMutes[i] = new ControlCheckEdit();
                pic[i] = new PictureBox();
                trackLevels[i] = new DevExpress.XtraEditors.TrackBarControl();
                spinLevels[i] = new ControlSpinEdit();
                labelMax[i] = new Label();
                spinMaxs[i] = new ControlSpinEdit();
                labelMin[i] = new Label();
                spinMins[i] = new ControlSpinEdit();
                if (level.IsIncDec)
                {
                    labelStep[i] = new Label();
                    spinSteps[i] = new ControlSpinEdit();
                    // In inc/dec mode the level box raises its buffered change with no delay.
                    spinLevels[i].Properties.EditValueChangedDelay = 0;
                }
                if (level.RampEnabled)
                {
                    labelRate[i] = new Label();
                    comboRates[i] = new ControlComboBoxEdit();
                }
                labelLevel[i] = new Label();
                textLabels[i] = new ControlTextEdit();

                if (i == 0)
                {
                    // The edit box width is taken from the measured text "Level Label" plus 2 px.
                    // The slider background is widened if "Maximum" would not fit across it.
                    labelWidth = (int)CForm.GetStringSizeF(labelLevel[i], "Level Label").Width + 2;

                    SizeF sizeMax = CForm.GetStringSizeF(labelMax[i], "Maximum");

                    if (picSize.Width < (int)Math.Round(sizeMax.Width, 0))
                    {
                        picSize.Width = (int)Math.Round(sizeMax.Width, 0);
                    }
                }

                ((System.ComponentModel.ISupportInitialize)(checkMutes[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(pic[i])).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(trackLevels[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(spinLevels[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(spinMaxs[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(spinMins[i].Properties)).BeginInit();
                if (level.IsIncDec) ((System.ComponentModel.ISupportInitialize)(spinSteps[i].Properties)).BeginInit();
                if (level.RampEnabled) ((System.ComponentModel.ISupportInitialize)(comboRates[i].Properties)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(textLabels[i].Properties)).BeginInit();

                int _leftIndex = left + Group_W * col;
                int _topIndex = top + Group_H * row;



                checkMutes[i].Properties.Caption = "Mute";
                checkMutes[i].Size = checkSize;
                checkMutes[i].Width = trackBarSize.Width + 8;
                checkMutes[i].Location = new Point(muteLeft + _leftIndex - 1, muetTop + _topIndex);
                // Each channel owns a block of ten tab stops (10*i + 0 to 7), so tabbing walks one
                // channel's controls before moving to the next.
                checkMutes[i].TabIndex = 10 * i + 0;
                checkMutes[i].EditValue = level.Muted[i];
                checkMutes[i].CheckedChanged += (_ctlSender, _e) => { CheckMute_CheckedChanged(_ctlSender, _e); };



                pic[i].BackgroundImageLayout = ImageLayout.Stretch;
                pic[i].BackgroundImage = Properties.Resources.trackbar_bg;
                pic[i].Location = new Point(picBetweenICMWWLeft + _leftIndex, picTop + _topIndex);
                pic[i].Size = picSize;
                pic[i].SizeMode = PictureBoxSizeMode.AutoSize;
                pic[i].TabStop = false;

                ctlByTopBottom = pic[i];
                ctlByLeftRight = trackLevels[i];
                wa = pic[i];


                trackLevels[i].Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                // Trackbar positions are tenths of a dB, so a limit of -12.5 dB becomes -125. The
                // int cast truncates anything finer than 0.1 dB.
                trackLevels[i].Properties.Maximum = (int)(level.Maximum[i] * 10);
                trackLevels[i].Properties.Minimum = (int)(level.Minimum[i] * 10);
                trackLevels[i].Properties.Orientation = Orientation.Vertical;
                trackLevels[i].Properties.TickFrequency = 100;
                trackLevels[i].Properties.TickStyle = TickStyle.Both;
                trackLevels[i].TabIndex = 10 * i + 1;
                trackLevels[i].Size = new Size(trackBarSize.Width, trackBarSize.Height);
                // This centers the control horizontally under the slider background image of the
                // same channel.
                trackLevels[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, trackBarTop + _topIndex);
                trackLevels[i].EditValue = level.Level_dB[i] * 10;
                trackLevels[i].EditValueChanged += (_ctlSender, _e) => { TrackLevel_EditValueChanged(_ctlSender, _e); };
                trackLevels[i].BackColor = Color.Transparent;



                wa = pic[i];
                ctlByLeftRight = spinLevels[i];

                spinLevels[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                spinLevels[i].Properties.MaxValue = level.Maximum[i];
                spinLevels[i].Properties.MinValue = level.Minimum[i];
                spinLevels[i].TabIndex = 10 * i + 2;
                spinLevels[i].Size = new Size(ctlByTopBottom.Width, editHeight);
                spinLevels[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                spinLevels[i].EditValue = level.Level_dB[i];
                spinLevels[i].EditValueChanged += (_ctlSender, _e) => { SpinLevel_EditValueChanged(_ctlSender, _e); };

                m_ControlStateManager.MinRect = new Rectangle(0, 0, ctlByTopBottom.Right + 10, ctlByLeftRight.Bottom);



                wa = spinLevels[i];
                ctlByLeftRight = labelMax[i];
                labelMax[i].Name = "labelMax" + i.ToString();
                labelMax[i].Text = "Maximum";
                labelMax[i].AutoSize = true;

                SizeF strSize = CForm.GetStringSizeF(ctlByLeftRight, ctlByLeftRight.Text);
                labelMax[i].Size = new Size((int)strSize.Width + 2, (int)strSize.Height + 2);
                labelMax[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space);



                wa = labelMax[i];
                ctlByLeftRight = spinMaxs[i];
                spinMaxs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                            new DevExpress.XtraEditors.Controls.EditorButton()});
                spinMaxs[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                // -100 to +12 dB is the same full span the trackbar is widened to in
                // UpdateUIFromCoreData.
                spinMaxs[i].Properties.MaxValue = 12;
                spinMaxs[i].Properties.MinValue = -100;
                spinMaxs[i].TabIndex = 10 * i + 3;
                spinMaxs[i].Size = new Size(labelWidth, editHeight);
                spinMaxs[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                spinMaxs[i].EditValue = level.Maximum[i];
                spinMaxs[i].EditValueChanged += (_ctlSender, _e) => { SpinMax_EditValueChanged(_ctlSender, _e); };
                // Labels are first centered, then moved to the left edge of the edit boxes so that
                // label and box line up.
                labelLeft = spinMaxs[i].Left;
                labelMax[i].Left = labelLeft;



                wa = spinMaxs[i];
                ctlByLeftRight = labelMin[i];
                labelMin[i].Text = "Minimum";
                labelMin[i].AutoSize = true;
                // The Minimum, step and rate labels reuse the size measured for "Maximum".
                labelMin[i].Size = new Size((int)strSize.Width + 2, (int)strSize.Height + 2);
                labelMin[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                labelMin[i].Left = labelLeft;



                wa = labelMin[i];
                ctlByLeftRight = spinMins[i];
                spinMins[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                            new DevExpress.XtraEditors.Controls.EditorButton()});
                spinMins[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                spinMins[i].Properties.MaxValue = 12;
                spinMins[i].Properties.MinValue = -100;
                spinMins[i].TabIndex = 10 * i + 4;
                spinMins[i].Size = new Size(labelWidth, editHeight);
                spinMins[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                spinMins[i].EditValue = level.Minimum[i];
                spinMins[i].EditValueChanged += (_ctlSender, _e) => { SpinMin_EditValueChanged(_ctlSender, _e); };



                wa = spinMins[i];



                if (level.IsIncDec)
                {
                    ctlByLeftRight = labelStep[i];
                    labelStep[i].Size = new Size((int)strSize.Width + 2, (int)strSize.Height + 2);
                    labelStep[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space);
                    labelStep[i].Text = "Inc/Dec Step";
                    labelStep[i].Left = labelLeft;



                    wa = labelStep[i];
                    ctlByLeftRight = spinSteps[i];
                    spinSteps[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                    spinSteps[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                                            new DevExpress.XtraEditors.Controls.EditorButton()});
                    spinSteps[i].Properties.MaxValue = 15;
                    spinSteps[i].Properties.MinValue = 1;
                    spinSteps[i].TabIndex = 10 * i + 5;
                    spinSteps[i].Size = new Size(labelWidth, editHeight);
                    spinSteps[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space);
                    spinSteps[i].EditValue = level.Level_Inc_Dec_dB[i];
                    spinSteps[i].EditValueChanged += (_ctlSender, _e) => { SpinStep_EditValueChanged(_ctlSender, _e); };
                    wa = spinSteps[i];
                }


                if (level.RampEnabled)
                {
                    ctlByLeftRight = labelRate[i];
                    labelRate[i].Size = new Size((int)strSize.Width + 2, (int)strSize.Height + 2);
                    labelRate[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space);
                    labelRate[i].Text = "Rate (ms)";
                    labelRate[i].Left = labelLeft;



                    wa = labelRate[i];
                    ctlByLeftRight = comboRates[i];
                    // The text cannot be typed, so the selection handler only ever parses one of
                    // the listed values, 100 to 1000 ms in steps of 100.
                    comboRates[i].Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                    comboRates[i].Properties.DropDownRows = 10;

                    EditorButton bconfig = new EditorButton(ButtonPredefines.DropDown);
                    comboRates[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { bconfig});
                    comboRates[i].Properties.Items.AddRange(new object[] {
                                            100,
                                            200,
                                            300,
                                            400,
                                            500,
                                            600,
                                            700,
                                            800,
                                            900,
                                            1000});

                    comboRates[i].TabIndex = 10 * i + 6;
                    comboRates[i].Size = new Size(labelWidth, editHeight);
                    comboRates[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space);
                    // The stored rate is shown as text. A value that is not in the list still
                    // displays.
                    comboRates[i].Text = level.Ramp_Rate[i].ToString();
                    comboRates[i].SelectedIndexChanged += (_ctlSender, _e) => { comboRate_SelectedIndexChanged(_ctlSender, _e); };
                    wa = comboRates[i];
                }


                ctlByLeftRight = labelLevel[i];
                labelLevel[i].Text = "Level Label";


                SizeF strTitleSize = CForm.GetStringSizeF(ctlByLeftRight, ctlByLeftRight.Text);
                labelLevel[i].AutoSize = true;
                labelLevel[i].Size = new Size((int)strTitleSize.Width + 2, (int)strTitleSize.Height + 2);
                labelLevel[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                labelLevel[i].Left = labelLeft;



                wa = labelLevel[i];
                ctlByLeftRight = textLabels[i];
                textLabels[i].TabIndex = 10 * i + 7;
                textLabels[i].Size = new Size(labelWidth, editHeight);
                textLabels[i].Location = new Point(ctlByTopBottom.Left + (ctlByTopBottom.Width - ctlByLeftRight.Width) / 2, wa.Bottom + space / 2);
                textLabels[i].Text = level.Level_Label[i];
                textLabels[i].EditValueChanged += (_ctlSender, _e) => { textLabel_EditValueChanged(_ctlSender, _e); };



                if (i == 0)
                {
                    // Channel 0 starts at top 0, so the bottom of its label box is the full group
                    // height. The group width follows the measured label width plus 10.
                    Group_H = textLabels[i].Bottom;
                    Group_W = labelWidth + 10;
                    formWidth = Group_W * cols + 20;
                    formHeight = Group_H * rows + 10;
                }


                Controls.Add(checkMutes[i]);
                Controls.Add(trackLevels[i]);
                Controls.Add(pic[i]);
                Controls.Add(spinLevels[i]);
                Controls.Add(labelMax[i]);
                Controls.Add(spinMaxs[i]);
                Controls.Add(labelMin[i]);
                Controls.Add(spinMins[i]);
                if (level.IsIncDec)
                {
                    Controls.Add(labelStep[i]);
                    Controls.Add(spinSteps[i]);
                }
                if (level.RampEnabled)
                {
                    Controls.Add(labelRate[i]);
                    Controls.Add(comboRates[i]);
                }
                Controls.Add(labelLevel[i]);
                Controls.Add(textLabels[i]);

                ((System.ComponentModel.ISupportInitialize)(checkMutes[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(pic[i])).EndInit();
                ((System.ComponentModel.ISupportInitialize)(trackLevels[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(spinLevels[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(spinMaxs[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(spinMins[i].Properties)).EndInit();
                if (level.IsIncDec) ((System.ComponentModel.ISupportInitialize)(spinSteps[i].Properties)).EndInit();
                if (level.RampEnabled) ((System.ComponentModel.ISupportInitialize)(comboRates[i].Properties)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(textLabels[i].Properties)).EndInit();
            }

            ClientSize = new Size(formWidth, formHeight);

            // Module types not listed here keep the caption from InitializeComponent.
            if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level)
                Text = N.ToString() + " Channels Level Control";
            else if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged)
                Text = N.ToString() + " Channels ganged Level Control";
            else if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec)
                Text = N.ToString() + " Channels Inc/Dec Level Control";
            else if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged)
                Text = N.ToString() + " Channels Inc/Dec ganged Level Control";
            else if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp)
                Text = N.ToString() + " Channels Inc/Dec Ramp Level Control";
            else if (Module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                Text = N.ToString() + " Channels Inc/Dec Ramp ganged Level Control";

            ResumeLayout(false);

            // The laid-out size is kept so NormalizeForm can return to it after the compact view.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;

            int level_N = level.GangEnabled ? 1 : N;
            for (int i = 0; i < level_N; ++i)
            {
                checkMutes[i].EditValue = level.Muted[i];

                // Both bounds are first widened to the full span (-100 to +12 dB, held as tenths)
                // before the stored bounds go in. This way neither the new Maximum nor the new
                // Minimum is ever set while the other still holds an old value that would cross
                // it.
                trackLevels[i].Properties.Maximum = 120;
                trackLevels[i].Properties.Minimum = -1000;
                spinLevels[i].Properties.MaxValue = 12;
                spinLevels[i].Properties.MinValue = -100;

                trackLevels[i].Properties.Maximum = (int)(level.Maximum[i] * 10);
                trackLevels[i].Properties.Minimum = (int)(level.Minimum[i] * 10);
                trackLevels[i].EditValue = (int)(level.Level_dB[i] * 10);

                spinLevels[i].Properties.MaxValue = level.Maximum[i];
                spinLevels[i].Properties.MinValue = level.Minimum[i];
                spinLevels[i].EditValue = level.Level_dB[i];

                spinMaxs[i].EditValue = level.Maximum[i];
                spinMins[i].EditValue = level.Minimum[i];
                if (level.IsIncDec)
                {
                    spinSteps[i].EditValue = level.Level_Inc_Dec_dB[i];
                }
                if (level.RampEnabled)
                {
                    comboRates[i].Text = level.Ramp_Rate[i].ToString();
                }
            }

            FireByCode = false;
        }
        /// <summary>
        /// This is called when a module property is changed from outside the window. It updates
        /// only the controls of level.ChannelIndex, matching the exact property names that
        /// ChangeChannel publishes. FireByCode keeps the control handlers from sending the value
        /// back.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;

            if (pd.Name == "Muted")
            {
                checkMutes[level.ChannelIndex].Checked = level.Muted[level.ChannelIndex];
            }
            else if (pd.Name == "Level (dB)")
            {
                decimal v_dB = level.Level_dB[level.ChannelIndex];

                spinLevels[level.ChannelIndex].Value = v_dB;
                trackLevels[level.ChannelIndex].Value = (int)(v_dB * 10);
            }
            else if (pd.Name == "Maximum")
            {
                // After a limit changes, the level is re-read from the data and shown again, since
                // it may now differ from what the controls hold.
                decimal v_dB = level.Level_dB[level.ChannelIndex];
                decimal v_max = level.Maximum[level.ChannelIndex];

                spinMaxs[level.ChannelIndex].Value = v_max;
                trackLevels[level.ChannelIndex].Properties.Maximum = (int)(v_max * 10);

                spinLevels[level.ChannelIndex].Value = v_dB;
                trackLevels[level.ChannelIndex].Value = (int)(v_dB * 10);
            }
            else if (pd.Name == "Minimum")
            {
                decimal v_dB = level.Level_dB[level.ChannelIndex];
                decimal v_min = level.Minimum[level.ChannelIndex];

                spinMins[level.ChannelIndex].Value = v_min;
                trackLevels[level.ChannelIndex].Properties.Minimum = (int)(v_min * 10);

                spinLevels[level.ChannelIndex].Value = v_dB;
                trackLevels[level.ChannelIndex].Value = (int)(v_dB * 10);
            }
            else if (pd.Name == "Level Inc/Dec (dB)")
            {
                if (spinSteps != null) spinSteps[level.ChannelIndex].Value = level.Level_Inc_Dec_dB[level.ChannelIndex];
            }
            else if (pd.Name == "Ramp Rate (ms)")
            {
                comboRates[level.ChannelIndex].Text = level.Ramp_Rate[level.ChannelIndex].ToString();
            }
            else if (pd.Name == "Level Label")
            {
                textLabels[level.ChannelIndex].Text = level.Level_Label[level.ChannelIndex];
            }

            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            // ChannelIndex is set first because ModulePropertyChangedOutside and the handlers
            // index every array with it.
            level.ChannelIndex = i;
            Module.SetPropertyValue("Channel", "Channel " + (i + 1).ToString());
            Module.SetPropertyValue("Muted", level.Muted[i] ? "YES" : "NO");
            Module.SetPropertyValue("Level (dB)", level.Level_dB[i]);
            Module.SetPropertyValue("Maximum", level.Maximum[i]);
            Module.SetPropertyValue("Minimum", level.Minimum[i]);
            Module.SetPropertyValue("Level Inc/Dec (dB)", level.Level_Inc_Dec_dB[i]);
            // Ramp Rate is only published when ramping is enabled. Inc/Dec step is published
            // whatever the mode.
            if (level.RampEnabled) Module.SetPropertyValue("Ramp Rate (ms)", level.Ramp_Rate[i]);
            Module.SetPropertyValue("Level Label", level.Level_Label[i]);
            // Only the last call uses the Immediately variant. The calls before it use plain
            // SetPropertyValue.
            Module.SetPropertyValueImmediately("Channel Identifier", level.Channel_Identifier[i]);
        }

        private void CheckMute_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.CheckEdit>(checkMutes,
                (DevExpress.XtraEditors.CheckEdit)sender);
            // A sender that is not in the array gives -1 and is ignored.
            if (i < 0) return;
            level.Muted[i] = checkMutes[i].Checked;
            // Editing a channel that is not the current one first makes it current and republishes
            // all of its values. Only when it already is current is the single property pushed.
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Muted", level.Muted[i] ? "YES" : "NO");
        }

        private void TrackLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.TrackBarControl>(trackLevels,
                (DevExpress.XtraEditors.TrackBarControl)sender);
            if (i < 0) return;
            // This turns tenths back into dB, so position -125 gives -12.5 dB.
            decimal v_dB = (decimal)trackLevels[i].Value / 10;
            level.Level_dB[i] = v_dB;
            // FireByCode is raised around the spin update so SpinLevel_EditValueChanged does not
            // echo the change back to the trackbar and the module.
            FireByCode = true;
            spinLevels[i].Value = v_dB;
            FireByCode = false;
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Level (dB)", v_dB);
        }
        private void SpinLevel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinLevels,
                (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0) return;
            decimal v_dB = spinLevels[i].Value;
            level.Level_dB[i] = v_dB;
            FireByCode = true;
            trackLevels[i].Value = (int)(v_dB * 10);
            FireByCode = false;
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Level (dB)", v_dB);
        }
        private void SpinMax_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // FireByCode is raised before any control is touched. Writing spinMaxs and trackLevels
            // below would otherwise re-enter this and the level handlers. It must be lowered on
            // every exit, including the not-found return.
            FireByCode = true;
            int i = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinMaxs,
                (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0)
            {
                FireByCode = false;
                return;
            }
            decimal v_dB = spinMaxs[i].Value;
            // The maximum may not go below the channel minimum. With a minimum of -20, typing -30
            // leaves the maximum at -20 and writes that back into the box.
            if (v_dB < level.Minimum[i])
            {
                v_dB = level.Minimum[i];
                spinMaxs[i].Value = v_dB;
            }
            level.Maximum[i] = v_dB;
            // A level above the new maximum is pulled down to it. The trackbar is then moved to
            // the stored level so it stays inside its new range.
            if (level.Level_dB[i] > v_dB) level.Level_dB[i] = v_dB;
            spinLevels[i].Properties.MaxValue = v_dB;
            trackLevels[i].Properties.Maximum = (int)(v_dB * 10);
            trackLevels[i].Value = (int)(level.Level_dB[i] * 10);
            if (i != level.ChannelIndex) ChangeChannel(i);
            else
            {
                // Level (dB) is sent as well because the clamp above may have changed it.
                Module.SetPropertyValue("Level (dB)", level.Level_dB[i]);
                Module.SetPropertyValueImmediately("Maximum", v_dB);
            }
            FireByCode = false;
        }
        private void SpinMin_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            FireByCode = true;
            int i = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinMins,
                (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0)
            {
                FireByCode = false;
                return;
            }
            decimal v_dB = spinMins[i].Value;
            // This mirrors SpinMax: the minimum may not exceed the maximum, and a level below the
            // new minimum is raised to it.
            if (v_dB > level.Maximum[i])
            {
                v_dB = level.Maximum[i];
                spinMins[i].Value = v_dB;
            }
            level.Minimum[i] = v_dB;
            if (level.Level_dB[i] < v_dB) level.Level_dB[i] = v_dB;
            spinLevels[i].Properties.MinValue = v_dB;
            trackLevels[i].Properties.Minimum = (int)(v_dB * 10);
            trackLevels[i].Value = (int)(level.Level_dB[i] * 10);
            if (i != level.ChannelIndex) ChangeChannel(i);
            else
            {
                Module.SetPropertyValue("Level (dB)", level.Level_dB[i]);
                Module.SetPropertyValueImmediately("Minimum", v_dB);
            }
            FireByCode = false;
        }
        private void SpinStep_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinSteps,
                (DevExpress.XtraEditors.SpinEdit)sender);
            if (i < 0) return;
            decimal v_dB = spinSteps[i].Value;
            level.Level_Inc_Dec_dB[i] = v_dB;
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Level Inc/Dec (dB)", v_dB);
        }

        private void comboRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.ComboBoxEdit>(comboRates,
                (DevExpress.XtraEditors.ComboBoxEdit)sender);
            if (i < 0) return;
            // Parsing relies on the text editor being disabled, so Text is always a listed number.
            int v = int.Parse(comboRates[i].Text);
            level.Ramp_Rate[i] = v;
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Ramp Rate (ms)", v);
        }

        private void textLabel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf<DevExpress.XtraEditors.TextEdit>(textLabels,
                (DevExpress.XtraEditors.TextEdit)sender);
            if (i < 0) return;
            level.Level_Label[i] = textLabels[i].Text;
            if (i != level.ChannelIndex) ChangeChannel(i);
            else Module.SetPropertyValueImmediately("Level Label", level.Level_Label[i]);
        }

        public void UpdateStatus()
        {
            // Status updates can arrive off the UI thread. They are marshalled back through
            // Invoke, which runs this method again on the UI thread. StopStatusUpdate is checked
            // both before the marshal and inside the lock.
            if (InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (System.Exception ex) { Log.Error(ex.ToString()); }
                return;
            }
            lock (this)
            {
                try
                {
                    if (StopStatusUpdate) return;
                    SuspendLayout();
                    FireByCode = true;
                    int level_N = level.GangEnabled ? 1 : N;
                    for (int i = 0; i < level_N; ++i)
                    {
                        // Only the level is refreshed from status. Limits, mute and the other
                        // fields are left as they are.
                        trackLevels[i].Value = (int)(level.Level_dB[i] * 10);
                        spinLevels[i].Value = level.Level_dB[i];
                    }
                    FireByCode = false;
                    ResumeLayout(false);
                }
                catch (System.Exception ex) { Log.Error(ex.ToString()); }
            }
        }


        #region
        /// <summary>
        /// This is the compact view. Every control is hidden and only mute, slider, level box and a
        /// borderless label are moved into place. The form is then sized to the last channel's
        /// label.
        /// </summary>
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size minSzie = m_ControlStateManager.MinRect.Size;

            int level_N = level.GangEnabled ? 1 : N;
            const int Group_Width_Index = 20;
            const int Group_Height_Index = 4;
            const int Left_Space = 8;
            const int Top_Space = 8;

            int groupMoveSpace = 0;
            int muteLeftMoveSpace = -Group_Width_Index;
            int muteTopMoveSpace = -Group_Height_Index;
            int minHeightSpace = 0;


            for (int i = 0; i < level_N; ++i)
            {

                if (i == 0)
                {
                    minHeightSpace = spinLevels[0].Bottom - checkMutes[0].Top;

                    // This is the width each full group loses in compact view. Column c is pulled
                    // left by c times (this + 8), so the columns close up around the slider
                    // images.
                    groupMoveSpace = Group_W - pic[i].Width - 13;
                }

                int col = i % cols;
                int row = i / cols;

                // The shift grows with the column, so column 0 moves only 20 px left and each
                // later column moves further.
                muteLeftMoveSpace = -(Group_Width_Index + col * (Left_Space + groupMoveSpace));
                // Each later row moves up by the space the compact view frees. That is the full
                // group height minus the compact height minus an 8 px gap, so row 1 sits just
                // under row 0. On row 0 this is just the fixed 4 px lift.
                muteTopMoveSpace = -(Group_Height_Index + row * (Group_H - minHeightSpace - Top_Space));


                m_ControlStateManager.MoveControls(
                    muteLeftMoveSpace,
                    muteTopMoveSpace,
                    pic[i], checkMutes[i], trackLevels[i], spinLevels[i]);

                textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;

                m_ControlStateManager.MoveChanControlTo(
                    textLabels[i], new Point(pic[i].Left, spinLevels[i].Bottom + Group_Height_Index),
                    pic[i].Width + Group_Height_Index + 1, 0);

                // In the last column the label is cut to the slider image width so it does not
                // widen the form.
                if (col == (cols - 1))
                {
                    textLabels[i].Width = pic[i].Width + 1;
                }

                if (i == 0)
                {
                    // From here on this holds the compact height of a channel group (mute top to
                    // label bottom). Rows after the first are placed with it.
                    minHeightSpace = textLabels[0].Bottom - checkMutes[0].Top;
                }
                minSzie.Width = Math.Max(i == 0 ? 0 : minSzie.Width, textLabels[i].Right + 1);
                minSzie.Height = textLabels[i].Bottom + 1;
            }
            this.Size = new Size(minSzie.Width, minSzie.Height);
        }
        public void NormalizeForm()
        {
            int level_N = level.GangEnabled ? 1 : N;
            for (int i = 0; i < level_N; ++i)
            {
                textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            }

            // The size is restored before the controls. Mode is re-applied afterwards so the label
            // read-only state follows run mode again.
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }
        #endregion



        #region
        public override void UpdateUIForModeImpl()
        {
            // Labels are read-only in run mode independent of privilege.
            foreach (var c in textLabels) c.ReadOnly = Module.View.RunMode;
        }
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (var c in checkMutes) c.ReadOnly = readOnly;
            foreach (var c in spinLevels) c.ReadOnly = readOnly;
            foreach (var c in spinMaxs) c.ReadOnly = readOnly;
            foreach (var c in spinMins) c.ReadOnly = readOnly;
            // spinSteps and comboRates are only created for inc/dec and ramp modules and stay null
            // otherwise.
            if (spinSteps != null) foreach (var c in spinSteps) c.ReadOnly = readOnly;
            foreach (var c in trackLevels) c.ReadOnly = readOnly;
            if (comboRates != null) foreach (var c in comboRates) c.ReadOnly = readOnly;
            foreach (var c in textLabels) c.ReadOnly = readOnly || Module.View.RunMode;
        }
        #endregion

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(609, 81);
            this.Margin = new System.Windows.Forms.Padding(3, 6, 3, 6);
            this.MinimizeBox = true;
            this.Name = "FormLevel";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
        }
    }
}
