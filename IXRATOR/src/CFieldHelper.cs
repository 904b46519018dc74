/*
 * Loads a DevExpress combo box from a field's fill list and selects a default entry; a field
 * without fill items leaves the box unchanged.
 */
using Node.Comm;
using System;
using System.Linq;
using System.Windows.Forms;
using IXRATOR;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
namespace IXRATOR
{
    public class CFieldHelper
    {
        public static void gFillXtraComBox(ControlComboBoxEdit oComBox, TField oField, int nDefaultSelectedIndex = 0)
        {
            if (oField.HasComboBoxFillItems())
            {
                (oComBox.Properties as RepositoryItemButtonEdit).TextEditStyle = TextEditStyles.DisableTextEditor;
                oComBox.Properties.Items.Clear();
                for (int i = 0; i < oField.ComboBoxFillItems.Count(); i++)
                {
                    // Shows each item's Value; an item that is not a TKeyValue<int> gives null
                    // from the cast and the access throws.
                    oComBox.Properties.Items.Add((oField.ComboBoxFillItems[i] as TKeyValue<int>).Value);
                }
                oComBox.SelectedIndex = nDefaultSelectedIndex;
            }
        }
    }
}
