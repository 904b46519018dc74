// Stand-in for DevExpress (DevExpress.XtraEditors.Repository): RepositoryItem, the settings object behind
// every editor (an editor's Properties, or a grid column's in-place editor), its subclasses for each editor,
// RepositoryItemCollection and PersistentRepository. Settings that change the look raise PropertiesChanged,
// which the owning editors apply; the item's events fire for every editor made from it.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        int initCount;
        bool readOnly;
        BorderStyles borderStyle;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
            AppearanceDisabled.Changed += (s, e) => OnPropertiesChanged();
        }

        public string Name { get; set; } = "";
        public object Tag { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool AllowFocused { get; set; } = true;
        public string NullText { get; set; } = "";
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; OnPropertiesChanged(); } }
        public BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; OnPropertiesChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
        public EditValueChangedFiringMode EditValueChangedFiringMode { get; set; }
        /// <summary>Milliseconds a buffered editor waits after the last change; 0 takes EditValueChangedFiringDelay.</summary>
        public int EditValueChangedDelay { get; set; } = 0;
        public static int EditValueChangedFiringDelay { get; set; } = 500;
        public bool ValidateOnEnterKey { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();

        /// <summary>The editor this item belongs to (null for an item that serves a grid column).</summary>
        public BaseEdit OwnerEdit { get; internal set; }
        public bool IsLoading => initCount > 0;

        internal event EventHandler PropertiesChanged;
        protected internal void OnPropertiesChanged() { if (initCount == 0) PropertiesChanged?.Invoke(this, EventArgs.Empty); }

        public virtual void BeginInit() { initCount++; }
        public virtual void EndInit() { if (--initCount <= 0) { initCount = 0; OnPropertiesChanged(); } }
        public void BeginUpdate() { BeginInit(); }
        public void EndUpdate() { EndInit(); }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event CancelEventHandler Validating;

        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { EditValueChanging?.Invoke(sender, e); }
        internal void RaiseClick(object sender) { Click?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseDoubleClick(object sender) { DoubleClick?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { MouseDown?.Invoke(sender, e); }
        internal void RaiseMouseUp(object sender, MouseEventArgs e) { MouseUp?.Invoke(sender, e); }
        internal void RaiseMouseMove(object sender, MouseEventArgs e) { MouseMove?.Invoke(sender, e); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { KeyDown?.Invoke(sender, e); }
        internal void RaiseKeyUp(object sender, KeyEventArgs e) { KeyUp?.Invoke(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { KeyPress?.Invoke(sender, e); }
        internal void RaiseEnter(object sender) { Enter?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { Leave?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { Validating?.Invoke(sender, e); }

        /// <summary>The editor class this item configures.</summary>
        protected virtual Type EditorType => typeof(TextEdit);
        public virtual string EditorTypeName => EditorType.Name;

        /// <summary>A new editor that works through this item (its Properties are this item).</summary>
        public virtual BaseEdit CreateEditor()
        {
            var edit = (BaseEdit)Activator.CreateInstance(EditorType);
            edit.AttachProperties(this);
            return edit;
        }

        /// <summary>The text a cell shows for a value.</summary>
        public virtual string GetDisplayText(object editValue)
        {
            if (editValue == null || editValue is DBNull) return NullText;
            return DisplayFormat.GetDisplayText(editValue);
        }

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            Name = item.Name; Tag = item.Tag; AutoHeight = item.AutoHeight; AllowFocused = item.AllowFocused;
            NullText = item.NullText; AllowNullInput = item.AllowNullInput; readOnly = item.readOnly; borderStyle = item.borderStyle;
            Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
            DisplayFormat.FormatType = item.DisplayFormat.FormatType; DisplayFormat.FormatString = item.DisplayFormat.FormatString;
            EditFormat.FormatType = item.EditFormat.FormatType; EditFormat.FormatString = item.EditFormat.FormatString;
            EditValueChangedFiringMode = item.EditValueChangedFiringMode; EditValueChangedDelay = item.EditValueChangedDelay;
            ValidateOnEnterKey = item.ValidateOnEnterKey;
            EditValueChanged = item.EditValueChanged; EditValueChanging = item.EditValueChanging;
            OnPropertiesChanged();
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        int maxLength;
        char passwordChar;
        CharacterCasing casing;
        public RepositoryItemTextEdit() { Mask.Changed = OnPropertiesChanged; }
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get { return maxLength; } set { maxLength = value; OnPropertiesChanged(); } }
        public char PasswordChar { get { return passwordChar; } set { passwordChar = value; OnPropertiesChanged(); } }
        public CharacterCasing CharacterCasing { get { return casing; } set { casing = value; OnPropertiesChanged(); } }
        public string EditMask { get { return Mask.EditMask; } set { Mask.EditMask = value; } }
        /// <summary>The item itself, for code that reaches the mask through Properties.</summary>
        public RepositoryItemTextEdit Properties => this;
        public bool HideSelection { get; set; } = true;

        public override string GetDisplayText(object editValue)
        {
            if (Mask.UseMaskAsDisplayFormat && Mask.EditMask.Length > 0 && editValue is IFormattable f
                && (Mask.MaskType == MaskType.Numeric || Mask.MaskType == MaskType.DateTime || Mask.MaskType == MaskType.DateTimeAdvancingCaret))
                return f.ToString(Mask.EditMask, Mask.Culture);
            return base.GetDisplayText(editValue);
        }

        public override void Assign(RepositoryItem item)
        {
            if (item is RepositoryItemTextEdit t)
            {
                maxLength = t.maxLength; passwordChar = t.passwordChar; casing = t.casing;
                Mask.MaskType = t.Mask.MaskType; Mask.EditMask = t.Mask.EditMask; Mask.UseMaskAsDisplayFormat = t.Mask.UseMaskAsDisplayFormat;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        protected override Type EditorType => typeof(MemoEdit);
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;
        public RepositoryItemButtonEdit()
        {
            Buttons.Changed = OnPropertiesChanged;
            // A button edit starts with one ellipsis button; the first buttons added replace it.
            if (GetType() == typeof(RepositoryItemButtonEdit)) Buttons.Default = Buttons[Buttons.Add(new EditorButton())];
        }
        protected override Type EditorType => typeof(ButtonEdit);
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public BorderStyles ButtonsStyle { get; set; }
        public TextEditStyles TextEditStyle { get { return textEditStyle; } set { textEditStyle = value; OnPropertiesChanged(); } }
        public event ButtonPressedEventHandler ButtonClick;
        internal void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }

        public override void Assign(RepositoryItem item)
        {
            if (item is RepositoryItemButtonEdit b)
            {
                textEditStyle = b.textEditStyle; ButtonsStyle = b.ButtonsStyle;
                Buttons.Clear();
                foreach (EditorButton eb in b.Buttons) Buttons.Add(eb);
                ButtonClick = b.ButtonClick;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public AppearanceObject AppearanceDropDown { get; } = new AppearanceObject();
        public int PopupWidth { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public ResizeMode PopupResizeMode { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event CancelEventHandler QueryPopUp;
        public event CancelEventHandler QueryCloseUp;
        public event EventHandler Popup;
        public event EventHandler Closed;
        internal bool RaiseQueryPopUp(object sender) { var e = new CancelEventArgs(); QueryPopUp?.Invoke(sender, e); return !e.Cancel; }
        internal bool RaiseQueryCloseUp(object sender) { var e = new CancelEventArgs(); QueryCloseUp?.Invoke(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) { Popup?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseClosed(object sender) { Closed?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemPopupBaseAutoSearchEdit : RepositoryItemPopupBase
    {
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBaseAutoSearchEdit
    {
        int dropDownRows = 7;
        public RepositoryItemComboBox() { Items.Changed = OnPropertiesChanged; }
        protected override Type EditorType => typeof(ComboBoxEdit);
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get { return dropDownRows; } set { dropDownRows = value; OnPropertiesChanged(); } }
        public bool CycleOnDblClick { get; set; } = true;
        public bool AutoComplete { get; set; } = true;
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); SelectedValueChanged?.Invoke(sender, EventArgs.Empty); }

        public override void Assign(RepositoryItem item)
        {
            if (item is RepositoryItemComboBox c)
            {
                Items.BeginUpdate(); Items.Clear(); Items.AddRange(c.Items); Items.EndUpdate();
                dropDownRows = c.dropDownRows; CycleOnDblClick = c.CycleOnDblClick;
                SelectedIndexChanged = c.SelectedIndexChanged;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemFontEdit : RepositoryItemComboBox
    {
        public RepositoryItemFontEdit()
        {
            foreach (FontFamily f in FontFamily.Families) Items.Add(f.Name);
        }
        protected override Type EditorType => typeof(FontEdit);
    }

    public class RepositoryItemLookUpEditBase : RepositoryItemPopupBaseAutoSearchEdit
    {
        object dataSource;
        string displayMember = "", valueMember = "";
        public object DataSource { get { return dataSource; } set { dataSource = value; OnPropertiesChanged(); } }
        public string DisplayMember { get { return displayMember; } set { displayMember = value ?? ""; OnPropertiesChanged(); } }
        public string ValueMember { get { return valueMember; } set { valueMember = value ?? ""; OnPropertiesChanged(); } }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
    {
        public RepositoryItemLookUpEdit() { Columns.Changed = OnPropertiesChanged; }
        protected override Type EditorType => typeof(LookUpEdit);
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public AppearanceObject AppearanceDropDownHeader { get; } = new AppearanceObject();
        public int DropDownRows { get; set; } = 7;
        public bool UseDropDownRowsAsMaxCount { get; set; }
        public bool ShowFooter { get; set; } = true;

        /// <summary>The display text of the row whose value member equals the value; empty when no row holds it.</summary>
        public override string GetDisplayText(object editValue)
        {
            object row = LookUpEdit.FindRow(this, editValue);
            if (row != null) return Convert.ToString(LookUpEdit.GetMember(row, DisplayMember.Length > 0 ? DisplayMember : ValueMember));
            return editValue == null || editValue is DBNull ? NullText : "";
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public RepositoryItemDateEdit() { DisplayFormat.FormatType = FormatType.DateTime; DisplayFormat.FormatString = "d"; }
        protected override Type EditorType => typeof(DateEdit);
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new RepositoryItemTimeEdit();
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MinValue;
    }

    public class RepositoryItemBaseSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemBaseSpinEdit() { EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered; }
        public event SpinEventHandler Spin;
        internal void RaiseSpin(object sender, SpinEventArgs e) { Spin?.Invoke(sender, e); }
    }

    public class RepositoryItemSpinEdit : RepositoryItemBaseSpinEdit
    {
        decimal minValue, maxValue, increment = 1;
        bool isFloatValue = true;
        protected override Type EditorType => typeof(SpinEdit);
        public decimal MinValue { get { return minValue; } set { minValue = value; OnPropertiesChanged(); } }
        public decimal MaxValue { get { return maxValue; } set { maxValue = value; OnPropertiesChanged(); } }
        public decimal Increment { get { return increment; } set { increment = value; OnPropertiesChanged(); } }
        public bool IsFloatValue { get { return isFloatValue; } set { isFloatValue = value; OnPropertiesChanged(); } }

        /// <summary>The value limited to MinValue..MaxValue (no limit when both are 0) and, unless float, rounded.</summary>
        public decimal CheckValue(decimal value)
        {
            if (!IsFloatValue) value = Math.Round(value);
            if (MinValue != 0 || MaxValue != 0)
            {
                if (value < MinValue) value = MinValue;
                if (value > MaxValue) value = MaxValue;
            }
            return value;
        }

        public override void Assign(RepositoryItem item)
        {
            if (item is RepositoryItemSpinEdit s) { minValue = s.minValue; maxValue = s.maxValue; increment = s.increment; isFloatValue = s.isFloatValue; }
            base.Assign(item);
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemBaseSpinEdit
    {
        public RepositoryItemTimeEdit()
        {
            DisplayFormat.FormatType = EditFormat.FormatType = FormatType.DateTime;
            DisplayFormat.FormatString = EditFormat.FormatString = "T";
        }
        protected override Type EditorType => typeof(TimeEdit);
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        protected override Type EditorType => typeof(ColorEdit);
        public bool StoreColorAsInteger { get; set; }

        public override string GetDisplayText(object editValue)
        {
            if (editValue is Color c) return c.IsNamedColor ? c.Name : c.R + ", " + c.G + ", " + c.B;
            return base.GetDisplayText(editValue);
        }
    }

    public class RepositoryItemImageEdit : RepositoryItemPopupBase
    {
        protected override Type EditorType => typeof(ImageEdit);
        public PictureBoxSizeMode SizeMode { get; set; } = PictureBoxSizeMode.Zoom;
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        PictureBoxSizeMode sizeMode = PictureBoxSizeMode.Zoom;
        protected override Type EditorType => typeof(PictureEdit);
        public PictureBoxSizeMode SizeMode { get { return sizeMode; } set { sizeMode = value; OnPropertiesChanged(); } }
        public CameraMenuItemVisibility ShowCameraMenuItem { get; set; }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        string caption = "Check";
        CheckStyles checkStyle;
        Image pictureChecked, pictureUnchecked;
        HorzAlignment glyphAlignment;
        public RepositoryItemCheckEdit() { AutoHeight = true; }
        protected override Type EditorType => typeof(CheckEdit);
        public string Caption { get { return caption; } set { caption = value ?? ""; OnPropertiesChanged(); } }
        public CheckStyles CheckStyle { get { return checkStyle; } set { checkStyle = value; OnPropertiesChanged(); } }
        public Image PictureChecked { get { return pictureChecked; } set { pictureChecked = value; OnPropertiesChanged(); } }
        public Image PictureUnchecked { get { return pictureUnchecked; } set { pictureUnchecked = value; OnPropertiesChanged(); } }
        public HorzAlignment GlyphAlignment { get { return glyphAlignment; } set { glyphAlignment = value; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public bool FullFocusRect { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal void RaiseCheckedChanged(object sender) { CheckedChanged?.Invoke(sender, EventArgs.Empty); CheckStateChanged?.Invoke(sender, EventArgs.Empty); }

        public override string GetDisplayText(object editValue) { return Equals(editValue, ValueChecked) ? "Checked" : "Unchecked"; }

        public override void Assign(RepositoryItem item)
        {
            if (item is RepositoryItemCheckEdit c)
            {
                caption = c.caption; checkStyle = c.checkStyle; pictureChecked = c.pictureChecked; pictureUnchecked = c.pictureUnchecked;
                glyphAlignment = c.glyphAlignment; ValueChecked = c.ValueChecked; ValueUnchecked = c.ValueUnchecked;
                CheckedChanged = c.CheckedChanged;
            }
            base.Assign(item);
        }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        HorzAlignment glyphAlignment;
        int columns;
        public RepositoryItemRadioGroup() { Items.Changed = OnPropertiesChanged; }
        protected override Type EditorType => typeof(RadioGroup);
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public HorzAlignment GlyphAlignment { get { return glyphAlignment; } set { glyphAlignment = value; OnPropertiesChanged(); } }
        public int Columns { get { return columns; } set { columns = value; OnPropertiesChanged(); } }
        public event EventHandler SelectedIndexChanged;
        internal void RaiseSelectedIndexChanged(object sender) { SelectedIndexChanged?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        int minimum, maximum = 10, tickFrequency = 1, smallChange = 1, largeChange = 5;
        Orientation orientation;
        TickStyle tickStyle = TickStyle.BottomRight;
        public RepositoryItemTrackBar() { LabelAppearance.Changed += (s, e) => OnPropertiesChanged(); }
        protected override Type EditorType => typeof(TrackBarControl);
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int TickFrequency { get { return tickFrequency; } set { tickFrequency = value; OnPropertiesChanged(); } }
        public int SmallChange { get { return smallChange; } set { smallChange = value; OnPropertiesChanged(); } }
        public int LargeChange { get { return largeChange; } set { largeChange = value; OnPropertiesChanged(); } }
        public Orientation Orientation { get { return orientation; } set { orientation = value; OnPropertiesChanged(); } }
        public TickStyle TickStyle { get { return tickStyle; } set { tickStyle = value; OnPropertiesChanged(); } }
        public bool AutoSize { get; set; } = true;
        public bool ShowLabels { get; set; }
        public bool ShowValueToolTip { get; set; }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        public event EventHandler ValueChanged;
        public event EventHandler Scroll;
        internal void RaiseValueChanged(object sender) { ValueChanged?.Invoke(sender, EventArgs.Empty); }
        internal void RaiseScroll(object sender) { Scroll?.Invoke(sender, EventArgs.Empty); }
    }

    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        ProgressKind progressKind;
        Color startColor = Color.Empty, endColor = Color.Empty;
        public ProgressKind ProgressKind { get { return progressKind; } set { progressKind = value; OnPropertiesChanged(); } }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public Color StartColor { get { return startColor; } set { startColor = value; OnPropertiesChanged(); } }
        public Color EndColor { get { return endColor; } set { endColor = value; OnPropertiesChanged(); } }
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        int minimum, maximum = 100, step = 10;
        bool percentView;
        protected override Type EditorType => typeof(ProgressBarControl);
        public int Minimum { get { return minimum; } set { minimum = value; OnPropertiesChanged(); } }
        public int Maximum { get { return maximum; } set { maximum = value; OnPropertiesChanged(); } }
        public int Step { get { return step; } set { step = value; OnPropertiesChanged(); } }
        public bool PercentView { get { return percentView; } set { percentView = value; OnPropertiesChanged(); } }
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        protected override Type EditorType => typeof(MarqueeProgressBarControl);
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool Stopped { get; set; }
        public bool ShowTitle { get; set; }
    }

    public class RepositoryItemCollection : CollectionBase
    {
        public RepositoryItem this[int index] => (RepositoryItem)List[index];
        public RepositoryItem this[string name] { get { foreach (RepositoryItem item in List) if (item.Name == name) return item; return null; } }
        public int Add(RepositoryItem item) { return List.Contains(item) ? List.IndexOf(item) : List.Add(item); }
        public void AddRange(RepositoryItem[] items) { foreach (var item in items) Add(item); }
        public void Remove(RepositoryItem item) { List.Remove(item); }
        public bool Contains(RepositoryItem item) { return List.Contains(item); }
        public int IndexOf(RepositoryItem item) { return List.IndexOf(item); }
    }

    /// <summary>Repository items kept in one place so several controls share them.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container?.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
