// Stand-in for DevExpress (DevExpress.XtraEditors): BaseSpinEdit, SpinEdit (a NumericUpDown holding a decimal
// EditValue, with Spin events and a stop-spin hook) and TimeEdit (a masked TextBox holding a DateTime whose
// up/down keys and buttons step the field under the caret).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseSpinEdit : ButtonEdit
    {
        Timer stopTimer;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemBaseSpinEdit(); }
        public new RepositoryItemBaseSpinEdit Properties => (RepositoryItemBaseSpinEdit)base.Properties;

        /// <summary>The default button and spin buttons are the spinner itself, not extra buttons.</summary>
        protected override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Ellipsis && button.Kind != ButtonPredefines.Combo
                && button.Kind != ButtonPredefines.SpinUp && button.Kind != ButtonPredefines.SpinDown;
        }

        /// <summary>Raises Spin; true when no handler took it over.</summary>
        protected bool RaiseSpin(bool up)
        {
            if (Properties.ReadOnly) return false;
            var e = new SpinEventArgs(up);
            OnSpin(e);
            if (e.Handled) return false;
            if (stopTimer == null)
            {
                stopTimer = new Timer { Interval = 400 };
                stopTimer.Tick += (s, a) => { stopTimer.Stop(); StopSpinTimer(); };
            }
            stopTimer.Stop();
            stopTimer.Start();
            return true;
        }

        protected virtual void OnSpin(SpinEventArgs e) { Properties.RaiseSpin(this, e); }

        /// <summary>Called once spinning has stopped (no step for a moment).</summary>
        protected virtual void StopSpinTimer() { stopTimer?.Stop(); }

        public event SpinEventHandler Spin { add { Properties.Spin += value; } remove { Properties.Spin -= value; } }

        protected override void Dispose(bool disposing) { if (disposing) stopTimer?.Dispose(); base.Dispose(disposing); }
    }

    public class SpinEdit : BaseSpinEdit
    {
        /// <summary>The NumericUpDown inside; its steps go through the editor's Spin event.</summary>
        class SpinBox : NumericUpDown
        {
            internal SpinEdit Owner;
            public override void UpButton() { if (Owner == null || Owner.RaiseSpin(true)) base.UpButton(); }
            public override void DownButton() { if (Owner == null || Owner.RaiseSpin(false)) base.DownButton(); }
        }

        public SpinEdit()
        {
            ((SpinBox)inner).Owner = this;
            EditValue = 0m;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        protected override Control CreateInnerControl()
        {
            var box = new SpinBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle, Minimum = decimal.MinValue, Maximum = decimal.MaxValue };
            box.ValueChanged += (s, e) => { if (!updatingInner) SetEditValue(box.Value, false); };
            box.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate(); };
            return box;
        }

        SpinBox Box => (SpinBox)inner;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;

        protected override void ApplyProperties()
        {
            if (Box != null)
            {
                bool was = updatingInner;
                updatingInner = true;
                try
                {
                    bool limited = Properties.MinValue != 0 || Properties.MaxValue != 0;
                    Box.Minimum = limited ? Properties.MinValue : decimal.MinValue;
                    Box.Maximum = limited ? Math.Max(Properties.MinValue, Properties.MaxValue) : decimal.MaxValue;
                    Box.Increment = Properties.Increment;
                    Box.TextAlign = Properties.Appearance.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
                        : Properties.Appearance.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
                    Box.InterceptArrowKeys = true;
                }
                finally { updatingInner = was; }
            }
            base.ApplyProperties();
        }

        /// <summary>Decimal places from the mask ("f2", "n1", "0.00") or the increment.</summary>
        static int DecimalPlaces(RepositoryItemSpinEdit p)
        {
            string mask = p.Mask.EditMask ?? "";
            if (mask.Length > 1 && "fFnNpP".IndexOf(mask[0]) >= 0 && int.TryParse(mask.Substring(1), out int n)) return Math.Min(n, 10);
            int dot = mask.IndexOf('.');
            if (dot >= 0) return Math.Min(mask.Length - dot - 1, 10);
            return Math.Min(Places(p.Increment), 10);
        }

        static int Places(decimal d) { return BitConverter.GetBytes(decimal.GetBits(d)[3])[2]; }

        protected override void SetInnerReadOnly(bool readOnly) { if (Box != null) Box.ReadOnly = readOnly; }

        protected override object ConvertEditValue(object value)
        {
            if (value == null || value is DBNull) return Properties.AllowNullInput != DefaultBoolean.False ? value : 0m;
            decimal d;
            if (value is string s) { if (!decimal.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d)) return EditValue; }
            else d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
            return Properties.CheckValue(d);
        }

        protected override void ShowValue(object value)
        {
            if (Box == null) return;
            decimal d = value == null || value is DBNull ? 0m : Convert.ToDecimal(value);
            // A float value shows all its places: the text is taken back as the value when the editor is left.
            Box.DecimalPlaces = Properties.IsFloatValue ? Math.Max(DecimalPlaces(Properties), Places(d)) : 0;
            Box.Value = Math.Max(Box.Minimum, Math.Min(Box.Maximum, d));
            if (value == null) Box.Text = "";
        }

        protected override void CommitInner()
        {
            if (Box == null) return;
            if (decimal.TryParse(Box.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out decimal d)) SetEditValue(d, false);
            UpdateInner();
        }

        public decimal Value
        {
            get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = value; }
        }

        public override string Text { get { return Box != null ? Box.Text : base.Text; } set { EditValue = value; } }
    }

    public class TimeEdit : BaseSpinEdit
    {
        public TimeEdit()
        {
            MaskBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
                {
                    e.Handled = true;
                    Step(e.KeyCode == Keys.Up);
                }
            };
            EditValue = DateTime.Today;
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTimeEdit(); }
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)base.Properties;

        string Format => Properties.Mask.EditMask.Length > 0 ? Properties.Mask.EditMask
            : Properties.EditFormat.FormatString.Length > 1 ? Properties.EditFormat.FormatString : "HH:mm:ss";

        public DateTime Time { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }

        protected override void ShowValue(object value)
        {
            ShowText(value is DateTime d ? d.ToString(Format, CultureInfo.CurrentCulture) : "");
        }

        protected override void OnTextTyped(string text)
        {
            if (DateTime.TryParseExact(text, Format, CultureInfo.CurrentCulture, DateTimeStyles.None, out DateTime t))
            {
                // A format that holds the date takes the typed date; a time alone keeps the date held.
                DateTime typed = Format.IndexOfAny(new[] { 'y', 'M', 'd' }) >= 0 ? t : Time.Date + t.TimeOfDay;
                int start = SelectionStart;
                SetEditValue(typed, false);
                SelectionStart = start;
            }
        }

        protected override void CommitInner()
        {
            OnTextTyped(MaskBox.Text);
            UpdateInner();
        }

        /// <summary>Steps the hour, minute or second under the caret.</summary>
        void Step(bool up)
        {
            if (!RaiseSpin(up)) return;
            int caret = Math.Min(Math.Max(0, SelectionStart), Math.Max(0, Format.Length - 1));
            char field = Format.Length == 0 ? 's' : Format[caret];
            if (!"Hhms".Contains(field.ToString()) && caret > 0) field = Format[caret - 1];
            int sign = up ? 1 : -1;
            DateTime t = Time;
            t = field == 'H' || field == 'h' ? t.AddHours(sign) : field == 'm' ? t.AddMinutes(sign) : t.AddSeconds(sign);
            SetEditValue(Time.Date + t.TimeOfDay, false);
            UpdateInner();
            SelectionStart = caret;
        }
    }
}
