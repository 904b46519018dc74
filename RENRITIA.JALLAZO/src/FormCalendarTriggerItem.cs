/*
 * Dialog for editing one calendar trigger: Init copies the fields of m_CalendarTrigger into the
 * editors, and btnOK_Click writes them back. FireByCode is raised while Init loads values so the
 * change handlers return early. Afterwards the radio-group handler picks which of two stacked
 * option panels is shown. Cancel closes without touching the trigger.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.JALLAZO.Extends;

namespace RENRITIA.JALLAZO
{
    public partial class FormCalendarTriggerItem : FormBasePara
    {

        /// <summary>
        /// The trigger being edited; it is read in Init and written only by btnOK_Click.
        /// </summary>
        TCalendarTrigger m_CalendarTrigger;  

        public FormCalendarTriggerItem(CModule module, TCalendarTrigger oCalendarTrigger)
            : base(module, false)
        {
            m_CalendarTrigger = oCalendarTrigger;
            N = Module.ModuleProto.nPara;

            InitializeComponent();

            Init();

            // The weekday panel is moved onto the interval panel's spot, so both share one slot
            // and the radio handler shows only one of them.
            this.panelWeekDayRepeat.Location = this.panelIntervalTrigger.Location;

        }

        private void Init()
        {
            FireByCode = true;

            cboTriggerLogicState.Properties.Items.Clear();
            cboTriggerLogicState.Properties.Items.Add("Off");
            cboTriggerLogicState.Properties.Items.Add("On");

            // These limits replace the designer's 1–16 range and must be set before the stored
            // interval is loaded, or larger values would be out of range.
            txtTriggerInterval.Properties.MinValue = 0;
            txtTriggerInterval.Properties.MaxValue = 65535;

            // Item order is the byte value of the interval-type enum: Seconds is index 0 and Weeks
            // is index 4.
            this.cboTriggerIntervalType.Properties.Items.Clear();
            this.cboTriggerIntervalType.Properties.Items.Add("Seconds");
            this.cboTriggerIntervalType.Properties.Items.Add("Minutes");
            this.cboTriggerIntervalType.Properties.Items.Add("Hours");
            this.cboTriggerIntervalType.Properties.Items.Add("Days");
            this.cboTriggerIntervalType.Properties.Items.Add("Weeks");

            // Both editors start from the same stored moment; on OK the date comes from the first
            // editor and the time from the second.
            this.txtTriggerDate.EditValue = m_CalendarTrigger.TriggerTime;
            this.txtTriggerTime.EditValue = m_CalendarTrigger.TriggerTime;

            this.chkTriggerEnabled.Checked = m_CalendarTrigger.TriggerEnabled;
            this.txtTriggerInterval.Value = Convert.ToDecimal(m_CalendarTrigger.TriggerInterval);
            this.cboTriggerIntervalType.SelectedIndex = ((byte)m_CalendarTrigger.TriggerIntervalType);
            this.radioGroupTriggerType.SelectedIndex = (byte)m_CalendarTrigger.TriggerType;

            // Bit index 0 is Sunday through 6, Saturday, and btnOK_Click uses the same order.
            chkSunday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[0];
            chkMonday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[1];
            chkTuesday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[2];
            chkWednesday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[3];
            chkThursday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[4];
            chkFriday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[5];
            chkSaturday.Checked = m_CalendarTrigger.WeekdayRepeatOptionBits[6];

            this.cboTriggerLogicState.SelectedIndex = m_CalendarTrigger.TriggerLogicOutState;

            // The designer creates OK disabled, so it is enabled here once loading is done.
            EnableOK();

            FireByCode = false;

            // The SelectedIndex assignment above ran while FireByCode was set, so the handler
            // skipped it; this call applies the panel visibility for the loaded type.
            radioGroupTriggerType_SelectedIndexChanged(this, EventArgs.Empty);
        }

         

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Changes made in code during Init are ignored.
            if (FireByCode) return;
            EnableOK();
        }

        private void EnableOK()
        {
            this.btnOK.Enabled = true;
        } 

        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK carries DialogResult.OK, so a refused input must clear it to keep the dialog open.
            if (this.txtTriggerDate.EditValue == null || txtTriggerTime.EditValue == null)
            {
                DialogResult = DialogResult.None;
                return;
            }

            m_CalendarTrigger.TriggerEnabled = chkTriggerEnabled.Checked;

            DateTime t1 = (DateTime)( this.txtTriggerDate.EditValue);
          
            DateTime t2 = (DateTime)(txtTriggerTime.EditValue);

            // Milliseconds are dropped. For example, date 2020-05-27 16:27:24.887 with time
            // 08:30:00 gives 2020-05-27 08:30:00.
            m_CalendarTrigger.TriggerTime = new DateTime(t1.Year, t1.Month, t1.Day, t2.Hour, t2.Minute, t2.Second);

            // The radio index maps straight to the enum byte: 0 is no recurrence, 1 is weekly, 2
            // is interval.
            m_CalendarTrigger.TriggerType = (MyCalendarTriggerType)(byte)radioGroupTriggerType.SelectedIndex;

            m_CalendarTrigger.TriggerInterval = System.Convert.ToInt32(txtTriggerInterval.Value);
            m_CalendarTrigger.TriggerIntervalType = (MyCalendarTriggerIntervalType)(byte)cboTriggerIntervalType.SelectedIndex;

            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(0, chkSunday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(1, chkMonday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(2, chkTuesday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(3, chkWednesday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(4, chkThursday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(5, chkFriday.Checked);
            m_CalendarTrigger.WeekdayRepeatOptionBits.SetValue(6, chkSaturday.Checked);

            m_CalendarTrigger.TriggerLogicOutState = (byte)cboTriggerLogicState.SelectedIndex;

            DialogResult = DialogResult.OK;
            
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        { 
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void spinCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            // Passes the spin direction on to the shared helper, which works on the editor that
            // raised the event.
            UtilUI.SpinMaxMinCycle((SpinEdit)sender, e.IsSpinUp);
        }

        private void radioGroupTriggerType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            MyCalendarTriggerType triggerType = 
                (MyCalendarTriggerType)(byte)radioGroupTriggerType.SelectedIndex;

            switch (triggerType)
            {
                case MyCalendarTriggerType.NoRecurrenceTrigger:
                    // With no recurrence the interval panel stays visible but is disabled, so the
                    // stored interval is shown greyed out rather than hidden.
                    this.panelIntervalTrigger.Visible = true;
                    this.panelWeekDayRepeat.Visible = false;
                    this.panelIntervalTrigger.Enabled = false;
                    break;
                case MyCalendarTriggerType.WeekdayRepeatTrigger:
                    this.panelIntervalTrigger.Enabled = true;
                    this.panelWeekDayRepeat.Enabled = true;
                    this.panelIntervalTrigger.Visible = false;
                    this.panelWeekDayRepeat.Visible = true;
                    break;
                // An index that matches no case, such as -1 for no selection, falls through and
                // leaves both panels as they were.
                case MyCalendarTriggerType.IntervalTrigger:
                    this.panelIntervalTrigger.Enabled = true;
                    this.panelWeekDayRepeat.Enabled = true;
                    this.panelIntervalTrigger.Visible = true;
                    this.panelWeekDayRepeat.Visible = false;
                    break;
            }
        }
    }

}
