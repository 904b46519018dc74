/*
 * Startup and UI-state code for the main designer form. Initialize first records the form in
 * _instance, then builds the window title, initializes the option and repository libraries,
 * toolbars, list views and global settings, binds and sorts the device grid, and finally reads and
 * applies the run configuration. UpdateDesignMenus and UpdatePasteMenu set the bar items' enabled
 * and checked state from ActiveDesignView, its RunMode and its DesignSettings flags, and pass the
 * copy and delete permissions back to the view. The nav-bar helpers collapse the other library
 * groups when one is shown and size each group from its item count and the panel width, while the
 * CreateModuleListItem overloads turn module prototypes into library list items.
 */
namespace IXRATOR
{
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Collections.Generic;
    using DevExpress.XtraNavBar;
    using System.ComponentModel;
    using RENRITIA.DrawLib;
    using DevExpress.XtraGrid.Views.WinExplorer;
    using DevExpress.XtraGrid.Columns;
    using System.Drawing.Imaging;
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.Data;
    using DevExpress.XtraVerticalGrid;
    using Node;
    using RENRITIA.Interfaces;
    using RENRITIA.Utils;

    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        /// <summary>
        /// Sets the state of every item listed below on each call, so it has to run again whenever
        /// the active view, its RunMode or its settings change. Items fall into three kinds: gated
        /// by a DesignSettings flag with any active view, gated by a flag only outside run mode,
        /// and module or text items gated only on edit mode.
        /// </summary>
        public void UpdateDesignMenus()
        {
            bool hasActiveChild = (ActiveDesignView != null);
            bool hasActiveChildNotInRunMode = (ActiveDesignView != null && !ActiveDesignView.RunMode);
            // ds stays null when no view is active. Every later use sits to the right of
            // hasActiveChild or hasActiveChildNotInRunMode in an &&, and short-circuiting keeps it
            // from being dereferenced.
            DesignSettings ds = null;

            if (hasActiveChild)
                ds = ActiveDesignView.Settings;

            // The copy items need only an active view plus their flag, so they stay available in
            // run mode, unlike Cut, Paste, Duplicate and Delete below.
            iCopy.Enabled = hasActiveChild && ds.Copy_Enabled;
            iCopyDSP.Enabled = hasActiveChild && ds.CopyDSP_Enabled;
            iPasteDSP.Enabled = hasActiveChild && ds.PasteDSP_Enabled;
            iCut.Enabled = hasActiveChildNotInRunMode && ds.Cut_Enabled;
            // Paste ignores DesignSettings and asks Util.IsPasteAvailable instead. The popup paste
            // copies this result, so this line must come before the next one.
            iPaste.Enabled = hasActiveChildNotInRunMode && Util.IsPasteAvailable();
            iPastePopup.Enabled = iPaste.Enabled;
            iDuplicate.Enabled = hasActiveChildNotInRunMode && ds.Duplicate_Enabled;
            iDelete.Enabled = hasActiveChildNotInRunMode && ds.Delete_Enabled;
            // The view's own AllowCopy and AllowDelete take the menu results computed above, so
            // these assignments must follow the iCopy and iDelete lines. For example, in run mode
            // iDelete is false, so the view refuses deletes too.
            if (hasActiveChild)
            {
                ActiveDesignView.AllowCopy = iCopy.Enabled;
                ActiveDesignView.AllowDelete = iDelete.Enabled;
            }
            iEditText.Enabled = hasActiveChildNotInRunMode && ds.EditText_Enabled;
            iParameters.Enabled = hasActiveChildNotInRunMode && ds.Parameters_Enabled;
            // This is the inverse of the editing gate. It is true when no view is active or the
            // active view is in run mode, which is exactly when the editing items above are
            // disabled.
            iEnterEditingMode.Enabled = !hasActiveChildNotInRunMode;

            // Module-insertion items from here through the generator items have no DesignSettings
            // flag. They are enabled only when a view is active and not in run mode.
            iGALRELOR.Enabled = hasActiveChildNotInRunMode;
            iAEC.Enabled = hasActiveChildNotInRunMode;
            iUltraNetIn.Enabled = hasActiveChildNotInRunMode;
            iUSBInput.Enabled = hasActiveChildNotInRunMode;
            iUSBOutput.Enabled = hasActiveChildNotInRunMode;
            iDanteIn.Enabled = hasActiveChildNotInRunMode;
            iDanteOut.Enabled = hasActiveChildNotInRunMode;

            iText.Enabled = hasActiveChildNotInRunMode;

            iAutoMixer.Enabled = hasActiveChildNotInRunMode;
            iStandardMixer.Enabled = hasActiveChildNotInRunMode;
            iMatrixMixer.Enabled = hasActiveChildNotInRunMode;
            iMatrixMixerDelay.Enabled = hasActiveChildNotInRunMode;
            iRoomCombiner.Enabled = hasActiveChildNotInRunMode;

            iParametricEQ.Enabled = hasActiveChildNotInRunMode;
            iOctave13.Enabled = hasActiveChildNotInRunMode;
            iOctave23.Enabled = hasActiveChildNotInRunMode;
            iOctave1.Enabled = hasActiveChildNotInRunMode;
            iFeedback.Enabled = hasActiveChildNotInRunMode;

            iHighPass24.Enabled = hasActiveChildNotInRunMode;
            iHighPass48.Enabled = hasActiveChildNotInRunMode;
            iLowPass24.Enabled = hasActiveChildNotInRunMode;
            iLowPass48.Enabled = hasActiveChildNotInRunMode;
            iHighShelf.Enabled = hasActiveChildNotInRunMode;
            iLowShelf.Enabled = hasActiveChildNotInRunMode;
            iAllPass.Enabled = hasActiveChildNotInRunMode;
            i2Way24.Enabled = hasActiveChildNotInRunMode;
            i2Way48.Enabled = hasActiveChildNotInRunMode;
            i3Way24.Enabled = hasActiveChildNotInRunMode;
            i3Way48.Enabled = hasActiveChildNotInRunMode;
            i4Way24.Enabled = hasActiveChildNotInRunMode;
            i4Way48.Enabled = hasActiveChildNotInRunMode;

            iLeveler.Enabled = hasActiveChildNotInRunMode;
            iCompLimiter.Enabled = hasActiveChildNotInRunMode;
            iDucker.Enabled = hasActiveChildNotInRunMode;
            iNoiseGate.Enabled = hasActiveChildNotInRunMode;
            iANC.Enabled = hasActiveChildNotInRunMode;
            iRouter.Enabled = hasActiveChildNotInRunMode;
            iSourceSelection.Enabled = hasActiveChildNotInRunMode;

            iDelay5.Enabled = hasActiveChildNotInRunMode;
            iDelay10.Enabled = hasActiveChildNotInRunMode;
            iDelay50.Enabled = hasActiveChildNotInRunMode;
            iDelay100.Enabled = hasActiveChildNotInRunMode;
            iDelay500.Enabled = hasActiveChildNotInRunMode;
            iDelay1000.Enabled = hasActiveChildNotInRunMode;
            iDelay2000.Enabled = hasActiveChildNotInRunMode;

            iLevel.Enabled = hasActiveChildNotInRunMode;
            iLevelIncDec.Enabled = hasActiveChildNotInRunMode;
            iInvert.Enabled = hasActiveChildNotInRunMode;
            iMute.Enabled = hasActiveChildNotInRunMode;

            iLogicGate.Enabled = hasActiveChildNotInRunMode;
            iLogicDelay.Enabled = hasActiveChildNotInRunMode;

            iPresetBtn.Enabled = hasActiveChildNotInRunMode;
            iGpioVolume.Enabled = hasActiveChildNotInRunMode;
            iGpioSelect.Enabled = hasActiveChildNotInRunMode;
            iGpioLogicOutput.Enabled = hasActiveChildNotInRunMode;

            iCP8000.Enabled = hasActiveChildNotInRunMode;
            iCPE8000.Enabled = hasActiveChildNotInRunMode;

            iSignalPresent.Enabled = hasActiveChildNotInRunMode;
            iPeak.Enabled = hasActiveChildNotInRunMode;
            iRMS.Enabled = hasActiveChildNotInRunMode;
            iLogicMeter.Enabled = hasActiveChildNotInRunMode;

            iTone.Enabled = hasActiveChildNotInRunMode;
            iPink.Enabled = hasActiveChildNotInRunMode;
            iWhite.Enabled = hasActiveChildNotInRunMode;

            // From here on, the gating is back to an active view plus a settings flag, with
            // RunMode not consulted.
            iControlDialog.Enabled = hasActiveChild && ds.ControlDialog_Enabled;

            iSignalPathIdentifier.Enabled = hasActiveChild && ds.SignalPath_Enabled;
            mnuPersistentSignalPathIdentifier.Enabled = hasActiveChild && ds.PersistentSignalPath_Enabled;
            // The three check states mirror the view's PersistentSignalPathIdentMode, and at most
            // one matches. With no active view they keep whatever Checked values they last had.
            if (ActiveDesignView != null)
            {
                iSignalPathNormalMode.Checked = (ActiveDesignView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Normal);
                iSignalPathLockedMode.Checked = (ActiveDesignView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Locked);
                iSignalPathOff.Checked = (ActiveDesignView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Off);
            }

            // The layout, z-order, font, alignment and colour items need only an active view and
            // their own flag, so they follow the settings in run mode as well.
            iPackLeft.Enabled = hasActiveChild && ds.PackLeft_Enabled;
            iPackRight.Enabled = hasActiveChild && ds.PackRight_Enabled;
            iPackTop.Enabled = hasActiveChild && ds.PackTop_Enabled;
            iPackBottom.Enabled = hasActiveChild && ds.PackBottom_Enabled;
            iAlignLeft.Enabled = hasActiveChild && ds.AlignLeft_Enabled;
            iAlignRight.Enabled = hasActiveChild && ds.AlignRight_Enabled;
            iAlignTop.Enabled = hasActiveChild && ds.AlignTop_Enabled;
            iAlignBottom.Enabled = hasActiveChild && ds.AlignBottom_Enabled;
            iHorzCenter.Enabled = hasActiveChild && ds.HorzCenter_Enabled;
            iVertMiddle.Enabled = hasActiveChild && ds.VertMiddle_Enabled;
            iSpaceAcross.Enabled = hasActiveChild && ds.SpaceAcross_Enabled;
            iSpaceDown.Enabled = hasActiveChild && ds.SpaceDown_Enabled;
            iSpaceHorizontal.Enabled = hasActiveChild && ds.SpaceHorizontal_Enabled;
            iSpaceVertical.Enabled = hasActiveChild && ds.SpaceVertical_Enabled;
            iCenterBoth.Enabled = hasActiveChild && ds.CenterBoth_Enabled;
            iCenterVertical.Enabled = hasActiveChild && ds.CenterVertical_Enabled;
            iCenterHorizontal.Enabled = hasActiveChild && ds.CenterHorizontal_Enabled;
            iSameBoth.Enabled = hasActiveChild && ds.SameBoth_Enabled;
            iSameWidth.Enabled = hasActiveChild && ds.SameWidth_Enabled;
            iSameHeight.Enabled = hasActiveChild && ds.SameHeight_Enabled;
            iBringFront.Enabled = hasActiveChild && ds.BringFront_Enabled;
            iSendBack.Enabled = hasActiveChild && ds.SendBack_Enabled;
            iBringForward.Enabled = hasActiveChild && ds.BringForward_Enabled;
            iSendBackward.Enabled = hasActiveChild && ds.SendBackward_Enabled;
            iFont.Enabled = hasActiveChild && ds.Font_Enabled;
            iFontSize.Enabled = hasActiveChild && ds.FontSize_Enabled;
            iBold.Enabled = hasActiveChild && ds.Bold_Enabled;
            iItalic.Enabled = hasActiveChild && ds.Italic_Enabled;
            iUnderline.Enabled = hasActiveChild && ds.Underline_Enabled;
            iLeft.Enabled = hasActiveChild && ds.Left_Enabled;
            iCenter.Enabled = hasActiveChild && ds.Center_Enabled;
            iRight.Enabled = hasActiveChild && ds.Right_Enabled;
            iBackgroundColor.Enabled = hasActiveChild && ds.BackgroundColor_Enabled;
            iForeColor.Enabled = hasActiveChild && ds.ForeColor_Enabled;
            iTextColor.Enabled = hasActiveChild && ds.TextColor_Enabled;
            iBorderColor.Enabled = hasActiveChild && ds.BorderColor_Enabled;

        }

