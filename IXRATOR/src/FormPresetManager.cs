using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormPresetManager : DevExpress.XtraEditors.XtraForm
    {
        private ControlDesignView DesignView;
        private List<DevExpress.XtraEditors.SimpleButton> panel1Buttons;
        private List<DevExpress.XtraEditors.SimpleButton> panel2Buttons;
        private CPresetRec SelectedPresetRec;
        public CPresetRec EditingPresetRec;
        private CPresetRec PopupPreset;
        private CModuleNode PopupNode;
        private System.Drawing.Color RowForeColor;

        private System.Drawing.Color FORECOLOR_EDITING = System.Drawing.Color.White;
        private System.Drawing.Color BACKCOLOR_EDITING = System.Drawing.Color.Tomato;
        private System.Drawing.Color FORECOLOR_SELECTED = System.Drawing.Color.White;
        private System.Drawing.Color BACKCOLOR_SELECTED = System.Drawing.Color.Green;

        public enum EnumAskResult
        {
            YES,
            NO,
            DELETE,
            CANCEL
        }

        public FormPresetManager(ControlDesignView view)
        {
            InitializeComponent();
            Init(view);
        }

        /// <summary>
        /// The form is never disposed on close. Closing only hides it, and e.Cancel is always set
        /// to true, so the same instance and its editing state are reused the next time it is
        /// shown. An unsaved edit must be settled first; if the user answers Cancel, the form stays
        /// open.
        /// </summary>
        private void FormPresetManager_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (HandleChangedEditingPreset() == EnumAskResult.CANCEL)
            {
                e.Cancel = true;
                return;
            }
            // Editing mode is left before hiding so that no preset stays marked "Editing" and no
            // module stays highlighted while the manager is invisible.
            LeaveEditingMode();
            UpdatePresetBtnState();
            FormMain.Instance.BringToFront();
            Hide();
            e.Cancel = true;
        }

        #region UI Layout
        /// <summary>
        /// A null view leaves DesignView unset. Most handlers dereference DesignView, so the form
        /// is only usable once a view has been given.
        /// </summary>
        private void Init(ControlDesignView view)
        {
            if (view != null)
            {
                DesignView = view;
                gridPreset.DataSource = DesignView.ListPreset;
            }

            // The default row fore color is captured here so UpdateModuleBtnState can restore it
            // after switching to white for editing mode.
            RowForeColor = gridViewInclude.Appearance.Row.ForeColor;
        }

        private void split_Panel1_SizeChanged(object sender, EventArgs e)
        {
            LayoutPanel1();
        }
        /// <summary>
        /// Lays out the preset grid and the five preset buttons in split.Panel1. The buttons form
        /// one column at the right edge, stacked in list order.
        /// </summary>
        private void LayoutPanel1()
        {
            if (panel1Buttons == null)
            {
                panel1Buttons = new System.Collections.Generic.List<DevExpress.XtraEditors.SimpleButton>()
                {
                    btnNew, btnRecall, btnSave, btnSaveAs, btnDelete
                };
            }

            int left = 5;
            int gridPresetToRightSpace = 10;
            // The grid takes the panel width less both margins, the gap to the buttons and one
            // button width. Example: 559 - 10 - 10 - 63 = 476.
            int gridPresetWidth = split.Panel1.Width - left * 2 - gridPresetToRightSpace - btnNew.Width;
            int gridPresetHeight = split.Panel1.Height - left - gridPreset.Top;

            // Left + Size
            gridPreset.Bounds = new Rectangle(gridPreset.Left, gridPreset.Top, gridPresetWidth, gridPresetHeight);
            // Size
            int buttonHeight = 0;
            for (int n = 0; n < panel1Buttons.Count; n++) buttonHeight += panel1Buttons[n].Height;
            
            // Vertical
            int buttonSpaceY = 0;
            int buttonTop;
            // buttonSpaceY is still 0 here, so needHeight is just the sum of the button heights.
            // Example: 5 buttons of 27 give 135.
            int needHeight = buttonHeight + panel1Buttons.Count * buttonSpaceY;
            // 1.Fixed gridView, buttons cover
            if (split.Panel1.Height - needHeight >= gridPreset.Top)
            {
                buttonSpaceY = 0;
                panel1Buttons[0].Top = gridPreset.Top;
            }
            // 2.Fixed buttons, gridView cover
            else if (split.Panel1.Height - needHeight >= 0)
            {
                buttonSpaceY = 0;
                panel1Buttons[0].Top = split.Panel1.Height - needHeight;
            }
            // 3.Gap between buttons adjust
            else
            {
                // Case 3 applies when the panel is shorter than the buttons, so the remaining
                // space is negative. Integer division truncates toward zero. Example: a height of
                // 100 gives a remainder of -35, and -35 / 6 = -5, which is clamped to 0. The first
                // button then sits at 0.
                int vertialRemainSpace = split.Panel1.Height - buttonHeight;
                buttonSpaceY = vertialRemainSpace / (panel1Buttons.Count + 1);
                if (buttonSpaceY < 0) buttonSpaceY = 0;

                // A positive remainder is centred, with (half + 1) / 2 rounding up. Example: a
                // half of 7 gives a top of 4.
                int half = vertialRemainSpace - buttonSpaceY * (panel1Buttons.Count - 1);
                if (half > 0) panel1Buttons[0].Top = (half + 1) / 2;
                else panel1Buttons[0].Top = 0;
            }

            // Horizontal
            buttonTop = split.Panel1.Width - left - btnNew.Width;
            // buttonTop actually holds a left coordinate: the panel width less the margin and one
            // button width.
            panel1Buttons[0].Left = buttonTop;
            // Each button is placed below the previous one, so list order decides stacking order
            // and panel1Buttons[0] must be positioned first.
            for (int n = 1; n < panel1Buttons.Count; n++) panel1Buttons[n].Bounds = new Rectangle(buttonTop,
                panel1Buttons[n - 1].Bottom + buttonSpaceY, panel1Buttons[n].Width, panel1Buttons[n].Height);

        }
        private void groupModules_SizeChanged(object sender, EventArgs e)
        {
            LayoutPanel2();
        }
        /// <summary>
        /// Lays out the two module grids side by side, with the add/remove buttons in the gap
        /// between them.
        /// </summary>
        private void LayoutPanel2()
        {
            if (panel2Buttons == null)
            {
                panel2Buttons = new System.Collections.Generic.List<DevExpress.XtraEditors.SimpleButton>()
                {
                    btnAddSel, btnAddAll, btnRmSel, btnRmAll
                };
            }

            Rectangle clientRect = groupModules.DisplayRectangle;

            int space = 5;
            int midSpace = 10;

            // labelExclude
            labelExclude.Location = new Point(clientRect.Left + space, clientRect.Top + space);

            // gridExclude, gridInclude
            int bottomSpace = 2 * space;
            // Each grid gets half of what is left after the outer margins, both middle gaps and
            // the button column. Example: (555 - 10 - 20 - 63) / 2 = 231.
            int gridWidth = (clientRect.Width - 2 * space - 2 * midSpace - btnAddSel.Width) / 2;
            int gridHeight = clientRect.Bottom - bottomSpace - labelExclude.Bottom;
            int rightColumnLeft = clientRect.Right - space - gridWidth;

            labelInclude.Location = new Point(rightColumnLeft, labelExclude.Top);
            gridExclude.Bounds = new Rectangle(labelExclude.Left, labelExclude.Bottom + space, gridWidth, gridHeight);
            gridInclude.Bounds = new Rectangle(rightColumnLeft, gridExclude.Top, gridWidth, gridHeight);

            // The mask button is right-aligned to the include grid, 2 pixels above its top edge.
            btnMask.Location=new Point(gridInclude.Right-btnMask.Width,gridInclude.Top-btnMask.Height-2);

            // panel2Buttons
            int buttonLeft = gridExclude.Right + midSpace;
            // Only the left position of the middle buttons is set; their vertical positions are
            // kept as they are.
            for (int n = 0; n < panel2Buttons.Count; n++) panel2Buttons[n].Bounds = new Rectangle(buttonLeft,
                panel2Buttons[n].Top, panel2Buttons[n].Width, panel2Buttons[n].Height);
        }
        #endregion

        #region Preset Buttons
        private void btnNew_Click(object sender, EventArgs e)
        {
			if (!CheckDesignerPrivilege()) return;

            NewPreset();
        }

        private void btnRecall_Click(object sender, EventArgs e)
        {
            // Recall needs the Controller privilege, not the Designer privilege; it is the only
            // preset action that does.
            if (!CheckControllerPrivilege()) return;

            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource >= 0)
            {
                RecallPreset(DesignView.ListPreset[indexDataSource]);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource >= 0)
            {
                SavePreset(DesignView.ListPreset[indexDataSource]);
            }
        }

        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            // A pending unsaved edit is resolved before Save As. Otherwise the copy could be made
            // from a preset whose Changed state is about to be discarded or deleted.
            if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;

            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource >= 0)
                SaveAsPreset(DesignView.ListPreset[indexDataSource]);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource >= 0)
                DeletePreset(DesignView.ListPreset[indexDataSource]);
        }
        #endregion

        #region Module Buttons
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
            if (!CheckDesignerPrivilege()) return;
            PopupMaskForm();
        }
        #endregion
        #region gridView
        private void gridPresetView_DataSourceChanged(object sender, EventArgs e)
        {
            UpdatePresetBtnState();
        }

        /// <summary>
        /// Editing takes precedence over selected. When the same preset is both editing and
        /// selected, its row shows the editing colors.
        /// </summary>
        private void gridPresetView_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            int rowhandleEditing = -1;
            int rowhandleSelected = -1;

            if (EditingPresetRec != null)
            {
                // A preset that is not in the list gives IndexOf -1. That is passed to
                // GetRowHandle, and the result is compared against e.RowHandle.
                int indexDataSouce = DesignView.ListPreset.IndexOf(EditingPresetRec);
                rowhandleEditing = gridPresetView.GetRowHandle(indexDataSouce);
            }
            if (SelectedPresetRec != null)
            {
                int indexDataSouce = DesignView.ListPreset.IndexOf(SelectedPresetRec);
                rowhandleSelected = gridPresetView.GetRowHandle(indexDataSouce);
            }

            if (e.RowHandle == rowhandleEditing)
            {
                e.Appearance.BackColor = BACKCOLOR_EDITING;
                e.Appearance.ForeColor = FORECOLOR_EDITING;
            }
            else if (e.RowHandle == rowhandleSelected)
            {
                e.Appearance.BackColor = BACKCOLOR_SELECTED;
                e.Appearance.ForeColor = FORECOLOR_SELECTED;
            }
        }

        private void gridPresetView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // A negative index means no data row is focused, for example an empty list. The module
            // grids then keep their previous data source.
            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource >= 0)
            {
                SelectPreset(indexDataSource);
                // Clearing the selection in both module grids stops a row selection from one
                // preset carrying over into another preset's lists.
                gridViewInclude.ClearSelection();
                gridViewExclude.ClearSelection();
                UpdateModuleBtnState();
            }
        }

        private void gridPresetView_DoubleClick(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            System.Drawing.Point pt = gridPresetView.GridControl.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridPresetView.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // The pending-edit prompt runs before the index is read. Discarding a new preset
                // removes a row, which can shift the row under the cursor.
                if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;

                int indexDataSource = gridPresetView.GetDataSourceRowIndex(info.RowHandle);
                if (indexDataSource >= 0)
                {
                    CPresetRec preset = DesignView.ListPreset[indexDataSource];
                    // Double-clicking the preset that is already being edited toggles editing mode
                    // off.
                    if (preset != EditingPresetRec)
                    {
                        EnterEditingMode(preset); // after HandleChangedEditingPreset()
                    }
                    else
                    {
                        LeaveEditingMode();
                    }

                    // last
                    UpdatePresetBtnState(); // after work
                }
            }
        }

        /// <summary>
        /// Hides the grouping and column-removal items from the column header menu, and shows the
        /// row context menu for the preset under the cursor.
        /// </summary>
        private void gridPresetView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItemCollection items = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items;
                for (int n = items.Count - 1; n >= 0; n--)
                {
                    // The caption is matched as a substring of the semicolon-joined list, so any
                    // caption contained in that text is hidden.
                    if ("Group By This Column;Show Group By Box;Remove This Column".IndexOf(items[n].Caption) >= 0)
                        items[n].Visible = false;
                    else if (items[n].Caption == "Best Fit")
                        items[n].BeginGroup = true;
                }
            }
            else if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridPresetView.CalcHitInfo(e.Point);
                if (info.InRow)
                {
                    // The row is focused before the menu opens. This makes FocusedRowChanged
                    // select that preset, so the menu acts on the visible selection.
                    gridPresetView.Focus();
                    gridPresetView.FocusedRowHandle = info.RowHandle;
                    int indexDataSource = gridPresetView.GetDataSourceRowIndex(info.RowHandle);
                    CPresetRec preset = DesignView.ListPreset[indexDataSource];

                    bool editing = preset.Editing;
                    iEdit.Enabled = !editing;
                    iLeave.Enabled = editing;
                    // These enable rules must stay in step with UpdatePresetBtnState so the menu
                    // and the buttons agree. Save needs editing with changes; Save As needs
                    // editing, an already stored preset and no pending changes.
                    iRecall.Enabled = !preset.Changed;
                    iRename.Enabled = true;
                    iSave.Enabled = editing && preset.Changed;
                    iSaveAs.Enabled = editing && !preset.IsNewAdding && !preset.Changed;
                    iDelete.Enabled = true;

                    // PopupPreset is saved for the item handlers, because the focused row can
                    // change before a menu item is clicked.
                    PopupPreset = preset;
                    popPreset.ShowPopup(gridPreset.PointToScreen(e.Point));
                }
            }
        }
        #endregion

        #region gridInclude
        /// <summary>
        /// downHitInfo is shared by both module grids. Each MouseDown resets it, so a drag can only
        /// start from the grid that last saw the button press.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo downHitInfo = null;
        private void gridViewInclude_MouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;

            // With Ctrl or Shift held, the click is left to the grid for multi-selection and no
            // drag is armed.
            if (Control.ModifierKeys != Keys.None) return;

            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            // Clicks on the row indicator are excluded, so they keep selecting rows instead of
            // starting a drag.
            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)
                downHitInfo = hitInfo;
        }

        private void gridViewInclude_MouseMove(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                // A drag starts only once the pointer leaves a DragSize rectangle centred on the
                // press point. Small jitter during a click therefore does not start a drag.
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // The GridView itself is the drag payload. The drop handlers compare it
                    // against the opposite view, so dropping on the same grid does nothing.
                    view.GridControl.DoDragDrop(view, DragDropEffects.Move);

                    // one-time
                    downHitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }
        private void gridExclude_DragEnter(object sender, DragEventArgs e)
        {
            // The Move effect is offered for any GridView payload. The drop handler then accepts
            // only the opposite grid.
            if (e.Data.GetDataPresent(typeof(DevExpress.XtraGrid.Views.Grid.GridView)))
                e.Effect = DragDropEffects.Move;
        }

        private void gridExclude_DragDrop(object sender, DragEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = e.Data.GetData(typeof(DevExpress.XtraGrid.Views.Grid.GridView)) as DevExpress.XtraGrid.Views.Grid.GridView;
            // Dropping include rows onto the exclude grid removes the currently selected include
            // rows, whichever row was dragged.
            if (view == gridViewInclude)
                RemoveSelectedModules();
        }

        private void gridViewExclude_MouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;

            if (Control.ModifierKeys != Keys.None) return;

            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)
                downHitInfo = hitInfo;
        }

        private void gridViewExclude_MouseMove(object sender, MouseEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2,
                    downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    view.GridControl.DoDragDrop(view, DragDropEffects.Move);

                    // one-time
                    downHitInfo = null;
                    DevExpress.Utils.DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }
        }
        private void gridInclude_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(DevExpress.XtraGrid.Views.Grid.GridView)))
                e.Effect = DragDropEffects.Move;
        }

        private void gridInclude_DragDrop(object sender, DragEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = e.Data.GetData(typeof(DevExpress.XtraGrid.Views.Grid.GridView)) as DevExpress.XtraGrid.Views.Grid.GridView;
            // Dropping exclude rows onto the include grid adds the currently selected exclude
            // rows.
            if (view == gridViewExclude)
                AddSelectedModules();
        }
        private void gridViewInclude_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            UpdateIncludeForSelectionChanged();
        }

        private void gridViewInclude_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateIncludeForSelectionChanged();
        }

        private void gridViewExclude_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            UpdateExcludeForSelectionChanged();
        }

        private void gridViewExcludel_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            UpdateExcludeForSelectionChanged();
        }

        /// <summary>
        /// Mirrors the include-grid selection into the design view selection so the chosen modules
        /// are selected on the canvas.
        /// </summary>
        private void UpdateIncludeForSelectionChanged()
        {
            UpdateModuleBtnState();

            // The canvas is updated only when this grid has focus. Programmatic selection changes,
            // such as ClearSelection on a preset switch, then leave the canvas selection alone.
            if (gridInclude.Focused) // update only main grid
            {
                DesignView.Selection.Clear();
                int[] indexes = gridViewInclude.GetSelectedRows();
                for (int ix = 0; ix < indexes.Length; ix++)
                {
                    // Selected rows are view handles. They are mapped to data-source indexes
                    // before indexing ListModule, because sorting changes the view order.
                    int indexDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(indexes[ix]);
                    CPresetModuleRec preset = SelectedPresetRec.ListModule[indexDataSource];
                    DesignView.Selection.Add(preset.Module.Node);
                }
                DesignView.RaiseSelectionFinished();
            }
        }

        private void UpdateExcludeForSelectionChanged()
        {
            UpdateModuleBtnState();

            // As with the include grid, only a focused grid pushes its selection to the canvas.
            if (gridExclude.Focused) // update only main grid
            {
                DesignView.Selection.Clear();
                int[] indexes = gridViewExclude.GetSelectedRows();
                for (int ix = 0; ix < indexes.Length; ix++)
                {
                    int indexDataSource = gridViewExclude.ViewRowHandleToDataSourceIndex(indexes[ix]);
                    CPresetExcludeModuleRec preset = SelectedPresetRec.ListExcludeModule[indexDataSource];
                    DesignView.Selection.Add(preset.Module.Node);
                }
                DesignView.RaiseSelectionFinished();
            }
        }

        private void gridViewInclude_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
        }

        private void gridViewExclude_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
        }

        private void gridViewInclude_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItemCollection items = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items;
                for (int n = items.Count - 1; n >= 0; n--)
                {
                    if ("Group By This Column;Show Group By Box;Remove This Column".IndexOf(items[n].Caption) >= 0)
                        items[n].Visible = false;
                    else if (items[n].Caption == "Best Fit")
                        items[n].BeginGroup = true;
                }
            }
            else if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewInclude.CalcHitInfo(e.Point);
                if (info.InRow)
                {
                    gridViewInclude.Focus();
                    gridViewInclude.FocusedRowHandle = info.RowHandle;
                    int indexDataSource = gridViewInclude.GetDataSourceRowIndex(info.RowHandle);
                    // The menu reads SelectedPresetRec, so it relies on the module grids showing
                    // the selected preset's lists.
                    CPresetModuleRec preset = SelectedPresetRec.ListModule[indexDataSource];

                    // The mask item needs the preset to be in editing mode, and the first selected
                    // row's module type must support masks.
                    iMask.Enabled = SelectedPresetRec.Editing && IsMaskEnabled();

                    PopupNode = preset.Module.Node;
                    popModule.ShowPopup(gridInclude.PointToScreen(e.Point));
                }
            }
        }

        private void gridViewExclude_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                DevExpress.Utils.Menu.DXMenuItemCollection items = ((DevExpress.Utils.Menu.DXSubMenuItem)e.Menu).Items;
                for (int n = items.Count - 1; n >= 0; n--)
                {
                    if ("Group By This Column;Show Group By Box;Remove This Column".IndexOf(items[n].Caption) >= 0)
                        items[n].Visible = false;
                    else if (items[n].Caption == "Best Fit")
                        items[n].BeginGroup = true;
                }
            }
            else if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Row)
            {
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewExclude.CalcHitInfo(e.Point);
                if (info.InRow)
                {
                    gridViewExclude.Focus();
                    gridViewExclude.FocusedRowHandle = info.RowHandle;
                    int indexDataSource = gridViewExclude.GetDataSourceRowIndex(info.RowHandle);
                    CPresetExcludeModuleRec preset = SelectedPresetRec.ListExcludeModule[indexDataSource];

                    PopupNode = preset.Module.Node;
                    popExcludeModule.ShowPopup(gridExclude.PointToScreen(e.Point));
                }
            }
        }

        private void gridViewInclude_DoubleClick(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            System.Drawing.Point pt = gridViewInclude.GridControl.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewInclude.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // Opening a control dialog from the include list first puts this preset into
                // editing mode, so that the edits land in the preset being edited. If the user
                // declines, no dialog opens.
                if (!ConfirmEnterEditing())
                    return;
                
                int indexDataSource = gridViewInclude.GetDataSourceRowIndex(info.RowHandle);
                CPresetModuleRec preset = SelectedPresetRec.ListModule[indexDataSource];

                preset.Module.Node.ShowControlDlg();
            }
        }

        /// <summary>
        /// Returns true when the selected preset is already the editing preset, or once it has
        /// become so. Returns false if the user declines or cancels the pending-edit prompt.
        /// </summary>
        private bool ConfirmEnterEditing()
        {
            if (SelectedPresetRec != EditingPresetRec)
            {
                string s = string.Format("Preset \"{0} : {1}\" will enter editing mode, continue?", SelectedPresetRec.PresetID, SelectedPresetRec.PresetName);
                DialogResult r = CMsgBox.ConfirmBox(s, "Confirm");
                if (r == DialogResult.No)
                    return false;

                // Last
                CPresetRec preset = SelectedPresetRec;
                EnumAskResult result = HandleChangedEditingPreset();
                if (result == EnumAskResult.CANCEL) return false; // first
                // DELETE means DeletePresetCore moved the selection, so it is restored here.
                if (result == EnumAskResult.DELETE) SelectPreset(preset);
                EnterEditingMode(preset);     // after HandleChangedEditingPreset()
                UpdatePresetBtnState();             // after EnterEditingMode()
            }
            return true;
        }

        private void gridViewExclude_DoubleClick(object sender, EventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            System.Drawing.Point pt = gridViewExclude.GridControl.PointToClient(Control.MousePosition);
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridViewExclude.CalcHitInfo(pt);
            if (info.InRow || info.InRowCell)
            {
                // Modules in the exclude list open their dialog without entering editing mode.
                int indexDataSource = gridViewExclude.GetDataSourceRowIndex(info.RowHandle);
                CPresetExcludeModuleRec preset = SelectedPresetRec.ListExcludeModule[indexDataSource];

                preset.Module.Node.ShowControlDlg();
            }
        }
        #endregion

        #region iPopupMenu Preset
        private void iEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
            {
                if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;
                EnterEditingMode(PopupPreset); // after HandleChangedEditingPreset()
                UpdatePresetBtnState(); // after EnterEditingMode()
            }
        }

        private void iLeave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
            {
                // The pending-edit prompt runs before leaving, so that a Yes saves the preset
                // while it is still the editing preset.
                if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;
                LeaveEditingMode(); // after HandleChangedEditingPreset()
                UpdatePresetBtnState(); // after LeaveEditingMode()
            }
        }
        private void iRecall_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckControllerPrivilege()) return;

            if (PopupPreset != null)
            {
                RecallPreset(PopupPreset);
            }
        }

        private void iRename_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
                RenamePreset(PopupPreset);
        }

        private void iSave_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
            {
                SavePreset(PopupPreset);
            }
        }

        private void iSaveAs_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
            {
                if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;  // first
                SaveAsPreset(PopupPreset); // after HandleChangedEditingPreset()
            }
        }
        private void iDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            if (PopupPreset != null)
                DeletePreset(PopupPreset);
        }
        #endregion

        #region iPopupMenu Module
        private void iControlDialog_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            // PopupNode is set by either module grid's menu, so this item can be reached for an
            // included or an excluded module.
            if (PopupNode != null)
            {
                if (!ConfirmEnterEditing())
                    return;

                PopupNode.ShowControlDlg();
            }
        }

        private void iMask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!CheckDesignerPrivilege()) return;

            PopupMaskForm();
        }

        private void iScroll_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // PopupNode must already be set by a module context menu. This item is only linked
            // into those menus.
            DesignView.ScrollRectangleToVisible(PopupNode.Bounds);
        }
        #endregion

        #region Auxiliary Methods

        /// <summary>
        /// Privilege is checked only when the view is in run mode with a connected client. Offline
        /// design allows every action.
        /// </summary>
        private bool CheckPrivilege(EnumPrivilege privilege)
        {
            if (!this.DesignView.RunMode || !UtilClient.CheckClientConnected(DesignView.ConnetedClient)) return true;

            return FormMain.Instance.CheckPrivilege(DesignView.ConnetedClient, privilege);
        }
        private bool CheckDesignerPrivilege()
        {
            return CheckPrivilege(EnumPrivilege.Designer);
        }
        private bool CheckControllerPrivilege()
        {
            return CheckPrivilege(EnumPrivilege.Controller);
        }

        private void UpdateUIState()
        {
            UpdatePresetBtnState();
            UpdateModuleBtnState();
            UpdateModuleGroupCaption();
        }

        public void UpdateGridPreset()
        {
            gridPreset.RefreshDataSource();
        }
        /// <summary>
        /// Button enable rules for the focused preset. Recall needs no unsaved changes; Save needs
        /// editing with changes; Save As needs editing, a preset already stored and nothing
        /// pending. Delete is always allowed when a row is focused.
        /// </summary>
        public void UpdatePresetBtnState()
        {
            int indexDataSource = gridPresetView.GetFocusedDataSourceRowIndex();
            if (indexDataSource < 0)
            {
                btnRecall.Enabled = false;
                btnSave.Enabled = false;
                btnSaveAs.Enabled = false;
                btnDelete.Enabled = false;
            }
            else
            {
                CPresetRec preset = DesignView.ListPreset[indexDataSource];
                bool editing = preset.Editing;
                btnRecall.Enabled = !preset.Changed;
                btnSave.Enabled = editing && preset.Changed;
                btnSaveAs.Enabled = editing && !preset.IsNewAdding && !preset.Changed;
                btnDelete.Enabled = true;
            }
        }

        private void UpdateModuleBtnState()
        {
            // Module editing is allowed only when the preset being viewed is also the preset being
            // edited. With both null, everything stays disabled.
            bool enable = SelectedPresetRec != null && EditingPresetRec != null && EditingPresetRec == SelectedPresetRec;
            gridInclude.AllowDrop = enable;
            gridViewInclude.OptionsSelection.EnableAppearanceFocusedRow = enable;
            // Multi-select and drop targets are turned off while viewing, so the lists become
            // read-only displays.
            gridViewInclude.OptionsSelection.MultiSelect = enable;
            gridViewInclude.OptionsSelection.UseIndicatorForSelection = enable;
            gridExclude.AllowDrop = enable;
            gridViewExclude.OptionsSelection.EnableAppearanceFocusedRow = enable;
            gridViewExclude.OptionsSelection.MultiSelect = enable;
            gridViewExclude.OptionsSelection.UseIndicatorForSelection = enable;
            if (enable)
            {
                btnRmSel.Enabled = gridViewInclude.SelectedRowsCount > 0;
                btnRmAll.Enabled = gridViewInclude.RowCount > 0;
                btnAddSel.Enabled = gridViewExclude.SelectedRowsCount > 0;
                btnAddAll.Enabled = gridViewExclude.RowCount > 0;

                btnMask.Enabled=IsMaskEnabled();

                gridViewInclude.Appearance.Row.ForeColor = Color.White;
                gridViewExclude.Appearance.Row.ForeColor = Color.White;
            }
            else
            {
                btnRmSel.Enabled = false;
                btnRmAll.Enabled = false;
                btnAddSel.Enabled = false;
                btnAddAll.Enabled = false;
                btnMask.Enabled = false;

                gridViewInclude.Appearance.Row.ForeColor = RowForeColor;
                gridViewExclude.Appearance.Row.ForeColor = RowForeColor;
            }
        }

        /// <summary>
        /// Only the first selected include row decides. Multi-selection does not check the other
        /// rows' types.
        /// </summary>
        private bool IsMaskEnabled()
        {
            if (gridViewInclude.SelectedRowsCount > 0)
            {
                int[] indexes = gridViewInclude.GetSelectedRows();
                if (indexes != null && indexes.Length > 0)
                {
                    int indexDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(indexes[0]);
                    CPresetModuleRec preset = SelectedPresetRec.ListModule[indexDataSource];
                    EnumModuleType type = preset.Module.ModuleProto.ModuleType;

                    // The listed module types have no attribute mask. Every other type is treated
                    // as maskable; PopupMaskForm then opens a form only for the types it knows.
                    switch (type)
                    {
                        case EnumModuleType.Control_Invert_ganged:
                        case EnumModuleType.Control_Mute_ganged:
                        case EnumModuleType.Module_Router:
                        case EnumModuleType.Crossover_2_Way_24:
                        case EnumModuleType.Crossover_2_Way_48:
                        case EnumModuleType.Crossover_3_Way_24:
                        case EnumModuleType.Crossover_3_Way_48:
                        case EnumModuleType.Crossover_4_Way_24:
                        case EnumModuleType.Crossover_4_Way_48:
                        case EnumModuleType.Mixer_Room_Combiner:
                            return false;
                        default:
                            return true;
                    }
                }
            }
            return false;
        }
        private void UpdateModuleGroupCaption()
        {
            if (SelectedPresetRec != null)
            {
                bool editing = EditingPresetRec == SelectedPresetRec;
                if (editing)
                {
                    groupModules.Text = EditingPresetRec.PresetName + " Modules (Editing)";
                }
                else
                {
                    groupModules.Text = SelectedPresetRec.PresetName + " Modules (Viewing)";
                }
            }
            else
            {
                groupModules.Text = "";
            }
        }

        /// <summary>
        /// Moves the selected modules from the exclude list to the include list and attaches the
        /// preset to each module.
        /// </summary>
        private void AddSelectedModules()
        {
            List<CPresetExcludeModuleRec> listRemove = new List<CPresetExcludeModuleRec>();
            int[] indexes = gridViewExclude.GetSelectedRows();
            // The records to remove are collected first and removed after the loop. Removing
            // inside the loop would shift the data-source indexes still to be read.
            for (int ix = 0; ix < indexes.Length; ix++)
            {
                int indexDataSource = gridViewExclude.ViewRowHandleToDataSourceIndex(indexes[ix]);
                CPresetExcludeModuleRec preset = SelectedPresetRec.ListExcludeModule[indexDataSource];
                SelectedPresetRec.ListModule.Add(new CPresetModuleRec(preset.Module));
                preset.Module.AttachPreset(SelectedPresetRec);
                listRemove.Add(preset);
            }
            foreach (CPresetExcludeModuleRec preset in listRemove)
            {
                SelectedPresetRec.ListExcludeModule.Remove(preset);
            }

            SelectedPresetRec.Changed = true;
            UpdateModuleBtnState();
            // The highlight follows EditingPresetRec. Module edits are only enabled when that is
            // the same as SelectedPresetRec.
            HighlightPresetModules(EditingPresetRec);
        }

        private void RemoveSelectedModules()
        {
            List<CPresetModuleRec> listRemove = new List<CPresetModuleRec>();
            int[] indexes = gridViewInclude.GetSelectedRows();
            for (int ix = 0; ix < indexes.Length; ix++)
            {
                int indexDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(indexes[ix]);
                CPresetModuleRec preset = SelectedPresetRec.ListModule[indexDataSource];
                preset.Module.DetachPreset(SelectedPresetRec);
                SelectedPresetRec.ListExcludeModule.Add(new CPresetExcludeModuleRec(preset.Module));
                listRemove.Add(preset);
            }
            foreach (CPresetModuleRec preset in listRemove)
            {
                SelectedPresetRec.ListModule.Remove(preset);
            }

            SelectedPresetRec.Changed = true;
            UpdateModuleBtnState();
            HighlightPresetModules(EditingPresetRec);
        }

        /// <summary>
        /// Forward iteration is valid here because the exclude list is only read in the loop and is
        /// cleared afterwards.
        /// </summary>
        private void AddAllModules()
        {
            for (int n = 0; n < SelectedPresetRec.ListExcludeModule.Count; n++) 
            {
                CModule module = SelectedPresetRec.ListExcludeModule[n].Module;
                SelectedPresetRec.ListModule.Add(new CPresetModuleRec(module));
                module.AttachPreset(SelectedPresetRec);
            }
            SelectedPresetRec.ListExcludeModule.Clear();

            SelectedPresetRec.Changed = true;
            UpdateModuleBtnState();
            HighlightPresetModules(EditingPresetRec);
        }

        private void RemoveAllModules()
        {
            // The include list is read in the loop and cleared only after every module has been
            // detached.
            for (int n = 0; n < SelectedPresetRec.ListModule.Count; n++)
            {
                CModule module = SelectedPresetRec.ListModule[n].Module;
                SelectedPresetRec.ListExcludeModule.Add(new CPresetExcludeModuleRec(module));
                module.DetachPreset(SelectedPresetRec);
            }
            SelectedPresetRec.ListModule.Clear();

            SelectedPresetRec.Changed = true;
            UpdateModuleBtnState();
            HighlightPresetModules(EditingPresetRec);
        }

        /// <summary>
        /// The order matters. The old preset leaves first, so only one preset is ever flagged
        /// Editing. The preset is then recalled so the modules show its stored values. Highlighting
        /// and button state read EditingPresetRec, so they come last.
        /// </summary>
        private void EnterEditingMode(CPresetRec preset)
        {
            LeaveEditingModeCore();
            EnterEditingModeCore(preset);
            UtilPreset.RecallPresetCore(preset);
            UpdateGridPreset();
            UpdateModuleGroupCaption();
            HighlightPresetModules(preset); // after EnterEditingModeCore()
            UpdateModuleBtnState(); // after EnterEditingModeCore()
        }

        private void LeaveEditingMode()
        {
            LeaveEditingModeCore();
            UpdateGridPreset();
            UpdateModuleGroupCaption();
            UnHighlightAllNodes();
            DesignView.Refresh();
            UpdateModuleBtnState(); // after LeaveEditingModeCore()
        }

        /// <summary>
        /// Any per-module mask edited in an earlier session is dropped. Saving then falls back to
        /// the mask of the stored data unless the mask is edited again.
        /// </summary>
        private void EnterEditingModeCore(CPresetRec preset)
        {
            if (preset != null)
            {
                preset.Editing = true;
                preset.Status = "Editing";
                EditingPresetRec = preset;

                foreach (CPresetModuleRec moduleRec in preset.ListModule) moduleRec.PresetCoreDataNewMask = null;
            }
        }

        private void LeaveEditingModeCore()
        {
            if (EditingPresetRec != null)
            {
                EditingPresetRec.Editing = false;
                EditingPresetRec.Status = "";
                EditingPresetRec = null;
            }
        }

        /// <summary>
        /// The name is applied locally before sending so the device receives the new name. If
        /// sending fails, the old name and description are restored, but Changed stays true.
        /// </summary>
        private void RenamePreset(CPresetRec preset)
        {
            if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;

            FormRenamePreset dlg = new FormRenamePreset();
            dlg.PresetID = preset.PresetID;
            dlg.PresetName = preset.PresetName;
            dlg.PresetDescription = preset.PresetDescription;
            string oldPresetName = preset.PresetName;
            string oldPresetDescription = preset.PresetDescription;

            DialogResult r = dlg.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                preset.Changed = true;
                preset.PresetName = dlg.PresetName;
                preset.PresetDescription = dlg.PresetDescription;

                // With no running device connected, SendSavePreset returns true, so a rename
                // always succeeds offline.
                if (SendSavePreset(preset))
                {
                    UpdateAllPresetBtnModules();
                }
                else
                {
                    preset.PresetName = oldPresetName;
                    preset.PresetDescription = oldPresetDescription;
                }
            }

            dlg.Dispose();
        }
        #endregion

        #region Preset Operations
        /// <summary>
        /// Recalls a preset's stored values into its modules. Recalling a preset other than the one
        /// being edited leaves editing mode first.
        /// </summary>
        public void RecallPreset(CPresetRec preset)
        {
            EnumAskResult result = HandleChangedEditingPreset();
            if (result == EnumAskResult.CANCEL) return;

            if (EditingPresetRec != null && EditingPresetRec != preset)
                LeaveEditingMode();
            UtilPreset.RecallPresetCore(preset);
            UpdateGridPreset();

            // DELETE means a new unsaved preset was discarded. DeletePresetCore then moved the
            // selection elsewhere, so the recalled preset is selected again here.
            if (result == EnumAskResult.DELETE)
            {
                SelectPreset(preset);
                gridViewInclude.ClearSelection();
                gridViewExclude.ClearSelection();
                UpdateModuleBtnState();
            }
        }

        private void NewPreset()
        {
            if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;

            // The ID comes from the active view, not from DesignView, and is padded to four
            // digits. Example: 7 becomes "0007".
            short nPresetID = FormMain.Instance.ActiveDesignView.NextPresetID;
            string presetID = nPresetID.ToString("D4");

            FormNewPreset dlg = new FormNewPreset();
            dlg.PresetID = presetID;
            dlg.PresetName = "Preset " + presetID;

            DialogResult r = dlg.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                // local create
                CPresetRec preset = new CPresetRec(DesignView);
                preset.NPresetID = nPresetID;
                preset.PresetName = dlg.PresetName;
                preset.PresetDescription = dlg.PresetDescription;

                // The new preset enters editing mode as a changed preset that has not been sent.
                // It only reaches the device on the first Save, as AddPreset because IsNewAdding
                // is set.
                LeaveEditingModeCore();
                EnterEditingModeCore(preset);
                preset.Changed = true;
                int indexInsert = DesignView.AddPreset(preset);

                // With a single row, the focus is not set here.
                if (DesignView.ListPreset.Count != 1)
                {
                    gridPresetView.FocusedRowHandle = gridPresetView.GetRowHandle(indexInsert);
                }
                UpdatePresetBtnState();
                UpdateModuleGroupCaption();
                HighlightPresetModules(preset);
            }

            dlg.Dispose();
        }

        /// <summary>
        /// Stores the modules' current values into the preset and then sends it. A local backup
        /// allows rolling back if the device rejects the save.
        /// </summary>
        private void SavePreset(CPresetRec preset)
        {
            // local(backup and save)
            foreach (CPresetModuleRec presetModule in preset.ListModule)
            {
                // A new preset has no earlier stored data to return to, so no backup is taken for
                // it.
                if (!preset.IsNewAdding)
                {
                    // backup
                    presetModule.PresetCoreDataRollback = presetModule.PresetCoreData;
                }
                CDataBase dataFromClient = presetModule.PresetCoreData;

                // save
                presetModule.PresetCoreData = presetModule.Module.CoreData.ClonePresetFromMe();
                // An edited mask takes priority. Otherwise the mask of the previously stored data
                // is kept.
                if (presetModule.PresetCoreDataNewMask != null)
                    presetModule.PresetCoreData.CopyMaskFrom(presetModule.PresetCoreDataNewMask);
                else
                    presetModule.PresetCoreData.CopyMaskFrom(dataFromClient);
            }

            // remote should after local
            if (SendSavePreset(preset))
            {
                if (preset.IsNewAdding)
                {
                    // The IsNewAdding flag is cleared only after the device accepts the preset.
                    // Later saves are then sent as SavePreset rather than AddPreset.
                    preset.IsNewAdding = false;
                    UpdateAllPresetBtnModules();
                }

                SavePresetLocal(preset);
                SetDocumentChangedFlag();
            }
            else
            {
                // Roll back
                if (!preset.IsNewAdding)
                {
                    foreach (CPresetModuleRec presetModule in preset.ListModule)
                    {
                        presetModule.PresetCoreData = presetModule.PresetCoreDataRollback;
                        presetModule.PresetCoreDataRollback = null;
                    }
                }
            }
        }

        /// <summary>
        /// Copies an existing preset under a new ID. The copy is added to the list before sending
        /// and removed again if the device rejects it.
        /// </summary>
        private void SaveAsPreset(CPresetRec preset)
        {
            short nPresetID = FormMain.Instance.ActiveDesignView.NextPresetID;
            string presetID = nPresetID.ToString("D4");

            FormNewPreset dlg = new FormNewPreset();
            dlg.PresetID = presetID;
            dlg.PresetName = preset.PresetName+" copy";
            dlg.PresetDescription = preset.PresetDescription;

            DialogResult r = dlg.ShowDialog(this);
            if (r == DialogResult.OK)
            {
                CPresetRec newPreset = new CPresetRec(DesignView);
                newPreset.NPresetID = nPresetID;
                newPreset.PresetName = dlg.PresetName;
                newPreset.PresetDescription = dlg.PresetDescription;
                int indexInsert = DesignView.AddPresetByCopy(newPreset, preset);

                if (SendSavePreset(newPreset))
                {
                    // After a successful Save As, no preset is left in editing mode. The copy is
                    // stored and unchanged, and it becomes the focused preset.
                    LeaveEditingModeCore();
                    newPreset.IsNewAdding = false;
                    newPreset.Changed = false;
                    gridPresetView.FocusedRowHandle = gridPresetView.GetRowHandle(indexInsert);
                    UpdatePresetBtnState();
                    UpdateModuleGroupCaption();
                    HighlightPresetModules(newPreset);

                    UpdateAllPresetBtnModules();

                    SetDocumentChangedFlag();
                }
                else
                {
                    DeletePresetCore(newPreset);
                }
            }

            dlg.Dispose();
        }

        private void SavePresetLocal(CPresetRec preset)
        {
            preset.Changed = false;
            preset.Status = "Editing";
            UpdatePresetBtnState();
        }
        /// <summary>
        /// Returns true without sending when there is no client, the connection is closed, or the
        /// device is not running. Local edits are then treated as saved.
        /// </summary>
        private bool SendSavePreset(CPresetRec preset)
        {
            CClient client = DesignView.ConnetedClient;
            if (client == null || client.TcpClosed) return true;
            if (!client.RunningMode) return true;
            FormPresetProgress form = new FormPresetProgress();
            form.Client = client;
            form.Preset = preset;
            // A preset never accepted by the device must be added, not saved. The command follows
            // IsNewAdding.
            if (preset.IsNewAdding)
                form.PresetCmd = EnumPresetCmd.AddPreset;
            else
                form.PresetCmd = EnumPresetCmd.SavePreset;

            form.Text = "Saving preset";
            form.ShowDialog(this);
            short nPresetIDAck = form.NPresetIDAck;
            EnumPresetCmdResult result = form.Result;
            form.Dispose();

            // A mismatched acknowledged ID only triggers a warning. Success is decided by
            // form.Result alone.
            if (nPresetIDAck != preset.NPresetID)
                CMsgBox.MsgBox("PresetID of SAVE_PRESET_ACK don't match: " + preset.NPresetID.ToString() + "!=" + nPresetIDAck.ToString());
            if (result == EnumPresetCmdResult.Fail)
                CMsgBox.MsgBox("Save preset failed: " + preset.NPresetID.ToString());

            return (result == EnumPresetCmdResult.Success);
        }

        private void DeletePreset(CPresetRec preset)
        {
            // When some other preset is new and unsaved, its fate is settled first, because
            // DeletePresetCore below may move the selection onto it.
            if (EditingPresetRec != null && EditingPresetRec.IsNewAdding && preset != EditingPresetRec)
                if (HandleChangedEditingPreset() == EnumAskResult.CANCEL) return;

            string s = string.Format("Delete preset {0} {1} ?", preset.PresetID, preset.PresetName);
            DialogResult r = CMsgBox.ConfirmBox(s, "Confirm");
            if (r == DialogResult.Yes)
            {
                // A new preset was never sent, so it is removed locally without contacting the
                // device.
                if (preset.IsNewAdding)
                    DeletePresetCore(preset);
                else if (SendDeletePreset(preset))
                {
                    DeletePresetCore(preset);
                    UpdateAllPresetBtnModules();
                    SetDocumentChangedFlag();
                }
                UnHighlightAllNodes();
                DesignView.Refresh();
            }
        }
        /// <summary>
        /// Moves the selection off the preset before removing it from the list, so the module grids
        /// never keep a deleted preset's lists bound.
        /// </summary>
        private void DeletePresetCore(CPresetRec preset)
        {
            // Deleting the last preset leaves nothing to select.
            if (DesignView.ListPreset.Count == 1)
            {
                SelectPreset(null);
            }
            else
            {
                CPresetRec presetSelect;
                // When another preset is being edited, the selection goes back to it.
                if (EditingPresetRec != null && EditingPresetRec != preset)
                {
                    presetSelect = EditingPresetRec;
                }
                else
                {
                    // The preset is still in the list at this point. Index 0 therefore selects the
                    // preset at [1], and any other index selects the preset at [0].
                    SelectPreset(null);
                    int index = DesignView.ListPreset.IndexOf(preset);
                    if (index == 0) presetSelect = DesignView.ListPreset[1];
                    else presetSelect = DesignView.ListPreset[0];
                }
                SelectPreset(presetSelect);
            }

            // The editing reference is cleared only when the removed preset is the editing one.
            if (EditingPresetRec == preset) EditingPresetRec = null;
            DesignView.ListPreset.Remove(preset);
            UpdateUIState();
        }
        private bool SendDeletePreset(CPresetRec preset)
        {
            CClient client = DesignView.ConnetedClient;
            if (client == null || client.TcpClosed) return true;
            if (!client.RunningMode) return true;
            FormPresetProgress form = new FormPresetProgress();
            form.Client = client;
            form.Preset = preset;
            form.PresetCmd = EnumPresetCmd.DeletePreset;
            form.Text = "Deleting preset";
            form.ShowDialog(this);
            short nPresetIDAck = form.NPresetIDAck;
            EnumPresetCmdResult result = form.Result;
            form.Dispose();

            if (nPresetIDAck != preset.NPresetID)
                CMsgBox.MsgBox("PresetID of DELETE_PRESET_ACK don't match: " + preset.NPresetID.ToString() + "!=" + nPresetIDAck.ToString());
            if (result == EnumPresetCmdResult.Fail)
                CMsgBox.MsgBox("Delete preset failed: " + preset.NPresetID.ToString());

            return (result == EnumPresetCmdResult.Success);
        }

        /// <summary>
        /// Any preset-button slot that points at a preset no longer in the list is cleared to null.
        /// Open button dialogs are then refreshed from the core data.
        /// </summary>
        private void UpdateAllPresetBtnModules()
        {
            Node.CLayerCollectionObjectEnumerator myEnum = DesignView.Document.GetEnumerator();
            while (myEnum.MoveNext())
            {
                CModuleNode node = myEnum.Current as CModuleNode;
                if (node != null)
                {
                    CModule module = node.Module;

                    if (module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                    {
                        DataPresetBtn data = module.CoreData as DataPresetBtn;
                        for (int n = 0; n < data.N; n++)
                        {
                            if (!DesignView.ListPreset.Contains(data.Presets[n]))
                                data.Presets[n] = null;
                        }

                        if (module.ControlDlg != null)
                        {
                            FormPresetBtn dlg = module.ControlDlg as FormPresetBtn;
                            if (dlg != null)
                            {
                                dlg.UpdateUIFromCoreData();
                            }
                        }
                    }
                }
            }
        }

        private void UpdateAllPresetBtnModuleControlDialogs()
        {
            Node.CLayerCollectionObjectEnumerator myEnum = DesignView.Document.GetEnumerator();
            while (myEnum.MoveNext())
            {
                CModuleNode node = myEnum.Current as CModuleNode;
                if (node != null)
                {
                    CModule module = node.Module;
                    if (module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                    {
                        if (module.ControlDlg != null)
                        {
                            FormPresetBtn dlg = module.ControlDlg as FormPresetBtn;
                            if (dlg != null)
                            {
                                dlg.UpdateUIFromCoreData();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only the given preset's modules stay highlighted, because every other node is reset
        /// first.
        /// </summary>
        private void HighlightPresetModules(CPresetRec preset)
        {
            UnHighlightAllNodes();

            foreach (CPresetModuleRec moduleRec in preset.ListModule)
            {
                CModule module = moduleRec.Module;
                HighlightNode(module.Node);
            }
            preset.View.Refresh();
        }

        /// <summary>
        /// The highlight is drawn as a 2-pixel border in the highlight color. UnHighlightNode
        /// restores the 1-pixel border.
        /// </summary>
        private void HighlightNode(CModuleNode node)
        {
            node.Highlight = true;
            node.Shape.Pen.Color = node.HighlightBorderColor;
            node.Shape.Pen.Width = 2;
        }

        private void UnHighlightAllNodes()
        {
            Node.CLayerCollectionObjectEnumerator myEnum = DesignView.Document.GetEnumerator();
            while (myEnum.MoveNext())
            {
                CModuleNode node = myEnum.Current as CModuleNode;
                if (node != null)
                {
                    if (node.Highlight)
                    {
                        UnHighlightNode(node);
                    }
                }
            }
        }

        private void UnHighlightNode(CModuleNode node)
        {
            node.Highlight = false;
            node.Shape.Pen.Color = node.BorderColor;
            node.Shape.Pen.Width = 1;
        }
        #endregion

        #region Preset Maintain
        /// <summary>
        /// call after AddModule
        /// </summary>
        /// <param name="view"></param>
        /// <param name="module"></param>
        public static void UpdatePresetsForModuleAdd(ControlDesignView view, CModule module)
        {
            // A new module starts excluded from every existing preset. Modules that cannot take
            // part in presets are added to neither list.
            if (UtilPreset.CanPreset(module))
            {
                foreach (CPresetRec preset in view.ListPreset)
                {
                    preset.ListExcludeModule.Add(new CPresetExcludeModuleRec(module));
                }
            }
        }

        /// <summary>
        /// call before DelModule
        /// </summary>
        /// <param name="view"></param>
        /// <param name="module"></param>
        public static void UpdatePresetsForModuleDel(ControlDesignView view, CModule module)
        {
            // Update ListModule or ListExcludeModule
            foreach (CPresetRec preset in view.ListPreset)
            {
                // ListIncludePreset decides which list to search. The preset must appear in it for
                // the module's include record to be removed.
                if (module.ListIncludePreset != null && module.ListIncludePreset.Contains(preset))
                {
                    foreach (CPresetModuleRec presetModule in preset.ListModule)
                    {
                        if (presetModule.Module == module)
                        {
                            preset.ListModule.Remove(presetModule);
                            // The break is needed because removing from a list while it is being
                            // enumerated throws on the next MoveNext.
                            break;
                        }
                    }
                }
                else
                {
                    foreach (CPresetExcludeModuleRec presetModule in preset.ListExcludeModule)
                    {
                        if (presetModule.Module == module)
                        {
                            preset.ListExcludeModule.Remove(presetModule);
                            break;
                        }
                    }
                }
            }

            // ensure ListIncludePreset is correct
            if (module.ListIncludePreset != null)
                module.ListIncludePreset.Clear();
        }
        #endregion

        /// <summary>
        /// Asks what to do with an unsaved editing preset. Returns YES after saving or when nothing
        /// is pending, NO after discarding, DELETE after removing a new preset that was never sent,
        /// and CANCEL when the user backs out.
        /// </summary>
        public EnumAskResult HandleChangedEditingPreset()
        {
            if (EditingPresetRec != null && EditingPresetRec.Changed)
            {
                string s = string.Format("There is unsaved preset \"{0} : {1}\".\r\n\r\nSave it?\r\n\r\n(Yes to Save, No to Discard, Cancel to return.)", EditingPresetRec.PresetID, EditingPresetRec.PresetName);
                DialogResult r = CMsgBox.ConfirmBoxWithCancel(s, "Confirm");
                if (r == DialogResult.Yes)
                {
                    SavePreset(EditingPresetRec);
                    // YES is returned even if the device rejected the save. Callers continue in
                    // that case.
                    return EnumAskResult.YES;
                }
                else if (r == DialogResult.No)
                {
                    if (EditingPresetRec.IsNewAdding)
                    {
                        DeletePresetCore(EditingPresetRec);
                        return EnumAskResult.DELETE;
                    }
                    else
                    {
                        // Discarding only clears the flag. The modules keep their edited values
                        // until a recall.
                        EditingPresetRec.Changed = false;
                        return EnumAskResult.NO;
                    }
                }
                else
                    return EnumAskResult.CANCEL;
            }
            return EnumAskResult.YES;
        }
    
        /// <summary>
        /// external call
        /// </summary>
        public void DiscardEditingPreset()
        {
            // Same as the No branch of HandleChangedEditingPreset, but without asking.
            if (EditingPresetRec != null && EditingPresetRec.Changed)
            {
                if (EditingPresetRec.IsNewAdding)
                {
                    DeletePresetCore(EditingPresetRec);
                }
                else
                {
                    EditingPresetRec.Changed = false;
                }
            }
        }

        private void SelectPreset(int indexDataSource)
        {
            SelectPreset(DesignView.ListPreset[indexDataSource]);
        }
        /// <summary>
        /// Rebinds both module grids to the preset's own lists, so edits to the grids change the
        /// preset directly. Null unbinds them.
        /// </summary>
        private void SelectPreset(CPresetRec preset)
        {
            SelectedPresetRec = preset;

            if (preset != null)
            {
                gridInclude.DataSource = preset.ListModule;
                gridExclude.DataSource = preset.ListExcludeModule;
            }
            else
            {
                gridInclude.DataSource = null;
                gridExclude.DataSource = null;
            }
            UpdateUIState();
        }

        private void SetDocumentChangedFlag()
        {
            if (DesignView != null)
            {
                DesignView.OnDocumentChanged();
            }
        }

        /// <summary>
        /// Edits the attribute mask of the first selected include module, using a per-module form
        /// chosen by its type.
        /// </summary>
        private void PopupMaskForm()
        {
            if (gridViewInclude.SelectedRowsCount > 0)
            {
                int[] indexes = gridViewInclude.GetSelectedRows();
                if (indexes != null && indexes.Length > 0)
                {
                    int indexDataSource = gridViewInclude.ViewRowHandleToDataSourceIndex(indexes[0]);
                    CPresetModuleRec presetRec = SelectedPresetRec.ListModule[indexDataSource];
                    CModule module = presetRec.Module;

                    // The mask is edited on a lazily made clone of the stored data. The stored
                    // preset is unchanged until Save copies the mask across.
                    if (presetRec.PresetCoreDataNewMask == null) presetRec.PresetCoreDataNewMask = presetRec.PresetCoreData.ClonePresetFromMe();
                    CDataBase data = presetRec.PresetCoreDataNewMask;
                    System.Windows.Forms.Form form = null;

                    if (module.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                        form = new FormDmInputMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                        form = new FormDmAecMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                        form = new FormDmOutputMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Input)
                        form = new FormUSBInputMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Output)
                        form = new FormUSBOutputMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                        form = new FormAutoMixerMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                        form = new FormAutoMixerGainSharingMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                        form = new FormStandardMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                        form = new FormMatrixMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                        form = new FormMatrixDelayMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                        form = new FormEqMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3
                        || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3
                        || module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                        form = new FormOctaveMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                        form = new FormFeedbackMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24
                        || module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48
                        || module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24
                        || module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                        form = new FormHighLowPassMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf
                        || module.ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                        form = new FormShelfMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                        form = new FormAllpassMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24
                        || module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48
                        || module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24
                        || module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48
                        || module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24
                        || module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
                        form = new FormCrossoverMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                        form = new FormLevelerMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                        form = new FormCompLimiterMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                        form = new FormDuckerMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                        form = new FormNoiseGateMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                        form = new FormAncMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                        form = new FormAgcMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                        form = new FormSourceMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                        form = new FormDelayMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Level
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                        form = new FormLevelMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Invert
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                        form = new FormInvertMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Mute
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                        form = new FormMuteMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop
                        || module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                        form = new FormLogicStateMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                        form = new FormLogicDelayMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                        form = new FormSignalMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                        form = new FormPeakMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                        form = new FormRMSMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                        form = new FormToneMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_Pink)
                        form = new FormNoiseMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_White)
                        form = new FormNoiseMask(data);
                    else if (module.ModuleProto.ModuleType == EnumModuleType.CommandString)
                        form = new FormCommandMask(data);

                    // Types without a mask form open nothing. The preset is marked changed only
                    // when the dialog returns OK.
                    if(form != null)
                    {
                        DialogResult r = form.ShowDialog(this);
                        form.Dispose();
                        if (r == DialogResult.OK)
                        {
                            SelectedPresetRec.Changed = true;
                            gridInclude.RefreshDataSource();
                        }
                    }
                }
            }
        }
    }
}
