// Stand-in for DevExpress (DevExpress.XtraEditors.Controls and .Mask): the editor enums, editor buttons,
// item collections of combo boxes, radio groups and look-up columns, the mask settings and the editor
// event args (ChangingEventArgs, SpinEventArgs, ButtonPressedEventArgs, ItemCheck...).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum SplitFixedPanel { None, Panel1, Panel2 }
    public enum SplitPanelVisibility { Both, Panel1, Panel2 }
    public enum DropDownArrowStyle { Default, Show, SplitButton, Hide }
    public enum FormBorderEffect { Default, None, Shadow, Glow }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>How typed text is checked; BaseEdit applies it on every change of the text.</summary>
    public class MaskProperties
    {
        internal Action Changed;
        MaskType maskType;
        string editMask = "";
        bool useMaskAsDisplayFormat;
        public MaskType MaskType { get { return maskType; } set { maskType = value; Changed?.Invoke(); } }
        public string EditMask { get { return editMask; } set { editMask = value ?? ""; Changed?.Invoke(); } }
        public bool UseMaskAsDisplayFormat { get { return useMaskAsDisplayFormat; } set { useMaskAsDisplayFormat = value; Changed?.Invoke(); } }
        public bool ShowPlaceHolders { get; set; } = true;
        public bool BeepOnError { get; set; }
        public AutoCompleteType AutoComplete { get; set; }
        public System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>True when the text may stand while typing (a prefix of what the mask accepts).</summary>
        public bool IsValidPartial(string text)
        {
            if (string.IsNullOrEmpty(text)) return true;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    foreach (char c in text)
                        if (!char.IsDigit(c) && c != '-' && c != '+' && c != '.' && c != ',' && c != ' ' && c != '%') return false;
                    return true;
                case MaskType.RegEx:
                    return true;
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    foreach (char c in text)
                        if (!char.IsLetterOrDigit(c) && " :/.-".IndexOf(c) < 0) return false;
                    return true;
                default:
                    return true;
            }
        }

        /// <summary>True when the complete text matches the mask.</summary>
        public bool IsMatch(string text)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(EditMask)) return true;
            switch (MaskType)
            {
                case MaskType.Numeric:
                    return decimal.TryParse(text.Replace("%", ""), System.Globalization.NumberStyles.Any, Culture ?? System.Globalization.CultureInfo.CurrentCulture, out _);
                case MaskType.RegEx:
                case MaskType.Regular:
                    return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
                case MaskType.DateTime:
                case MaskType.DateTimeAdvancingCaret:
                    return DateTime.TryParseExact(text, EditMask, Culture ?? System.Globalization.CultureInfo.CurrentCulture, System.Globalization.DateTimeStyles.None, out _);
                default:
                    return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Delete, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, DropDown, Separator, Search, Clear }
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum CheckStyles { Standard, Radio, UserDefined, Style1, Style2, Style3, Style4, Style5, Style6, Style7, Style8, Style9, Style10, Style11, Style12, Style13, Style14, Style15, Style16, Style3D }
    public enum EditValueChangedFiringMode { Default, Buffered }
    public enum ResizeMode { Default, FrameResize, LiveResize }
    public enum ProgressViewStyle { Solid, Broken }
    public enum ProgressKind { Horizontal, Vertical }
    public enum CameraMenuItemVisibility { Auto, Always, Never }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption, int width, bool enabled, bool visible, bool isLeft,
            ImageLocation imageLocation, Image image, KeyShortcut shortcut, AppearanceObject appearance, string toolTip,
            object tag, object superTip, bool enableImageTransparency) : this(kind)
        {
            Caption = caption; Width = width; Enabled = enabled; Visible = visible; IsLeft = isLeft;
            ImageLocation = imageLocation; Image = image; Shortcut = shortcut; ToolTip = toolTip; Tag = tag;
            if (appearance != null) Appearance.Assign(appearance);
        }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = "";
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool IsLeft { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public Image Image { get; set; }
        public KeyShortcut Shortcut { get; set; } = KeyShortcut.Empty;
        public string ToolTip { get; set; } = "";
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public int Index { get; internal set; }

        /// <summary>The text a plain button shows for this kind.</summary>
        public string GetDisplayText()
        {
            if (!string.IsNullOrEmpty(Caption)) return Caption;
            switch (Kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "\u25BC";
                case ButtonPredefines.Up: return "\u25B2";
                case ButtonPredefines.Left: return "<";
                case ButtonPredefines.Right: return ">";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "\u00D7";
                case ButtonPredefines.OK: return "OK";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.Glyph: return "";
                default: return "...";
            }
        }
    }

    public class EditorButtonCollection : CollectionBase
    {
        internal Action Changed;
        /// <summary>The button the editor starts with, until buttons are added.</summary>
        internal EditorButton Default;
        public EditorButton this[int index] => (EditorButton)List[index];
        public int Add(EditorButton button) { DropDefault(); return List.Add(button); }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public void Insert(int index, EditorButton button) { DropDefault(); List.Insert(index, button); }
        void DropDefault()
        {
            if (Default != null && List.Contains(Default)) List.Remove(Default);
            Default = null;
        }
        public int IndexOf(EditorButton button) { return List.IndexOf(button); }
        protected override void OnInsertComplete(int index, object value) { Changed?.Invoke(); }
        protected override void OnRemoveComplete(int index, object value) { Changed?.Invoke(); }
        protected override void OnClearComplete() { Changed?.Invoke(); }
    }

    /// <summary>A list whose changes the owner editor follows.</summary>
    public class EditorItemCollection<T> : IList, IEnumerable<T>
    {
        readonly List<T> items = new List<T>();
        int updates;
        internal Action Changed;
        void RaiseChanged() { if (updates == 0) Changed?.Invoke(); }
        public int Count => items.Count;
        public T this[int index] { get { return items[index]; } set { items[index] = value; RaiseChanged(); } }
        public int Add(T item) { items.Add(item); RaiseChanged(); return items.Count - 1; }
        public void AddRange(IEnumerable<T> range) { items.AddRange(range); RaiseChanged(); }
        public void Insert(int index, T item) { items.Insert(index, item); RaiseChanged(); }
        public void Remove(T item) { if (items.Remove(item)) RaiseChanged(); }
        public void RemoveAt(int index) { items.RemoveAt(index); RaiseChanged(); }
        public void Clear() { items.Clear(); RaiseChanged(); }
        public bool Contains(T item) { return items.Contains(item); }
        public int IndexOf(T item) { return items.IndexOf(item); }
        public void BeginUpdate() { updates++; }
        public void EndUpdate() { if (--updates <= 0) { updates = 0; Changed?.Invoke(); } }
        public IEnumerator<T> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return items.GetEnumerator(); }
        object IList.this[int index] { get { return items[index]; } set { this[index] = (T)value; } }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        int IList.Add(object value) { return Add((T)value); }
        bool IList.Contains(object value) { return value is T t && Contains(t); }
        int IList.IndexOf(object value) { return value is T t ? IndexOf(t) : -1; }
        void IList.Insert(int index, object value) { Insert(index, (T)value); }
        void IList.Remove(object value) { if (value is T t) Remove(t); }
        bool ICollection.IsSynchronized => false;
        object ICollection.SyncRoot => items;
        void ICollection.CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
    }

    public class ComboBoxItemCollection : EditorItemCollection<object>
    {
        public void AddRange(object[] range) { base.AddRange(range); }
        public void AddRange(ICollection range) { foreach (object o in range) Add(o); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public RadioGroupItem(object value, string description, bool enabled) : this(value, description) { Enabled = enabled; }
        public object Value { get; set; }
        public string Description { get; set; } = "";
        public bool Enabled { get; set; } = true;
        public object Tag { get; set; }
    }

    public class RadioGroupItemCollection : EditorItemCollection<RadioGroupItem>
    {
        public void AddRange(RadioGroupItem[] range) { base.AddRange(range); }
        public int GetItemIndexByValue(object value)
        {
            for (int i = 0; i < Count; i++) if (Equals(this[i].Value, value)) return i;
            return -1;
        }
    }

    public class LookUpColumnInfo
    {
        public LookUpColumnInfo() { }
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }
        public LookUpColumnInfo(string fieldName, string caption) : this(fieldName) { Caption = caption; }
        public LookUpColumnInfo(string fieldName, string caption, int width) : this(fieldName, caption) { Width = width; }
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment)
            : this(fieldName, caption, width)
        {
            FormatType = formatType; FormatString = formatString; Visible = visible; Alignment = alignment;
        }
        public string FieldName { get; set; } = "";
        public string Caption { get; set; } = "";
        public int Width { get; set; } = 20;
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public bool Visible { get; set; } = true;
        public HorzAlignment Alignment { get; set; }
    }

    public class LookUpColumnInfoCollection : EditorItemCollection<LookUpColumnInfo>
    {
        public void AddRange(LookUpColumnInfo[] range) { base.AddRange(range); }
        public LookUpColumnInfo this[string fieldName]
        {
            get { foreach (var c in this) if (c.FieldName == fieldName) return c; return null; }
        }
    }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class SpinEventArgs : EventArgs
    {
        public SpinEventArgs(bool isSpinUp) { IsSpinUp = isSpinUp; }
        public bool IsSpinUp { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void SpinEventHandler(object sender, SpinEventArgs e);

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }
    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, System.Windows.Forms.CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public System.Windows.Forms.CheckState State { get; }
    }
    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);

    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, System.Windows.Forms.CheckState newValue, System.Windows.Forms.CheckState oldValue)
        {
            Index = index; NewValue = newValue; OldValue = oldValue;
        }
        public int Index { get; }
        public System.Windows.Forms.CheckState NewValue { get; set; }
        public System.Windows.Forms.CheckState OldValue { get; }
    }
}
