using System;
using System.Windows.Forms;
using DevExpress.XtraTab;
using RENRITIA.DrawLib.GraphControls;


#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormDmInput : FormStatusCtrlDlg
    {
        #region Variables
        FormTableLayout m_FormTableLayout;

        DataDmInput input;
        int N;
        public FormAecAdv[] FormAdvs;
        Label[] labels;
        ControlBulb[] bulbPeak;
        ControlComboBoxEdit[] comboGains;
        ControlCheckEdit[] checkPowers; 
        ControlCheckEdit[] checkInputs;
        ControlSpinEdit[] spinLeveldbs;
        ControlCheckEdit[] checkInverts;
        #endregion

        #region Contructor
        public FormDmInput(CModule module)
            : base(module)
        {
            // The module's data must be read before InitializeComponent and InitUI, because InitUI
            // sizes every row array by N. UpdateUIForPrivilege then walks those arrays, so it has
            // to come after InitUI.
            input = (DataDmInput)Module.CoreData;
            N = input.N; 
            StatusAttrType = EnumAttrType.GALRELOR_Peak_Status;
            InitializeComponent();
            InitUI();
            UpdateUIForPrivilege();
            OpenStatus(StatusAttrType);
        }

        public void InitUI()
        {
            m_FormTableLayout = new FormTableLayout(this.tlpTop, -1, 30, 24);
            labels = new Label[N];
            bulbPeak = new ControlBulb[N];
            comboGains = new ControlComboBoxEdit[N];
            checkPowers  = new ControlCheckEdit[N];
            checkInputs  = new ControlCheckEdit[N];
            spinLeveldbs = new ControlSpinEdit[N];
            checkInverts = new ControlCheckEdit[N];

            for (int i = 0; i < N; i++)
            {
                labels[i] = new Label();
                bulbPeak[i] = new ControlBulb();
                comboGains[i] = new ControlComboBoxEdit();
                checkPowers[i] = new ControlCheckEdit();
                checkInputs[i] = new ControlCheckEdit();
                spinLeveldbs[i] = new ControlSpinEdit();
                checkInverts[i] = new ControlCheckEdit();
                // BeginInit runs for every row before any layout work. The matching EndInit calls
                // come at the end of each row, after its properties and handlers are set.
                comboGains[i].Properties.BeginInit();
                checkPowers[i].Properties.BeginInit();
                checkInputs[i].Properties.BeginInit();
                spinLeveldbs[i].Properties.BeginInit();
                checkInverts[i].Properties.BeginInit();
            }
            this.SuspendLayout();
            for (int i = 0; i < N; i++)
            {
                labels[i].Text = (i+1).ToString();
                // The column indices 0 to 6 must match the header labels in tlpTop: Channel, Peak,
                // Gain, Phantom Power, Mute, Level, Invert.
                m_FormTableLayout.PlaceControl(labels  [i],       i, 0);
                // 呼吸灯
                CFormUtil.gInitControlBolb(this, bulbPeak[i], "controlBulb" + i.ToString(), UtilUI.CalcBulbState(input.Peak[i]));
                m_FormTableLayout.PlaceControl(bulbPeak[i],       i, 1);
                // comboGain
                this.comboGains[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                    new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                this.comboGains[i].Properties.Items.AddRange(new object[] {
            "66",
            "60",
            "54",
            "48",
            "42",
            "36",
            "30",
            "24",
            "18",
            "12",
            "6",
            "0"});
                // With text entry disabled, Text can only be one of the listed values. That keeps
                // int.Parse and the sbyte cast in comboGain_SelectedIndexChanged from failing or
                // overflowing.
                this.comboGains[i].Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                this.comboGains[i].Properties.DropDownRows = 16;
                m_FormTableLayout.PlaceControl(comboGains[i],     i, 2);
                // Each row gets a tab-index block of 8, so row 1's gain is 8 and its invert is 12.
                // This keeps tab order row by row.
                comboGains[i].TabIndex = i*8+0;
                // The initial value is set before the handler is attached, so loading the form
                // never writes back to the module.
                comboGains[i].Text = input.Input_Gain_dB[i].ToString();
                this.comboGains[i].SelectedIndexChanged += new System.EventHandler(this.comboGain_SelectedIndexChanged);
                // ---------------------------
                // checkPowers
                // ---------------------------
                this.checkPowers[i].Properties.Caption = "";
                this.checkPowers[i].Properties.FullFocusRect = true;
                this.checkPowers[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.checkPowers[i].Margin = new System.Windows.Forms.Padding(0);
                m_FormTableLayout.PlaceControl(checkPowers[i],    i, 3);
                this.checkPowers[i].TabIndex = i*8+1;
                this.checkPowers[i].Checked = input.Phantom_Power[i];
                this.checkPowers[i].CheckedChanged += new System.EventHandler(this.checkPower_CheckedChanged);
                // ---------------------------
                // checkInputs
                // ---------------------------
                this.checkInputs[i].Properties.Caption = "";
                this.checkInputs[i].Properties.FullFocusRect = true;
                this.checkInputs[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.checkInputs[i].Margin = new System.Windows.Forms.Padding(0);
                m_FormTableLayout.PlaceControl(checkInputs[i],    i, 4);
                this.checkInputs[i].TabIndex = i*8+2;
                // A checked box means the channel is muted, which matches "Muted" in
                // ChangeChannel.
                this.checkInputs[i].Checked = input.Input[i];
                this.checkInputs[i].CheckedChanged += new System.EventHandler(this.checkInput_CheckedChanged);
                // ---------------------------
                // spinLeveldbs
                // ---------------------------
                this.spinLeveldbs[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
                // Buffered mode delays EditValueChanged while the value is still changing, so the
                // module is not sent every intermediate spin step.
                this.spinLeveldbs[i].Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
                // The four ints are the decimal's low, mid and high words plus flags, so this is
                // 12.
                this.spinLeveldbs[i].Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
                // The sign bit in the fourth element makes this -100, so the level range is -100
                // to 12 dB.
                this.spinLeveldbs[i].Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
                spinLeveldbs[i].TabIndex = i * 8 + 3;
                m_FormTableLayout.PlaceControl(spinLeveldbs[i],   i, 5);
                spinLeveldbs[i].EditValue = input.Input_Level_dB[i];
                this.spinLeveldbs[i].EditValueChanged += new System.EventHandler(this.spins_EditValueChanged);
                // ---------------------------
                // checkInverts
                // ---------------------------
                this.checkInverts[i].Properties.Caption = "";
                this.checkInverts[i].Properties.FullFocusRect = true;
                this.checkInverts[i].Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
                this.checkInverts[i].Margin = new System.Windows.Forms.Padding(0);
                m_FormTableLayout.PlaceControl(checkInverts[i],   i, 6);
                this.checkInverts[i].TabIndex = i*8+4;
                this.checkInverts[i].Checked = input.Inverted[i];
                this.checkInverts[i].CheckedChanged += new System.EventHandler(this.checkInvert_CheckedChanged);
                Controls.Add(this.labels[i]);
                Controls.Add(this.bulbPeak[i]);
                Controls.Add(this.comboGains[i]);
                Controls.Add(this.checkPowers[i]);
                Controls.Add(this.checkInputs[i]);
                Controls.Add(this.spinLeveldbs[i]);
                Controls.Add(this.checkInverts[i]);
                comboGains  [i].Properties.EndInit();
                checkPowers [i].Properties.EndInit();
                checkInputs [i].Properties.EndInit();
                checkInverts[i].Properties.EndInit();
                spinLeveldbs[i].Properties.EndInit();
            }
            this.ResumeLayout(false);
            // The form's height follows the last row's bottom edge plus 5 pixels. This indexes N -
            // 1, so N must be at least 1.
            ClientSize = new System.Drawing.Size(ClientSize.Width, checkInverts[N - 1].Bottom+5);
           
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode makes the change handlers return early, so refreshing from the data is
            // not echoed back to the module.
            FireByCode = true;
            for (int i = 0; i < N; i++)
            {
                bulbPeak[i].State = UtilUI.CalcBulbState(input.Peak[i]);
                comboGains[i].Text = input.Input_Gain_dB[i].ToString();
                checkPowers[i].Checked = input.Phantom_Power[i];
                checkInputs[i].Checked = input.Input[i];
                spinLeveldbs[i].EditValue = input.Input_Level_dB[i];
                checkInverts[i].Checked = input.Inverted[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor descriptor = (ModulePropertyDescriptor)sender;
            // The property grid shows only the channel at ChannelIndex, so only that row is
            // refreshed. An unrecognised property name changes nothing.
            int channel = input.ChannelIndex;
            if (descriptor.Name == "Input Gain(dB)")
            {
                comboGains[channel].Text = input.Input_Gain_dB[channel].ToString();
            }
            else if (descriptor.Name == "Phantom Power")
            {
                checkPowers[channel].Checked = input.Phantom_Power[channel];
            }
            else if (descriptor.Name == "Input")
            {
                checkInputs[channel].Checked = input.Input[channel];
            }
            else if (descriptor.Name == "Input Level(dB)")
            {
                spinLeveldbs[channel].Value = input.Input_Level_dB[channel];
            }
            else if (descriptor.Name == "Inverted")
            {
                checkInverts[channel].Checked = input.Inverted[channel];
            }
            FireByCode = false;
        }

        public void UpdateStatus()
        {
            // The first bulb is used to check the thread, which again needs N of at least 1. Calls
            // from other threads are marshalled onto the UI thread.
            if (this.bulbPeak[0].InvokeRequired)
            {
                // StopStatusUpdate is checked before marshalling and again on the UI thread,
                // because it can change while the Invoke call is waiting.
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus), null);
                    IsInvoking = false;
                }
                catch (Exception e) { Log.Error(e.ToString()); }
            }
            else
            {
                // The lock keeps peak refreshes from overlapping. Exceptions are logged instead of
                // thrown so a failed refresh does not stop status polling.
                lock (this)
                {
                    try
                    {
                        if (StopStatusUpdate) return;
                        this.SuspendLayout();
                        for (int i = 0; i < N; i++)
                        {
                            bulbPeak[i].State = UtilUI.CalcBulbState(input.Peak[i]);
                        }
                        this.ResumeLayout(false);
                    }
                    catch (Exception e) { Log.Error(e.ToString()); }
                }
            }
        }
        #endregion

        #region Update UI - Events
        private void comboGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // The sender's position in the array gives the channel row. A sender that is not in
            // the array is ignored.
            int index = Array.IndexOf(comboGains, (ControlComboBoxEdit)sender);
            if (index < 0) return;
            // The data is updated before branching, so ChangeChannel pushes the new value along
            // with the rest of the row.
            input.Input_Gain_dB[index] = (sbyte)int.Parse(comboGains[index].Text);
            // Editing a row other than the selected channel switches the property grid to that
            // channel. Otherwise only the one property is sent straight away.
            if (index != input.ChannelIndex)
                ChangeChannel(index);
            else
              Module.SetPropertyValueImmediately("Input Gain(dB)", comboGains[index].Text);
        }

        private void spins_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int index = Array.IndexOf(spinLeveldbs, (ControlSpinEdit)sender);
            if (index < 0) return;
            decimal value = spinLeveldbs[index].Value;
            input.Input_Level_dB[index] = value;

            if (index != input.ChannelIndex)
                ChangeChannel(index);
            else
            Module.SetPropertyValueImmediately("Input Level(dB)", value);
        }
        private void ChangeChannel(int i)
        {
            // ChannelIndex is set first so later grid edits and ModulePropertyChangedOutside apply
            // to this row.
            input.ChannelIndex = i;
            Module.SetPropertyValue("Channel", input.Channel[i]);
            Module.SetPropertyValue("Input Gain(dB)", input.Input_Gain_dB[i].ToString());
            // The text values "ON"/"OFF", "Muted"/"Unmuted" and "YES"/"NO" must stay the same as
            // those sent by the change handlers.
            Module.SetPropertyValue("Phantom Power", (input.Phantom_Power[i])?"ON":"OFF");
            Module.SetPropertyValue("Input", input.Input[i]?"Muted":"Unmuted");
            Module.SetPropertyValue("Input Level(dB)", input.Input_Level_dB[i]);
            Module.SetPropertyValue("Inverted", input.Inverted[i]?"YES":"NO");
            Module.SetPropertyValue("Channel Identifier", input.Channel_Identifier[i]);
            // The grid is refreshed once, after every property of the new channel has been set.
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void checkPower_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int index = Array.IndexOf(checkPowers, (ControlCheckEdit)sender);
            if (index < 0) return;
            bool value = checkPowers[index].Checked;
            input.Phantom_Power[index] = value;           

            if (index != input.ChannelIndex)
                ChangeChannel(index);
            else
            Module.SetPropertyValueImmediately("Phantom Power", value ? "ON" : "OFF");
           
        }
      

        private void checkInput_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int index = Array.IndexOf(checkInputs, (ControlCheckEdit)sender);
            if (index < 0) return;
            bool value = checkInputs[index].Checked;
            input.Input[index] = value;

            if (index != input.ChannelIndex)
                ChangeChannel(index);
            else
            Module.SetPropertyValueImmediately("Input", value ? "Muted" : "Unmuted");
        }


        private void checkInvert_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int index = Array.IndexOf(checkInverts, (ControlCheckEdit)sender);
            if (index < 0) return;
            bool value = checkInverts[index].Checked;
            input.Inverted[index] = value;


            if (index != input.ChannelIndex)
                ChangeChannel(index);
            else
            Module.SetPropertyValueImmediately("Inverted", value ? "YES" : "NO");
        }
        #endregion

        #region UI - Privilege
        /// <summary>
        /// Labels and peak bulbs are display-only, so only the editors follow read-only mode.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach(ControlComboBoxEdit c in comboGains)
                c.ReadOnly = readOnly;
            foreach (ControlCheckEdit c in checkPowers)
                c.ReadOnly = readOnly;
            foreach (ControlCheckEdit c in checkInputs)
                c.ReadOnly = readOnly;
            foreach (ControlSpinEdit c in spinLeveldbs)
                c.ReadOnly = readOnly;
            foreach(ControlCheckEdit c in checkInverts)
                c.ReadOnly = readOnly;
        }
        #endregion
    }
}
