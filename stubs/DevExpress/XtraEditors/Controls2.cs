// Stand-in for DevExpress (DevExpress.XtraEditors): XtraForm, XtraUserControl, XtraMessageBox, SimpleButton,
// CheckButton, DropDownButton (on Button), LabelControl (on Label), PanelControl and GroupControl (on Panel,
// painting their border and caption), SplitContainerControl (on SplitContainer), HScrollBar/VScrollBar,
// XtraScrollableControl and CheckedListBoxControl (on CheckedListBox).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        public XtraForm() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl() { Appearance.Changed += (s, e) => Appearance.ApplyTo(this); }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public static class XtraMessageBox
    {
        public static DialogResult Show(string text) { return MessageBox.Show(text); }
        public static DialogResult Show(string text, string caption) { return MessageBox.Show(text, caption); }
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text) { return MessageBox.Show(owner, text); }
        public static DialogResult Show(IWin32Window owner, string text, string caption) { return MessageBox.Show(owner, text, caption); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons) { return MessageBox.Show(owner, text, caption, buttons); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) { return MessageBox.Show(owner, text, caption, buttons, icon); }
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }

    public class SimpleButton : Button
    {
        readonly ToolTip tip = new ToolTip();
        string toolTip = "";

        public SimpleButton()
        {
            UseVisualStyleBackColor = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DefaultBoolean ShowFocusRectangle { get; set; }
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); TabStop = value && TabStop; } }
        public BorderStyles ButtonStyle { get; set; }

        ImageLocation imageLocation;
        public ImageLocation ImageLocation
        {
            get { return imageLocation; }
            set
            {
                imageLocation = value;
                switch (value)
                {
                    case ImageLocation.MiddleLeft: ImageAlign = ContentAlignment.MiddleLeft; TextImageRelation = TextImageRelation.ImageBeforeText; break;
                    case ImageLocation.MiddleRight: ImageAlign = ContentAlignment.MiddleRight; TextImageRelation = TextImageRelation.TextBeforeImage; break;
                    case ImageLocation.TopCenter: ImageAlign = ContentAlignment.TopCenter; TextImageRelation = TextImageRelation.ImageAboveText; break;
                    case ImageLocation.BottomCenter: ImageAlign = ContentAlignment.BottomCenter; TextImageRelation = TextImageRelation.TextAboveImage; break;
                    default: ImageAlign = ContentAlignment.MiddleCenter; TextImageRelation = TextImageRelation.Overlay; break;
                }
            }
        }

        public string ToolTip { get { return toolTip; } set { toolTip = value ?? ""; tip.SetToolTip(this, toolTip); } }
        public string ToolTipTitle { get { return tip.ToolTipTitle; } set { tip.ToolTipTitle = value ?? ""; } }
        public ToolTipController ToolTipController { get; set; }

        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions)
                TextAlign = TextOptions.ToContentAlignment(Appearance.TextOptions.HAlignment, Appearance.TextOptions.VAlignment);
        }

        protected override bool ShowFocusCues => ShowFocusRectangle != DefaultBoolean.False && base.ShowFocusCues;
        protected override void Dispose(bool disposing) { if (disposing) tip.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>A button that stays down while checked; buttons of one GroupIndex act as radio buttons.</summary>
    public class CheckButton : SimpleButton
    {
        bool isChecked;
        public int GroupIndex { get; set; } = -1;
        public bool AllowAllUnchecked { get; set; }

        public bool Checked
        {
            get { return isChecked; }
            set
            {
                if (isChecked == value) return;
                isChecked = value;
                FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard;
                BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                UseVisualStyleBackColor = !value;
                if (value && GroupIndex >= 0 && Parent != null)
                    foreach (Control c in Parent.Controls)
                        if (c is CheckButton other && other != this && other.GroupIndex == GroupIndex) other.Checked = false;
                CheckedChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler CheckedChanged;

        protected override void OnClick(EventArgs e)
        {
            if (!(isChecked && GroupIndex >= 0 && !AllowAllUnchecked)) Checked = !Checked;
            base.OnClick(e);
        }
    }

    /// <summary>A button that opens its drop-down control (a popup menu or popup container) below itself.</summary>
    public class DropDownButton : SimpleButton
    {
        public IDXDropDownControl DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public bool ActAsDropDown { get; set; }
        public bool IsOpened => DropDownControl != null && DropDownControl.Visible;

        public void ShowDropDown()
        {
            DropDownControl?.Show(MenuManager, this, new Point(0, Height));
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
        }

        public void HideDropDown() { DropDownControl?.Hide(); }

        public event EventHandler ShowDropDownControl;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (DropDownArrowStyle != DropDownArrowStyle.SplitButton || ActAsDropDown)
            {
                if (IsOpened) HideDropDown(); else ShowDropDown();
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide || DropDownControl == null) return;
            int x = Width - 12, y = Height / 2 - 2;
            pevent.Graphics.FillPolygon(SystemBrushes.ControlText, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }

    public class LabelControl : Label
    {
        LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Default;
        BorderStyles borderStyle;

        public LabelControl()
        {
            AutoSize = true;
            Appearance.Changed += (s, e) => ApplyAppearance();
        }

        public new AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();

        public LabelAutoSizeMode AutoSizeMode
        {
            get { return autoSizeMode; }
            set
            {
                autoSizeMode = value;
                AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
                if (value == LabelAutoSizeMode.Vertical) FitHeight();
            }
        }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder || value == BorderStyles.Default ? System.Windows.Forms.BorderStyle.None
                    : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }


        void ApplyAppearance()
        {
            Appearance.ApplyTo(this);
            if (Appearance.Options.UseTextOptions || Appearance.TextOptions.HAlignment != HorzAlignment.Default || Appearance.TextOptions.VAlignment != VertAlignment.Default)
                TextAlign = TextOptions.ToContentAlignment(Appearance.TextOptions.HAlignment,
                    Appearance.TextOptions.VAlignment == VertAlignment.Default ? VertAlignment.Top : Appearance.TextOptions.VAlignment);
            Invalidate();
        }

        /// <summary>Vertical auto-size keeps the width and grows the height to the wrapped text.
        /// A layout that sets the height back while it is being fitted wins, so the two don't resize each other for ever.</summary>
        void FitHeight()
        {
            if (autoSizeMode != LabelAutoSizeMode.Vertical || Width <= 0 || fitting) return;
            Size s = TextRenderer.MeasureText(Text, Font, new Size(Width - Padding.Horizontal, int.MaxValue), TextFormatFlags.WordBreak);
            fitting = true;
            try { Height = s.Height + Padding.Vertical; }
            finally { fitting = false; }
        }
        bool fitting;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitHeight(); }
        protected override void OnResize(EventArgs e) { base.OnResize(e); FitHeight(); }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        BorderStyles borderStyle;

        public PanelControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public new BorderStyles BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
        protected bool HasBorder => borderStyle != BorderStyles.NoBorder;

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!HasBorder) return;
            Color c = Appearance.Options.UseBorderColor && !Appearance.BorderColor.IsEmpty ? Appearance.BorderColor : SystemColors.ControlDark;
            if (borderStyle == BorderStyles.Style3D) ControlPaint.DrawBorder3D(e.Graphics, ClientRectangle, Border3DStyle.Sunken);
            else ControlPaint.DrawBorder(e.Graphics, ClientRectangle, c, ButtonBorderStyle.Solid);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption band above its client area.</summary>
    public class GroupControl : PanelControl
    {
        bool showCaption = true;

        public GroupControl()
        {
            AppearanceCaption.Changed += (s, e) => { UpdateCaptionPadding(); Invalidate(); };
            UpdateCaptionPadding();
        }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public bool ShowCaption { get { return showCaption; } set { showCaption = value; UpdateCaptionPadding(); Invalidate(); } }
        Image captionImage;
        public Image CaptionImage { get { return captionImage; } set { captionImage = value; Invalidate(); } }

        int CaptionHeight => showCaption ? AppearanceCaption.GetFont().Height + 6 : 0;

        void UpdateCaptionPadding() { Padding = new Padding(2, CaptionHeight + 2, 2, 2); }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); UpdateCaptionPadding(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            if (!HasBorder) e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
            if (!showCaption) return;
            var band = new Rectangle(1, 1, Width - 2, CaptionHeight);
            using (var b = new SolidBrush(AppearanceCaption.Options.UseBackColor ? AppearanceCaption.BackColor : SystemColors.ControlLight)) e.Graphics.FillRectangle(b, band);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, CaptionHeight + 1, Width, CaptionHeight + 1);
            var textRect = new Rectangle(band.X + 4, band.Y, band.Width - 8, band.Height);
            if (captionImage != null)
            {
                int size = Math.Min(captionImage.Height, band.Height - 2);
                e.Graphics.DrawImage(captionImage, new Rectangle(band.X + 3, band.Y + (band.Height - size) / 2, size, size));
                textRect = new Rectangle(textRect.X + size + 4, textRect.Y, textRect.Width - size - 4, textRect.Height);
            }
            var h = AppearanceCaption.Options.UseTextOptions ? AppearanceCaption.TextOptions.HAlignment : HorzAlignment.Near;
            var flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis
                | (h == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : h == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : Font, textRect,
                AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor, flags);
        }
    }

    /// <summary>Two panels beside (Horizontal) or above each other, with a movable splitter.</summary>
    public class SplitContainerControl : SplitContainer
    {
        SplitFixedPanel fixedPanel = SplitFixedPanel.Panel1;
        SplitPanelVisibility panelVisibility;

        public SplitContainerControl() { Orientation = Orientation.Vertical; }

        /// <summary>True: the panels stand side by side.</summary>
        public bool Horizontal { get { return Orientation == Orientation.Vertical; } set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; } }

        public int SplitterPosition
        {
            get { return fixedPanel == SplitFixedPanel.Panel2 ? (Horizontal ? Width : Height) - SplitterDistance - SplitterWidth : SplitterDistance; }
            set
            {
                int d = fixedPanel == SplitFixedPanel.Panel2 ? (Horizontal ? Width : Height) - value - SplitterWidth : value;
                if (d > 0) SplitterDistance = d;
            }
        }

        public new SplitFixedPanel FixedPanel
        {
            get { return fixedPanel; }
            set
            {
                fixedPanel = value;
                base.FixedPanel = value == SplitFixedPanel.Panel1 ? System.Windows.Forms.FixedPanel.Panel1
                    : value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.None;
            }
        }

        public SplitPanelVisibility PanelVisibility
        {
            get { return panelVisibility; }
            set
            {
                panelVisibility = value;
                Panel1Collapsed = value == SplitPanelVisibility.Panel2;
                Panel2Collapsed = value == SplitPanelVisibility.Panel1;
            }
        }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public bool ShowCaption { get; set; }
    }

    public class HScrollBar : System.Windows.Forms.HScrollBar
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class VScrollBar : System.Windows.Forms.VScrollBar
    {
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    public class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl() { AutoScroll = true; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
    }

    /// <summary>A CheckedListBox whose ItemCheck fires after the change.</summary>
    public class CheckedListBoxControl : CheckedListBox, System.ComponentModel.ISupportInitialize
    {
        /// <summary>Designer code brackets its setup with BeginInit/EndInit (003 FormDante).</summary>
        public void BeginInit() { }
        public void EndInit() { }
        Controls.ItemCheckEventArgs pending;
        bool inCode;

        public CheckedListBoxControl()
        {
            CheckOnClick = true;
            base.ItemCheck += (s, e) =>
            {
                if (e.NewValue == e.CurrentValue) return;
                pending = new Controls.ItemCheckEventArgs(e.Index, e.NewValue);
                if (!inCode && IsHandleCreated) BeginInvoke(new Action(FlushItemCheck));
            };
        }

        void FlushItemCheck()
        {
            var p = pending;
            pending = null;
            if (p != null) ItemCheck?.Invoke(this, p);
        }

        public int ItemCount => Items.Count;
        public int CheckedItemsCount => CheckedIndices.Count;
        /// <summary>The text an item shows, by its index.</summary>
        public string GetItemText(int index) { return GetItemText(Items[index]); }
        public new event Controls.ItemCheckEventHandler ItemCheck;

        /// <summary>Checks or unchecks an item from code; ItemCheck fires at once.</summary>
        public new void SetItemChecked(int index, bool value)
        {
            inCode = true;
            try { base.SetItemChecked(index, value); }
            finally { inCode = false; }
            FlushItemCheck();
        }
    }
}
