using System;
using System.Drawing;
using System.Windows.Forms;

namespace Node {
  /// <summary>
  /// A piece of text. With AutoResizes its bounds follow the measured text, keeping the spot
  /// named by Alignment where it was.
  /// </summary>
  [Serializable]
  public class CText : CObject {
    public const int ChangedText = 1501, ChangedFamilyName = 1502, ChangedFontSize = 1503, ChangedAlignment = 1504,
      ChangedTextColor = 1505, ChangedBackgroundColor = 1506, ChangedBold = 1508, ChangedItalic = 1509,
      ChangedUnderline = 1510, ChangedStrikeThrough = 1511, ChangedMultiline = 1512, ChangedAutoResizes = 1518,
      ChangedWrapping = 1520, ChangedWrappingWidth = 1521, ChangedBordered = 1530;

    private static int myDefaultFontSize = 9;
    public static int DefaultFontSize { get { return myDefaultFontSize; } set { myDefaultFontSize = value; } }

    private string myText = "";
    private string myFamilyName = "Arial";
    private float myFontSize = DefaultFontSize;
    private int myAlignment = Spot.TopLeft;
    private Color myTextColor = Color.Black;
    private Color myBackgroundColor = Color.Empty;
    private FontStyle myStyle = FontStyle.Regular;
    private bool myMultiline, myAutoResizes = true, myWrapping, myBordered;
    private float myWrappingWidth = 150;
    private lbeTextVerticalAlignment myVerticalAlignment = lbeTextVerticalAlignment.Center;
    private bool myIsDeviceNodeText;
    [NonSerialized] private Font myFont;

    public CText() { Resizable = false; }

    private void Set<T>(ref T field, T value, int hint) {
      T old = field;
      if (!Equals(old, value)) {
        field = value;
        myFont = null;
        Changed(hint, 0, old, NullRect, 0, value, NullRect);
        if (myAutoResizes) UpdateSize();
      }
    }

    public virtual string Text { get { return myText; } set { Set(ref myText, value ?? "", ChangedText); } }
    public string FamilyName { get { return myFamilyName; } set { Set(ref myFamilyName, value, ChangedFamilyName); } }
    public float FontSize { get { return myFontSize; } set { Set(ref myFontSize, value, ChangedFontSize); } }
    /// <summary>The spot of the bounds that stays in place when the text grows or shrinks.</summary>
    public int Alignment { get { return myAlignment; } set { Set(ref myAlignment, value, ChangedAlignment); } }
    public Color TextColor { get { return myTextColor; } set { Set(ref myTextColor, value, ChangedTextColor); } }
    public Color BackgroundColor { get { return myBackgroundColor; } set { Set(ref myBackgroundColor, value, ChangedBackgroundColor); } }
    public bool Multiline { get { return myMultiline; } set { Set(ref myMultiline, value, ChangedMultiline); } }
    public bool AutoResizes { get { return myAutoResizes; } set { Set(ref myAutoResizes, value, ChangedAutoResizes); } }
    public bool Wrapping { get { return myWrapping; } set { Set(ref myWrapping, value, ChangedWrapping); } }
    public float WrappingWidth { get { return myWrappingWidth; } set { Set(ref myWrappingWidth, value, ChangedWrappingWidth); } }
    public bool Bordered { get { return myBordered; } set { Set(ref myBordered, value, ChangedBordered); } }
    public bool Bold { get { return GetStyle(FontStyle.Bold); } set { SetStyle(FontStyle.Bold, value, ChangedBold); } }
    public bool Italic { get { return GetStyle(FontStyle.Italic); } set { SetStyle(FontStyle.Italic, value, ChangedItalic); } }
    public bool Underline { get { return GetStyle(FontStyle.Underline); } set { SetStyle(FontStyle.Underline, value, ChangedUnderline); } }
    public bool StrikeThrough { get { return GetStyle(FontStyle.Strikeout); } set { SetStyle(FontStyle.Strikeout, value, ChangedStrikeThrough); } }
    /// <summary>Where the text sits vertically inside bounds taller than the text.</summary>
    public lbeTextVerticalAlignment TextVerticalAlignment { get { return myVerticalAlignment; } set { myVerticalAlignment = value; Changed(ChangedAlignment, 0, null, NullRect, 0, null, NullRect); } }
    /// <summary>A device node's name: painted bold in the middle of the node.</summary>
    public bool IsDeviceNodeText { get { return myIsDeviceNodeText; } set { myIsDeviceNodeText = value; myFont = null; if (myAutoResizes) UpdateSize(); } }

    private bool GetStyle(FontStyle s) { return (myStyle & s) != 0; }
    private void SetStyle(FontStyle s, bool v, int hint) { Set(ref myStyle, v ? myStyle | s : myStyle & ~s, hint); }

    public Font Font {
      get {
        if (myFont == null) {
          FontStyle st = myIsDeviceNodeText ? myStyle | FontStyle.Bold : myStyle;
          try { myFont = new Font(myFamilyName, Math.Max(1f, myFontSize), st); }
          catch (ArgumentException) { myFont = new Font(FontFamily.GenericSansSerif, Math.Max(1f, myFontSize), st); }
        }
        return myFont;
      }
    }

