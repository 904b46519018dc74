/*
 * Configures the main form's Edit, View, System and Modules menu items: captions, ids, glyphs,
 * shortcuts, submenu links and click handlers.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using IXRATOR.Properties;
using RENRITIA.Interfaces;

namespace IXRATOR {
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner {
        #region InitializeComponent
        /// <summary>
        /// Only the upgrade manager's glyph comes from the form's resource file; every other glyph
        /// comes from Resources.
        /// </summary>
        private void InitializeComponentPart2() {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMain));
            this.iPaste.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPaste_ItemClick);
            // 
            // iCopyDSP
            // 
            this.iCopyDSP.Caption = "Cop&y DSP Data";
            this.iCopyDSP.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iCopyDSP.Enabled = false;
            this.iCopyDSP.Id = 38;
            this.iCopyDSP.Name = "iCopyDSP";
            this.iCopyDSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCopyDSP_ItemClick);
            // 
            // iPasteDSP
            // 
            this.iPasteDSP.Caption = "Past&e DSP Data";
            this.iPasteDSP.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iPasteDSP.Enabled = false;
            this.iPasteDSP.Id = 39;
            this.iPasteDSP.Name = "iPasteDSP";
            this.iPasteDSP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPasteDSP_ItemClick);
            // 
            // iDuplicate
            // 
            this.iDuplicate.Caption = "Dup&licate";
            this.iDuplicate.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iDuplicate.Enabled = false;
            this.iDuplicate.Id = 40;
            this.iDuplicate.Name = "iDuplicate";
            this.iDuplicate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDuplicate_ItemClick);
            // 
            // iDelete
            // 
            this.iDelete.Caption = "&Delete";
            this.iDelete.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iDelete.Enabled = false;
            this.iDelete.Glyph = Resources.delete;
            this.iDelete.Id = 42;
            this.iDelete.Name = "iDelete";
            this.iDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelete_ItemClick);
            // 
            // iSelectAll
            // 
            this.iSelectAll.Caption = "&Select All";
            this.iSelectAll.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iSelectAll.Enabled = false;
            this.iSelectAll.Glyph = Resources.selectall;
            this.iSelectAll.Id = 41;
            this.iSelectAll.ItemShortcut = new DevExpress.XtraBars.BarShortcut((Keys.Control | Keys.A));
            this.iSelectAll.Name = "iSelectAll";
            this.iSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSelectAll_ItemClick);
            // 
            // iEditText
            // 
            this.iEditText.Caption = "Edit Text";
            this.iEditText.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iEditText.Glyph = Resources.edittext;
            this.iEditText.Id = 161;
            this.iEditText.ItemShortcut = new DevExpress.XtraBars.BarShortcut((Keys.F2));
            this.iEditText.Name = "iEditText";
            this.iEditText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pEditText_ItemClick);
            // 
            // iParameters
            // 
            this.iParameters.Caption = "&Parameters...";
            this.iParameters.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iParameters.Enabled = false;
            this.iParameters.Glyph = Resources.parameters;
            this.iParameters.Id = 94;
            this.iParameters.Name = "iParameters";
            this.iParameters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iParameters_ItemClick);
            // 
            // iControlDialog
            // 
            this.iControlDialog.Caption = "Contro&l Dialog...";
            this.iControlDialog.CategoryGuid = new Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iControlDialog.Enabled = false;
            this.iControlDialog.Glyph = Resources.controldialog;
            this.iControlDialog.Id = 43;
            this.iControlDialog.Name = "iControlDialog";
            this.iControlDialog.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iControlDialog_ItemClick);
            // 
            // iSignalPathIdentifier
            // 
            this.iSignalPathIdentifier.Caption = "Signal Path Identifier";
            this.iSignalPathIdentifier.CategoryGuid = new Guid("608c95d8-82ff-4bcd-a854-f663b21a1683");
            this.iSignalPathIdentifier.Id = 333;
            this.iSignalPathIdentifier.Name = "iSignalPathIdentifier";
            this.iSignalPathIdentifier.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSignalPathIdentifier_ItemClick);
            // 
            // mnuPersistentSignalPathIdentifier
            // 
            this.mnuPersistentSignalPathIdentifier.Caption = "Persistent Signal Path Identifier";
            this.mnuPersistentSignalPathIdentifier.CategoryGuid = new Guid("608c95d8-82ff-4bcd-a854-f663b21a1683");
            this.mnuPersistentSignalPathIdentifier.Id = 334;
            this.mnuPersistentSignalPathIdentifier.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPathNormalMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPathLockedMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPathOff)});
            this.mnuPersistentSignalPathIdentifier.Name = "mnuPersistentSignalPathIdentifier";
            // 
            // iSignalPathNormalMode
            // 
            this.iSignalPathNormalMode.Caption = "Normal Mode";
            this.iSignalPathNormalMode.CategoryGuid = new Guid("608c95d8-82ff-4bcd-a854-f663b21a1683");
            this.iSignalPathNormalMode.Id = 338;
            this.iSignalPathNormalMode.Name = "iSignalPathNormalMode";
            this.iSignalPathNormalMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSignalPathNormalMode_ItemClick);
            // 
            // iSignalPathLockedMode
            // 
            this.iSignalPathLockedMode.Caption = "Locked Mode";
            this.iSignalPathLockedMode.CategoryGuid = new Guid("608c95d8-82ff-4bcd-a854-f663b21a1683");
            this.iSignalPathLockedMode.Id = 341;
            this.iSignalPathLockedMode.Name = "iSignalPathLockedMode";
            this.iSignalPathLockedMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSignalPathLockedMode_ItemClick);
            // 
            // iSignalPathOff
            // 
            this.iSignalPathOff.Caption = "Off";
            this.iSignalPathOff.CategoryGuid = new Guid("608c95d8-82ff-4bcd-a854-f663b21a1683");
            this.iSignalPathOff.Id = 342;
            this.iSignalPathOff.Name = "iSignalPathOff";
            this.iSignalPathOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSignalPathOff_ItemClick);
            // 
            // mView
            // 
            this.mView.Caption = "&View";
            this.mView.CategoryGuid = new Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            this.mView.Id = 47;
            this.mView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mToolbars),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLibPanel, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDevicesPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNetworkPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPropertyPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOutputPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOverview),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPowerUsage),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRestoreDefaultLayout, true)});
            this.mView.Name = "mView";
            // 
            // mToolbars
            // 
            this.mToolbars.Caption = "&Toolbars";
            this.mToolbars.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.mToolbars.Id = 45;
            this.mToolbars.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barToolbarsListItem1)});
            this.mToolbars.Name = "mToolbars";
            // 
            // barToolbarsListItem1
            // 
            this.barToolbarsListItem1.Caption = "barToolbarsListItem1";
            this.barToolbarsListItem1.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.barToolbarsListItem1.Id = 46;
            this.barToolbarsListItem1.Name = "barToolbarsListItem1";
            // 
            // iLibPanel
            // 
            this.iLibPanel.Caption = "&Module Library Panel";
            this.iLibPanel.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iLibPanel.Glyph = Resources.panel_library;
            this.iLibPanel.Id = 51;
            this.iLibPanel.Name = "iLibPanel";
            this.iLibPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLibView_ItemClick);
            // 
            // iDevicesPanel
            // 
            this.iDevicesPanel.Caption = "&Devices Panel";
            this.iDevicesPanel.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iDevicesPanel.Glyph = Resources.panel_devices;
            this.iDevicesPanel.Id = 138;
            this.iDevicesPanel.Name = "iDevicesPanel";
            this.iDevicesPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDevices_ItemClick);
            // 
            // iNetworkPanel
            // 
            this.iNetworkPanel.Caption = "&Network  Panel";
            this.iNetworkPanel.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iNetworkPanel.Glyph = Resources.panel_network;
            this.iNetworkPanel.Id = 150;
            this.iNetworkPanel.Name = "iNetworkPanel";
            this.iNetworkPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNetworkAudioMap_ItemClick);
            // 
            // iPropertyPanel
            // 
            this.iPropertyPanel.Caption = "&Properties Panel";
            this.iPropertyPanel.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iPropertyPanel.Glyph = Resources.panel_property;
            this.iPropertyPanel.Id = 151;
            this.iPropertyPanel.Name = "iPropertyPanel";
            this.iPropertyPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPropertyPanel_ItemClick);
            // 
            // iOutputPanel
            // 
            this.iOutputPanel.Caption = "Compile &Output Panel";
            this.iOutputPanel.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iOutputPanel.Glyph = Resources.panel_output;
            this.iOutputPanel.Id = 70;
            this.iOutputPanel.Name = "iOutputPanel";
            this.iOutputPanel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOutput_ItemClick);
            // 
            // iOverview
            // 
            this.iOverview.Caption = "Overview Panel";
            this.iOverview.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iOverview.Glyph = Resources.panel_overview;
            this.iOverview.Id = 194;
            this.iOverview.Name = "iOverview";
            this.iOverview.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iOverview_CheckedChanged);
            // 
            // iPowerUsage
            // 
            this.iPowerUsage.Caption = "Power Usage";
            this.iPowerUsage.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iPowerUsage.Glyph = Resources.panel_powerusage;
            this.iPowerUsage.Id = 322;
            this.iPowerUsage.Name = "iPowerUsage";
            this.iPowerUsage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPowerUsage_ItemClick);
            // 
            // iRestoreDefaultLayout
            // 
            this.iRestoreDefaultLayout.Caption = "RestoreDefaultLayout";
            this.iRestoreDefaultLayout.CategoryGuid = new Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.iRestoreDefaultLayout.Id = 304;
            this.iRestoreDefaultLayout.Name = "iRestoreDefaultLayout";
            this.iRestoreDefaultLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRestoreDefaultLayout_ItemClick);
            // 
            // mSystem
            // 
            this.mSystem.Caption = "&System";
            this.mSystem.CategoryGuid = new Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            this.mSystem.Id = 17;
            this.mSystem.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mNetwork),
            new DevExpress.XtraBars.LinkPersistInfo(this.mOpenDeviceDesign, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCompile),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDownloadDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEnterEditingMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOption, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUpgradeManager, true)});
            this.mSystem.Name = "mSystem";
            // 
            // mNetwork
            // 
            this.mNetwork.Caption = "Network";
            this.mNetwork.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.mNetwork.Id = 124;
            this.mNetwork.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iStartService),
            new DevExpress.XtraBars.LinkPersistInfo(this.iStopService)});
            this.mNetwork.Name = "mNetwork";
            // 
            // iStartService
            // 
            this.iStartService.Caption = "Start Network Service";
            this.iStartService.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iStartService.Glyph = Resources.startservice;
            this.iStartService.Id = 136;
            this.iStartService.Name = "iStartService";
            this.iStartService.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iStartService_ItemClick);
            // 
            // iStopService
            // 
            this.iStopService.Caption = "Stop Network Service";
            this.iStopService.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iStopService.Enabled = false;
            this.iStopService.Glyph = Resources.stopservice;
            this.iStopService.Id = 137;
            this.iStopService.Name = "iStopService";
            this.iStopService.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iStopService_ItemClick);
            // 
            // mOpenDeviceDesign
            // 
            this.mOpenDeviceDesign.Caption = "Open Device Design";
            this.mOpenDeviceDesign.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.mOpenDeviceDesign.Glyph = Resources.panel_devices;
            this.mOpenDeviceDesign.Id = 353;
            this.mOpenDeviceDesign.Name = "mOpenDeviceDesign";
            this.mOpenDeviceDesign.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iCompile
            // 
            this.iCompile.Caption = "Co&mpile";
            this.iCompile.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iCompile.Enabled = false;
            this.iCompile.Glyph = Resources.compile;
            this.iCompile.Id = 22;
            this.iCompile.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F5);
            this.iCompile.Name = "iCompile";
            this.iCompile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCompile_ItemClick);
            // 
            // iDownloadDesign
            // 
            this.iDownloadDesign.Caption = "Download Design To Device...";
            this.iDownloadDesign.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iDownloadDesign.Enabled = false;
            this.iDownloadDesign.Glyph = Resources.download;
            this.iDownloadDesign.Id = 126;
            this.iDownloadDesign.ItemShortcut = new DevExpress.XtraBars.BarShortcut(Keys.F6);
            this.iDownloadDesign.Name = "iDownloadDesign";
            this.iDownloadDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDownloadDesign_ItemClick);
            // 
            // iEnterEditingMode
            // 
            this.iEnterEditingMode.Caption = "Enter Editing Mode";
            this.iEnterEditingMode.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iEnterEditingMode.Glyph = Resources.editmode;
            this.iEnterEditingMode.Id = 162;
            this.iEnterEditingMode.Name = "iEnterEditingMode";
            this.iEnterEditingMode.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iEditMode_ItemClick);
            // 
            // iOption
            // 
            this.iOption.Caption = "&Options...";
            this.iOption.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iOption.Glyph = Resources.option;
            this.iOption.Id = 76;
            this.iOption.Name = "iOption";
            this.iOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOption_ItemClick);
            // 
            // iUpgradeManager
            // 
            this.iUpgradeManager.Caption = "Firmware Upgrade Manager";
            this.iUpgradeManager.CategoryGuid = new Guid("e583ba55-7b19-49df-81dd-9fd66adcb2e9");
            this.iUpgradeManager.Glyph = ((System.Drawing.Image)(resources.GetObject("iUpgradeManager.Glyph")));
            this.iUpgradeManager.Id = 292;
            this.iUpgradeManager.Name = "iUpgradeManager";
            this.iUpgradeManager.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUpgradeManager_ItemClick);
            // 
            // mModules
            // 
            this.mModules.Caption = "Modules";
            this.mModules.CategoryGuid = new Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            this.mModules.Id = 15;
            this.mModules.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mInputOutput, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mMixers, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mEqualizers, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mFilters, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mCrossovers, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mDynamics, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mRouters, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mDelays, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mControls, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mMeters, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mGenerators, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mSpeciality, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph)});
            this.mModules.Name = "mModules";
            // 
            // mInputOutput
            // 
            this.mInputOutput.Caption = "Input/Output";
            this.mInputOutput.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mInputOutput.Glyph = Resources.category_inout;
            this.mInputOutput.Id = 195;
            this.mInputOutput.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iGALRELOR, DevExpress.XtraBars.BarItemPaintStyle.CaptionGlyph),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAEC),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUltraNetIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUSBInput),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUSBOutput),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDanteIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDanteOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iText)});
            this.mInputOutput.Name = "mInputOutput";
            this.mInputOutput.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iGALRELOR
            // 
            this.iGALRELOR.Caption = "GALRELOR";
            this.iGALRELOR.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iGALRELOR.Id = 209;
            this.iGALRELOR.Name = "iGALRELOR";
            this.iGALRELOR.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGALRELOR_ItemClick);
            // 
            // iAEC
            // 
            this.iAEC.Caption = "AEC";
            this.iAEC.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iAEC.Id = 293;
            this.iAEC.Name = "iAEC";
            this.iAEC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAEC_ItemClick);
            // 
            // iUltraNetIn
            // 
            this.iUltraNetIn.Caption = "UltraNet Input";
            this.iUltraNetIn.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iUltraNetIn.Id = 210;
            this.iUltraNetIn.Name = "iUltraNetIn";
            this.iUltraNetIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUltraNetIn_ItemClick);
            // 
            // iUSBInput
            // 
            this.iUSBInput.Caption = "USB Input";
            this.iUSBInput.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iUSBInput.Id = 305;
            this.iUSBInput.Name = "iUSBInput";
            this.iUSBInput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUSBInput_ItemClick);
            // 
            // iUSBOutput
            // 
            this.iUSBOutput.Caption = "USB Output";
            this.iUSBOutput.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iUSBOutput.Id = 306;
            this.iUSBOutput.Name = "iUSBOutput";
            this.iUSBOutput.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUSBOutput_ItemClick);
            // 
            // iDanteIn
            // 
            this.iDanteIn.Caption = "Dante Input";
            this.iDanteIn.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDanteIn.Id = 329;
            this.iDanteIn.Name = "iDanteIn";
            this.iDanteIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDanteIn_ItemClick);
            // 
            // iDanteOut
            // 
            this.iDanteOut.Caption = "Dante Output";
            this.iDanteOut.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDanteOut.Id = 330;
            this.iDanteOut.Name = "iDanteOut";
            this.iDanteOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDanteOut_ItemClick);
            // 
            // iText
            // 
            this.iText.Caption = "Text";
            this.iText.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iText.Id = 307;
            this.iText.Name = "iText";
            this.iText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iText_ItemClick);
            // 
            // mMixers
            // 
            this.mMixers.Caption = "Mixers";
            this.mMixers.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mMixers.Glyph = Resources.category_mixers;
            this.mMixers.Id = 208;
            this.mMixers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iAutoMixer),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGainSharingAutoMixer),
            new DevExpress.XtraBars.LinkPersistInfo(this.iStandardMixer),
            new DevExpress.XtraBars.LinkPersistInfo(this.iMatrixMixer),
            new DevExpress.XtraBars.LinkPersistInfo(this.iMatrixMixerDelay),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRoomCombiner)});
            this.mMixers.Name = "mMixers";
            this.mMixers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iAutoMixer
            // 
            this.iAutoMixer.Caption = "Auto Mixer";
            this.iAutoMixer.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iAutoMixer.Id = 211;
            this.iAutoMixer.Name = "iAutoMixer";
            this.iAutoMixer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAutoMixer_ItemClick);
            // 
            // iGainSharingAutoMixer
            // 
            this.iGainSharingAutoMixer.Caption = "Gain Sharing Auto Mixer";
            this.iGainSharingAutoMixer.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iGainSharingAutoMixer.Id = 343;
            this.iGainSharingAutoMixer.Name = "iGainSharingAutoMixer";
            this.iGainSharingAutoMixer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGainSharingAutoMixer_ItemClick);
            // 
            // iStandardMixer
            // 
            this.iStandardMixer.Caption = "Standard Mixer";
            this.iStandardMixer.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iStandardMixer.Id = 212;
            this.iStandardMixer.Name = "iStandardMixer";
            this.iStandardMixer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iStandardMixer_ItemClick);
            // 
            // iMatrixMixer
            // 
            this.iMatrixMixer.Caption = "Matrix Mixer";
            this.iMatrixMixer.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iMatrixMixer.Id = 213;
            this.iMatrixMixer.Name = "iMatrixMixer";
            this.iMatrixMixer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iMatrixMixer_ItemClick);
            // 
            // iMatrixMixerDelay
            // 
            this.iMatrixMixerDelay.Caption = "Matrix Mixer w/Delay";
            this.iMatrixMixerDelay.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iMatrixMixerDelay.Id = 214;
            this.iMatrixMixerDelay.Name = "iMatrixMixerDelay";
            this.iMatrixMixerDelay.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iMatrixMixerDelay_ItemClick);
            // 
            // iRoomCombiner
            // 
            this.iRoomCombiner.Caption = "Room Combiner";
            this.iRoomCombiner.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iRoomCombiner.Id = 332;
            this.iRoomCombiner.Name = "iRoomCombiner";
            this.iRoomCombiner.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRoomCombiner_ItemClick);
            // 
            // mEqualizers
            // 
            this.mEqualizers.Caption = "Equalisers";
            this.mEqualizers.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mEqualizers.Glyph = Resources.category_equalizers;
            this.mEqualizers.Id = 197;
            this.mEqualizers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iParametricEQ),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOctave13),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOctave23),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOctave1),
            new DevExpress.XtraBars.LinkPersistInfo(this.iFeedback)});
            this.mEqualizers.Name = "mEqualizers";
            this.mEqualizers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iParametricEQ
            // 
            this.iParametricEQ.Caption = "Parametric EQ";
            this.iParametricEQ.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iParametricEQ.Id = 215;
            this.iParametricEQ.Name = "iParametricEQ";
            this.iParametricEQ.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iParametricEQ_ItemClick);
            // 
            // iOctave13
            // 
            this.iOctave13.Caption = "1/3 Octave Graphic EQ";
            this.iOctave13.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iOctave13.Id = 216;
            this.iOctave13.Name = "iOctave13";
            this.iOctave13.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOctave13_ItemClick);
            // 
            // iOctave23
            // 
            this.iOctave23.Caption = "2/3 Octave Graphic EQ";
            this.iOctave23.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iOctave23.Id = 217;
            this.iOctave23.Name = "iOctave23";
            this.iOctave23.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOctave23_ItemClick);
            // 
            // iOctave1
            // 
            this.iOctave1.Caption = "1 Octave Graphic EQ";
            this.iOctave1.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iOctave1.Id = 218;
            this.iOctave1.Name = "iOctave1";
            this.iOctave1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOctave1_ItemClick);
            // 
            // iFeedback
            // 
            this.iFeedback.Caption = "Feedback Suppressor";
            this.iFeedback.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iFeedback.Id = 219;
            this.iFeedback.Name = "iFeedback";
            this.iFeedback.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iFeedback_ItemClick);
            // 
            // mFilters
            // 
            this.mFilters.Caption = "Filters";
            this.mFilters.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mFilters.Glyph = Resources.category_filters;
            this.mFilters.Id = 198;
            this.mFilters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iHighPass24),
            new DevExpress.XtraBars.LinkPersistInfo(this.iHighPass48),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLowPass24),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLowPass48),
            new DevExpress.XtraBars.LinkPersistInfo(this.iHighShelf),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLowShelf),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAllPass)});
            this.mFilters.Name = "mFilters";
            this.mFilters.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iHighPass24
            // 
            this.iHighPass24.Caption = "High Pass 6-24 dB/Oct";
            this.iHighPass24.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iHighPass24.Id = 220;
            this.iHighPass24.Name = "iHighPass24";
            this.iHighPass24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHighPass24_ItemClick);
            // 
            // iHighPass48
            // 
            this.iHighPass48.Caption = "High Pass 6-48 dB/Oct";
            this.iHighPass48.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iHighPass48.Id = 221;
            this.iHighPass48.Name = "iHighPass48";
            this.iHighPass48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHighPass48_ItemClick);
            // 
            // iLowPass24
            // 
            this.iLowPass24.Caption = "Low Pass 6-24 dB/Oct";
            this.iLowPass24.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iLowPass24.Id = 222;
            this.iLowPass24.Name = "iLowPass24";
            this.iLowPass24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLowPass24_ItemClick);
            // 
            // iLowPass48
            // 
            this.iLowPass48.Caption = "Low Pass 6-48 dB/Oct";
            this.iLowPass48.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iLowPass48.Id = 223;
            this.iLowPass48.Name = "iLowPass48";
            this.iLowPass48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLowPass48_ItemClick);
            // 
            // iHighShelf
            // 
            this.iHighShelf.Caption = "High Shelf";
            this.iHighShelf.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iHighShelf.Id = 224;
            this.iHighShelf.Name = "iHighShelf";
            this.iHighShelf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iHighShelf_ItemClick);
            // 
            // iLowShelf
            // 
            this.iLowShelf.Caption = "Low Shelf";
            this.iLowShelf.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iLowShelf.Id = 225;
            this.iLowShelf.Name = "iLowShelf";
            this.iLowShelf.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLowShelf_ItemClick);
            // 
            // iAllPass
            // 
            this.iAllPass.Caption = "All Pass";
            this.iAllPass.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iAllPass.Id = 226;
            this.iAllPass.Name = "iAllPass";
            this.iAllPass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAllPass_ItemClick);
            // 
            // mCrossovers
            // 
            this.mCrossovers.Caption = "Crossovers";
            this.mCrossovers.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mCrossovers.Glyph = Resources.category_crossovers;
            this.mCrossovers.Id = 199;
            this.mCrossovers.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.i2Way24),
            new DevExpress.XtraBars.LinkPersistInfo(this.i2Way48),
            new DevExpress.XtraBars.LinkPersistInfo(this.i3Way24),
            new DevExpress.XtraBars.LinkPersistInfo(this.i3Way48),
            new DevExpress.XtraBars.LinkPersistInfo(this.i4Way24),
            new DevExpress.XtraBars.LinkPersistInfo(this.i4Way48)});
            this.mCrossovers.Name = "mCrossovers";
            this.mCrossovers.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // i2Way24
            // 
            this.i2Way24.Caption = "2-Way 6-24 dB/Oct";
            this.i2Way24.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i2Way24.Id = 227;
            this.i2Way24.Name = "i2Way24";
            this.i2Way24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i2Way24_ItemClick);
            // 
            // i2Way48
            // 
            this.i2Way48.Caption = "2-Way 6-48 dB/Oct";
            this.i2Way48.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i2Way48.Id = 228;
            this.i2Way48.Name = "i2Way48";
            this.i2Way48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i2Way48_ItemClick);
            // 
            // i3Way24
            // 
            this.i3Way24.Caption = "3-Way 6-24 dB/Oct";
            this.i3Way24.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i3Way24.Id = 229;
            this.i3Way24.Name = "i3Way24";
            this.i3Way24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i3Way24_ItemClick);
            // 
            // i3Way48
            // 
            this.i3Way48.Caption = "3-Way 6-48 dB/Oct";
            this.i3Way48.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i3Way48.Id = 230;
            this.i3Way48.Name = "i3Way48";
            this.i3Way48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i3Way48_ItemClick);
            // 
            // i4Way24
            // 
            this.i4Way24.Caption = "4-Way 6-24 dB/Oct";
            this.i4Way24.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i4Way24.Id = 231;
            this.i4Way24.Name = "i4Way24";
            this.i4Way24.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i4Way24_ItemClick);
            // 
            // i4Way48
            // 
            this.i4Way48.Caption = "4-Way 6-48 dB/Oct";
            this.i4Way48.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.i4Way48.Id = 232;
            this.i4Way48.Name = "i4Way48";
            this.i4Way48.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.i4Way48_ItemClick);
            // 
            // mDynamics
            // 
            this.mDynamics.Caption = "Dynamics";
            this.mDynamics.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mDynamics.Glyph = Resources.category_dynamics;
            this.mDynamics.Id = 200;
            this.mDynamics.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iLeveler),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCompLimiter),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDucker),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNoiseGate),
            new DevExpress.XtraBars.LinkPersistInfo(this.iANC),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAgc)});
            this.mDynamics.Name = "mDynamics";
            this.mDynamics.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iLeveler
            // 
            this.iLeveler.Caption = "Leveler";
            this.iLeveler.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iLeveler.Id = 233;
            this.iLeveler.Name = "iLeveler";
            this.iLeveler.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLeveler_ItemClick);
            // 
            // iCompLimiter
            // 
            this.iCompLimiter.Caption = "CompLimiter";
            this.iCompLimiter.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iCompLimiter.Id = 234;
            this.iCompLimiter.Name = "iCompLimiter";
            this.iCompLimiter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCompLimiter_ItemClick);
            // 
            // iDucker
            // 
            this.iDucker.Caption = "Ducker";
            this.iDucker.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDucker.Id = 235;
            this.iDucker.Name = "iDucker";
            this.iDucker.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDucker_ItemClick);
            // 
            // iNoiseGate
            // 
            this.iNoiseGate.Caption = "Noise Gate";
            this.iNoiseGate.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iNoiseGate.Id = 236;
            this.iNoiseGate.Name = "iNoiseGate";
            this.iNoiseGate.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iNoiseGate_ItemClick);
            // 
            // iANC
            // 
            this.iANC.Caption = "ANC";
            this.iANC.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iANC.Id = 237;
            this.iANC.Name = "iANC";
            this.iANC.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iANC_ItemClick);
            // 
            // iAgc
            // 
            this.iAgc.Caption = "AGC";
            this.iAgc.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iAgc.Id = 344;
            this.iAgc.Name = "iAgc";
            this.iAgc.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAgc_ItemClick);
            // 
            // mRouters
            // 
            this.mRouters.Caption = "Routers";
            this.mRouters.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mRouters.Glyph = Resources.category_routers;
            this.mRouters.Id = 201;
            this.mRouters.ImageIndex = 0;
            this.mRouters.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRouter),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSourceSelection)});
            this.mRouters.Name = "mRouters";
            this.mRouters.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iRouter
            // 
            this.iRouter.Caption = "Router";
            this.iRouter.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iRouter.Id = 238;
            this.iRouter.Name = "iRouter";
            this.iRouter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRouter_ItemClick);
            // 
            // iSourceSelection
            // 
            this.iSourceSelection.Caption = "Source Selection";
            this.iSourceSelection.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iSourceSelection.Id = 239;
            this.iSourceSelection.Name = "iSourceSelection";
            this.iSourceSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSourceSelection_ItemClick);
            // 
            // mDelays
            // 
            this.mDelays.Caption = "Delays";
            this.mDelays.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.mDelays.Glyph = Resources.category_delays;
            this.mDelays.Id = 202;
            this.mDelays.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay5),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay10),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay50),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay100),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay500),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay1000),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelay2000)});
            this.mDelays.Name = "mDelays";
            this.mDelays.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // 
            // iDelay5
            // 
            this.iDelay5.Caption = "5ms Delay";
            this.iDelay5.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDelay5.Id = 262;
            this.iDelay5.Name = "iDelay5";
            this.iDelay5.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay5_ItemClick);
            // 
            // iDelay10
            // 
            this.iDelay10.Caption = "10ms Delay";
            this.iDelay10.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDelay10.Id = 263;
            this.iDelay10.Name = "iDelay10";
            this.iDelay10.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay10_ItemClick);
            // 
            // iDelay50
            // 
            this.iDelay50.Caption = "50ms Delay";
            this.iDelay50.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDelay50.Id = 264;
            this.iDelay50.Name = "iDelay50";
            this.iDelay50.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay50_ItemClick);
            // 
            // iDelay100
            // 
            this.iDelay100.Caption = "100ms Delay";
            this.iDelay100.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDelay100.Id = 265;
            this.iDelay100.Name = "iDelay100";
            this.iDelay100.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDelay100_ItemClick);
            // 
            // iDelay500
            // 
            this.iDelay500.Caption = "500ms Delay";
            this.iDelay500.CategoryGuid = new Guid("89b55a6e-de82-4124-92d5-2f70937ec63c");
            this.iDelay500.Id = 266;
            this.iDelay500.Name = "iDelay500";
        }
        #endregion

    }
}
