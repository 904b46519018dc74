using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Borderless check box used as a table cell, with no caption and the glyph centred.
    /// </summary>
    public class ControlTableCheck : CheckEdit
    {
        private Color CELL_BORDER_COLOR = Color.Gray;

        public ControlTableCheck()
            : base()
        {
           this.Properties.BorderStyle = BorderStyles.NoBorder;

            // An empty caption leaves only the glyph, so the centre alignment places it in the
            // middle of the cell.
            this.Properties.Caption = "";
            this.Properties.FullFocusRect = true;
            this.Properties.GlyphAlignment = HorzAlignment.Center;
            this.Properties.CheckStyle = CheckStyles.Standard;

            // Zero margin lets the check box fill its cell edge to edge.
            this.Margin = new System.Windows.Forms.Padding(0);

            this.Properties.Appearance.BorderColor = CELL_BORDER_COLOR;
        }
    }
}
