using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
    /// <summary>
    /// A drop-down list that edits one part of one property of the view's selection, the
    /// ComboBox form of CPropertyUserControl: picking an item calls ModifyObjects, a change of
    /// the selection calls UpdateControl. Subclasses draw the items and parse typed text.
    /// </summary>
    [ToolboxItem(false)]
    public abstract class CPropertyDropDown : ComboBox, IPropertyControl
    {
        private CPropertyModifier myPropertyModifier;
        private readonly PropertyChangedEventHandler myChangedHandler;
        private bool myUpdating;

        public int Property;
        public CPropertyModifierPart PropertyPart = CPropertyModifierPart.All;
        public CPropertyModifierChoice PropertyChoice = CPropertyModifierChoice.All;

        protected CPropertyDropDown()
        {
            myChangedHandler = (s, e) => UpdateControl();
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CPropertyModifier PropertyModifier
        {
            get { return myPropertyModifier; }
            set
            {
                if (myPropertyModifier == value) return;
                if (myPropertyModifier != null) myPropertyModifier.PropertyChanged -= myChangedHandler;
                myPropertyModifier = value;
                if (myPropertyModifier != null) myPropertyModifier.PropertyChanged += myChangedHandler;
                UpdateControl();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual CView View
        {
            get { return PropertyModifier == null ? null : PropertyModifier.View; }
            set
            {
                if (PropertyModifier == null)
                {
                    if (value == null) return;
                    PropertyModifier = new CPropertyModifier();
                }
                PropertyModifier.View = value;
            }
        }

        /// <summary>The item the box shows: the selected one, else the typed text parsed.</summary>
        public object CustomItem
        {
            get { return SelectedItem ?? Parse(Text); }
        }

        public abstract object Parse(string s);
        public abstract void ModifyObjects();
        public abstract void UpdateControl();
        protected abstract void DrawListItem(DrawItemEventArgs e);

        public virtual bool StartUpdate()
        {
            if (myUpdating) return false;
            myUpdating = true;
            return true;
        }
        public virtual bool FinishUpdate()
        {
            if (!myUpdating) return false;
            myUpdating = false;
            return true;
        }
        protected virtual bool IsUpdating { get { return myUpdating; } }

        /// <summary>The item's bounds less a one-pixel margin.</summary>
        protected Rectangle GetItemRectangle(DrawItemEventArgs e)
        {
            Rectangle r = e.Bounds;
            r.Inflate(-1, -1);
            return r;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            DrawListItem(e);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ModifyObjects();
        }
    }
}
