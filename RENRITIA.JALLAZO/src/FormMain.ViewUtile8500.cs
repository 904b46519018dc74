/*
 * Restricts what can be typed into the toolbar's zoom combo box with a regular-expression mask.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using Node;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    partial class FormMain
    {
        void InitToolbars()
        {
            // The cast assumes the editor of tComboZoom is a
            // RepositoryItemPopupBaseAutoSearchEdit.
            RepositoryItemPopupBaseAutoSearchEdit r = (RepositoryItemPopupBaseAutoSearchEdit)tComboZoom.Edit;
            r.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            // Accepts one or more digits with an optional trailing percent sign, so "150" and
            // "150%" both match.
            r.Mask.EditMask = @"\d+%?";
        }
    }
}