        /// <summary>
        /// A lighter refresh of iPaste alone, giving the same result as the paste line in
        /// UpdateDesignMenus. iPastePopup is not touched here; it follows iPaste only in
        /// UpdateDesignMenus.
        /// </summary>
        public void UpdatePasteMenu()
        {
            if (ActiveDesignView == null)
                iPaste.Enabled = false;
            else if (!ActiveDesignView.RunMode)
                iPaste.Enabled = Util.IsPasteAvailable();
            else
                iPaste.Enabled = false;
        }

        /// <summary>
        /// _instance is assigned before every other step. The grid's DataSource is set before the
        /// DeviceName sort and InitDeviceEvents, and AppCfg.ReadRunCfg runs before ApplyRunCfg.
        /// </summary>
        private void Initialize()
        {
            _instance = this;
            InitCfgAndIcon();
            BaseTitle = "Designer for GALRELOR";
            // Customer factory mode is tested first, so when both flags are set, only " for
            // Customer" is appended.
            if (AppSettings.IsCustomerFactoryMode)
                BaseTitle += " for Customer";
            else if (AppSettings.IsFactoryMode)
                BaseTitle += " for Factory";
            CAttrOptionsLib.Init();
            CRepositoryLib.Init();
            InitToolbars();
            InitListViews();
            InitGlobalSettings();
            gridDevice.DataSource = ListDevice;
            // The initial ascending sort is applied by field name after the device list is bound
            // to the grid.
            gridDeviceView.Columns["DeviceName"].SortOrder = ColumnSortOrder.Ascending;
            InitDeviceEvents();

            AppCfg.ReadRunCfg();
            ApplyRunCfg();
            // Zoom ratio bounds for the overview: at most 40 and at least 0.025, a span of a
            // factor of 1600.
            Overview.ZoomMaxRatio = 40;
            Overview.ZoomMinRatio = 0.025f;
        }

