/*
 * Fills a DevExpress combo box from a field's predefined fill items and makes it pick-list only.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors;

using Node.Comm;

namespace RENRITIA.JALLAZO
{
    public class CFieldHelper
    {
        /// <summary>
        /// Does nothing when the field has no fill items, leaving the box's items and editing style
        /// unchanged; otherwise the items are replaced by each fill item's Value in order and
        /// nDefaultSelectedIndex is selected.
        /// </summary>
        public static void gFillXtraComBox(ControlComboBoxEdit oComBox, TField oField, int nDefaultSelectedIndex =0 )
        {
            if (oField.HasComboBoxFillItems())
            {
                // Disabling the text editor limits input to the listed items.
                oComBox.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                oComBox.Properties.Items.Clear();

                for ( int i=0;i<oField.ComboBoxFillItems.Count();i++)
                {
                    oComBox.Properties.Items.Add(oField.ComboBoxFillItems[i].Value);
                }

                oComBox.SelectedIndex = nDefaultSelectedIndex;

            }
        }//gFillXtraComBox
    }
}
