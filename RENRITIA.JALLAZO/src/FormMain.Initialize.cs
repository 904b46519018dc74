/*
 * Sets up the designer's main window and keeps its command bar items in step with whichever design
 * view is active. Initialize runs the startup steps in a fixed order: icon and config, window
 * title, the attribute and repository libraries, toolbars, module list views, global settings, the
 * device grid, device events, and finally the run config and zoom limits. UpdateDesignMenus and
 * UpdatePasteMenu set each item's Enabled state from ActiveDesignView, its RunMode flag and its
 * per-view Settings. The module-library region fills WinExplorer grid views inside nav bar groups,
 * sizes each group to its rows, and collapses every other group before opening one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.Upgrade;
using RENRITIA.Utils;
using DevExpress.Data;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraNavBar;
using Microsoft.Win32;
using Node;
using CView = Node.CView;

namespace RENRITIA.JALLAZO
{
	public partial class FormMain : XtraForm, IDesigner
	{

        /// <summary>
        /// Uses two flags: bHasBase means a view is active, and bDesignMode means that view is also
        /// not in RunMode. Commands that act on the selection or layout also need their own flag in
        /// the view's settings. Palette items that add modules need only design mode.
        /// </summary>
        public void UpdateDesignMenus()
        {
            bool bHasBase = ActiveDesignView != null;
            bool bDesignMode = ActiveDesignView != null && !ActiveDesignView.RunMode;
            // settings stays null when no view is active. Each later read is behind bHasBase or
            // bDesignMode, and bDesignMode implies a view, so the short-circuit && never
            // dereferences null.
            DesignSettings settings = null;
            if (bHasBase) settings = ActiveDesignView.Settings;

            // Copy and the DSP copy/paste commands need only an active view, so they can still be
            // enabled in run mode.
            iCopy.Enabled = bHasBase && settings.Copy_Enabled;
            iCopyDSP.Enabled = bHasBase && settings.CopyDSP_Enabled;
            iPasteDSP.Enabled = bHasBase && settings.PasteDSP_Enabled;
            iCut.Enabled = bDesignMode && settings.Cut_Enabled;
            // Paste depends on what Util.IsPasteAvailable reports, not on a settings flag. The
            // popup's paste item mirrors the toolbar item.
            iPaste.Enabled = bDesignMode && Util.IsPasteAvailable();
            iPastePopup.Enabled = iPaste.Enabled;
            iDuplicate.Enabled = bDesignMode && settings.Duplicate_Enabled;
            iDelete.Enabled = bDesignMode && settings.Delete_Enabled;
            // The copy and delete results are pushed back to the view as AllowCopy and
            // AllowDelete. This has to come after iCopy and iDelete are computed just above.
            if (bHasBase)
            {
                ActiveDesignView.AllowCopy = iCopy.Enabled;
                ActiveDesignView.AllowDelete = iDelete.Enabled;
            }
            iEditText.Enabled = bDesignMode && settings.EditText_Enabled;
            iParameters.Enabled = bDesignMode && settings.Parameters_Enabled;
            // This is the inverse of bDesignMode, so it is also enabled when no view is active at
            // all.
            iEnterEditingMode.Enabled = !bDesignMode;

            iDM.Enabled = bDesignMode;
            iAEC.Enabled = bDesignMode;
            iUltraNetIn.Enabled = bDesignMode;
            iUSBInput.Enabled = bDesignMode;
            iUSBOutput.Enabled = bDesignMode;
            iDanteIn.Enabled = bDesignMode;
            iDanteOut.Enabled = bDesignMode;
            iText.Enabled = bDesignMode;

            iAutoMixer.Enabled = bDesignMode;
            iStandardMixer.Enabled = bDesignMode;
            iMatrixMixer.Enabled = bDesignMode;
            iMatrixMixerDelay.Enabled = bDesignMode;
            iRoomCombiner.Enabled = bDesignMode;

            iParametricEQ.Enabled = bDesignMode;
            iOctave13.Enabled = bDesignMode;
            iOctave23.Enabled = bDesignMode;
            iOctave1.Enabled = bDesignMode;
            iFeedback.Enabled = bDesignMode;
            iHighPass24.Enabled = bDesignMode;
            iHighPass48.Enabled = bDesignMode;
            iLowPass24.Enabled = bDesignMode;
            iLowPass48.Enabled = bDesignMode;
            iHighShelf.Enabled = bDesignMode;
            iLowShelf.Enabled = bDesignMode;
            iAllPass.Enabled = bDesignMode;
            i2Way24.Enabled = bDesignMode;
            i2Way48.Enabled = bDesignMode;
            i3Way24.Enabled = bDesignMode;
            i3Way48.Enabled = bDesignMode;
            i4Way24.Enabled = bDesignMode;
            i4Way48.Enabled = bDesignMode;

            iLeveler.Enabled = bDesignMode;
            iCompLimiter.Enabled = bDesignMode;
            iDucker.Enabled = bDesignMode;
            iNoiseGate.Enabled = bDesignMode;

            iANC.Enabled = bDesignMode;

            iRouter.Enabled = bDesignMode;
            iSourceSelection.Enabled = bDesignMode;

            iDelay5.Enabled = bDesignMode;
            iDelay10.Enabled = bDesignMode;
            iDelay50.Enabled = bDesignMode;
            iDelay100.Enabled = bDesignMode;
            iDelay500.Enabled = bDesignMode;
            iDelay1000.Enabled = bDesignMode;
            iDelay2000.Enabled = bDesignMode;
            // Every call re-hides the longer delay variants, so only iDelay5 is ever shown. Any
            // Visibility set elsewhere for these items is overwritten here, even though their
            // Enabled state is still updated.
            iDelay10.Visibility = BarItemVisibility.Never;
            iDelay50.Visibility = BarItemVisibility.Never;
            iDelay100.Visibility = BarItemVisibility.Never;
            iDelay500.Visibility = BarItemVisibility.Never;
            iDelay1000.Visibility = BarItemVisibility.Never;
            iDelay2000.Visibility = BarItemVisibility.Never;

            iLevel.Enabled = bDesignMode;
            iLevelIncDec.Enabled = bDesignMode;
            iInvert.Enabled = bDesignMode;
            iMute.Enabled = bDesignMode;
            iLogicGate.Enabled = bDesignMode;
            iLogicDelay.Enabled = bDesignMode;

            iPresetBtn.Enabled = bDesignMode;
            iGpioVolume.Enabled = bDesignMode;
            iGpioSelect.Enabled = bDesignMode;
            iGpioLogicOutput.Enabled = bDesignMode;
            iCP8000.Enabled = bDesignMode;
            iCPE8000.Enabled = bDesignMode;

            iSignalPresent.Enabled = bDesignMode;
            iPeak.Enabled = bDesignMode;
            iRMS.Enabled = bDesignMode;
            iLogicMeter.Enabled = bDesignMode;

            iTone.Enabled = bDesignMode;
            iPink.Enabled = bDesignMode;
            iWhite.Enabled = bDesignMode;
            iDSeriesLake.Enabled = bDesignMode;

            iCalendar.Enabled = bDesignMode;

            // These three need an active view and their settings flag, but not design mode.
            iControlDialog.Enabled = bHasBase && settings.ControlDialog_Enabled;
            iSignalPathIdentifier.Enabled = bHasBase && settings.SignalPath_Enabled;
            mnuPersistentSignalPathIdentifier.Enabled = bHasBase && settings.PersistentSignalPath_Enabled;
            // Exactly one of the three mode items is checked, matching the view's current mode.
            // With no active view the check marks keep their previous state.
            if (ActiveDesignView != null)
            {
                iSignalPathNormalMode.Checked = ActiveDesignView.PersistentSignalPathIdentMode == 
                    PersistentSignalPathIdentMode.On;
                iSignalPathLockedMode.Checked = ActiveDesignView.PersistentSignalPathIdentMode == 
                    PersistentSignalPathIdentMode.Locked;
                iSignalPathOff.Checked = ActiveDesignView.PersistentSignalPathIdentMode == 
                    PersistentSignalPathIdentMode.Off;
            }

            // Pack, align, z-order and format commands need only a view plus their settings flag,
            // so the settings alone decide whether they work in run mode.
            iPackLeft.Enabled = bHasBase && settings.PackLeft_Enabled;
            iPackRight.Enabled = bHasBase && settings.PackRight_Enabled;
            iPackTop.Enabled = bHasBase && settings.PackTop_Enabled;
            iPackBottom.Enabled = bHasBase && settings.PackBottom_Enabled;

            iAlignLeft.Enabled = bHasBase && settings.AlignLeft_Enabled;
            iAlignRight.Enabled = bHasBase && settings.AlignRight_Enabled;
            iAlignTop.Enabled = bHasBase && settings.AlignTop_Enabled;
            iAlignBottom.Enabled = bHasBase && settings.AlignBottom_Enabled;
            iHorzCenter.Enabled = bHasBase && settings.HorzCenter_Enabled;
            iVertMiddle.Enabled = bHasBase && settings.VertMiddle_Enabled;
            iSpaceAcross.Enabled = bHasBase && settings.SpaceAcross_Enabled;
            iSpaceDown.Enabled = bHasBase && settings.SpaceDown_Enabled;
            iSpaceHorizontal.Enabled = bHasBase && settings.SpaceHorizontal_Enabled;
            iSpaceVertical.Enabled = bHasBase && settings.SpaceVertical_Enabled;
            iCenterBoth.Enabled = bHasBase && settings.CenterBoth_Enabled;
            iCenterVertical.Enabled = bHasBase && settings.CenterVertical_Enabled;
            iCenterHorizontal.Enabled = bHasBase && settings.CenterHorizontal_Enabled;
            iSameBoth.Enabled = bHasBase && settings.SameBoth_Enabled;
            iSameWidth.Enabled = bHasBase && settings.SameWidth_Enabled;
            iSameHeight.Enabled = bHasBase && settings.SameHeight_Enabled;

            iBringFront.Enabled = bHasBase && settings.BringFront_Enabled;
            iSendBack.Enabled = bHasBase && settings.SendBack_Enabled;
            iBringForward.Enabled = bHasBase && settings.BringForward_Enabled;
            iSendBackward.Enabled = bHasBase && settings.SendBackward_Enabled;

            iFont.Enabled = bHasBase && settings.Font_Enabled;
            iFontSize.Enabled = bHasBase && settings.FontSize_Enabled;
            iBold.Enabled = bHasBase && settings.Bold_Enabled;
            iItalic.Enabled = bHasBase && settings.Italic_Enabled;
            iUnderline.Enabled = bHasBase && settings.Underline_Enabled;
            iLeft.Enabled = bHasBase && settings.Left_Enabled;
            iCenter.Enabled = bHasBase && settings.Center_Enabled;
            iRight.Enabled = bHasBase && settings.Right_Enabled;
            iBackgroundColor.Enabled = bHasBase && settings.BackgroundColor_Enabled;
            iForeColor.Enabled = bHasBase && settings.ForeColor_Enabled;
            iTextColor.Enabled = bHasBase && settings.TextColor_Enabled;
            iBorderColor.Enabled = bHasBase && settings.BorderColor_Enabled;
        }

        /// <summary>
        /// Recomputes only iPaste, using the same rule as UpdateDesignMenus: enabled only when a
        /// view is active, not in run mode, and Util.IsPasteAvailable returns true.
        /// </summary>
        public void UpdatePasteMenu()
        {
            if (ActiveDesignView == null) {
                iPaste.Enabled = false;
            } else if (!ActiveDesignView.RunMode) {
                iPaste.Enabled = Util.IsPasteAvailable();
            } else {
                iPaste.Enabled = false;
            }
        }

        private void Initialize()
        {
            // The static instance is assigned before any other startup step runs.
            _instance = this;
            InitCfgAndIcon();

            BaseTitle = "Designer for JALLAZO";
            // In factory mode the title becomes "Designer for JALLAZO for Factory".
            if (AppSettings.IsFactoryMode) BaseTitle += " for Factory";

            // The attribute-options and repository libraries are initialised before the toolbars
            // and list views are built.
            CAttrOptionsLib.Init();
            CRepositoryLib.Init();

            InitToolbars();

            InitListViews();
            InitGlobalSettings();

            // The grid is bound before the sort is set, so the "DeviceName" column looked up by
            // field name exists. Devices then list alphabetically by name.
            gridDevice.DataSource = ListDevice;
            gridDeviceView.Columns["DeviceName"].SortOrder = ColumnSortOrder.Ascending;

            InitDeviceEvents();

            // The run config is read first so that ApplyRunCfg works from the values just loaded.
            AppCfg.ReadRunCfg();
            ApplyRunCfg();

            // Zoom is limited to between 40 times and 1/40 (0.025) of normal size.
            Overview.ZoomMaxRatio = 40f;
            Overview.ZoomMinRatio = 1 / 40f;
        }

        /// <summary>
        /// Takes toolbar customisation and logging from COptions.Current. Logging is started or
        /// stopped on each call, so the result always follows the current LogOn value.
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
            // The property panel is shown and hidden once at zero width, so the brief show takes
            // no visible space. Its width is then restored, and the panel ends up hidden at its
            // original size.
            int w = propertyPanel.Width;
            propertyPanel.Width = 0;
            propertyPanel.Show();
            propertyPanel.Hide();
            propertyPanel.Width = w;

            networkPanel.Hide();
        }
        
        /// <summary>
        /// Forces ruler, grid and snap on, overwriting any earlier AppSettings values. The matching
        /// check items are then set from those settings so they agree.
        /// </summary>
        private void InitGlobalSettings()
        {
            AppSettings.RulerBar = true;
            AppSettings.GridOn = true;
            AppSettings.SnapToGrid = true;
            
            iRulerBar.Checked = AppSettings.RulerBar;
            iGridOn.Checked = AppSettings.GridOn;
            iSnapToGrid.Checked = AppSettings.SnapToGrid;
        }

		#region Module View

		/// <summary>
		/// Walks libNavBar's groups. Each group's container must hold a GridControl as its first
		/// control; otherwise the cast throws. A MainView that is not a WinExplorerView gives null,
		/// which CalcClientHeight cannot use.
		/// </summary>
		private void UpdateGroupClientHeight(NavBarControl navBar) 
        {
			foreach (NavBarGroup group in libNavBar.Groups) {
				WinExplorerView view = ((GridControl)group.ControlContainer.Controls[0]).MainView as WinExplorerView;
				group.GroupClientHeight = CalcClientHeight(view);
			}
		}

		/// <summary>
		/// Height is the number of item rows times the row height, plus 5. Example: panel width 350
		/// gives (350-38)/78 = 4 items per line. With 9 rows that is (9+3)/4 = 3 lines, and in
		/// Medium style 3*75+5 = 230. Any other style gives a height of 5.
		/// </summary>
		private int CalcClientHeight(WinExplorerView view) {
			int groupItemHeight = 0;
			if (view.OptionsView.Style == WinExplorerViewStyle.Medium) {
				groupItemHeight = 75;
			} else if (view.OptionsView.Style == WinExplorerViewStyle.Large) {
				groupItemHeight = 80;
			}
			int groupItemInLine = (libPanel.Width - 38) / 78;
			// Panels narrower than 116 would give zero items per line. Clamping to 1 avoids
			// dividing by zero below.
			if (groupItemInLine < 1) groupItemInLine = 1;
			int lines = (view.RowCount + groupItemInLine - 1) / groupItemInLine;
			return lines * groupItemHeight + 5;
		}

        /// <summary>
        /// Collapses every other group first, so after the toggle at most one group is open.
        /// </summary>
        private void ToggleGroup(NavBarGroup group)
        {
            CloseOtherGroups(group);

            group.Expanded = !group.Expanded;
        }

        /// <summary>
        /// Like ToggleGroup, but always leaves the group open, even if it was already open.
        /// </summary>
        private void ShowGroup(NavBarGroup group)
        {
            CloseOtherGroups(group);

            group.Expanded = true;
        }

        /// <summary>
        /// The group passed in is skipped, so its own state is left for the caller to set.
        /// </summary>
        private void CloseOtherGroups(NavBarGroup group) 
        {
            foreach (NavBarGroup g in libNavBar.Groups)
            {
                if (group != g && g.Expanded) 
                    g.Expanded = false;
            }
        }

        /// <summary>
        /// Only clicks on a group caption toggle it. Clicks on items or empty space are ignored
        /// here.
        /// </summary>
        private void LibNavBarMouseDown(Point p)
		{
			NavBarHitInfo hitInfo = libNavBar.CalcHitInfo(p);
			if (hitInfo.InGroupCaption) {
				ToggleGroup(hitInfo.Group);
			} 
		}

        /// <summary>
        /// One GridColumn instance serves all four image sizes, bound to "Image". Whatever display
        /// style is chosen therefore reads the same field, and only three distinct columns are
        /// added. The field names must match members of ListItem for the bound list to show.
        /// </summary>
        private void MakeCol(WinExplorerView view, List<ListItem> list)
        {
            view.ColumnSet.TextColumn = new GridColumn();
            view.ColumnSet.TextColumn.FieldName = "Text";
            view.ColumnSet.DescriptionColumn = new GridColumn();
            view.ColumnSet.DescriptionColumn.FieldName = "Description";
            view.ColumnSet.LargeImageColumn = view.ColumnSet.ExtraLargeImageColumn =
                view.ColumnSet.MediumImageColumn = view.ColumnSet.SmallImageColumn = new GridColumn();
            view.ColumnSet.MediumImageColumn.FieldName = view.ColumnSet.SmallImageColumn.FieldName
                = view.ColumnSet.LargeImageColumn.FieldName = view.ColumnSet.ExtraLargeImageColumn.FieldName = "Image";
            view.Columns.AddRange(new GridColumn[] { view.ColumnSet.TextColumn, 
                view.ColumnSet.DescriptionColumn, view.ColumnSet.ExtraLargeImageColumn});
            view.GridControl.DataSource = list;
        }

		/// <summary>
		/// Only the Medium style is tuned here, with 64x32 images. Large style keeps its defaults.
		/// </summary>
		private void InitViewLayout(WinExplorerView view) 
        {
            view.OptionsViewStyles.Medium.ContentMargins = new System.Windows.Forms.Padding(1, 6, 1, 6);
			view.OptionsViewStyles.Medium.HorizontalIndent = 2;
			view.OptionsViewStyles.Medium.ImageToTextIndent = 0;
			view.OptionsViewStyles.Medium.ImageMargins = new System.Windows.Forms.Padding(1, 3, 1, 0);
			view.OptionsViewStyles.Medium.ImageSize = new Size(64, 32);
            view.OptionsViewStyles.Medium.VerticalIndent = 5;
        }

        /// <summary>
        /// Passing -1 for every count keeps all of the prototype's counts unchanged.
        /// </summary>
        private ListItem CreateModuleListItem(EnumModuleType moduleType, Image img)
        {
            return CreateModuleListItem(moduleType, -1, -1, -1, -1, -1, img);
        }

        /// <summary>
        /// Passes 0, not -1, for top, bottom and parameter counts, so those are reset to zero
        /// rather than kept.
        /// </summary>
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, Image img)
        {
            return CreateModuleListItem(moduleType, nIn, nOut, 0, 0, 0, img);
        }

        /// <summary>
        /// Keeps the given four counts and resets only the parameter count to 0.
        /// </summary>
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, int nTop, int nBottom, Image img) 
        {
            return CreateModuleListItem(moduleType, nIn, nOut, nTop, nBottom, 0, img);
        }

        /// <summary>
        /// A negative count means "keep the prototype's value"; zero or more overrides it. For
        /// example, nIn=4 and nOut=-1 sets 4 inputs and leaves the outputs as they were.
        /// </summary>
        private ListItem CreateModuleListItem(EnumModuleType moduleType, int nIn, int nOut, int nTop, int nBottom, int nPara, Image img)
        {
            // The overrides below are applied to the object returned by Clone, not to the
            // dictionary entry itself.
            CModuleProto proto = CModuleProtoLib.DictModuleProtos[moduleType].Clone();
            if (nIn >= 0) proto.nIn = nIn;
            if (nOut >= 0) proto.nOut = nOut;
            if (nTop >= 0) proto.nTop = nTop;
            if (nBottom >= 0) proto.nBottom = nBottom;
            if (nPara >= 0) proto.nPara = nPara;
            // Called after all overrides so that it works on the final counts.
            proto.FormatName();
            ListItem item = new ListItem(proto.ShortName, proto.FullName, img);
            // The configured prototype is kept in Tag and travels with the list item.
            item.Tag = proto;
            return item;
        }

		/// <summary>
		/// The only list-view setup done here is the 8500 variant.
		/// </summary>
		private void InitListViews()
        {
            InitListViews8500();
        }
        #endregion
    }
}