        /// <summary>
        /// Can be called again after the options change. Toolbar customization follows
        /// EnableToolbarCustomization, and the logger is started or stopped to match LogOn on each
        /// call.
        /// </summary>
        private void ApplyRunCfg()
        {
            barManager.AllowCustomization = COptions.Current.EnableToolbarCustomization;
            if (COptions.Current.LogOn)
                Log.RunLogger();
            else
                Log.StopLogger();
        }
        private void OnFormLoad()
        {
            // ugly code to fix the problem that property grid is not well-behaved during first time init
            int n = propertyPanel.Width;
            // The current width is saved in n and restored at the end, so after the zero-width
            // show and hide cycle the panel is left hidden at its original width.
            propertyPanel.Width = 0;
            propertyPanel.Show();
            propertyPanel.Hide();
            propertyPanel.Width = n;
        }
        private void InitGlobalSettings()
        {
            // Ruler, grid and snap are switched on unconditionally at startup. The check items
            // then read the values back from AppSettings, so they show the stored state.
            AppSettings.RulerBar = true;
            AppSettings.GridOn = true;
            AppSettings.SnapToGrid = true;
            iRulerBar.Checked = AppSettings.RulerBar;
            iGridOn.Checked = AppSettings.GridOn;
            iSnapToGrid.Checked = AppSettings.SnapToGrid;
        }

