using System;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.Data;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using Node;
using Node.Comm;

#if JALLAZO
namespace RENRITIA.JALLAZO.DevGridOp
#else
namespace IXRATOR.DevGridOp
#endif
{
    public class CDevGridMatrixFormFuncs
    {
        /// <summary>
        /// 设置窗体的边界
        /// </summary>
        /// <param name="oDevGridMatrixForm"></param>
        public static void SetFormBounds(IDevGridMatrixForm oDevGridMatrixForm
            , TableLayoutPanel tlpBackgrand, TableLayoutPanel tlpMain
            , int nAdjustFixHeight = 0, int nAdjustFixWidth = 0)
        {
            // The form is sized from the grid's default row height and column width so it can show
            // whole rows and columns without a partial cell at the edge.
            Form oForm = oDevGridMatrixForm.GetForm();
            CModule oModule = oDevGridMatrixForm.GetModule();
            CDevGridOpManager oGridOpManager = oDevGridMatrixForm.GetGridOpManager();
            // Automatic sizing is stopped before sizes are computed; the new minimum and maximum
            // limits are set at the end.
            oGridOpManager.StopAutoSize();

            int nRowsCount = oDevGridMatrixForm.GetRowsCount();
            int nColumnsCount = oDevGridMatrixForm.GetColumnsCount();
            int nDefColWidth = oDevGridMatrixForm.CalcDefaultColumnWidth();
            // One pixel is added to each row height, which is included in every height computed
            // below.
            int nDefRowHeight = oDevGridMatrixForm.CalcDefaultRowHeight() + 1;
            int nCorrectWidth = 0;
            int nCorrectHeight = 6;

            // When the module has no parent view, a fixed 600 by 500 area is used as the limit.
            Rectangle rectRuleArea = new Rectangle(0, 0, 600, 500);
            CView oParentView = oModule.View;
            if (oParentView != null)
            {
                int nRuleWH = 0;
                int nVScrollBarWidth = 0;
                int nHScrollBarHeight = 0;
                int nDrawOffset = 30;
                nRuleWH = (int)oParentView.GetRulerWH();
                if (oParentView.VerticalScrollBar.Visible)
                {
                    // Scroll bar sizes are subtracted only when the bar is visible; two pixels are
                    // added to each.
                    nVScrollBarWidth = oParentView.GetVScrollBarWidth() + 2;
                }
                if (oParentView.HorizontalScrollBar.Visible)
                {
                    nHScrollBarHeight = oParentView.GetHScrollBarHeight() + 2;
                }
                // The usable area starts after the rulers and is shrunk by the drawing offset,
                // then shifted by the same offset. For example, a 1000x800 view with 20 pixel
                // rulers and no scroll bars gives a 950x750 area at (50,50).
                rectRuleArea = new Rectangle(nRuleWH, nRuleWH
                    , oParentView.Width - nRuleWH - nVScrollBarWidth - nDrawOffset
                    , oParentView.Height - nRuleWH - nHScrollBarHeight - nDrawOffset);
                rectRuleArea.Offset(nDrawOffset, nDrawOffset);
            }

            int nCorrectedFormHeight = 8;
            int nCorrectedFormWidth = 25;
            int nGridH = nDefRowHeight * nRowsCount + nCorrectHeight;
            int nGridW = nDefColWidth * nColumnsCount + nCorrectWidth;

            //调整为了方便保存使用的
            int nMainGridHeight = 0;
            // With three or more background rows, rows 0 and 2 plus the first main row are fixed
            // chrome; otherwise row 1 plus the first main row.
            if (tlpBackgrand.RowCount >= 3)
            {
                nMainGridHeight =
                    (int)(tlpBackgrand.RowStyles[0].Height
                    + tlpBackgrand.RowStyles[2].Height
                    + tlpMain.RowStyles[0].Height);
            }
            else
            {
                nMainGridHeight =
                      (int)(tlpBackgrand.RowStyles[1].Height
                    + tlpMain.RowStyles[0].Height);
            }
            // The border and title bar size is the difference between the form's outer and client
            // heights.
            int nCorrectedHeight = nMainGridHeight + (oForm.Height - oForm.ClientSize.Height)
                + nCorrectedFormHeight + nAdjustFixHeight;

            int nCorrectedWidth =
                (int)(tlpBackgrand.ColumnStyles[1].Width
                + tlpMain.ColumnStyles[0].Width
                + nCorrectedFormWidth + nAdjustFixWidth);

            // The largest size is the chrome plus every row and column of the grid.
            Size szMaxNode = new Size(
                nCorrectedWidth + nGridW,
                nCorrectedHeight + nGridH);

            // The limit passed to the size manager keeps the full grid size, before clipping to
            // the visible area.
            Size szMaxFormSizeByGrid = szMaxNode;

            // When the full grid is too tall, the height is cut to the number of whole rows that
            // fit. For example, 500 free pixels, 120 chrome, 6 correction and 21 per row give 17
            // rows.
            if (szMaxNode.Height > rectRuleArea.Height)
            {
                int nRowCount = (rectRuleArea.Height
                    - nCorrectedHeight - nCorrectHeight) / nDefRowHeight;
                szMaxNode.Height = nCorrectedHeight + nRowCount * nDefRowHeight + nCorrectHeight;
            }

            // The same cut is done for width with whole columns; integer division drops any
            // partial column.
            if (szMaxNode.Width > rectRuleArea.Width)
            {
                int nColCount = (rectRuleArea.Width
                    - nCorrectedWidth - nCorrectWidth) / nDefColWidth;
                szMaxNode.Width = nCorrectedWidth + nColCount * nDefColWidth + nCorrectWidth;
            }

            // The form is placed next to the module's node using the clipped size.
            if (oParentView != null)
                oParentView.ViewFunctions.PlaceNodePropertyForm(oForm, (UnitNode)oModule.Node, szMaxNode);

            //自动调整修改窗体大小的最小尺寸
            Size szMinFormSizeByGrid = new Size(nCorrectedWidth + nDefColWidth * 2 + nCorrectWidth,
                nCorrectedHeight + nDefRowHeight * 2 + nCorrectHeight);
            if (szMinFormSizeByGrid.Width > szMaxFormSizeByGrid.Width)
                szMinFormSizeByGrid.Width = szMaxFormSizeByGrid.Width;
            if (szMinFormSizeByGrid.Height > szMaxFormSizeByGrid.Height)
                szMinFormSizeByGrid.Height = szMaxFormSizeByGrid.Height;

            oGridOpManager.SetFormSizeLimited(szMinFormSizeByGrid, szMaxFormSizeByGrid);
        }

        public enum EnumBatchDataType
        {
            Input,
            Output,
            State,
            DirectOutput,
        }

        /// <summary>
        /// 处理DevGRID编辑后的逻辑函数
        /// </summary>
        /// <param name="oDevGridMatrixForm"></param>
        /// <param name="e"></param>
        public static void OnGridOpManager_GridEditValueChanged(IDevGridMatrixForm oDevGridMatrixForm
            , object sender, CGridEditValueChangedArgs e)
        {
            // Grid edits write to the module data first, then push the matching named property so
            // the property grid and document follow the change.
            IMatrixModuleData oData = oDevGridMatrixForm.GetMatrixModuleData();
            CModule oModule = oDevGridMatrixForm.GetModule();
            int nRowIndex = e.RowIndex;
            int nColumnIndex = e.ColumnIndex;
            int nChannelIndex = 0;

            switch (e.GridPosition)
            {
                case DevGridPosition.Left:
                    // In the Left grids, the row is the input channel. Column 0 is mute; the
                    // three-column layout has level in column 1 and identifier in column 2.
                    nChannelIndex = nRowIndex;
                    if (nColumnIndex == 0)
                    {
                        // A negative row index, such as a non-data row handle, is ignored for the
                        // mute and level columns.
                        if (nChannelIndex >= 0)
                        {
                            oData.SetInput_I(nChannelIndex, (bool)e.EditValue);
                            // The property is set from the stored value read back after the write,
                            // shown as Muted or Unmuted. Input names are one-based, so channel 0
                            // is "Input 1".
                            oModule.SetPropertyValueImmediately(
                                "Input " + (nChannelIndex + 1).ToString(),
                                oData.GetInput_I(nChannelIndex) ? "Muted" : "Unmuted");
                        }
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        if (nChannelIndex >= 0)
                        {
                            // The level is parsed from the edited value as text, so a typed or
                            // spun value both become a decimal in dB.
                            decimal decValue = (decimal)UtilStrings.TxtToNum(e.EditValue);
                            oData.SetInput_I_Level_dB(nChannelIndex, decValue);
                            oModule.SetPropertyValueImmediately(
                                "Input " + (nChannelIndex + 1).ToString() + " Level(dB)", decValue);
                        }
                    }
                    else if (e.ColumnIndex == 2)
                    {
                        string strValue = (string)e.EditValue;
                        oData.SetInput_I_Identifier(nChannelIndex, strValue);
                        oModule.SetPropertyValueImmediately(
                            "Input " + (nChannelIndex + 1).ToString() + " Identifier",
                            strValue);
                    }
                    break;
                // The two-column layout has no level column, so column 1 is the identifier.
                case DevGridPosition.LeftTwoColumns:
                    nChannelIndex = nRowIndex;
                    if (nColumnIndex == 0)
                    {
                        if (nChannelIndex >= 0)
                        {
                            oData.SetInput_I(nChannelIndex, (bool)e.EditValue);
                            oModule.SetPropertyValueImmediately(
                                "Input " + (nChannelIndex + 1).ToString(),
                                oData.GetInput_I(nChannelIndex) ? "Muted" : "Unmuted");
                        }
                    }
                    else if (e.ColumnIndex == 1)
                    {
                        string strValue = (string)e.EditValue;
                        oData.SetInput_I_Identifier(nChannelIndex, strValue);
                        oModule.SetPropertyValueImmediately(
                            "Input " + (nChannelIndex + 1).ToString() + " Identifier",
                            strValue);
                    }
                    break;
                case DevGridPosition.TopAbove:
                    // In the Top grids the column is the output channel.
                    nChannelIndex = nColumnIndex;
                    if (nChannelIndex >= 0)
                    {
                        oData.SetOutput_I(nChannelIndex, (bool)e.EditValue);
                        oModule.SetPropertyValueImmediately(
                            "Output " + (nChannelIndex + 1).ToString(),
                            oData.GetOutput_I(nChannelIndex) ? "Muted" : "Unmuted");
                    }
                    break;
                case DevGridPosition.Top:
                    nChannelIndex = nColumnIndex;
                    if (nChannelIndex >= 0)
                    {//第一行是输出增益
                        // Row 0 holds the output level in dB and row 1 the output identifier.
                        if (e.RowIndex == 0)
                        {
                            decimal decValue = (decimal)UtilStrings.TxtToNum(e.EditValue);
                            oData.SetOutput_I_Level_dB(nChannelIndex, decValue);
                            oModule.SetPropertyValueImmediately(
                                "Output " + (nChannelIndex + 1).ToString() + " Level(dB)", decValue);
                        }//第二行是输出标识
                        else if (e.RowIndex == 1)
                        {
                            string strValue = (string)e.EditValue;
                            oData.SetOutput_I_Identifier(nChannelIndex, strValue);
                            oModule.SetPropertyValueImmediately(
                                "Output " + (nChannelIndex + 1).ToString() + " Identifier",
                                strValue);
                        }
                    }
                    break;
                case DevGridPosition.Main:
                    // A main grid crosspoint edit is written with the last argument false, unlike
                    // the batch menu actions, which pass true, and then the document is marked
                    // changed.
                    oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex,
                        nColumnIndex, (bool)e.EditValue, false);
                    oModule.OnDocumentChanged();
                    break;
            }
        }

        /// <summary>
        /// 执行弹出菜单的功能
        /// </summary>
        /// <param name="oDevGridMatrixForm"></param>
        /// <param name="eMouseAction"></param>
        public static void ExecPopupMenuFunc(IDevGridMatrixForm oDevGridMatrixForm
            , DevGridMouseAction eMouseAction, CGridPopupMenuArgs e)
        {
            IMatrixModuleData oData = oDevGridMatrixForm.GetMatrixModuleData();
            CModule oModule = oDevGridMatrixForm.GetModule();
            // When a referenced grid is given, cell values are written to it instead of the grid
            // that raised the menu, while loop bounds for the Left and Top positions still come
            // from e.GridOp.
            CDevGridOpBase oDevGridOpBase = e.GridOp;
            if (e.RefGridOp != null)
                oDevGridOpBase = e.RefGridOp;
            int nColumnIndex = 0;
            int nRowIndex = 0;
            bool blnChecked = false;
            // The module's no-fire flag is saved here and put back after each batch and again at
            // the end, so calls made during the batch cannot leave it changed.
            bool blnNoFire = oModule.CoreData.__NoFire;
            // Both update scopes are opened before any cell changes so a batch of edits repaints
            // and reloads data once, and they are closed together after the try block.
            oDevGridOpBase.BeginUpdate();
            oDevGridOpBase.BeginDataUpdate();
            try
            {
                if (e.GridPosition == DevGridPosition.Left
                    || e.GridPosition == DevGridPosition.LeftTwoColumns)
                {
                    nColumnIndex = 0;
                    if (eMouseAction == DevGridMouseAction.ToggleAll
                        || eMouseAction == DevGridMouseAction.ToggleColumn)
                    {//Toggle，翻转
                        // The number of rows in e.GridOp is the number of input channels walked;
                        // row i is input i.
                        for (int i = 0; i < e.GridOp.RowsCount; i++)
                        {
                            // The direct-output dialog keeps its mute states in the auto gain
                            // sharing data, not in the matrix data, so it flips those flags
                            // directly.
                            if (oDevGridMatrixForm is FormAutoMixerGainSharingDirectOutput)
                            {
                                DataAutoGainSharing oTmpData
                                    = (DataAutoGainSharing)(object)oModule.CoreData;
                                oTmpData.DirectOutput_Muted[i] = !oTmpData.DirectOutput_Muted[i];
                                oDevGridOpBase.SetRowCellValue(i, nColumnIndex,
                                    oTmpData.DirectOutput_Muted[i]);
                            }
                            else
                            {
                                oData.SetInput_I(i, !oData.GetInput_I(i));
                                oDevGridOpBase.SetRowCellValue(i, nColumnIndex, oData.GetInput_I(i));
                                // The gain sharing dialog skips the per-channel property update
                                // here and refreshes the property grid once in a batch after the
                                // loop.
                                if (oDevGridMatrixForm is FormAutoMixerGainSharing)
                                {
                                }
                                else
                                {
                                    oModule.SetPropertyValue(
                                        "Input " + (i + 1).ToString(),
                                        oData.GetInput_I(i) ? "Muted" : "Unmuted");
                                }
                            }
                        }
                        // One batch update after the loop replaces per-channel property writes for
                        // these two dialogs; the direct-output dialog forwards it to its parent
                        // form.
                        if (oDevGridMatrixForm is FormAutoMixerGainSharing)
                        {
                            ((FormAutoMixerGainSharing)(object)oDevGridMatrixForm).UpdateBatchForPropertyGrid(
                                EnumBatchDataType.Input);
                        }
                        else if (oDevGridMatrixForm is FormAutoMixerGainSharingDirectOutput)
                        {
                            ((FormAutoMixerGainSharingDirectOutput)(object)oDevGridMatrixForm).ParentFormAuto.UpdateBatchForPropertyGrid(
                                EnumBatchDataType.DirectOutput);
                        }
                    }
                    else if (eMouseAction == DevGridMouseAction.TurnAllOn
                        || eMouseAction == DevGridMouseAction.TurnAllOff
                        || eMouseAction == DevGridMouseAction.TurnColumnOn
                        || eMouseAction == DevGridMouseAction.TurnColumnOff)
                    {
                        if (eMouseAction == DevGridMouseAction.TurnColumnOn
                            || eMouseAction == DevGridMouseAction.TurnAllOn)
                            blnChecked = true;
                        else
                            blnChecked = false;
                        for (int i = 0; i < e.GridOp.RowsCount; i++)
                        {
                            if (oDevGridMatrixForm is FormAutoMixerGainSharingDirectOutput)
                            {
                                DataAutoGainSharing oTmpData
                                    = (DataAutoGainSharing)(object)oModule.CoreData;
                                oTmpData.DirectOutput_Muted[i] = blnChecked;
                                oDevGridOpBase.SetRowCellValue(i, nColumnIndex, blnChecked);
                            }
                            else
                            {
                                oData.SetInput_I(i, blnChecked);
                                oDevGridOpBase.SetRowCellValue(i, nColumnIndex, blnChecked);
                                if (oDevGridMatrixForm is FormAutoMixerGainSharing)
                                {
                                }
                                else
                                {
                                    oModule.SetPropertyValue(
                                        "Input " + (i + 1).ToString(),
                                         oData.GetInput_I(i) ? "Muted" : "Unmuted");
                                }
                            }
                        }
                        if (oDevGridMatrixForm is FormAutoMixerGainSharing)
                        {
                            ((FormAutoMixerGainSharing)(object)oDevGridMatrixForm).UpdateBatchForPropertyGrid(
                                EnumBatchDataType.Input);
                        }
                        else if (oDevGridMatrixForm is FormAutoMixerGainSharingDirectOutput)
                        {
                            ((FormAutoMixerGainSharingDirectOutput)(object)oDevGridMatrixForm).ParentFormAuto.UpdateBatchForPropertyGrid(
                                EnumBatchDataType.DirectOutput);
                        }
                    }
                }
                else if (e.GridPosition == DevGridPosition.Top
                    || e.GridPosition == DevGridPosition.TopAbove)
                {
                    // In the Top grids, outputs are laid out as columns, so column i is output i
                    // and row 0 holds the mute cells.
                    nRowIndex = 0;
                    if (eMouseAction == DevGridMouseAction.ToggleAll
                        || eMouseAction == DevGridMouseAction.ToggleRow)
                    {//Toggle，翻转
                        for (int i = 0; i < e.GridOp.ColumnsCount; i++)
                        {
                            oData.SetOutput_I(i, !oData.GetOutput_I(i));
                            oDevGridOpBase.SetRowCellValue(nRowIndex, i, oData.GetOutput_I(i));
                            oModule.SetPropertyValue(
                                "Output " + (i + 1).ToString(),
                                oData.GetOutput_I(i) ? "Muted" : "Unmuted");
                        }
                    }
                    else if (eMouseAction == DevGridMouseAction.TurnAllOn
                        || eMouseAction == DevGridMouseAction.TurnAllOff
                        || eMouseAction == DevGridMouseAction.TurnRowOn
                        || eMouseAction == DevGridMouseAction.TurnRowOff)
                    {
                        if (eMouseAction == DevGridMouseAction.TurnRowOn
                            || eMouseAction == DevGridMouseAction.TurnAllOn)
                            blnChecked = true;
                        else
                            blnChecked = false;
                        for (int i = 0; i < e.GridOp.ColumnsCount; i++)
                        {
                            oData.SetOutput_I(i, blnChecked);
                            oDevGridOpBase.SetRowCellValue(nRowIndex, i, blnChecked);
                            oModule.SetPropertyValue(
                                "Output " + (i + 1).ToString(),
                                 oData.GetOutput_I(i) ? "Muted" : "Unmuted");
                        }
                    }
                }
                else if (e.GridPosition == DevGridPosition.Main)
                {
                    if (eMouseAction == DevGridMouseAction.ToggleAll
                        || eMouseAction == DevGridMouseAction.TurnAllOn
                        || eMouseAction == DevGridMouseAction.TurnAllOff)
                    {
                        // The cache wraps the level or delay boolean table, chosen by
                        // e.tableIsLevel, so that sends to the device can be grouped by row.
                        CBoolssCache oCache = new CBoolssCache(oData.GetMainBoolss(e.tableIsLevel));
                        for (nRowIndex = 0; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                        {
                            for (nColumnIndex = 0; nColumnIndex < oDevGridOpBase.ColumnsCount; nColumnIndex++)
                            {
                                if (eMouseAction == DevGridMouseAction.ToggleAll)
                                {//这里根据矩阵状态翻转
                                    // Toggling reads the current state from the module data, not
                                    // from the grid cell, so each crosspoint flips against the
                                    // stored matrix.
                                    if (e.tableIsLevel)
                                        blnChecked = !oData.GetLevel_State(nRowIndex, nColumnIndex);
                                    else
                                        blnChecked = !oData.GetDelay_State(nRowIndex, nColumnIndex);
                                }
                                else
                                {
                                    if (eMouseAction == DevGridMouseAction.TurnAllOn)
                                        blnChecked = true;
                                    else
                                        blnChecked = false;
                                }
                                // Each crosspoint write is held back from the device; the changed
                                // rows are sent afterwards, one command per row, instead of one
                                // per cell.
                                oCache.SuspendSendCmdToDevice();//暂停操作所需要的数据，命令命令在后面合并

                                oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                                oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                                    blnChecked, true);
                            }
                        }
                        // After the loops, only rows the cache marks as changed are sent, so a row
                        // whose values all stayed the same sends nothing.
                        if (oCache.IsValid)
                        {
                            for (nRowIndex = 0; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                            {
                                if (oCache.DataRowIsChanged(nRowIndex))
                                {
                                    oCache.SendRowChangedCmdToDevice(nRowIndex);
                                }
                            }
                        }

                        // The gain sharing dialog refreshes its batch of crosspoint states in the
                        // property grid once, after every cell is set.
                        if (oDevGridMatrixForm is FormAutoMixerGainSharing)
                        {
                            ((FormAutoMixerGainSharing)(object)oDevGridMatrixForm).UpdateBatchForPropertyGrid(
                                EnumBatchDataType.State);
                        }

                        oModule.CoreData.__NoFire = blnNoFire;

                    }
                    else if (eMouseAction == DevGridMouseAction.ToggleRow
                        || eMouseAction == DevGridMouseAction.TurnRowOn
                        || eMouseAction == DevGridMouseAction.TurnRowOff)
                    {
                        // Row actions act on the focused row handle, which is used directly as the
                        // data row index.
                        nRowIndex = oDevGridOpBase.GridView.FocusedRowHandle;
                        CBoolssCache oCache = new CBoolssCache(oData.GetMainBoolss(e.tableIsLevel));
                        for (nColumnIndex = 0; nColumnIndex < oDevGridOpBase.ColumnsCount; nColumnIndex++)
                        {
                            if (eMouseAction == DevGridMouseAction.ToggleRow)
                            {//这里根据矩阵状态翻转
                                if (e.tableIsLevel)
                                    blnChecked = !oData.GetLevel_State(nRowIndex, nColumnIndex);
                                else
                                    blnChecked = !oData.GetDelay_State(nRowIndex, nColumnIndex);
                            }
                            else
                            {
                                if (eMouseAction == DevGridMouseAction.TurnRowOn)
                                    blnChecked = true;
                                else
                                    blnChecked = false;
                            }
                            oCache.SuspendSendCmdToDevice();
                            oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                                blnChecked, true);

                            oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                        }
                        if (oCache.IsValid)
                        {
                            for (nRowIndex = 0; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                            {
                                if (oCache.DataRowIsChanged(nRowIndex))
                                {
                                    oCache.SendRowChangedCmdToDevice(nRowIndex);
                                }
                            }
                        }

                        oModule.CoreData.__NoFire = blnNoFire;
                    }
                    else if (eMouseAction == DevGridMouseAction.ToggleColumn
                        || eMouseAction == DevGridMouseAction.TurnColumnOn
                        || eMouseAction == DevGridMouseAction.TurnColumnOff)
                    {
                        // The column comes from the focused column's absolute index and every row
                        // of it is rewritten, one crosspoint at a time through SetCheckOfMainGrid,
                        // then mirrored into the grid cell.
                        nColumnIndex = oDevGridOpBase.GridView.FocusedColumn.AbsoluteIndex;
                        for (nRowIndex = 0; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                        {
                            if (eMouseAction == DevGridMouseAction.ToggleColumn)
                            {//这里根据矩阵状态翻转
                                if (e.tableIsLevel)
                                    blnChecked = !oData.GetLevel_State(nRowIndex, nColumnIndex);
                                else
                                    blnChecked = !oData.GetDelay_State(nRowIndex, nColumnIndex);
                            }
                            else
                            {
                                if (eMouseAction == DevGridMouseAction.TurnColumnOn)
                                    blnChecked = true;
                                else
                                    blnChecked = false;
                            }
                            oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                                blnChecked, true);
                            oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                        }
                    }
                    else if (eMouseAction == DevGridMouseAction.ToggleCrossPoint
                        || eMouseAction == DevGridMouseAction.TurnSelectedOn
                        || eMouseAction == DevGridMouseAction.TurnSelectedOff)
                    {
                        // A single crosspoint action uses the focused row and column; toggling
                        // reads that cell's stored state first.
                        nColumnIndex = oDevGridOpBase.GridView.FocusedColumn.AbsoluteIndex;
                        nRowIndex = oDevGridOpBase.GridView.FocusedRowHandle;
                        if (eMouseAction == DevGridMouseAction.ToggleCrossPoint)
                        {//这里根据矩阵状态翻转
                            if (e.tableIsLevel)
                                blnChecked = !oData.GetLevel_State(nRowIndex, nColumnIndex);
                            else
                                blnChecked = !oData.GetDelay_State(nRowIndex, nColumnIndex);
                        }
                        else
                        {
                            if (eMouseAction == DevGridMouseAction.TurnSelectedOn)
                                blnChecked = true;
                            else
                                blnChecked = false;
                        }
                        oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                            blnChecked, true);
                        oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                    }
                    else if (eMouseAction == DevGridMouseAction.TurnDiagonalOn
                        || eMouseAction == DevGridMouseAction.TurnDiagonalOff)
                    {
                        //将选择的从左上到右下全部置为绿色
                        int nLTColumnIndex = oDevGridOpBase.GridView.FocusedColumn.AbsoluteIndex;
                        int nLTRowIndex = oDevGridOpBase.GridView.FocusedRowHandle;
                        CBoolssCache oCache = new CBoolssCache(oData.GetMainBoolss(e.tableIsLevel));
                        // The diagonal is only drawn when the focused cell lies inside the grid;
                        // otherwise the cache is still checked and the no-fire flag restored, but
                        // nothing is written.
                        if (nLTColumnIndex >= 0 && nLTColumnIndex < oDevGridOpBase.ColumnsCount
                            && nLTRowIndex >= 0 && nLTRowIndex < oDevGridOpBase.RowsCount)
                        {
                            nColumnIndex = nLTColumnIndex;

                            if (eMouseAction == DevGridMouseAction.TurnDiagonalOn)
                                blnChecked = true;
                            else
                                blnChecked = false;

                            // The diagonal runs down and to the right from the focused cell, one
                            // column per row, and stops at the last row or the last column,
                            // whichever comes first. For example, focus at row 2, column 5 in a
                            // 8x7 grid sets (2,5) and (3,6), then the column runs out.
                            for (nRowIndex = nLTRowIndex; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                            {
                                oCache.SuspendSendCmdToDevice();
                                oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                                    blnChecked, true);
                                oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                                nColumnIndex++;
                                if (nColumnIndex > oDevGridOpBase.ColumnsCount - 1)
                                {
                                    break;
                                }
                            }
                            // The second pass starts one cell up and to the left of the focused
                            // cell, so the focused cell is not written twice. From (2,5) it sets
                            // (1,4) and (0,3).
                            nColumnIndex = nLTColumnIndex - 1;
                            nRowIndex = nLTRowIndex - 1;
                            //向左上查找
                            for (; nRowIndex >= 0; nRowIndex--)
                            {
                                if (nRowIndex >= 0 && nColumnIndex >= 0)
                                {
                                    oCache.SuspendSendCmdToDevice();
                                    oDevGridMatrixForm.SetCheckOfMainGrid(nRowIndex, nColumnIndex,
                                    blnChecked, true); 

                                    oDevGridOpBase.SetRowCellValue(nRowIndex, nColumnIndex, blnChecked);
                                }
                                nColumnIndex--;
                                // The upward pass ends at row 0 or column 0, whichever comes
                                // first.
                                if (nColumnIndex < 0)
                                {
                                    break;
                                }
                            }
                        }
                        if (oCache.IsValid)
                        {
                            for (nRowIndex = 0; nRowIndex < oDevGridOpBase.RowsCount; nRowIndex++)
                            {
                                if (oCache.DataRowIsChanged(nRowIndex))
                                {
                                    oCache.SendRowChangedCmdToDevice(nRowIndex);
                                }
                            }
                        }
                        oModule.CoreData.__NoFire = blnNoFire;
                    }
                    else if (eMouseAction == DevGridMouseAction.Level)
                    {//显示弹出菜单
                        // The level popup is shown only when the current action has not been
                        // stopped by the caller.
                        if (!e.StopCurrentAction)
                        {
                            oDevGridOpBase.ShowPopSpinTrackForm();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            oDevGridOpBase.EndDataUpdate();
            oDevGridOpBase.EndUpdate();

            // The no-fire flag is restored once more on every normal exit, then the property grid
            // and the view's link signals are refreshed to show the new states.
            oModule.CoreData.__NoFire = blnNoFire;
            oModule.propertyGrid.Refresh();
            oModule.View.UpdateLinkSignal();
        }
    }

    /// <summary>
    /// RoomGrid画Grid的基类
    /// </summary>
    public abstract class CRoomGridBase
    {
        /// <summary>
        /// The room grid control is held for the object's lifetime; the cell creation handler is
        /// attached in the constructor and never detached here.
        /// </summary>
        protected RENRITIA.DrawLib.GraphControls.ControlRoomGrid m_GridControl = null;

        public CRoomGridBase(RENRITIA.DrawLib.GraphControls.ControlRoomGrid oGridControl)
        {
            m_GridControl = oGridControl;
            m_GridControl.CreateGridCellEvent += OnCreateGridCellEvent;

            // The grid is initialised from the constructor, so a derived override runs before the
            // derived constructor body.
            OnInitGrid();
        }

        protected virtual void OnInitGrid()
        {
            // Clearing and hiding both headers inside an update scope repaints once; EndUpdate is
            // called with false.
            GridControl.BeginUpdate();

            Grid.Clear();
            Grid.RowsHeader.Visible = false;
            Grid.ColumnsHeader.Visible = false;

            GridControl.EndUpdate(false);
        }

        protected abstract void OnCreateGridCellEvent(object sender,
            CreateRoomGridCellArgs e);

        public CRoomGrid Grid
        {
            get
            {
                return m_GridControl.Grid;
            }
        }

        public RENRITIA.DrawLib.GraphControls.ControlRoomGrid GridControl
        {
            get
            {
                return m_GridControl;
            }
        }

        public CRoomGridView GridView
        {
            get
            {
                return m_GridControl.GridView;
            }
        }
    }

    /// <summary>
    /// 专用于Design画各种的Cell
    /// </summary>
    public class CRoomGridCell_ForDesign : CRoomGridCell
    {
        public CRoomGridCell_ForDesign(CRoomGrid oGrid)
            : base(oGrid)
        { }

        public override void Paint(object sender, CRoomGridCellPaintArgs e)
        {
            // The control gets the first chance to paint the cell; if it marks the event handled,
            // the default drawing is skipped.
            GridControl.OnCellPainting(e);
            if (e.Handled) return;

            Graphics oGraphics = e.Graphics;
            Font oFont = GridControl.Font;
            RENRITIA.DrawLib.lbnGraphic.Style oStyle = Style;
            Rectangle rectBounds = e.Bounds;
            Brush brushText = Grid.GdiManager.GetTextBrush(oStyle.Interior.Color);
           
            // The cell background is filled with the brush the grid's GDI manager returns for the
            // style's interior color.
            oGraphics.FillRectangle(brushText, e.Bounds);

            // Text is drawn over the fill, then borders and the focus frame last, so they are not
            // covered.
            e.ExtendedGraphics.DrawCellText(Text, oStyle, rectBounds, "");

            e.ExtendedGraphics.DrawBordersExtend(Style, e.Bounds);
            PaintFocus(sender, e);
        }
    }
}