    private StringFormat MakeFormat() {
      StringFormat f = new StringFormat();
      int a = myAlignment;
      f.Alignment = (a == Spot.TopLeft || a == Spot.Left || a == Spot.BottomLeft) ? StringAlignment.Near
        : (a == Spot.TopRight || a == Spot.Right || a == Spot.BottomRight) ? StringAlignment.Far : StringAlignment.Center;
      f.LineAlignment = myVerticalAlignment == lbeTextVerticalAlignment.Top ? StringAlignment.Near
        : myVerticalAlignment == lbeTextVerticalAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
      if (!myWrapping && !myMultiline) f.FormatFlags |= StringFormatFlags.NoWrap;
      return f;
    }

    /// <summary>The size the text takes with the current font.</summary>
    public SizeF MeasureText() {
      string s = myText.Length == 0 ? " " : (myMultiline ? myText : myText.Replace("\r", "").Replace("\n", " "));
      using (StringFormat f = MakeFormat()) {
        SizeF sz = MyResources.GetMeasureGraphics().MeasureString(s, Font, myWrapping ? (int)myWrappingWidth : 100000, f);
        return new SizeF((float)Math.Ceiling(sz.Width) + (myBordered ? 4 : 0), (float)Math.Ceiling(sz.Height) + (myBordered ? 2 : 0));
      }
    }

    /// <summary>Fits the bounds to the text, keeping the Alignment spot where it is.</summary>
    public void UpdateSize() {
      if (Initializing) return;
      PointF keep = GetSpotLocation(myAlignment);
      RectangleF b = Bounds;
      SizeF sz = MeasureText();
      if (sz == b.Size) return;
      Bounds = new RectangleF(b.Location, sz);
      SetSpotLocation(myAlignment, keep);
    }

    public override CObject CopyObject(CCopyDictionary env) {
      CText t = (CText)base.CopyObject(env);
      if (t != null) t.myFont = null;
      return t;
    }

    public override void ChangeValue(CChangedEventArgs e, bool undo) {
      object v = e.GetValue(undo);
      switch (e.SubHint) {
        case ChangedText: Text = (string)v; break;
        case ChangedFamilyName: FamilyName = (string)v; break;
        case ChangedFontSize: FontSize = (float)v; break;
        case ChangedAlignment: if (v != null) Alignment = (int)v; break;
        case ChangedTextColor: TextColor = (Color)v; break;
        case ChangedBackgroundColor: BackgroundColor = (Color)v; break;
        case ChangedBold: case ChangedItalic: case ChangedUnderline: case ChangedStrikeThrough:
          FontStyle old = myStyle; myStyle = (FontStyle)v; myFont = null; if (old != myStyle) Changed(ChangedBold, 0, null, NullRect, 0, null, NullRect); break;
        case ChangedMultiline: Multiline = (bool)v; break;
        case ChangedAutoResizes: AutoResizes = (bool)v; break;
        case ChangedWrapping: Wrapping = (bool)v; break;
        case ChangedWrappingWidth: WrappingWidth = (float)v; break;
        case ChangedBordered: Bordered = (bool)v; break;
        default: base.ChangeValue(e, undo); break;
      }
    }

    public override void Paint(Graphics g, CView view) {
      RectangleF r = Bounds;
      if (myBackgroundColor != Color.Empty && myBackgroundColor.A > 0)
        using (Brush b = new SolidBrush(myBackgroundColor)) g.FillRectangle(b, r);
      if (myBordered)
        using (Pen p = new Pen(myTextColor, 0)) g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
      using (Brush tb = new SolidBrush(myTextColor))
      using (StringFormat f = MakeFormat())
        g.DrawString(myText, Font, tb, r, f);
    }

    /// <summary>A double click edits an editable text.</summary>
    public override bool OnDoubleClick(CInputEventArgs evt, CView view) {
      if (!CanEdit() || view == null || !view.CanEditObjects()) return false;
      DoBeginEdit(view);
      return true;
    }

    /// <summary>Opens a text box over the text; the text is taken when it loses focus or Enter is pressed.</summary>
    public override void DoBeginEdit(CView view) {
      if (view == null) return;
      view.StartTransaction();
      Rectangle vr = view.ConvertDocToView(Bounds);
      TextBox box = new TextBox();
      box.Multiline = myMultiline;
      box.Text = myText;
      box.Font = new Font(Font.FontFamily, Math.Max(1f, Font.Size * view.DocScale), Font.Style);
      box.Bounds = new Rectangle(vr.X, vr.Y, Math.Max(vr.Width + 20, 40), Math.Max(vr.Height + 4, box.PreferredHeight));
      bool done = false;
      EventHandler finish = delegate {
        if (done) return;
        done = true;
        Text = box.Text;
        view.Controls.Remove(box);
        box.Dispose();
        view.FinishTransaction("Text Edit");
        view.RaiseObjectEdited(this);
        view.Focus();
      };
      box.LostFocus += finish;
      box.KeyDown += delegate(object s, KeyEventArgs k) { if (k.KeyCode == Keys.Enter && !myMultiline) finish(s, k); };
      view.Controls.Add(box);
      box.Focus();
    }
  }
}
