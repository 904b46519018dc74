/*
 * Combo box whose edit text and drop-down items are both centered horizontally.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace RENRITIA.JALLAZO
{
    public class ControlComboBoxEdit : ComboBoxEdit
    {
        public ControlComboBoxEdit()
            : base()
        {
            // UseTextOptions must be on, or the HAlignment set next is not applied.
            Properties.Appearance.Options.UseTextOptions = true;
            Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;

            Properties.AppearanceDropDown.Options.UseTextOptions = true;
            Properties.AppearanceDropDown.TextOptions.HAlignment = HorzAlignment.Center;
        }
    }
}
