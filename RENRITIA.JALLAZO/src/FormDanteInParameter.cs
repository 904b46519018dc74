/*
 * Lets the user move design modules between the selected preset's included list (ListModule) and
 * excluded list (ListExcludeModule), shown in two grids. Buttons, drag-and-drop between the grids,
 * right-click menus and double-clicks all lead into helpers in the designer partial, which move
 * records between the two lists, attach or detach the preset on the module, and refresh button
 * state. The button and double-click handlers first check designer privilege. Row selection in a
 * focused grid is copied into the design view's selection. Both grids share one downHitInfo field
 * to detect when a drag starts.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Node;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public partial class FormDanteInParameter : XtraForm
    {
        public FormDanteInParameter(ControlDesignView view)
        {
            InitializeComponent();

            // Init reads the include grid's default row ForeColor, so it has to run after
            // InitializeComponent has created the grid. UpdateModuleBtnState puts that colour back
            // when editing is off. A null view leaves DesignView unset.
            Init(view);
        }

        private void FormPresetManager_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void groupModules_SizeChanged(object sender, EventArgs e)
        {
            // Positions are recomputed from the group's display rectangle on every resize. For
            // example, with a width of 555, a border of 5, a gap of 10 and a button width of 63,
            // each grid gets (555 - 10 - 20 - 63) / 2 = 231 pixels.
            LayoutPanel2();
        }

#region priviledge

        /// <summary>
        /// The client is asked for the privilege only when DesignView is in run mode with a
        /// connected client. Offline editing always returns true. DesignView must be non-null here,
        /// so a form built with a null view fails on the first privileged action.
        /// </summary>
        private bool CheckPrivilege(EnumPrivilege privilege)
        {
            if (DesignView.RunMode && UtilClient.CheckClientConnected(DesignView.ConnetedClient))
            {
                return FormMain.Instance.CheckPrivilege(DesignView.ConnetedClient, privilege);
            }
            else
            {
                return true;
            }
        }
        private bool CheckDesignerPrivilege()
        {
            return CheckPrivilege(EnumPrivilege.Designer);
        }
        private bool CheckControllerPrivilege()
        {
            return CheckPrivilege(EnumPrivilege.Controller);
        }

#endregion

#region click

        /// <summary>
        /// A missing privilege returns without any message. These buttons are only enabled while
        /// the selected preset is the one being edited, as set in UpdateModuleBtnState.
        /// </summary>
        private void btnAddSel_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            AddSelectedModules();
        }

        private void btnAddAll_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            AddAllModules();
        }

        private void btnRmSel_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            RemoveSelectedModules();
        }

        private void btnRmAll_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            RemoveAllModules();
        }

        private void btnMask_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege())
            {
                return;
            }
        }
    #endregion

#region drag n drop

        /// <summary>
        /// Shared by both grids. It is cleared on every mouse press and set only for a left-button
        /// press on a row that is not the row indicator. A press with any modifier key held leaves
        /// it null, so Ctrl- or Shift-click multi-selection never starts a drag.
        /// </summary>
        private GridHitInfo downHitInfo = null;
        private void gridViewInclude_MouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;
            if (ModifierKeys != Keys.None)
                return;
            GridView view = sender as GridView;
            GridHitInfo hit = view.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hit.InRow && hit.HitTest != GridHitTest.RowIndicator)
                downHitInfo = hit;
        }

        private void gridViewInclude_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag rectangle is SystemInformation.DragSize centred on the press point, and
                // the drag begins once the pointer leaves it. For example, with a DragSize of 4x4
                // and a press at (100,50), the rectangle covers x 98..101 and y 48..51, so moving
                // to (103,50) starts the drag.
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // DragDrop event handler is invoked synchronously within the DoDragDrop.
                    view.GridControl.DoDragDrop(view, DragDropEffects.Move);
                    // Clearing the field after DoDragDrop returns stops further moves with the
                    // button still down from starting a second drag.
                    downHitInfo = null;
                    // Marking the move as handled keeps the grid from also treating it as a
                    // drag-selection of rows.
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }

        }

        private void gridExclude_DragEnter(object sender, DragEventArgs e)
        {
            // Any drag whose data holds a GridView is accepted as a move. The source is checked
            // only on drop.
            if (e.Data.GetDataPresent(typeof(GridView)))
                e.Effect = DragDropEffects.Move;
        }

        private void gridExclude_DragDrop(object sender, DragEventArgs e)
        {
            GridView srcGrid = e.Data.GetData(typeof(GridView)) as GridView;
            
            // Only rows dragged from the include grid take effect here, so dropping exclude rows
            // back onto their own grid does nothing. RemoveSelectedModules works on the include
            // grid's current selection, not on the dragged data.
            if(srcGrid == gridViewInclude)
            {
                RemoveSelectedModules();
            }
        }

        private void gridViewExclude_MouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;
            if (ModifierKeys != Keys.None)
                return;
            GridView view = sender as GridView;
            GridHitInfo hit = view.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hit.InRow && hit.HitTest != GridHitTest.RowIndicator)
                downHitInfo = hit;
        }

        private void gridViewExclude_MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // DragDrop event handler is invoked synchronously within the DoDragDrop.
                    view.GridControl.DoDragDrop(view, DragDropEffects.Move);
                    downHitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }

        }

        private void gridInclude_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(GridView)))
                e.Effect = DragDropEffects.Move;
        }

        private void gridInclude_DragDrop(object sender, DragEventArgs e)
        {
            GridView srcGrid = e.Data.GetData(typeof(GridView)) as GridView;

            // The mirror of the exclude drop: rows from the exclude grid are added using that
            // grid's current selection.
            if (srcGrid == gridViewExclude)
            {
                AddSelectedModules();
            }
        }

#endregion

#region focus & selection

        private void gridViewInclude_RowClick(object sender, RowClickEventArgs e)
        {
            UpdateIncludeForSelectionChanged();
        }

        private void gridViewInclude_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateIncludeForSelectionChanged();
        }

        private void gridViewExclude_RowClick(object sender, RowClickEventArgs e)
        {
            UpdateExcludeForSelectionChanged();
        }

        private void gridViewExcludel_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateExcludeForSelectionChanged();
        }

        private void UpdateIncludeForSelectionChanged()
        {
            // Button state is refreshed on every selection change, including ones made in code
            // such as a data source swap.
            UpdateModuleBtnState();

            // The design view's selection is replaced only while this grid has focus. Selection
            // changes made in code therefore leave the designer's selection alone.
            if (gridInclude.Focused)
            {
                DesignView.Selection.Clear();

                int[] ii = gridViewInclude.GetSelectedRows();
                for (int i = 0; i < ii.Length; i++)
                {
                    // Row handles are converted to data source indices because sorting can make
                    // grid order differ from ListModule order.
                    int iDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(ii[i]);

                    CPresetModuleRec rec = SelectedPresetRec.ListModule[iDataSource];
                    DesignView.Selection.Add(rec.Module.Node);
                }

                // This is raised once, after the whole set of nodes has been added, not once per
                // row.
                DesignView.RaiseSelectionFinished();
            }
        }

        private void UpdateExcludeForSelectionChanged()
        {
            UpdateModuleBtnState();

            // Same rule as the include grid: only a focused grid overwrites the design view's
            // selection, and the indices map into ListExcludeModule.
            if (gridExclude.Focused)
            {
                DesignView.Selection.Clear();

                int[] ii = gridViewExclude.GetSelectedRows();
                for (int i = 0; i < ii.Length; i++)
                {
                    int iDataSource = gridViewExclude.ViewRowHandleToDataSourceIndex(ii[i]);

                    CPresetExcludeModuleRec rec = SelectedPresetRec.ListExcludeModule[iDataSource];
                    DesignView.Selection.Add(rec.Module.Node);
                }

                DesignView.RaiseSelectionFinished();
            }
        }



#endregion

#region grid

        private void gridViewInclude_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

        private void gridViewExclude_RowStyle(object sender, RowStyleEventArgs e)
        {
        }

#endregion

#region context menu

        private void gridViewInclude_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItemCollection items = (e.Menu as DevExpress.Utils.Menu.DXSubMenuItem).Items;

                // Iterating backwards keeps indices stable while items are hidden.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    // A menu item is hidden when its caption appears anywhere inside the
                    // semicolon-joined string. "Best Fit" instead gets a separator placed before
                    // it.
                    if ("Group By This Column;Show Group By Box;Remove This Column".IndexOf(items[i].Caption) >= 0)
                        items[i].Visible = false;
                    else if (items[i].Caption == "Best Fit")
                        items[i].BeginGroup = true;
                }
            }
            else if (e.MenuType == GridMenuType.Row)
            {
                GridHitInfo hi = gridViewInclude.CalcHitInfo(e.Point);
                if (hi.InRow)
                {
                    // Focusing the right-clicked row first makes the popup act on the row under
                    // the cursor rather than the previously focused one.
                    gridViewInclude.Focus();
                    gridViewInclude.FocusedRowHandle = hi.RowHandle;

                    int iDataSource = gridViewInclude.GetDataSourceRowIndex(hi.RowHandle);

                    // The Mask item needs the preset's Editing flag, and IsMaskEnabled looks only
                    // at the first selected include row's module type. Several module types, such
                    // as routers and crossovers, disable it.
                    CPresetModuleRec rec = SelectedPresetRec.ListModule[iDataSource];

                    // Mask
                    iMask.Enabled = 
                        SelectedPresetRec.Editing
                        && IsMaskEnabled();

                    // The clicked module's node is kept in PopupNode for use by the menu that is
                    // shown next.
                    PopupNode = rec.Module.Node;

                    popModule.ShowPopup(gridInclude.PointToScreen(e.Point));
                }
            }
        }

        private void gridViewExclude_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItemCollection items = (e.Menu as DevExpress.Utils.Menu.DXSubMenuItem).Items;

                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if ("Group By This Column;Show Group By Box;Remove This Column".IndexOf(items[i].Caption) >= 0)
                        items[i].Visible = false;
                    else if (items[i].Caption == "Best Fit")
                        items[i].BeginGroup = true;
                }
            }
            else if (e.MenuType == GridMenuType.Row)
            {
                GridHitInfo hi = gridViewExclude.CalcHitInfo(e.Point);
                if (hi.InRow)
                {
                    gridViewExclude.Focus();
                    gridViewExclude.FocusedRowHandle = hi.RowHandle;

                    int iDataSource = gridViewExclude.GetDataSourceRowIndex(hi.RowHandle);

                    // The exclude popup has no Mask item, so only the node is recorded before
                    // showing it.
                    CPresetExcludeModuleRec rec = SelectedPresetRec.ListExcludeModule[iDataSource];

                    PopupNode = rec.Module.Node;

                    popExcludeModule.ShowPopup(gridExclude.PointToScreen(e.Point));
                }
            }
        }

#endregion

#region Event

        private void gridViewInclude_DoubleClick(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            // DoubleClick carries no position, so the current cursor position is converted to grid
            // client coordinates for the hit test.
            Point p = gridViewInclude.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gridViewInclude.CalcHitInfo(p);

            // Only a double-click on a row opens that module's control dialog. Double-clicks on
            // headers or empty space are ignored.
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int iDataSource = gridViewInclude.GetDataSourceRowIndex(hitInfo.RowHandle);
                CPresetModuleRec rec = SelectedPresetRec.ListModule[iDataSource];
                rec.Module.Node.ShowControlDlg();
            }
        }

        private void gridViewExclude_DoubleClick(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            Point p = gridViewExclude.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo = gridViewExclude.CalcHitInfo(p);

            // Excluded modules open their control dialog in the same way, with the index mapped
            // into ListExcludeModule.
            if (hitInfo.InRow || hitInfo.InRowCell)
            {
                int iDataSource = gridViewExclude.GetDataSourceRowIndex(hitInfo.RowHandle);
                CPresetExcludeModuleRec rec = SelectedPresetRec.ListExcludeModule[iDataSource];
                rec.Module.Node.ShowControlDlg();
            }
        }

#endregion
    }
}
