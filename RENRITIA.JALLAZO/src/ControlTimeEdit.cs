/*
 * Time editor that shows, edits and masks input with one 24-hour hours, minutes and seconds
 * format, so typed and displayed values always match.
 */
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

namespace RENRITIA.JALLAZO
{
    public class ControlTimeEdit : TimeEdit
    {
        public ControlTimeEdit()
        {
            string strFormat = "HH:mm:ss";

            this.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.Properties.EditFormat.FormatString = strFormat;
            this.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.Properties.DisplayFormat.FormatString = strFormat;
            // The advancing-caret mask moves the caret to the next part once the current one is
            // filled.
            this.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.Properties.Mask.EditMask = strFormat;
        }
  }
}
