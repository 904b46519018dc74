using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class ControlTableCell : LabelControl
    {
        /// <summary>
        /// Gray is applied as the border colour, but the border style is none, so it shows only if
        /// a border is turned on later.
        /// </summary>
        private Color CELL_BORDER_COLOR = Color.Gray;

        public ControlTableCell()
            : base()
        {
            // Autosize is off so the cell keeps the size the layout gives it.
            this.AutoSizeMode = LabelAutoSizeMode.None;
            this.BorderStyle = BorderStyles.NoBorder;
            this.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.Appearance.BorderColor = CELL_BORDER_COLOR;
        }
    }
}
