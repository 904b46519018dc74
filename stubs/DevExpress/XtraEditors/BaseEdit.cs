// Stand-in for DevExpress (DevExpress.XtraEditors.BaseEdit): the base of every editor. It hosts the nearest
// System.Windows.Forms control (a TextBox, ComboBox, NumericUpDown, CheckBox, ...) docked inside it, keeps
// EditValue, raises EditValueChanging (cancellable) and EditValueChanged (at once or buffered until
// validation), passes the inner control's keyboard and mouse events on, and follows its Properties.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Built on Panel: Mono lays out a docked multi-line TextBox right only inside a container like it.</summary>
    public class BaseEdit : Panel, ISupportInitialize
    {
        RepositoryItem properties;
        object editValue;
        bool pendingChanged;
        Timer bufferTimer;
        string toolTip = "";
        ToolTipController toolTipController;
        protected Control inner;
        /// <summary>True while the inner control is being updated from EditValue (its events are not user input).</summary>
        protected bool updatingInner;
        /// <summary>True while text typed into the inner control is being taken as the value (a bar takes it once committed).</summary>
        internal bool Typing;

        public BaseEdit()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            properties = CreateRepositoryItem();
            properties.OwnerEdit = this;
            properties.PropertiesChanged += OnPropertiesItemChanged;
            inner = CreateInnerControl();
            if (inner != null)
            {
                inner.Dock = DockStyle.Fill;
                Controls.Add(inner);
                HookInner(inner);
            }
            Size = DefaultSize;
            ApplyProperties();
        }

        protected override Size DefaultSize => new Size(100, 20);

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }
        protected virtual Control CreateInnerControl() { return null; }

        /// <summary>The control that shows and edits the value.</summary>

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties => properties;

        public virtual string EditorTypeName => GetType().Name;

        /// <summary>Makes the editor work through another repository item (a grid column's in-place editor).</summary>
        internal void AttachProperties(RepositoryItem item)
        {
            properties.PropertiesChanged -= OnPropertiesItemChanged;
            properties = item;
            properties.PropertiesChanged += OnPropertiesItemChanged;
            ApplyProperties();
        }

        void OnPropertiesItemChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            ApplyProperties();
        }

        /// <summary>Shows the current Properties on the inner control.</summary>
        protected virtual void ApplyProperties()
        {
            if (inner == null) return;
            AppearanceObject a = Enabled ? properties.Appearance : properties.AppearanceDisabled;
            inner.BackColor = a.Options.UseBackColor && !a.BackColor.IsEmpty ? a.BackColor
                : properties.Appearance.Options.UseBackColor && !properties.Appearance.BackColor.IsEmpty ? properties.Appearance.BackColor : DefaultInnerBackColor;
            inner.ForeColor = a.GetForeColor();
            inner.Font = properties.Appearance.Options.UseFont ? properties.Appearance.Font : Font;
            SetInnerReadOnly(properties.ReadOnly);
            UpdateInner();
        }

        protected virtual Color DefaultInnerBackColor => SystemColors.Window;
        protected virtual void SetInnerReadOnly(bool readOnly) { }

        void HookInner(Control c)
        {
            c.KeyDown += (s, e) => { OnKeyDown(e); if (!e.Handled) properties.RaiseKeyDown(this, e); };
            c.KeyUp += (s, e) => { OnKeyUp(e); if (!e.Handled) properties.RaiseKeyUp(this, e); };
            c.KeyPress += (s, e) => { OnKeyPress(e); if (!e.Handled) properties.RaiseKeyPress(this, e); };
            c.MouseDown += (s, e) => { var a = Translate(c, e); OnMouseDown(a); properties.RaiseMouseDown(this, a); };
            c.MouseUp += (s, e) => { var a = Translate(c, e); OnMouseUp(a); properties.RaiseMouseUp(this, a); };
            c.MouseMove += (s, e) => OnMouseMove(Translate(c, e));
            c.MouseWheel += (s, e) => OnMouseWheel(Translate(c, e));
            c.MouseEnter += (s, e) => OnMouseEnter(e);
            c.MouseLeave += (s, e) => OnMouseLeave(e);
            // The editor loses the focus with its inner control (Mono raises no Leave on a bar's editor when the sheet takes the focus).
            c.LostFocus += (s, e) => OnLostFocus(e);
            c.Click += (s, e) => { OnClick(e); properties.RaiseClick(this); };
            c.DoubleClick += (s, e) => { OnDoubleClick(e); properties.RaiseDoubleClick(this); };
        }

        /// <summary>Hooks a child control of the inner control (a button of a button edit) the same way.</summary>
        protected void HookChild(Control c) { HookInner(c); }

        MouseEventArgs Translate(Control c, MouseEventArgs e)
        {
            Point p = PointToClient(c.PointToScreen(e.Location));
            return new DXMouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (inner != null && inner.CanFocus) inner.Focus();
        }

        protected override void OnEnter(EventArgs e) { base.OnEnter(e); properties.RaiseEnter(this); }
        protected override void OnLeave(EventArgs e) { base.OnLeave(e); properties.RaiseLeave(this); }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel) e.Cancel = !DoValidate();
        }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyProperties(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); ApplyProperties(); }

        /// <summary>The value the editor holds.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        /// <summary>Sets the value; fromCode says whether the inner control must show it.</summary>
        protected bool SetEditValue(object value, bool fromCode)
        {
            value = ConvertEditValue(value);
            if (Equals(editValue, value))
            {
                if (fromCode) UpdateInner();
                return true;
            }
            var args = new ChangingEventArgs(editValue, value);
            OnEditValueChanging(args);
            if (args.Cancel)
            {
                UpdateInner();
                return false;
            }
            editValue = args.NewValue;
            IsModified = !fromCode;
            if (fromCode || !Equals(args.NewValue, value)) UpdateInner();
            RaiseEditValueChanged(fromCode);
            return true;
        }

        /// <summary>Brings a value to the editor's type (a spin edit keeps decimals).</summary>
        protected virtual object ConvertEditValue(object value) { return value; }

        void RaiseEditValueChanged(bool fromCode)
        {
            if (!fromCode && properties.EditValueChangedFiringMode == EditValueChangedFiringMode.Buffered)
            {
                pendingChanged = true;
                int delay = properties.EditValueChangedDelay > 0 ? properties.EditValueChangedDelay : RepositoryItem.EditValueChangedFiringDelay;
                if (delay < int.MaxValue)
                {
                    if (bufferTimer == null)
                    {
                        bufferTimer = new Timer();
                        bufferTimer.Tick += (s, e) => { bufferTimer.Stop(); FlushEditValueChanged(); };
                    }
                    bufferTimer.Stop();
                    bufferTimer.Interval = delay;
                    bufferTimer.Start();
                }
                return;
            }
            pendingChanged = false;
            OnEditValueChanged();
        }

        void FlushEditValueChanged()
        {
            if (!pendingChanged) return;
            pendingChanged = false;
            OnEditValueChanged();
        }

        /// <summary>Raises EditValueChanging of the repository item, then the editor's own handlers.</summary>
        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            properties.RaiseEditValueChanging(this, e);
            if (!e.Cancel) editValueChanging?.Invoke(this, e);
        }

        protected virtual void OnEditValueChanged()
        {
            properties.RaiseEditValueChanged(this);
            editValueChanged?.Invoke(this, EventArgs.Empty);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows EditValue on the inner control.</summary>
        protected void UpdateInner()
        {
            if (inner == null) return;
            bool was = updatingInner;
            updatingInner = true;
            try { ShowValue(editValue); }
            finally { updatingInner = was; }
        }

        protected virtual void ShowValue(object value) { }

        /// <summary>Takes the text typed so far as the value, then raises a buffered EditValueChanged.</summary>
        public virtual bool DoValidate()
        {
            var e = new CancelEventArgs();
            properties.RaiseValidating(this, e);
            if (e.Cancel) return false;
            CommitInner();
            FlushEditValueChanged();
            return true;
        }

        /// <summary>Turns the inner control's pending text into EditValue.</summary>
        protected virtual void CommitInner() { }

        public override string Text
        {
            get { return properties == null ? base.Text : properties.GetDisplayText(editValue); }
            set { if (properties == null) base.Text = value; else EditValue = value; }
        }

        public bool IsModified { get; set; }
        public virtual bool ReadOnly { get { return properties.ReadOnly; } set { properties.ReadOnly = value; } }
        public new BorderStyles BorderStyle { get { return properties.BorderStyle; } set { properties.BorderStyle = value; } }
        public IDXMenuManager MenuManager { get; set; }

        public string ToolTip { get { return toolTip; } set { toolTip = value ?? ""; SetToolTipText(); } }
        public string ToolTipTitle { get; set; } = "";
        public ToolTipController ToolTipController { get { return toolTipController; } set { toolTipController = value; SetToolTipText(); } }

        void SetToolTipText()
        {
            var c = toolTipController ?? ToolTipController.DefaultController;
            c.SetToolTip(this, toolTip);
            if (inner != null) c.SetToolTip(inner, toolTip);
        }

        public virtual void SelectAll() { }
        public virtual void Reset() { EditValue = null; }

        // The editor's own handlers: an in-place editor shares its repository item with others, so
        // handlers added to one editor must not stay on the item.
        EventHandler editValueChanged;
        ChangingEventHandler editValueChanging;
        public event EventHandler EditValueChanged { add { editValueChanged += value; } remove { editValueChanged -= value; } }
        public event ChangingEventHandler EditValueChanging { add { editValueChanging += value; } remove { editValueChanging -= value; } }

        public virtual void BeginInit() { properties.BeginInit(); }
        public virtual void EndInit() { properties.EndInit(); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                properties.PropertiesChanged -= OnPropertiesItemChanged;
                bufferTimer?.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
