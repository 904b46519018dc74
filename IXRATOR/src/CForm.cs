using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Text measuring for laying out labels on the module dialogs.
    /// </summary>
    public static class CForm
    {
        /// <summary>
        /// Size of the text drawn in the control's font.
        /// </summary>
        public static SizeF GetStringSizeF(Control control, string text)
        {
            using (Graphics g = control.CreateGraphics())
                return g.MeasureString(text ?? string.Empty, control.Font);
        }

        /// <summary>
        /// Height of one line of label text in the form's font.
        /// </summary>
        public static float GetFormLabelHeight(Form form)
        {
            return GetStringSizeF(form, "Ag").Height;
        }
    }
}
