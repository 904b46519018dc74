///////////////////////////////////////////////////////////////////////
// 根据项目特点自行编写
///////////////////////////////////////////////////////////////////////
using System;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
#if JALLAZO
using RENRITIA.JALLAZO.Properties;
#else
using IXRATOR.Properties;
#endif
///////////////////////////////////////////////////////////////////////////
#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    /// <summary>
    /// 表头一行
    /// </summary>
    public class CDevGridOpTopAbove : CDevGridOpBase
    {
        public CDevGridOpTopAbove(CDevGridOpManager oGridOpManager
           , GridControl oGrid
           , int nColumnsCount, int nRowsCount)
            : base(oGridOpManager, oGrid
            , DevGridPosition.TopAbove, nColumnsCount, nRowsCount, 0)//标头上面一行
        {
            ChangeCheckBoxStyle = true;
            GridView.CustomRowCellEdit += new CustomRowCellEditEventHandler(GridView_CustomRowCellEdit);
        }

        void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (ChangeCheckBoxStyle == true)
            {
                if (e.Column.FieldName.IndexOf("RadioButtonColumn") >= 0)
                {
                    RepositoryItemCheckEdit repositoryItemChk = (e.RepositoryItem as RepositoryItemCheckEdit);
                    if (repositoryItemChk != null)
                    {
                        // The style and pictures are set only once on each repository item, not on
                        // every cell request.
                        if (repositoryItemChk.CheckStyle != DevExpress.XtraEditors.Controls.CheckStyles.Style14)
                        {
                            repositoryItemChk.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Style14;
                            repositoryItemChk.PictureChecked = Resources.check_peak;
                            repositoryItemChk.PictureUnchecked = Resources.check_off;
                        }
                    }

                }
            }
        }
    }
}