        private void UpdateGroupClientHeight(NavBarControl navBar)
        {

            // Walks libNavBar's groups, not the navBar argument. Each group's container must hold
            // a GridControl as its first control, or the cast throws; the WinExplorerView found
            // there decides the group height.
            foreach (NavBarGroup grp in libNavBar.Groups)
            {
                WinExplorerView view = ((GridControl)grp.ControlContainer.Controls[0]).MainView as WinExplorerView;
                grp.GroupClientHeight = CalcClientHeight(view);
            }
        }

        private int CalcClientHeight(WinExplorerView view)
        {
            int rows, colums;
            rows = view.RowCount;
            // The column count is the usable width divided by the 78-pixel item pitch after a
            // 38-pixel allowance. For example, a width of 350 gives (350-38)/78 = 4 columns. Any
            // width below 116 gives 0, which is raised to 1.
            colums = (libPanel.Width - 38) / 78;
            if (colums < 1) colums = 1;
            // Ceiling division turns the item count into rows of items. With 10 items and 4
            // columns, (10+3)/4 = 3 rows, so the height is 3*75+5 = 230. An empty view gives 5.
            rows = (rows + colums - 1) / colums;
            return rows * 75 + 5;
        }
        private void ToggleGroup(NavBarGroup group)
        {
            // Other groups are closed even when this call collapses the clicked group, so
            // afterwards every group may be collapsed.
            CloseOtherGroups(group);
            group.Expanded = !group.Expanded;
        }

        private void ShowGroup(NavBarGroup group)
        {
            CloseOtherGroups(group);
            group.Expanded = true;
        }

