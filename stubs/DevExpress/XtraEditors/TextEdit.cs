// Stand-in for DevExpress (DevExpress.XtraEditors): the text editors TextEdit (a TextBox with a mask),
// MemoEdit, ButtonEdit (editor buttons beside the text), PopupBaseEdit, ComboBoxEdit (a ComboBox),
// FontEdit, LookUpEdit (a data-bound ComboBox), DateEdit (a DateTimePicker), ColorEdit and ImageEdit.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>The TextBox inside a TextEdit; it checks typed text against the editor's mask.</summary>
    public class TextBoxMaskBox : TextBox
    {
        public MaskProperties Mask { get; internal set; } = new MaskProperties();
    }

    public class TextEdit : BaseEdit
    {
        string lastValidText = "";

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        protected override Control CreateInnerControl()
        {
            var box = new TextBoxMaskBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            box.TextChanged += (s, e) => OnInnerTextChanged();
            box.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) DoValidate();
            };
            return box;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;

        /// <summary>The TextBox that edits the text (null for editors built on another control).</summary>
        public TextBoxMaskBox MaskBox => inner as TextBoxMaskBox;

        protected override void ApplyProperties()
        {
            if (MaskBox != null)
            {
                MaskBox.Mask = Properties.Mask;
                MaskBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
                MaskBox.PasswordChar = Properties.PasswordChar;
                MaskBox.CharacterCasing = Properties.CharacterCasing;
                MaskBox.TextAlign = Properties.Appearance.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
                    : Properties.Appearance.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            }
            base.ApplyProperties();
        }

        protected override void SetInnerReadOnly(bool readOnly) { if (MaskBox != null) MaskBox.ReadOnly = readOnly; }

        void OnInnerTextChanged()
        {
            if (updatingInner) return;
            string text = inner.Text;
            if (!Properties.Mask.IsValidPartial(text))
            {
                if (Properties.Mask.BeepOnError) System.Media.SystemSounds.Beep.Play();
                ShowText(lastValidText);
                return;
            }
            lastValidText = text;
            object before = EditValue;
            OnTextTyped(text);
            // A changed value raises TextChanged with EditValueChanged.
            if (Equals(before, EditValue)) OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Takes typed text as the value; editors with a typed value parse it when validated.</summary>
        protected virtual void OnTextTyped(string text)
        {
            if (Properties.Mask.MaskType == MaskType.None) SetEditValue(text, false);
            else if (Properties.Mask.IsMatch(text)) SetEditValue(ParseText(text), false);
        }

        protected override void CommitInner()
        {
            if (MaskBox == null || Properties.Mask.MaskType == MaskType.None) return;
            string text = MaskBox.Text;
            if (!Properties.Mask.IsMatch(text)) { UpdateInner(); return; }
            SetEditValue(ParseText(text), false);
            UpdateInner();
        }

        /// <summary>The value of a text that matches the mask.</summary>
        protected virtual object ParseText(string text)
        {
            var culture = Properties.Mask.Culture ?? System.Globalization.CultureInfo.CurrentCulture;
            if (Properties.Mask.MaskType == MaskType.Numeric && decimal.TryParse(text.Replace("%", ""), System.Globalization.NumberStyles.Any, culture, out decimal d)) return d;
            if ((Properties.Mask.MaskType == MaskType.DateTime || Properties.Mask.MaskType == MaskType.DateTimeAdvancingCaret)
                && DateTime.TryParseExact(text, Properties.Mask.EditMask, culture, System.Globalization.DateTimeStyles.None, out DateTime t)) return t;
            return text;
        }

        protected override void ShowValue(object value) { ShowText(Properties.GetDisplayText(value)); }

        protected void ShowText(string text)
        {
            if (inner == null) return;
            bool was = updatingInner;
            updatingInner = true;
            try
            {
                if (inner.Text != text) inner.Text = text;
                lastValidText = text;
            }
            finally { updatingInner = was; }
        }

        public override string Text
        {
            get { return inner != null ? inner.Text : base.Text; }
            set { if (inner == null) base.Text = value; else EditValue = value; }
        }

        public int SelectionStart { get { return MaskBox?.SelectionStart ?? 0; } set { if (MaskBox != null) MaskBox.SelectionStart = value; } }
        public int SelectionLength { get { return MaskBox?.SelectionLength ?? 0; } set { if (MaskBox != null) MaskBox.SelectionLength = value; } }
        public string SelectedText { get { return MaskBox?.SelectedText ?? ""; } set { if (MaskBox != null) MaskBox.SelectedText = value; } }
        public void Select(int start, int length) { MaskBox?.Select(start, length); }
        public override void SelectAll() { MaskBox?.SelectAll(); }
        public void DeselectAll() { MaskBox?.DeselectAll(); }
    }

    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        protected override Control CreateInnerControl()
        {
            var box = (TextBox)base.CreateInnerControl();
            box.Multiline = true;
            box.AcceptsReturn = true;
            return box;
        }
        protected override Size DefaultSize => new Size(100, 96);
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;

        protected override void ApplyProperties()
        {
            if (MaskBox != null)
            {
                MaskBox.ScrollBars = Properties.ScrollBars;
                MaskBox.WordWrap = Properties.WordWrap;
                MaskBox.AcceptsTab = Properties.AcceptsTab;
            }
            base.ApplyProperties();
        }

        public void ScrollToCaret() { MaskBox.ScrollToCaret(); }
        public string[] Lines { get { return MaskBox.Lines; } set { MaskBox.Lines = value; SetEditValue(MaskBox.Text, true); } }
    }

    public class ButtonEdit : TextEdit
    {
        readonly Panel buttonPanel = new Panel { Dock = DockStyle.Right, Width = 0 };

        public ButtonEdit()
        {
            Controls.Add(buttonPanel);
            buttonPanel.SendToBack();
            inner?.BringToFront();
            BuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;

        /// <summary>Whether a button is drawn as a separate button (a ComboBox draws its own drop-down arrow).</summary>
        protected virtual bool ShowsButton(EditorButton button) { return button.Visible; }

        protected override void ApplyProperties()
        {
            base.ApplyProperties();
            if (MaskBox != null)
            {
                MaskBox.Visible = Properties.TextEditStyle != TextEditStyles.HideTextEditor;
                MaskBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle == TextEditStyles.DisableTextEditor;
            }
            BuildButtons();
        }

        void BuildButtons()
        {
            if (buttonPanel == null) return;
            foreach (Control c in buttonPanel.Controls) c.Dispose();
            buttonPanel.Controls.Clear();
            int width = 0;
            for (int i = Properties.Buttons.Count - 1; i >= 0; i--)
            {
                EditorButton eb = Properties.Buttons[i];
                eb.Index = i;
                if (!ShowsButton(eb)) continue;
                var b = new Button
                {
                    Text = eb.GetDisplayText(), Image = eb.Image, Enabled = eb.Enabled && Enabled, Dock = DockStyle.Right,
                    Width = eb.Width > 0 ? eb.Width : Math.Max(18, TextRenderer.MeasureText(eb.GetDisplayText(), Font).Width + 6),
                    FlatStyle = FlatStyle.Flat, TabStop = false, Tag = eb, Margin = Padding.Empty, Padding = Padding.Empty,
                    Font = new Font(Font.FontFamily, 7f)
                };
                b.FlatAppearance.BorderSize = 1;
                b.Click += (s, e) => PerformClick(eb);
                buttonPanel.Controls.Add(b);
                width += b.Width;
            }
            buttonPanel.Width = width;
            if (Properties.TextEditStyle == TextEditStyles.HideTextEditor && width > 0) buttonPanel.Dock = DockStyle.Fill;
            else buttonPanel.Dock = DockStyle.Right;
        }

        /// <summary>Acts as if the user pressed the button.</summary>
        public virtual void PerformClick(EditorButton button)
        {
            if (Properties.ReadOnly) return;
            Properties.RaiseButtonClick(this, new ButtonPressedEventArgs(button));
        }

        public event ButtonPressedEventHandler ButtonClick { add { Properties.ButtonClick += value; } remove { Properties.ButtonClick -= value; } }
    }

    public class PopupBaseEdit : ButtonEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;

        public virtual bool IsPopupOpen => false;
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }

        public override void PerformClick(EditorButton button)
        {
            if (Properties.ReadOnly) return;
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown) ShowPopup();
            base.PerformClick(button);
        }

        public event CancelEventHandler QueryPopUp { add { Properties.QueryPopUp += value; } remove { Properties.QueryPopUp -= value; } }
        public event CancelEventHandler QueryCloseUp { add { Properties.QueryCloseUp += value; } remove { Properties.QueryCloseUp -= value; } }
        public event EventHandler Popup { add { Properties.Popup += value; } remove { Properties.Popup -= value; } }
        public event EventHandler Closed { add { Properties.Closed += value; } remove { Properties.Closed -= value; } }
    }

    public class PopupBaseAutoSearchEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBaseAutoSearchEdit(); }
        public new RepositoryItemPopupBaseAutoSearchEdit Properties => (RepositoryItemPopupBaseAutoSearchEdit)base.Properties;
    }

    /// <summary>A ComboBox whose items, selection and drop-down follow the editor.</summary>
    public class ComboBoxEdit : PopupBaseAutoSearchEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        protected override Control CreateInnerControl()
        {
            var combo = new ComboBox { IntegralHeight = false, FlatStyle = FlatStyle.Flat };
            combo.SelectedIndexChanged += (s, e) => OnComboSelectedIndexChanged();
            combo.TextChanged += (s, e) =>
            {
                if (updatingInner || combo.DropDownStyle == ComboBoxStyle.DropDownList || combo.SelectedIndex >= 0) return;
                Typing = true;
                try { SetEditValue(combo.Text, false); }
                finally { Typing = false; }
            };
            combo.DropDown += (s, e) =>
            {
                if (!Properties.RaiseQueryPopUp(this)) BeginInvoke(new Action(() => combo.DroppedDown = false));
                else Properties.RaisePopup(this);
            };
            combo.DropDownClosed += (s, e) => { Properties.RaiseQueryCloseUp(this); Properties.RaiseClosed(this); };
            combo.DoubleClick += (s, e) =>
            {
                if (Properties.CycleOnDblClick && Properties.Items.Count > 0 && !Properties.ReadOnly)
                    SelectedIndex = (SelectedIndex + 1) % Properties.Items.Count;
            };
            return combo;
        }

        ComboBox Combo => (ComboBox)inner;
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;

        protected override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        protected override void ApplyProperties()
        {
            if (Combo != null)
            {
                bool was = updatingInner;
                updatingInner = true;
                try
                {
                    Combo.DropDownStyle = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                    Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                    Combo.BeginUpdate();
                    Combo.Items.Clear();
                    foreach (object item in Properties.Items) Combo.Items.Add(item ?? "");
                    Combo.EndUpdate();
                }
                finally { updatingInner = was; }
            }
            base.ApplyProperties();
        }

        protected override void SetInnerReadOnly(bool readOnly) { if (Combo != null) Combo.Enabled = Enabled && !readOnly; }

        void OnComboSelectedIndexChanged()
        {
            if (updatingInner) return;
            int i = Combo.SelectedIndex;
            SetEditValue(i >= 0 ? Properties.Items[i] : null, false);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void ShowValue(object value)
        {
            int i = Properties.Items.IndexOf(value);
            if (i < 0 && value != null) for (int n = 0; n < Properties.Items.Count; n++) if (Equals(Convert.ToString(Properties.Items[n]), Convert.ToString(value))) i = n;
            if (i >= 0 && i < Combo.Items.Count) Combo.SelectedIndex = i;
            else
            {
                Combo.SelectedIndex = -1;
                if (Combo.DropDownStyle != ComboBoxStyle.DropDownList) Combo.Text = Properties.GetDisplayText(value);
            }
        }

        public int SelectedIndex
        {
            get { return Properties.Items.IndexOf(EditValue); }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null; }
        }

        public object SelectedItem { get { return SelectedIndex >= 0 ? EditValue : null; } set { EditValue = value; } }

        public override string Text
        {
            get { return Combo != null ? Combo.Text : base.Text; }
            set { EditValue = value; }
        }

        public override bool IsPopupOpen => Combo.DroppedDown;
        public override void ShowPopup() { if (Properties.RaiseQueryPopUp(this)) { Combo.Focus(); Combo.DroppedDown = true; } }
        public override void ClosePopup() { Combo.DroppedDown = false; }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
        public event EventHandler SelectedValueChanged { add { Properties.SelectedValueChanged += value; } remove { Properties.SelectedValueChanged -= value; } }
    }

    public class FontEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemFontEdit(); }
        public new RepositoryItemFontEdit Properties => (RepositoryItemFontEdit)base.Properties;
    }

    public class LookUpEditBase : PopupBaseAutoSearchEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEditBase(); }
        public new RepositoryItemLookUpEditBase Properties => (RepositoryItemLookUpEditBase)base.Properties;
    }

    /// <summary>A data-bound ComboBox: shows DisplayMember of the rows of DataSource, holds ValueMember.</summary>
    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        protected override Control CreateInnerControl()
        {
            // FormattingEnabled: the list raises Format, which shows each row's display member.
            var combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false, FlatStyle = FlatStyle.Flat, FormattingEnabled = true };
            combo.SelectedIndexChanged += (s, e) =>
            {
                if (updatingInner) return;
                object row = combo.SelectedIndex >= 0 ? combo.Items[combo.SelectedIndex] : null;
                SetEditValue(row == null ? null : GetMember(row, ValueMemberOf(Properties)), false);
            };
            combo.DropDown += (s, e) =>
            {
                if (!Properties.RaiseQueryPopUp(this)) BeginInvoke(new Action(() => combo.DroppedDown = false));
                else Properties.RaisePopup(this);
            };
            combo.DropDownClosed += (s, e) => { Properties.RaiseQueryCloseUp(this); Properties.RaiseClosed(this); };
            combo.Format += (s, e) => e.Value = Convert.ToString(GetMember(e.ListItem, Properties.DisplayMember.Length > 0 ? Properties.DisplayMember : ValueMemberOf(Properties)));
            return combo;
        }

        ComboBox Combo => (ComboBox)inner;
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)base.Properties;

        protected override bool ShowsButton(EditorButton button)
        {
            return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown;
        }

        protected override void ApplyProperties()
        {
            if (Combo != null)
            {
                bool was = updatingInner;
                updatingInner = true;
                try
                {
                    Combo.Items.Clear();
                    foreach (object row in Rows(Properties)) Combo.Items.Add(row);
                    Combo.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
                    if (Properties.PopupWidth > 0) Combo.DropDownWidth = Properties.PopupWidth;
                }
                finally { updatingInner = was; }
            }
            base.ApplyProperties();
        }

        protected override void SetInnerReadOnly(bool readOnly) { if (Combo != null) Combo.Enabled = Enabled && !readOnly; }

        protected override void ShowValue(object value)
        {
            object row = FindRow(Properties, value);
            Combo.SelectedIndex = row == null ? -1 : Combo.Items.IndexOf(row);
        }

        public override string Text { get { return Properties.GetDisplayText(EditValue); } set { } }
        public override bool IsPopupOpen => Combo.DroppedDown;
        public override void ShowPopup() { if (Properties.RaiseQueryPopUp(this)) { Combo.Focus(); Combo.DroppedDown = true; } }
        public override void ClosePopup() { Combo.DroppedDown = false; }

        /// <summary>The row of the data source that holds a value, or null.</summary>
        public object GetSelectedDataRow() { return FindRow(Properties, EditValue); }

        static string ValueMemberOf(RepositoryItemLookUpEdit p) { return p.ValueMember.Length > 0 ? p.ValueMember : p.DisplayMember; }

        internal static IEnumerable Rows(RepositoryItemLookUpEdit p)
        {
            object source = p.DataSource;
            if (source is IListSource ls) source = ls.GetList();
            return source as IEnumerable ?? new object[0];
        }

        internal static object FindRow(RepositoryItemLookUpEdit p, object value)
        {
            if (value == null) return null;
            string member = ValueMemberOf(p);
            foreach (object row in Rows(p))
            {
                object v = GetMember(row, member);
                if (Equals(v, value) || Equals(Convert.ToString(v), Convert.ToString(value))) return row;
            }
            return null;
        }

        /// <summary>A field of a row (DataRowView, object property) or the row itself when no field is named.</summary>
        internal static object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row)[member];
            return pd != null ? pd.GetValue(row) : row;
        }
    }

    public class DateEdit : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        protected override Control CreateInnerControl()
        {
            var picker = new DateTimePicker { Format = DateTimePickerFormat.Short };
            picker.ValueChanged += (s, e) => { if (!updatingInner) SetEditValue(picker.Value, false); };
            return picker;
        }
        DateTimePicker Picker => (DateTimePicker)inner;
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        protected override bool ShowsButton(EditorButton button) { return base.ShowsButton(button) && button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        protected override void ShowValue(object value)
        {
            if (value is DateTime d && d >= Picker.MinDate && d <= Picker.MaxDate) Picker.Value = d;
            Picker.Format = Properties.DisplayFormat.FormatString.Length > 1 ? DateTimePickerFormat.Custom : DateTimePickerFormat.Short;
            Picker.CustomFormat = Properties.DisplayFormat.FormatString;
        }

        protected override void SetInnerReadOnly(bool readOnly) { if (Picker != null) Picker.Enabled = Enabled && !readOnly; }
        public DateTime DateTime { get { return EditValue is DateTime d ? d : DateTime.MinValue; } set { EditValue = value; } }
    }

    /// <summary>A read-only box showing the colour, with a button that opens a ColorDialog.</summary>
    public class ColorEdit : PopupBaseEdit
    {
        public ColorEdit()
        {
            if (MaskBox != null) { MaskBox.ReadOnly = true; MaskBox.Click += (s, e) => ShowPopup(); }
        }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemColorEdit(); }
        public new RepositoryItemColorEdit Properties => (RepositoryItemColorEdit)base.Properties;
        public Color Color
        {
            get { return EditValue is Color c ? c : EditValue is int i ? Color.FromArgb(i) : Color.Empty; }
            set { EditValue = Properties.StoreColorAsInteger ? (object)value.ToArgb() : value; }
        }

        protected override void ShowValue(object value)
        {
            base.ShowValue(value);
            if (MaskBox != null && !Color.IsEmpty) { MaskBox.BackColor = Color; MaskBox.ForeColor = Color.GetBrightness() < 0.5f ? Color.White : Color.Black; }
        }

        public override void ShowPopup()
        {
            if (Properties.ReadOnly || !Properties.RaiseQueryPopUp(this)) return;
            Properties.RaisePopup(this);
            using (var dlg = new ColorDialog { Color = Color, FullOpen = true })
            {
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK && Properties.RaiseQueryCloseUp(this))
                {
                    object value = Properties.StoreColorAsInteger ? (object)dlg.Color.ToArgb() : dlg.Color;
                    SetEditValue(value, false);
                    UpdateInner();
                }
            }
            Properties.RaiseClosed(this);
        }
    }

    /// <summary>Holds an image; its button shows it in a drop-down.</summary>
    public class ImageEdit : PopupBaseEdit
    {
        ToolStripDropDown popup;
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemImageEdit(); }
        public new RepositoryItemImageEdit Properties => (RepositoryItemImageEdit)base.Properties;
        public Image Image { get { return EditValue as Image; } set { EditValue = value; } }
        protected override void ShowValue(object value) { base.ShowValue(value is Image ? "(Image)" : value); }

        public override void ShowPopup()
        {
            if (!(EditValue is Image img) || !Properties.RaiseQueryPopUp(this)) return;
            var box = new PictureBox { Image = img, SizeMode = Properties.SizeMode, Size = new Size(Math.Max(Width, 100), 100) };
            popup = new ToolStripDropDown();
            popup.Items.Add(new ToolStripControlHost(box));
            popup.Closed += (s, e) => Properties.RaiseClosed(this);
            Properties.RaisePopup(this);
            popup.Show(this, new Point(0, Height));
        }
        public override void ClosePopup() { popup?.Close(); }
        public override bool IsPopupOpen => popup != null && popup.Visible;
    }
}
