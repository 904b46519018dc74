/*
 * Sets up the main-position grid. Its edit handler gives 3D check pictures to the check editors of
 * radio-button columns, as long as ChangeCheckBoxStyle is on.
 */
using System;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

namespace IXRATOR.DevGridOp
{
    public class CDevGridOpMain : CDevGridOpBase
    {
        public CDevGridOpMain(CDevGridOpManager oGridOpManager, DevExpress.XtraGrid.GridControl oGrid, int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid, DevGridPosition.Main, nColumnsCount, nRowsCount)
        {
            GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
        }

        # region 이벤트 처리

        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // This class never sets ChangeCheckBoxStyle itself, so the styling depends on the
            // value the base class or its callers give it.
            if (ChangeCheckBoxStyle)
            {
                // Unlike the left grids, this matches any field name that contains
                // "RadioButtonColumn", so a name such as "RadioButtonColumn3" is restyled too.
                if (e.Column.FieldName.IndexOf("RadioButtonColumn") >= 0)
                {
                    RepositoryItemCheckEdit item_check_edit = e.RepositoryItem as RepositoryItemCheckEdit;
                    if (item_check_edit != null)
                    {
                        if (item_check_edit.CheckStyle != CheckStyles.Style3D)
                        {
                            item_check_edit.CheckStyle = CheckStyles.Style3D;
                            item_check_edit.PictureChecked = IXRATOR.Properties.Resources.check_peak;
                            item_check_edit.PictureUnchecked = IXRATOR.Properties.Resources.check_off;
                        }
                    }
                }
            }
        }

        #endregion
    }
}
