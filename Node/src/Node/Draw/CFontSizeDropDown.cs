/*
 * A drop-down that offers a fixed list of font sizes from 6 to 72 as float items and binds them to
 * the FONT_SIZE property through the base class's PropertyModifier. UpdateControl reads the
 * current value from the modifier and selects it between StartUpdate and FinishUpdate.
 * ModifyObjects returns early while IsUpdating is true, and otherwise writes the selected float
 * back in a single transaction. Parse turns typed text into a float, or falls back to the current
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Node.Draw
{
    [ToolboxItem(true)]
    class CFontSizeDropDown : CPropertyDropDown
    {

        /// <summary>
        /// The 24 sizes in ascending order; because the array is static, every instance offers the
        /// same list.
        /// </summary>
        static float[] mySizes = new float[]{6,7,8,9,
                10, 11, 12,13, 14, 15, 16 ,
                18, 20, 22 , 24,
                26,28,32,36,40,48,56,64,72};

        /// <summary>
        /// Static field initializers run in textual order, so mySizes must stay declared above this
        /// line, or UpdateDataSource would iterate a null array.
        /// </summary>
        static List<float> myDataSource = UpdateDataSource();


        /// <summary>
        /// Copies mySizes into a new list in the same order; the array itself is not modified.
        /// </summary>
        private static List<float> UpdateDataSource()
        {
            List<float> lTemp = new List<float>();
            foreach (float lSize in mySizes)
            {
                lTemp.Add(lSize);
            }
            return lTemp;
        }


        public CFontSizeDropDown() : base()
        {
            // The property is set before the items are added, so the control is bound to FONT_SIZE
            // from the start.
            Property = CHandledProperty.FONT_SIZE;
            foreach (float lSize in myDataSource)
            {
                // Items are stored as boxed floats; ModifyObjects and UpdateControl both test for
                // float, so any entry added here must stay a float.
                this.Items.Add(lSize);
            }
        }


        protected override void DrawListItem(DrawItemEventArgs e)
        {
            System.Drawing.Brush lBackgroundBrush = new System.Drawing.SolidBrush(e.BackColor);
            e.Graphics.FillRectangle(lBackgroundBrush, e.Bounds);
            lBackgroundBrush.Dispose();
            object lItem;
            // An index of -1 means no list entry is being drawn, so the base class's CustomItem is
            // drawn instead; if that is null, only the background is filled.
            if (e.Index == -1)
            {
                lItem = CustomItem;
            }
            else
            {
                lItem = Items[e.Index];
            }
            if (lItem != null)
            {
                lBackgroundBrush = new System.Drawing.SolidBrush(e.ForeColor);
                e.Graphics.DrawString(lItem.ToString(), this.Font, lBackgroundBrush, e.Bounds);                
                lBackgroundBrush.Dispose();

            }

        }

        #region Abstract methods from CPropertyDropDown
        public override object Parse(string s)
        {
            object result = null;
            try
            {
                // For example, "14" gives 14f; text that float.Parse rejects throws, and the catch
                // below returns the current selection, which may be null.
                result = float.Parse(s);
            }
            catch
            {
                result = this.SelectedItem;
            }
            return result;
        }

        public override void ModifyObjects()
        {
            if (PropertyModifier == null || IsUpdating || !this.Enabled || !this.Visible) return;
            // A null selection, or any selection that is not a float, writes nothing.
            if (this.SelectedItem is float)
            {
                PropertyModifier.StartTransaction();
                PropertyModifier.ModifyProperty(Property, PropertyChoice, SelectedItem);
                PropertyModifier.FinishTransaction("modified text font size properties");
            }


        }

        public override void UpdateControl()
        {
            if (PropertyModifier == null || IsUpdating || !this.Enabled) return;
            this.StartUpdate();
            object lValue = PropertyModifier.FindProperty(Property, PropertyChoice);
            // Any non-float result, including null, clears the selection instead of leaving a
            // stale size shown.
            if (lValue is float)
            {
                SelectedItem = lValue;
            }
            else
            {
                this.SelectedItem = null;
            }
            this.FinishUpdate();
        }
        #endregion
    }
}
