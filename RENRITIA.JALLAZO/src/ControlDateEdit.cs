/*
 * Date editor that displays, edits and masks dates with one year/month/day pattern, so typed and
 * displayed text use the same order.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace RENRITIA.JALLAZO
{
    public class ControlDateEdit : DateEdit
    {
        public ControlDateEdit()
            : base()
        {
            string format = "yyyy/MM/dd";
            this.Properties.EditFormat.FormatType = FormatType.Custom;
            this.Properties.EditFormat.FormatString = format;
            this.Properties.DisplayFormat.FormatType = FormatType.Custom;
            this.Properties.DisplayFormat.FormatString = format;
            // The advancing-caret mask moves the cursor to the next part of the date as each part
            // is completed, using the same pattern as the formats above.
            this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.Properties.Mask.EditMask = format;
        }
    }
}
