// Stand-in for DevExpress (DevExpress.Utils): the boolean/alignment enums, appearance objects with their
// options and text options, format info, tool-tip controller and small event args that the designers use, and
// DevExpress.Utils.Drawing.GraphicsCache. Built on System.Drawing and System.Windows.Forms; an appearance raises
// Changed so its owner repaints.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }

    public class AppearanceOptions
    {
        internal Action Changed;
        bool useFont, useBackColor, useForeColor, useTextOptions, useBorderColor;
        public bool UseFont { get { return useFont; } set { useFont = value; Changed?.Invoke(); } }
        public bool UseBackColor { get { return useBackColor; } set { useBackColor = value; Changed?.Invoke(); } }
        public bool UseForeColor { get { return useForeColor; } set { useForeColor = value; Changed?.Invoke(); } }
        public bool UseTextOptions { get { return useTextOptions; } set { useTextOptions = value; Changed?.Invoke(); } }
        public bool UseBorderColor { get { return useBorderColor; } set { useBorderColor = value; Changed?.Invoke(); } }
    }

    public class TextOptions
    {
        internal Action Changed;
        HorzAlignment hAlignment;
        VertAlignment vAlignment;
        WordWrap wordWrap;
        Trimming trimming;
        public HorzAlignment HAlignment { get { return hAlignment; } set { hAlignment = value; Changed?.Invoke(); } }
        public VertAlignment VAlignment { get { return vAlignment; } set { vAlignment = value; Changed?.Invoke(); } }
        public WordWrap WordWrap { get { return wordWrap; } set { wordWrap = value; Changed?.Invoke(); } }
        public Trimming Trimming { get { return trimming; } set { trimming = value; Changed?.Invoke(); } }

        /// <summary>The string format that these options describe.</summary>
        public StringFormat GetStringFormat()
        {
            var f = new StringFormat();
            f.Alignment = ToAlignment(HAlignment);
            f.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near
                : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap == WordWrap.NoWrap) f.FormatFlags |= StringFormatFlags.NoWrap;
            if (Trimming != Trimming.Default && Trimming != Trimming.None) f.Trimming = (StringTrimming)(Trimming - 1);
            return f;
        }

        public static StringAlignment ToAlignment(HorzAlignment h)
        {
            return h == HorzAlignment.Center ? StringAlignment.Center : h == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
        }

        public static ContentAlignment ToContentAlignment(HorzAlignment h, VertAlignment v)
        {
            int col = h == HorzAlignment.Center ? 1 : h == HorzAlignment.Far ? 2 : 0;
            int row = v == VertAlignment.Top ? 0 : v == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    /// <summary>Colours, font and text layout of one element; its Options say which values apply.</summary>
    public class AppearanceObject : IDisposable
    {
        public static Font DefaultFont { get; set; } = Control.DefaultFont;
        Color backColor = Color.Empty, foreColor = Color.Empty, borderColor = Color.Empty;
        Font font;
        public event EventHandler Changed;
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; } = new TextOptions();

        public AppearanceObject()
        {
            Options.Changed = RaiseChanged;
            TextOptions.Changed = RaiseChanged;
        }

        public AppearanceObject(AppearanceObject source) : this() { Assign(source); }

        public Color BackColor { get { return backColor; } set { backColor = value; Options.UseBackColor = !value.IsEmpty; } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Options.UseForeColor = !value.IsEmpty; } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; Options.UseBorderColor = !value.IsEmpty; } }
        public Font Font { get { return font ?? DefaultFont; } set { font = value; Options.UseFont = value != null; } }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }

        public HorzAlignment HAlignment => Options.UseTextOptions ? TextOptions.HAlignment : HorzAlignment.Default;

        protected void RaiseChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        public void Reset()
        {
            backColor = foreColor = borderColor = Color.Empty;
            font = null;
            Options.UseFont = Options.UseBackColor = Options.UseForeColor = Options.UseBorderColor = Options.UseTextOptions = false;
        }

        public virtual void Assign(AppearanceObject source)
        {
            if (source == null) return;
            backColor = source.backColor; foreColor = source.foreColor; borderColor = source.borderColor;
            font = source.font; GradientMode = source.GradientMode; Image = source.Image;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.Trimming = source.TextOptions.Trimming;
            Options.UseFont = source.Options.UseFont; Options.UseBackColor = source.Options.UseBackColor;
            Options.UseForeColor = source.Options.UseForeColor; Options.UseTextOptions = source.Options.UseTextOptions;
            Options.UseBorderColor = source.Options.UseBorderColor;
        }

        public Color GetForeColor() { return Options.UseForeColor && !foreColor.IsEmpty ? foreColor : SystemColors.ControlText; }
        public Color GetBackColor() { return Options.UseBackColor && !backColor.IsEmpty ? backColor : Color.Empty; }
        public Font GetFont() { return Options.UseFont && font != null ? font : DefaultFont; }
        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }

        /// <summary>Applies the used values to a control.</summary>
        public void ApplyTo(Control c)
        {
            if (Options.UseBackColor && !backColor.IsEmpty) c.BackColor = backColor;
            if (Options.UseForeColor && !foreColor.IsEmpty) c.ForeColor = foreColor;
            if (Options.UseFont && font != null) c.Font = font;
        }

        public void FillRectangle(GraphicsCache cache, Rectangle r)
        {
            if (GetBackColor().IsEmpty) return;
            cache.FillRectangle(cache.GetSolidBrush(GetBackColor()), r);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds)
        {
            DrawString(cache, text, bounds, GetStringFormat());
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            cache.DrawString(text, GetFont(), cache.GetSolidBrush(GetForeColor()), bounds, format);
        }

        public void DrawString(GraphicsCache cache, string text, Rectangle bounds, Brush brush)
        {
            cache.Graphics.DrawString(text, GetFont(), brush, bounds, GetStringFormat());
        }

        public void Dispose() { }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
        public SerializableAppearanceObject() { }
        public SerializableAppearanceObject(AppearanceObject source) : base(source) { }
    }

    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; } = "";
        public IFormatProvider Format { get; set; }

        /// <summary>Formats a value by FormatString ("{0:...}" or a plain .NET format).</summary>
        public string GetDisplayText(object value)
        {
            if (value == null || value is DBNull) return "";
            if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return Convert.ToString(value);
            if (FormatString.Contains("{0")) return string.Format(Format, FormatString, value);
            return value is IFormattable f ? f.ToString(FormatString, Format) : Convert.ToString(value);
        }
    }

    public class ToolTipController : Component
    {
        readonly ToolTip tip = new ToolTip();
        public ToolTipController() { }
        public ToolTipController(IContainer container) { container?.Add(this); }
        public int AutoPopDelay { get { return tip.AutoPopDelay; } set { tip.AutoPopDelay = value; } }
        public int InitialDelay { get { return tip.InitialDelay; } set { tip.InitialDelay = value; } }
        public bool Rounded { get; set; }
        public bool ShowBeak { get; set; }
        public bool Active { get { return tip.Active; } set { tip.Active = value; } }
        public static ToolTipController DefaultController { get; } = new ToolTipController();

        public void SetToolTip(Control c, string text) { tip.SetToolTip(c, text); }
        public void ShowHint(string text, Point screenPoint) { ShowHint(text, screenPoint, null); }
        public void ShowHint(string text, Point screenPoint, Control owner)
        {
            owner = owner ?? Form.ActiveForm;
            if (owner != null) tip.Show(text, owner, owner.PointToClient(screenPoint), AutoPopDelay > 0 ? AutoPopDelay : 5000);
        }
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>What a tool tip is about to show.</summary>
    public class ToolTipControllerShowEventArgs : EventArgs
    {
        public string ToolTip { get; set; } = "";
        public string Title { get; set; } = "";
    }

    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
        public bool Handled { get; set; }

        /// <summary>The DX args behind a mouse event, so a handler can mark it handled.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            return e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }

    public class LayoutAllowEventArgs : EventArgs
    {
        public LayoutAllowEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
        public string PreviousVersion { get; }
        public bool Allow { get; set; } = true;
    }
    public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

    public class KeyShortcut
    {
        public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; }
        public bool IsExist => Key != Keys.None;
        public override string ToString() { return IsExist ? new KeysConverter().ConvertToString(Key) : ""; }
    }
}

namespace DevExpress.Utils.Drawing
{
    /// <summary>Holds a Graphics for the paint code and the brushes it hands out.</summary>
    public class GraphicsCache : IDisposable
    {
        readonly System.Collections.Generic.Dictionary<Color, SolidBrush> brushes = new System.Collections.Generic.Dictionary<Color, SolidBrush>();
        public GraphicsCache(Graphics g) { Graphics = g; }
        public GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; }
        public Brush GetSolidBrush(Color c) { if (!brushes.TryGetValue(c, out var b)) brushes[c] = b = new SolidBrush(c); return b; }
        public void FillRectangle(Brush b, Rectangle r) { Graphics.FillRectangle(b, r); }
        public void DrawString(string s, Font f, Brush b, Rectangle r, StringFormat sf) { Graphics.DrawString(s, f, b, r, sf); }
        public void Dispose()
        {
            foreach (var b in brushes.Values) b.Dispose();
            brushes.Clear();
        }
    }
}