        private void CloseOtherGroups(NavBarGroup group)
        {
            // Groups are compared by reference, and only expanded groups are written to, which
            // avoids needless Expanded changes.
            foreach (NavBarGroup group1 in libNavBar.Groups)
            {
                if (group != group1)
                    if (group1.Expanded)
                        group1.Expanded = false;
            }
        }

        private void LibNavBarMouseDown(Point p)
        {
            NavBarHitInfo hi = libNavBar.CalcHitInfo(p);
            // Only clicks on a group caption do anything; clicks inside a group's items are left
            // to the view.
            if (hi.InGroupCaption)
            {
                ToggleGroup(hi.Group);
            }
        }
        private void MakeCol(WinExplorerView view, List<ListItem> list)
        {
            // Text and Description columns bind to the ListItem properties of the same names.
            view.ColumnSet.TextColumn = new GridColumn();
            view.ColumnSet.TextColumn.FieldName = "Text";
            view.ColumnSet.DescriptionColumn = new GridColumn();
            view.ColumnSet.DescriptionColumn.FieldName = "Description";
            // One GridColumn object serves all four image sizes, bound to "Image". Whatever item
            // size the view draws, the picture comes from the same property, and only that single
            // shared column is added to view.Columns.
            view.ColumnSet.MediumImageColumn = view.ColumnSet.SmallImageColumn = view.ColumnSet.LargeImageColumn = view.ColumnSet.ExtraLargeImageColumn = new GridColumn();
            view.ColumnSet.MediumImageColumn.FieldName = view.ColumnSet.SmallImageColumn.FieldName = view.ColumnSet.LargeImageColumn.FieldName = view.ColumnSet.ExtraLargeImageColumn.FieldName = "Image";
            view.Columns.AddRange(new GridColumn[] { view.ColumnSet.TextColumn, view.ColumnSet.DescriptionColumn, view.ColumnSet.ExtraLargeImageColumn });
            // The data source is set last, after all columns are defined on the view.
            view.GridControl.DataSource = list;
        }

        private void InitViewLayout(WinExplorerView view)
        {
            // Medium item style: a 64x32 image with small margins. These sizes sit close to the
            // 78-pixel pitch and 75-pixel row height that CalcClientHeight assumes.
            view.OptionsViewStyles.Medium.ContentMargins = new Padding(1, 6, 1, 6);
            view.OptionsViewStyles.Medium.HorizontalIndent = 2;
            view.OptionsViewStyles.Medium.ImageToTextIndent = 0;
            view.OptionsViewStyles.Medium.ImageMargins = new Padding(1, 3, 1, 0);
            view.OptionsViewStyles.Medium.ImageSize = new Size(64, 32);
            view.OptionsViewStyles.Medium.VerticalIndent = 5;
        }

        private ListItem CreateModuleListItem(EnumModuleType moduleType, Image img)
        {
            // Passing -1 everywhere keeps all of the prototype's counts.
            return CreateModuleListItem(moduleType, -1, -1, -1, -1, -1, img);
        }
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, Image img)
        {
            // This overload passes 0, not -1, for top, bottom and parameter counts. Those are
            // forced to zero rather than kept, while nIn and nOut are overridden only when
            // non-negative.
            return CreateModuleListItem(moduleType, nIn, nOut, 0, 0, 0, img);
        }
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, int nTop, int nBottom, Image img)
        {
            // Keeps top and bottom as given and forces the parameter count to 0.
            return CreateModuleListItem(moduleType, nIn, nOut, nTop, nBottom, 0, img);
        }
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, int nTop, int nBottom, int nPara, Image img)
        {
            // The overrides below apply to this clone, leaving the entry in DictModuleProtos as it
            // was. A negative argument means keep the prototype's value; for example, (nIn 4, nOut
            // -1) sets four inputs and keeps the default outputs.
            CModuleProto proto = CModuleProtoLib.DictModuleProtos[moduleType].Clone();
            if (nIn >= 0)
                proto.nIn = nIn;
            if (nOut >= 0)
                proto.nOut = nOut;
            if (nTop >= 0)
                proto.nTop = nTop;
            if (nBottom >= 0)
                proto.nBottom = nBottom;
            if (nPara >= 0)
                proto.nPara = nPara;
            // FormatName runs after all overrides and before ShortName and FullName are read for
            // the item.
            proto.FormatName();
            // The tuned prototype is kept in Tag, so code handling the list item can reach the
            // prototype it was built from.
            ListItem item = new ListItem(proto.ShortName, proto.FullName, img) { Tag = proto };
            return item;
        }
    }
}
