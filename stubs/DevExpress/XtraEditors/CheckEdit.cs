// Stand-in for DevExpress (DevExpress.XtraEditors): CheckEdit (a CheckBox), RadioGroup (RadioButtons on a
// panel), TrackBarControl (a TrackBar with a value tool tip while dragging), ProgressBarControl and
// MarqueeProgressBarControl (a ProgressBar) and PictureEdit (a PictureBox).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class CheckEdit : BaseEdit
    {
        /// <summary>Sizing inside a layout control; the stand-in has no layout control, so it is only kept.</summary>
        public bool AutoSizeInLayoutControl { get; set; }

        public CheckEdit() { EditValue = false; }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        protected override Control CreateInnerControl()
        {
            var box = new CheckBox { AutoCheck = false, UseVisualStyleBackColor = true };
            box.Click += (s, e) => Toggle();
            box.Paint += (s, e) => PaintRadioGlyph(box, e.Graphics);
            return box;
        }

        CheckBox Box => (CheckBox)inner;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        protected override Color DefaultInnerBackColor => Color.Transparent;

        /// <summary>What a click does: checks or unchecks, unless read-only.</summary>
        public virtual void Toggle()
        {
            if (Properties.ReadOnly) return;
            Checked = !Checked;
        }

        /// <summary>The Radio check style draws a round glyph over the square one.</summary>
        void PaintRadioGlyph(CheckBox box, Graphics g)
        {
            if (Properties.CheckStyle != CheckStyles.Radio) return;
            const int size = 13;
            int x = box.CheckAlign == ContentAlignment.MiddleRight ? box.Width - size - 1 : box.CheckAlign == ContentAlignment.MiddleCenter ? (box.Width - size) / 2 : 0;
            var r = new Rectangle(x, (box.Height - size) / 2, size, size);
            using (var b = new SolidBrush(BackColor)) g.FillRectangle(b, Rectangle.Inflate(r, 1, 1));
            ControlPaint.DrawRadioButton(g, r, box.Checked ? ButtonState.Checked : ButtonState.Normal);
        }

        protected override void ApplyProperties()
        {
            if (Box != null)
            {
                Box.Text = Properties.Caption;
                Box.CheckAlign = Properties.GlyphAlignment == HorzAlignment.Center ? ContentAlignment.MiddleCenter
                    : Properties.GlyphAlignment == HorzAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
                Box.TextAlign = TextOptions.ToContentAlignment(Properties.Appearance.HAlignment, VertAlignment.Center);
            }
            base.ApplyProperties();
        }

        protected override void ShowValue(object value)
        {
            bool on = IsChecked(value);
            bool pictures = Properties.CheckStyle == CheckStyles.UserDefined && (Properties.PictureChecked != null || Properties.PictureUnchecked != null);
            Box.Appearance = pictures ? Appearance.Button : Appearance.Normal;
            Box.FlatStyle = pictures ? FlatStyle.Flat : FlatStyle.Standard;
            Box.FlatAppearance.BorderSize = 0;
            Box.Image = pictures ? (on ? Properties.PictureChecked : Properties.PictureUnchecked) : null;
            Box.ImageAlign = Box.CheckAlign;
            Box.Checked = on;
        }

        bool IsChecked(object value)
        {
            if (Equals(value, Properties.ValueChecked)) return true;
            return value is bool b && b;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged(this);
        }

        public bool Checked
        {
            get { return IsChecked(EditValue); }
            set { SetEditValue(value ? Properties.ValueChecked : Properties.ValueUnchecked, !ContainsFocus); UpdateInner(); }
        }

        public CheckState CheckState
        {
            get { return Checked ? CheckState.Checked : CheckState.Unchecked; }
            set { Checked = value == CheckState.Checked; }
        }

        public override string Text { get { return Properties.Caption; } set { Properties.Caption = value; } }

        public event EventHandler CheckedChanged { add { Properties.CheckedChanged += value; } remove { Properties.CheckedChanged -= value; } }
        public event EventHandler CheckStateChanged { add { Properties.CheckStateChanged += value; } remove { Properties.CheckStateChanged -= value; } }
    }

    public class RadioGroup : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        protected override Control CreateInnerControl() { return new Panel(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
        protected override Color DefaultInnerBackColor => SystemColors.Control;

        protected override void ApplyProperties()
        {
            if (inner != null)
            {
                foreach (Control c in inner.Controls) c.Dispose();
                inner.Controls.Clear();
                for (int i = 0; i < Properties.Items.Count; i++)
                {
                    int index = i;
                    RadioGroupItem item = Properties.Items[i];
                    var rb = new RadioButton { Text = item.Description, Enabled = item.Enabled, AutoCheck = false, Tag = item };
                    rb.Click += (s, e) => { if (!Properties.ReadOnly) SelectIndex(index, false); };
                    HookChild(rb);
                    inner.Controls.Add(rb);
                }
                LayoutItems();
            }
            base.ApplyProperties();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutItems(); }

        /// <summary>Columns of equal width: Columns when set, else all in one row when wide, one column when tall.</summary>
        void LayoutItems()
        {
            if (inner == null || inner.Controls.Count == 0) return;
            int n = inner.Controls.Count;
            int cols = Properties.Columns > 0 ? Properties.Columns : (Width >= Height * 2 ? n : 1);
            int rows = (n + cols - 1) / cols;
            int w = Math.Max(1, Width / cols), h = Math.Max(1, Height / rows);
            for (int i = 0; i < n; i++)
                inner.Controls[i].Bounds = new Rectangle((i % cols) * w + 2, (i / cols) * h, w - 4, h);
        }

        protected override void ShowValue(object value)
        {
            for (int i = 0; i < inner.Controls.Count; i++) ((RadioButton)inner.Controls[i]).Checked = i == selectedIndex;
        }

        int selectedIndex = -1;
        bool selecting;

        /// <summary>Selects an item; items may share a value (null), so the index is kept apart from EditValue.</summary>
        void SelectIndex(int index, bool fromCode)
        {
            if (index < 0 || index >= Properties.Items.Count) index = -1;
            int old = selectedIndex;
            object value = index >= 0 ? Properties.Items[index].Value : null;
            bool changed = !Equals(EditValue, value);
            selecting = true;
            try
            {
                selectedIndex = index;
                if (changed && !SetEditValue(value, fromCode)) selectedIndex = old;
            }
            finally { selecting = false; }
            UpdateInner();
            if (!changed && selectedIndex != old) Properties.RaiseSelectedIndexChanged(this);
        }

        protected override void OnEditValueChanged()
        {
            if (!selecting) { selectedIndex = Properties.Items.GetItemIndexByValue(EditValue); UpdateInner(); }
            base.OnEditValueChanged();
            Properties.RaiseSelectedIndexChanged(this);
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { if (value != selectedIndex) SelectIndex(value, true); }
        }

        public event EventHandler SelectedIndexChanged { add { Properties.SelectedIndexChanged += value; } remove { Properties.SelectedIndexChanged -= value; } }
    }

    public class TrackBarControl : BaseEdit
    {
        public TrackBarControl() { EditValue = 0; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTrackBar(); }
        protected override Control CreateInnerControl()
        {
            var bar = new TrackBar { AutoSize = false };
            bar.ValueChanged += (s, e) => { if (!updatingInner) SetEditValue(bar.Value, false); };
            bar.Scroll += (s, e) => { Properties.RaiseScroll(this); ShowValueToolTip(); };
            bar.MouseUp += (s, e) => valueTip.Hide(bar);
            // What a derived editor paints on its background (labels beside the track) is drawn over the bar.
            bar.Paint += (s, e) => { paintingOverBar = true; try { OnPaintBackground(e); } finally { paintingOverBar = false; } };
            return bar;
        }
        protected TrackBar Bar => (TrackBar)inner;
        protected override Size DefaultSize => new Size(104, 45);
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;
        protected override Color DefaultInnerBackColor => SystemColors.Control;

        protected override void ApplyProperties()
        {
            if (Bar != null)
            {
                bool was = updatingInner;
                updatingInner = true;
                try
                {
                    Bar.Minimum = Properties.Minimum;
                    Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                    Bar.TickFrequency = Math.Max(1, Properties.TickFrequency);
                    Bar.SmallChange = Properties.SmallChange;
                    Bar.LargeChange = Properties.LargeChange;
                    Bar.Orientation = Properties.Orientation;
                    Bar.TickStyle = Properties.TickStyle;
                }
                finally { updatingInner = was; }
            }
            base.ApplyProperties();
        }

        protected override void SetInnerReadOnly(bool readOnly) { if (Bar != null) Bar.Enabled = Enabled && !readOnly; }

        protected override object ConvertEditValue(object value) { return value == null || value is DBNull ? 0 : Convert.ToInt32(value); }

        protected override void ShowValue(object value)
        {
            int v = value == null ? 0 : Convert.ToInt32(value);
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v));
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseValueChanged(this);
        }

        public int Value { get { return Convert.ToInt32(EditValue); } set { EditValue = value; } }
        public bool ShowToolTips { get; set; }

        readonly ToolTip valueTip = new ToolTip();
        bool paintingOverBar;

        /// <summary>Over the bar only what derived editors add is drawn; the bar keeps its own background.</summary>
        protected override void OnPaintBackground(PaintEventArgs e) { if (!paintingOverBar) base.OnPaintBackground(e); }

        /// <summary>While the thumb is dragged, shows the value (or what BeforeShowValueToolTip makes of it).</summary>
        void ShowValueToolTip()
        {
            if (!Properties.ShowValueToolTip) return;
            var e = new TrackBarValueToolTipEventArgs(new ToolTipControllerShowEventArgs { ToolTip = Value.ToString() });
            BeforeShowValueToolTip?.Invoke(this, e);
            Point p = Bar.PointToClient(Control.MousePosition);
            valueTip.Show(e.ShowArgs.ToolTip, Bar, p.X + 12, p.Y, 1500);
        }

        public event TrackBarValueToolTipEventHandler BeforeShowValueToolTip;

        protected override void Dispose(bool disposing) { if (disposing) valueTip.Dispose(); base.Dispose(disposing); }

        public event EventHandler ValueChanged { add { Properties.ValueChanged += value; } remove { Properties.ValueChanged -= value; } }
        public event EventHandler Scroll { add { Properties.Scroll += value; } remove { Properties.Scroll -= value; } }
    }

    public class TrackBarValueToolTipEventArgs : EventArgs
    {
        public TrackBarValueToolTipEventArgs(ToolTipControllerShowEventArgs showArgs) { ShowArgs = showArgs; }
        public ToolTipControllerShowEventArgs ShowArgs { get; }
    }
    public delegate void TrackBarValueToolTipEventHandler(object sender, TrackBarValueToolTipEventArgs e);

    public class BaseProgressBarControl : BaseEdit
    {
        protected override Control CreateInnerControl() { return new ProgressBar(); }
        protected ProgressBar Bar => (ProgressBar)inner;
        protected override Size DefaultSize => new Size(100, 18);
        protected override Color DefaultInnerBackColor => SystemColors.Control;
    }

    public class ProgressBarControl : BaseProgressBarControl
    {
        public ProgressBarControl() { EditValue = 0; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;

        protected override void ApplyProperties()
        {
            if (Bar != null)
            {
                Bar.Minimum = Properties.Minimum;
                Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
                Bar.Step = Properties.Step;
            }
            base.ApplyProperties();
            if (Bar != null && !Properties.StartColor.IsEmpty) Bar.ForeColor = Properties.StartColor;
        }

        protected override object ConvertEditValue(object value) { return value == null || value is DBNull ? 0 : Convert.ToInt32(value); }
        protected override void ShowValue(object value) { Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, Convert.ToInt32(value))); }

        public int Position { get { return Convert.ToInt32(EditValue); } set { EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); } }
        public void Increment(int value) { Position += value; }

        public override string Text
        {
            get { return Properties.PercentView && Properties.Maximum > Properties.Minimum ? (Position - Properties.Minimum) * 100 / (Properties.Maximum - Properties.Minimum) + "%" : Position.ToString(); }
            set { }
        }
    }

    public class MarqueeProgressBarControl : BaseProgressBarControl
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMarqueeProgressBar(); }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;

        protected override void ApplyProperties()
        {
            if (Bar != null)
            {
                Bar.Style = Properties.Stopped ? ProgressBarStyle.Blocks : ProgressBarStyle.Marquee;
                Bar.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed;
            }
            base.ApplyProperties();
        }

        public override string Text { get { return Convert.ToString(EditValue); } set { EditValue = value; } }
    }

    public class PictureEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPictureEdit(); }
        protected override Control CreateInnerControl() { return new PictureBox(); }
        PictureBox Box => (PictureBox)inner;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
        protected override Color DefaultInnerBackColor => SystemColors.Control;

        protected override void ApplyProperties()
        {
            if (Box != null) Box.SizeMode = Properties.SizeMode;
            base.ApplyProperties();
        }

        protected override void ShowValue(object value)
        {
            if (value is byte[] bytes && bytes.Length > 0)
                using (var ms = new System.IO.MemoryStream(bytes)) Box.Image = new Bitmap(Image.FromStream(ms));
            else Box.Image = value as Image;
        }

        public Image Image { get { return Box.Image; } set { EditValue = value; } }
    }
}
