/*
 * Routes the main form's menu, ribbon and popup commands to the active design view, the devices
 * view, or form-level helper methods, and starts drag-and-drop from the module library explorer
 * view. Most design-view handlers first check ActiveDesignView for null and ignore the click when
 * no design is open; the devices-view popup handlers call DevicesView without that check.
 * MouseDown and MouseMove share downHitInfo and IsDraging: a left press on an item arms a drag,
 * and moving past the system drag size starts it once. The zoom combo and the view's DocScale are
 * kept in step through the BypassComboZoomEditValueChanged and SetDocScaleFromCombo flags. The
 * font handlers honour BypassFormatValueChanged, and the font size handler cleans and clamps the
 * typed size before ChangeFont runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using System.Diagnostics;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using Node;
using RENRITIA.DrawLib;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;


namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        #region Module Library Navigation Bar

        /// <summary>
        /// Recalculates the group client height of libNavBar whenever this bar is resized.
        /// </summary>
        private void libNavBar2_Resize(object sender, System.EventArgs e)
        {
            UpdateGroupClientHeight(libNavBar);
        }

        /// <summary>
        /// Passes only the click location on to LibNavBarMouseDown; the button and modifier keys
        /// are not forwarded.
        /// </summary>
        private void libNavBar2_MouseDown(object sender, MouseEventArgs e)
        {
            LibNavBarMouseDown(e.Location);
        }

        /// <summary>
        /// Accepts every drag over the grid with the Move effect, without inspecting the dragged
        /// data.
        /// </summary>
        private void ioGrid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Like the grid, the list view accepts any drag with the Move effect whatever the payload
        /// is.
        /// </summary>
        private void listView_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Arms a drag from the module library explorer. The press point is kept in downHitInfo for
        /// winExplorerView_MouseMove to measure distance from.
        /// </summary>
        private void winExplorerView_MouseDown(object sender, MouseEventArgs e)
        {
            WinExplorerView explorer = sender as WinExplorerView;

            // Cleared before anything else so a hit from an earlier press can never start a drag
            // from this one.
            downHitInfo = null;
            WinExplorerViewHitInfo winHitInfo = explorer.CalcHitInfo(new Point(e.X, e.Y));
            // A press with any modifier key held returns here with downHitInfo still null, so it
            // can never start a drag.
            if (Control.ModifierKeys != Keys.None) return;

            // Only a left-button press that lands on an item arms a drag; presses on empty space
            // leave downHitInfo null.
            if (e.Button == MouseButtons.Left && winHitInfo.InItem == true)
            {
                downHitInfo = winHitInfo;

                // Reset on every arming press so the next move outside the drag rectangle can
                // start exactly one drag.
                IsDraging = false;
            }
        }

        /// <summary>
        /// Starts the drag once the pointer leaves a rectangle of SystemInformation.DragSize
        /// centred on the press point. With a 4x4 drag size and a press at (100,50), the rectangle
        /// spans x 98 to 101 and y 48 to 51, so a move to (102,50) starts the drag.
        /// </summary>
        private void winExplorerView_MouseMove(object sender, MouseEventArgs e)
        {
            WinExplorerView explorer = sender as WinExplorerView;

            // Perform drag-n-drop only when the left mouse button is pressed
            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    // IsDraging makes sure only one DoDragDrop is started per armed press, even if
                    // more move events arrive.
                    if (IsDraging == false)
                    {
                        IsDraging = true;
                        if (downHitInfo != null)
                        {
                            // The payload is the row key cast with as, so a row key of another
                            // type gives a null payload.
                            ListItem item = downHitInfo.ItemInfo.Row.RowKey as ListItem;
                            // DoDragDrop does not return until the drag operation has ended.
                            explorer.GridControl.DoDragDrop(item, DragDropEffects.All);

                            // Clearing the hit info after the drag ends stops later moves with the
                            // button still down from starting a second drag.
                            downHitInfo = null;

                            // Marks the move as handled so the grid does not also process this
                            // mouse event.
                            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                        }
                    }
                }
            }
        }
        #endregion

        #region Edit Commands
        /// <summary>
        /// Each edit command forwards to the same-named method on the active design view; with no
        /// design open the click does nothing.
        /// </summary>
        private void iUndo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Undo();
        }

        private void iRedo_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Redo();
        }

        private void iCopy_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Copy();
        }

        private void iCut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Cut();
        }

        private void iPaste_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Paste();
        }

        /// <summary>
        /// Uses the view's separate EditCopyDSP and EditPasteDSP methods rather than the plain Copy
        /// and Paste methods.
        /// </summary>
        private void iCopyDSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.EditCopyDSP();
            }
        }

        private void iPasteDSP_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                ActiveDesignView.EditPasteDSP();
            }
        }

        private void iDuplicate_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Duplicate();
        }

        private void iDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.Delete();
        }

        private void iSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.SelectAll();
        }

        /// <summary>
        /// Opens the parameter dialog only when the primary selection is a CModuleNode that has a
        /// Module. DM_AEC modules get an extra count argument, and the dialog is skipped when that
        /// count is not positive.
        /// </summary>
        private void iParameters_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                CModuleNode mn;
                mn = ActiveDesignView.Selection.Primary as CModuleNode;
                if (mn != null && mn.Module != null)
                {
                    if (mn.Module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                    {
                        // The count comes from the whole design view, not only from the selected
                        // module.
                        int channelscount = ActiveDesignView.CalcAECChannelsCount();
                        // For example, if the view reports 6 channels and this module has nIn 2,
                        // ch = 8 - 6 + 2 = 4. If the view reports 10 channels, ch = 0 and no
                        // dialog opens.
                        int ch = 8 - channelscount + mn.Module.ModuleProto.nIn;
                        if (ch > 0) ModuleParameters.ShowParameterDialog(mn.Module, false, ch);
                    }
                    else
                        ModuleParameters.ShowParameterDialog(mn.Module, false);
                }
            }
        }

        /// <summary>
        /// Unlike the parameter handler, this opens the control dialog for any selected CModuleNode
        /// without checking its Module for null.
        /// </summary>
        private void iControlDialog_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                CModuleNode mn;
                mn = ActiveDesignView.Selection.Primary as CModuleNode;
                if (mn != null)
                    mn.ShowControlDlg();
            }
        }

        #endregion

        #region Alignment

        /// <summary>
        /// The alignment, packing, spacing, centering and same-size handlers forward straight to
        /// form-level methods and do not check ActiveDesignView here.
        /// </summary>
        private void iPackLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackLeft();
        }

        private void iPackRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackRight();
        }

        private void iPackTop_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackTop();
        }

        private void iPackBottom_ItemClick(object sender, ItemClickEventArgs e)
        {
            PackBottom();
        }

        private void iAlignLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignLeft();
        }

        private void iAlignRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignRight();
        }

        private void iAlignTop_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignTop();
        }

        private void iAlignBottom_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignBottom();
        }

        private void iHorzCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignHorzCenter();
        }

        private void iVertMiddle_ItemClick(object sender, ItemClickEventArgs e)
        {
            AlignVertMiddle();
        }

        private void iSpaceAcross_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceAcross();
        }

        private void iSpaceDown_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceDown();
        }

        private void iSpaceHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceHorizontal();
        }

        private void iSpaceVertical_ItemClick(object sender, ItemClickEventArgs e)
        {
            SpaceVertical();
        }

        private void iCenterBoth_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterBoth();
        }

        private void iCenterVertical_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterVertical();
        }

        private void iCenterHorizontal_ItemClick(object sender, ItemClickEventArgs e)
        {
            CenterHorizontal();
        }

        private void iSameBoth_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameBoth();
        }

        private void iSameWidth_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameWidth();
        }

        private void iSameHeight_ItemClick(object sender, ItemClickEventArgs e)
        {
            SameHeight();
        }
        #endregion

        #region Order Commands
        /// <summary>
        /// The z-order commands move the selection within the active design view's drawing order
        /// and are ignored when no design is open.
        /// </summary>
        private void iBringFront_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.OrderBringToFront();
        }

        private void iSendBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.OrderSendToBack();
        }

        private void iBringForward_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.OrderBringForward();
        }

        private void iSendBackward_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.OrderSendBackward();
        }
        #endregion

        #region Zoom and View Commands
        /// <summary>
        /// Steps the zoom up by dividing by 0.9 and rounding to two decimals. For example, 1.0 /
        /// 0.9 = 1.111, times 100 is 111.1, which rounds to 111, giving 1.11. No upper limit is
        /// applied here, and the caller must pass a non-null view.
        /// </summary>
        private void ZoomIn(CView view)
        {
            view.DocScale = (float)(Math.Round(view.DocScale / 0.9f * 100f) / 100d);
        }

        /// <summary>
        /// Steps the zoom down by multiplying by 0.9 and rounding to two decimals. For example,
        /// 1.11 * 0.9 = 0.999, times 100 is 99.9, which rounds to 100, giving 1.0. So one step in
        /// followed by one step out returns to 1.0 from 1.0. No lower limit is applied here.
        /// </summary>
        private void ZoomOut(CView view)
        {
            view.DocScale = (float)(Math.Round(view.DocScale * 0.9f * 100f) / 100d);
        }

        private void iZoomIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ZoomIn(ActiveDesignView);
        }

        private void iZoomOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ZoomOut(ActiveDesignView);
        }

        /// <summary>
        /// Same effect as iZoom100_ItemClick: resets the active view to 100 percent.
        /// </summary>
        private void iZoom1_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 1.0f;
        }

        /// <summary>
        /// RescaleToFit lets the view choose its own scale, which need not be one of the fixed
        /// presets below.
        /// </summary>
        private void iZoomFit_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.RescaleToFit();
        }

        /// <summary>
        /// Ruler, grid and snap toggles forward to form-level methods with no ActiveDesignView
        /// check here.
        /// </summary>
        private void iRulerBar_ItemClick(object sender, ItemClickEventArgs e)
        {
            RulerBar();
        }

        private void iGridOn_ItemClick(object sender, ItemClickEventArgs e)
        {
            GridOn();
        }

        private void iSnapToGrid_ItemClick(object sender, ItemClickEventArgs e)
        {
            SnapToGrid();
        }
        #endregion

        /// <summary>
        /// Closes the active document tab through the tabbed MDI manager; iCloseWindow_ItemClick
        /// does the same.
        /// </summary>
        private void iClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDocument != null)
                m_TabbedMdiManager.Close(ActiveDocument);
        }

        private void iCloseWindow_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDocument != null)
                m_TabbedMdiManager.Close(ActiveDocument);
        }

        /// <summary>
        /// Closes all documents through CloseAllDoc with its flag set to false.
        /// </summary>
        private void iCloseAllWindow_ItemClick(object sender, ItemClickEventArgs e)
        {
            CloseAllDoc(false);
        }

        #region Help Commands
        /// <summary>
        /// Shown modally and then disposed explicitly, because a form shown with ShowDialog is not
        /// disposed when it closes.
        /// </summary>
        private void iAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormAbout frm = new FormAbout();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// Looks for the help file in the application's startup directory and hands it to
        /// Process.Start; if the file is missing, the click silently does nothing.
        /// </summary>
        private void iContent_ItemClick(object sender, ItemClickEventArgs e)
        {
            string s = Application.StartupPath + "\\";
            string file = s + "DM Designer.chm";

            if (File.Exists(file))
                Process.Start(file);
        }
        #endregion

        #region Popup Edit Menu

        /// <summary>
        /// Refreshes the active view's enable state before UpdateDesignMenus runs, so the menu
        /// reflects the current selection. UpdateDesignMenus also runs when no design is open.
        /// </summary>
        private void menuEdit_Popup(object sender, EventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.SettingsEnable();
            UpdateDesignMenus();
        }

        private void iEditMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.ToEditMode();
        }

        private void iPastePopup_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.PastePopup();
        }

        /// <summary>
        /// Starts in-place editing of the primary module node's label inside the active design
        /// view.
        /// </summary>
        private void pEditText_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                CModuleNode mn = ActiveDesignView.Selection.Primary as CModuleNode;
                if (mn != null)
                    mn.Label.DoBeginEdit(ActiveDesignView);
            }
        }

        /// <summary>
        /// The popup item's Tag carries the client id string. A missing id, or no client that is
        /// online, ready or connected, leaves the click without effect.
        /// </summary>
        private void pShowDesign_ItemClick(object sender, ItemClickEventArgs e)
        {
            string clientid = e.Item.Tag as string;
            if (clientid != null)
            {
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(clientid);
                if (client != null)
                    OpenDesign(client);
            }
        }

        /// <summary>
        /// Uses the same Tag-to-client lookup as pShowDesign_ItemClick, then hands the client and
        /// GetDeviceInfoCore to ActionManager.TryAction instead of calling the device directly.
        /// </summary>
        private void pDeviceInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            string clientid = e.Item.Tag as string;
            if (clientid != null)
            {
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(clientid);
                if (client != null)
                {
                    ActionManager.TryAction(client, this.GetDeviceInfoCore);
                }
            }
        }

        /// <summary>
        /// The device popup handlers act on DevicesView directly and, unlike the design handlers,
        /// do not check it for null.
        /// </summary>
        private void pDeviceDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.EditDelete();
        }

        private void pDeviceSelectAll_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.SelectAll();
        }

        /// <summary>
        /// Reuses the same 0.9-step rounding as the design view zoom.
        /// </summary>
        private void pDeviceZoomIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZoomIn(DevicesView);
        }

        private void pDeviceZoomOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            ZoomOut(DevicesView);
        }

        private void pDeviceZoom1_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.DocScale = 1.0f;
        }

        private void pDeviceZoomFit_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.RescaleToFit();
        }

        private void pDeviceBringFront_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.OrderBringToFront();
        }

        private void pDeviceSendBack_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.OrderSendToBack();
        }

        private void pDeviceBringForward_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.OrderBringForward();
        }

        private void pDeviceSendBackward_ItemClick(object sender, ItemClickEventArgs e)
        {
            DevicesView.OrderSendBackward();
        }
        #endregion

        /// <summary>
        /// The fixed zoom presets set DocScale directly and bypass the rounding used by ZoomIn and
        /// ZoomOut.
        /// </summary>
        private void iZoom50_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 0.5f;
        }

        private void iZoom75_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 0.75f;
        }

        private void iZoom100_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 1.0f;
        }

        private void iZoom125_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 1.25f;
        }

        private void iZoom150_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 1.5f;
        }

        private void iZoom175_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 1.75f;
        }

        private void iZoom200_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null) ActiveDesignView.DocScale = 2.0f;
        }

        /// <summary>
        /// Applies a zoom typed or picked in the combo. The input is clamped to 50 to 200 percent
        /// and the combo is rewritten in the normalised "NNN%" form. It returns early when the
        /// change was caused by SetComboZoom itself.
        /// </summary>
        private void tComboZoom_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassComboZoomEditValueChanged) return;

            // The cast assumes EditValue holds a string.
            string s = (string)tComboZoom.EditValue;
            if (s.EndsWith("%")) s = s.Substring(0, s.Length - 1);
            int factor = MouseScrollSpeed;
            // TryParse overwrites factor even on failure, setting it to 0. So text that cannot be
            // parsed ends up clamped to 50 rather than keeping MouseScrollSpeed.
            int.TryParse(s, out factor);
            if (factor < 50) factor = 50;
            if (factor > 200) factor = 200;
            // s has already lost its "%", so for "150%" s is "150", factor is 150, and "150%"
            // differs from "150". The scale is therefore applied.
            if (factor.ToString() + "%" != s)
            {
                if (ActiveDesignView != null)
                {
                    // SetComboZoom returns early while this flag is set, so any call to it during
                    // the DocScale assignment leaves the combo text untouched.
                    SetDocScaleFromCombo = true;
                    ActiveDesignView.DocScale = (float)factor / 100.0f;
                    SetDocScaleFromCombo = false;
                }
            }

            // Runs after the flag is cleared, writing the clamped value back; typing "300" shows
            // "200%".
            SetComboZoom(factor);
        }

        /// <summary>
        /// Writes a percentage such as 125 to the combo as "125%". The bypass flag stops
        /// tComboZoom_EditValueChanged from reacting to this write. The method does nothing while a
        /// combo-driven DocScale change is in progress.
        /// </summary>
        public void SetComboZoom(int ratio)
        {
            if (SetDocScaleFromCombo) return;

            BypassComboZoomEditValueChanged = true;
            tComboZoom.EditValue = ratio.ToString() + "%";
            BypassComboZoomEditValueChanged = false;
        }

        /// <summary>
        /// Each of these handlers only shows its docking panel; none of them hides one.
        /// </summary>
        private void iOverview_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            overviewPanel.Show();
        }

        private void iDevices_ItemClick(object sender, ItemClickEventArgs e)
        {
            devicesPanel.Show();
        }

        private void iOutput_ItemClick(object sender, ItemClickEventArgs e)
        {
            outputPanel.Show();
        }

        private void iNetworkAudioMap_ItemClick(object sender, ItemClickEventArgs e)
        {
            networkPanel.Show();
        }

        #region Nodes

        private void iGALRELOR_ItemClick(object sender, ItemClickEventArgs e)
        {
            // GALRELOR is inserted by name; every other block below is inserted by EnumModuleType.
            EnterInsertingMode("GALRELOR");
        }

        /// <summary>
        /// Each handler below maps one menu item to one module type passed to EnterInsertingMode.
        /// </summary>
        private void iUltraNetIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.UltraNet_In);
        }

        private void iAEC_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.DM_AEC);
        }

        private void iAutoMixer_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Auto);
        }

        private void iStandardMixer_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Standard);
        }

        private void iMatrixMixer_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Matrix);
        }

        private void iMatrixMixerDelay_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Matrix_wDelay);
        }

        private void iParametricEQ_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Band_Parametric);
        }

        private void iOctave13_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Octave_1_3);
        }

        private void iOctave23_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Octave_2_3);
        }

        private void iOctave1_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Octave_1);
        }

        private void iFeedback_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Equalizer_Feedback_Suppressor);
        }

        private void iHighPass24_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_HighPass_24);
        }

        private void iHighPass48_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_HighPass_48);
        }

        private void iLowPass24_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_LowPass_24);
        }

        private void iLowPass48_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_LowPass_48);
        }

        private void iHighShelf_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_HighShelf);
        }

        private void iLowShelf_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_LowShelf);
        }

        private void iAllPass_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Filter_Band_All_Pass);
        }

        private void i2Way24_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_2_Way_24);
        }

        private void i2Way48_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_2_Way_48);
        }

        private void i3Way24_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_3_Way_24);
        }

        private void i3Way48_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_3_Way_48);
        }

        private void i4Way24_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_4_Way_24);
        }

        private void i4Way48_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Crossover_4_Way_48);
        }

        private void iLeveler_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_Leveler);
        }

        private void iCompLimiter_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_CompLimiter);
        }

        private void iDucker_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_Ducker);
        }

        private void iNoiseGate_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_Noise_Gate);
        }

        private void iANC_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_ANC);
        }

        private void iRouter_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Router);
        }

        private void iSourceSelection_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Router_SourceSelection);
        }

        /// <summary>
        /// All delay items insert the same Module_Delay type and differ only in the second
        /// argument, 5 through 2000.
        /// </summary>
        private void iDelay5_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 5);
        }

        private void iDelay10_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 10);
        }

        private void iDelay50_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 50);
        }

        private void iDelay100_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 100);
        }

        private void iDelay500_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 500);
        }

        private void iDelay1000_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 1000);
        }

        private void iDelay2000_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Delay, 2000);
        }

        private void iLevel_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Level);
        }

        private void iLevelIncDec_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Level_Inc_Dec);
        }

        private void iInvert_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Invert);
        }

        private void Mute_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Mute);
        }

        /// <summary>
        /// The logic gate item always inserts the Control_Logic_AND type.
        /// </summary>
        private void iLogicGate_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Logic_AND);
        }

        private void iLogicDelay_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Logic_Delay);
        }

        private void iSignalPresent_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Meter_Sig_Present);
        }

        private void iPeak_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Meter_Peak);
        }

        private void iRMS_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Meter_RMS);
        }

        private void iLogicMeter_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Meter_Logic);
        }

        private void iTone_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Generator_Tone);
        }

        private void iPink_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Generator_Pink);
        }

        private void iWhite_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Generator_White);
        }
        #endregion

        #region Print
        /// <summary>
        /// Print preview and print both act only on the active design view and are ignored when
        /// none is open.
        /// </summary>
        private void iPrintPreview_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.PrintPreview();
        }

        private void iPrint_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
                ActiveDesignView.Print();
        }
        #endregion

        #region Recent File
        /// <summary>
        /// The clicked index selects the path from iRecentFiles.Strings. A path that no longer
        /// exists is reported and removed from RecentFiles instead of being opened.
        /// </summary>
        private void iRecentFiles_ListItemClick(object sender, ListItemClickEventArgs e)
        {
            string fullname;

            fullname = iRecentFiles.Strings[e.Index];
            if (!File.Exists(fullname))
            {
                CMsgBox.MsgBoxErr("File don't exist.", "Fail");
                RecentFiles.Remove(fullname);
            }
            else
                OpenDesignFile(fullname);
        }
        #endregion

        /// <summary>
        /// Like the About box, the options form is disposed explicitly after its modal session.
        /// </summary>
        private void iOption_ItemClick(object sender, ItemClickEventArgs e)
        {
            FormOptions frm = new FormOptions();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// BypassFormatValueChanged is raised while code itself writes these editors, so only user
        /// changes reach ChangeFont.
        /// </summary>
        private void iFont_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassFormatValueChanged) return;

            ChangeFont();
        }

        /// <summary>
        /// Cleans the typed size before applying it. Every character other than a digit or '.' is
        /// removed, for example "12pt" becomes "12". Text that will not parse falls back to 12.
        /// Values of 0 or less become 12, values below 5 become 5, and values above 200 become 200,
        /// so "3 px" ends as 5.
        /// </summary>
        private void iFontSize_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassFormatValueChanged) return;

            if (iFontSize.EditValue is string)
            {
                string s = (string)iFontSize.EditValue;
                for (int i = 0; i < s.Length; i++)
                {
                    if ((s[i] < '0' || s[i] > '9') && s[i] != '.')
                    {
                        s = s.Remove(i, 1);
                        // Stepping back keeps i on the character that moved into the removed
                        // position, so consecutive non-digits such as "pt" are both removed.
                        i--;
                    }
                }
                float val = 12;
                if (!float.TryParse(s, out val))
                {
                    val = 12;
                }
                if (val <= 0) val = 12;
                else if (val < 5) val = 5;
                else if (val > 200) val = 200;

                // The cleaned value is written back as a float under the bypass flag, so the
                // change event it raises returns at once.
                BypassFormatValueChanged = true;
                iFontSize.EditValue = val;
                BypassFormatValueChanged = false;
            }

            // Also reached when EditValue is not a string, such as a number picked from the list,
            // in which case no cleaning is done.
            ChangeFont();
        }

        /// <summary>
        /// Bold, italic and underline all rebuild the font through ChangeFont; they are skipped
        /// while the bypass flag is set.
        /// </summary>
        private void iBold_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BypassFormatValueChanged) return;

            ChangeFont();
        }

        private void iItalic_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BypassFormatValueChanged) return;

            ChangeFont();
        }

        private void iUnderline_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (BypassFormatValueChanged) return;

            ChangeFont();
        }
    }
}
