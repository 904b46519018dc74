/*
 * Check box that draws its checked and unchecked states with two images from the project resources
 * instead of the default glyph.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using RENRITIA.JALLAZO.Properties;

namespace RENRITIA.JALLAZO
{
    public class ControlCheckEdit : CheckEdit
    {
        public ControlCheckEdit()
            : base()
        {
            // The UserDefined check style is what makes the editor use the two pictures set below.
            this.Properties.CheckStyle = CheckStyles.UserDefined;
            this.Properties.PictureChecked = Resources.check_peak;
            this.Properties.PictureUnchecked = Resources.check_off;
        }
    }
}
