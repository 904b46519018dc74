/*
 * Sets up the main form's toolbars, status bar, auto-hide dock panels, property grid and device
 * grid, and wires their editors to event handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Timers;
using System.Security.Cryptography;

using DevExpress.XtraBars.Docking;

using Node;
using RENRITIA.Utils;
using RENRITIA.Interfaces;
using RENRITIA.DrawLib;

using IXRATOR.Properties;


namespace IXRATOR
{
	public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
	{
		/// <summary>
		/// Each of the eight ruler cursors gets the same look and is assigned to one DevicesView
		/// cursor property.
		/// </summary>
		private void InitializeComponentPart4()
		{
			Node.Draw.CRulerCursor rulerCursor1 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor2 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor3 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor4 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor5 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor6 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor7 = new Node.Draw.CRulerCursor();
			Node.Draw.CRulerCursor rulerCursor8 = new Node.Draw.CRulerCursor();

			statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iStatusbarDeviceList),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iCost, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
			statusBar.OptionsBar.AllowQuickCustomization = false;
			statusBar.OptionsBar.DrawDragBorder = false;
			statusBar.OptionsBar.UseWholeRow = true;
			statusBar.Text = "Status Bar";
			// 
			// iStatusbarDeviceList
			// 
			iStatusbarDeviceList.Caption = "0 devices online";
			this.iStatusbarDeviceList.CategoryGuid = new System.Guid("a02a0235-621d-476e-bab6-aaf07eabb851");
			this.iStatusbarDeviceList.Id = 132;
			this.iStatusbarDeviceList.Name = "iStatusbarDeviceList";
			// 
			// iCost
			// 
			this.iCost.Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
			this.iCost.Caption = "Power Used: 0%";
			this.iCost.Id = 312;
			this.iCost.Name = "iCost";
			this.iCost.TextAlignment = System.Drawing.StringAlignment.Near;
			this.iCost.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCost_ItemClick);
			this.iCost.ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCost_ItemDoubleClick);
			// 
			// styleBar
			// 
			this.styleBar.BarName = "Style";
			this.styleBar.DockCol = 2;
			this.styleBar.DockRow = 2;
			this.styleBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			styleBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iLibPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDevicesPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNetworkPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPropertyPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOutputPanel)});
			this.styleBar.Offset = 631;
			this.styleBar.OptionsBar.AllowQuickCustomization = false;
			this.styleBar.Text = "Style";
			// 
			// layoutBar
			// 
			this.layoutBar.BarName = "Layout";
			this.layoutBar.DockCol = 1;
			this.layoutBar.DockRow = 1;
			this.layoutBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			layoutBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRulerBar,true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGridOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSnapToGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomIn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom1),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomFit),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.tComboZoom, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.mOrder, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mPack),
            new DevExpress.XtraBars.LinkPersistInfo(this.mAlign),
            new DevExpress.XtraBars.LinkPersistInfo(this.mSpace),
            new DevExpress.XtraBars.LinkPersistInfo(this.mCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.mSame)});
			this.layoutBar.OptionsBar.AllowQuickCustomization = false;
			this.layoutBar.Text = "Layout";
			// 
			// tComboZoom
			// 
			this.tComboZoom.Caption = "Zoom Scale";
			this.tComboZoom.CategoryGuid = new System.Guid("22c514ed-169e-4dc3-9080-de181433f576");
			this.tComboZoom.Edit = this.repositoryItemComboBox1;
			this.tComboZoom.EditValue = "100%";
			this.tComboZoom.Id = 192;
			this.tComboZoom.Name = "tComboZoom";
			this.tComboZoom.Width = 70;
			this.tComboZoom.EditValueChanged += new System.EventHandler(this.tComboZoom_EditValueChanged);
			// 
			// repositoryItemComboBox1
			// 
			this.repositoryItemComboBox1.AutoComplete = false;
			this.repositoryItemComboBox1.AutoHeight = false;
			this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox1.Items.AddRange(new object[] {
            "50%",
            "75%",
            "100%",
            "125%",
            "150%",
            "175%",
            "200%"});
			this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
			// 
			// systemBar
			// 
			this.systemBar.BarName = "System";
			this.systemBar.DockCol = 0;
			this.systemBar.DockRow = 2;
			this.systemBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			systemBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iStartService),
            new DevExpress.XtraBars.LinkPersistInfo(this.iStopService),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mOpenDeviceDesign, "", true, false, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCompile),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDownloadDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEnterEditingMode)});
			this.systemBar.OptionsBar.AllowQuickCustomization = false;
			this.systemBar.Text = "System";
			// 
			// barModules
			// 
			this.barModules.BarName = "Modules";
			this.barModules.DockCol = 1;
			this.barModules.DockRow = 2;
			this.barModules.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.barModules.FloatLocation = new System.Drawing.Point(147, 212);
			barModules.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mInputOutput, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.mMixers),
            new DevExpress.XtraBars.LinkPersistInfo(this.mEqualizers),
            new DevExpress.XtraBars.LinkPersistInfo(this.mFilters),
            new DevExpress.XtraBars.LinkPersistInfo(this.mCrossovers),
            new DevExpress.XtraBars.LinkPersistInfo(this.mDynamics),
            new DevExpress.XtraBars.LinkPersistInfo(this.mRouters),
            new DevExpress.XtraBars.LinkPersistInfo(this.mDelays),
            new DevExpress.XtraBars.LinkPersistInfo(this.mControls),
            new DevExpress.XtraBars.LinkPersistInfo(this.mMeters),
            new DevExpress.XtraBars.LinkPersistInfo(this.mGenerators),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mSpeciality, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
			this.barModules.OptionsBar.AllowQuickCustomization = false;
			this.barModules.Text = "Modules";
			// 
			// bar1
			// 
			this.bar1.BarName = "Format";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 3;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iFont),
            new DevExpress.XtraBars.LinkPersistInfo(this.iFontSize),
            new DevExpress.XtraBars.LinkPersistInfo(this.iBold, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iItalic),
            new DevExpress.XtraBars.LinkPersistInfo(this.iUnderline),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLeft, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.iRight),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iForeColor, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iBackgroundColor, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iTextColor, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iBorderColor, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu)});
			this.bar1.OptionsBar.AllowQuickCustomization = false;
			this.bar1.Text = "Format";
			// 
			// iFont
			// 
			this.iFont.Caption = "Font";
			this.iFont.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iFont.Edit = this.repositoryItemFontEdit1;
			this.iFont.Id = 270;
			this.iFont.Name = "iFont";
			this.iFont.Width = 110;
			this.iFont.EditValueChanged += new System.EventHandler(this.iFont_EditValueChanged);
			// 
			// repositoryItemFontEdit1
			// 
			this.repositoryItemFontEdit1.AutoHeight = false;
			this.repositoryItemFontEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemFontEdit1.Name = "repositoryItemFontEdit1";
			// 
			// iFontSize
			// 
			this.iFontSize.Caption = "Font Size";
			this.iFontSize.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iFontSize.Edit = this.repositoryItemComboBox2;
			this.iFontSize.Id = 271;
			this.iFontSize.Name = "iFontSize";
			this.iFontSize.EditValueChanged += new System.EventHandler(this.iFontSize_EditValueChanged);
			// 
			// repositoryItemComboBox2
			// 
			this.repositoryItemComboBox2.AutoComplete = false;
			this.repositoryItemComboBox2.AutoHeight = false;
			this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemComboBox2.DropDownRows = 10;
			this.repositoryItemComboBox2.Items.AddRange(new object[] {
            "7",
            "8",
            "9",
            "10",
            "11",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24",
            "28",
            "36",
            "48",
            "72"});
			this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
			// 
			// iBold
			// 
			this.iBold.Caption = "Bold";
			this.iBold.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iBold.Glyph = global::IXRATOR.Properties.Resources.bold_16x16;
			this.iBold.Id = 285;
			this.iBold.Name = "iBold";
			this.iBold.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iBold_CheckedChanged);
			// 
			// iItalic
			// 
			this.iItalic.Caption = "Italic";
			this.iItalic.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iItalic.Glyph = global::IXRATOR.Properties.Resources.italic_16x16;
			this.iItalic.Id = 284;
			this.iItalic.Name = "iItalic";
			this.iItalic.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iItalic_CheckedChanged);
			// 
			// iUnderline
			// 
			this.iUnderline.Caption = "Underline";
			this.iUnderline.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iUnderline.Glyph = global::IXRATOR.Properties.Resources.underline_16x16;
			this.iUnderline.Id = 283;
			this.iUnderline.Name = "iUnderline";
			this.iUnderline.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iUnderline_CheckedChanged);
			// 
			// iLeft
			// 
			this.iLeft.Caption = "Left";
			this.iLeft.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iLeft.Glyph = global::IXRATOR.Properties.Resources.alignleft_16x16;
			this.iLeft.Id = 286;
			this.iLeft.Name = "iLeft";
			this.iLeft.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLeft_ItemClick);
			// 
			// iCenter
			// 
			this.iCenter.Caption = "Center";
			this.iCenter.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iCenter.Glyph = global::IXRATOR.Properties.Resources.aligncenter_16x16;
			this.iCenter.Id = 287;
			this.iCenter.Name = "iCenter";
			this.iCenter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCenter_ItemClick);
			// 
			// iRight
			// 
			this.iRight.Caption = "Right";
			this.iRight.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iRight.Glyph = global::IXRATOR.Properties.Resources.alignright_16x16;
			this.iRight.Id = 288;
			this.iRight.Name = "iRight";
			this.iRight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRight_ItemClick);
			// 
			// iForeColor
			// 
			this.iForeColor.Caption = "ForeColor";
			this.iForeColor.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iForeColor.Edit = this.repositoryItemColorEdit5;
			this.iForeColor.Glyph = global::IXRATOR.Properties.Resources.colors_16x16;
			this.iForeColor.Id = 289;
			this.iForeColor.Name = "iForeColor";
			this.iForeColor.EditValueChanged += new System.EventHandler(this.iForeColor_EditValueChanged);
			// 
			// repositoryItemColorEdit5
			// 
			this.repositoryItemColorEdit5.AutoHeight = false;
			this.repositoryItemColorEdit5.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit5.Name = "repositoryItemColorEdit5";
			// 
			// iBackgroundColor
			// 
			this.iBackgroundColor.Caption = "Background Color";
			this.iBackgroundColor.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iBackgroundColor.Edit = this.repositoryItemColorEdit2;
			this.iBackgroundColor.Glyph = global::IXRATOR.Properties.Resources.pictureshapefillcolor_16x16;
			this.iBackgroundColor.Id = 280;
			this.iBackgroundColor.Name = "iBackgroundColor";
			this.iBackgroundColor.EditValueChanged += new System.EventHandler(this.iBackgroundColor_EditValueChanged);
			// 
			// repositoryItemColorEdit2
			// 
			this.repositoryItemColorEdit2.AutoHeight = false;
			this.repositoryItemColorEdit2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit2.Name = "repositoryItemColorEdit2";
			// 
			// iTextColor
			// 
			this.iTextColor.Caption = "Text Color";
			this.iTextColor.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iTextColor.Edit = this.repositoryItemColorEdit3;
			this.iTextColor.Glyph = global::IXRATOR.Properties.Resources.changefontstyle_16x16;
			this.iTextColor.Id = 281;
			this.iTextColor.Name = "iTextColor";
			this.iTextColor.EditValueChanged += new System.EventHandler(this.iTextColor_EditValueChanged);
			// 
			// repositoryItemColorEdit3
			// 
			this.repositoryItemColorEdit3.AutoHeight = false;
			this.repositoryItemColorEdit3.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit3.Name = "repositoryItemColorEdit3";
			// 
			// iBorderColor
			// 
			this.iBorderColor.Caption = "Border Color";
			this.iBorderColor.CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
			this.iBorderColor.Edit = this.repositoryItemColorEdit4;
			this.iBorderColor.Glyph = global::IXRATOR.Properties.Resources.pictureshapeoutlinecolor_16x16;
			this.iBorderColor.Id = 282;
			this.iBorderColor.Name = "iBorderColor";
			this.iBorderColor.EditValueChanged += new System.EventHandler(this.iBorderColor_EditValueChanged);
			// 
			// repositoryItemColorEdit4
			// 
			this.repositoryItemColorEdit4.AutoHeight = false;
			this.repositoryItemColorEdit4.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit4.Name = "repositoryItemColorEdit4";
			// 
			// barAndDockingController
			// 
			this.barAndDockingController.PropertiesBar.AllowLinkLighting = false;
			this.barAndDockingController.PropertiesBar.DefaultGlyphSize = new System.Drawing.Size(16, 16);
			this.barAndDockingController.PropertiesBar.DefaultLargeGlyphSize = new System.Drawing.Size(32, 32);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(796, 119);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 549);
			this.barDockControlBottom.Size = new System.Drawing.Size(796, 25);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 119);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 430);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(796, 119);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 430);
			// 
			// dockManager
			// 
			this.dockManager.AllowGlyphSkinning = true;
			this.dockManager.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerRight,
            this.hideContainerBottom});
			dockManager.AutoHideSpeed = 15000;
			dockManager.Controller = this.barAndDockingController;
			dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
			dockManager.DockingOptions.ShowCaptionImage = true;
			dockManager.DockModeVS2005FadeFramesCount = 0;
			dockManager.DockModeVS2005FadeSpeed = 0;
			dockManager.Form = this;
			dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.outputPanel,
            this.powerUsagePanel});
			dockManager.MenuManager = this.barManager;
			dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.libPanel});
			dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
			// 
			// hideContainerRight
			// 
			this.hideContainerRight.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.hideContainerRight.Controls.Add(this.networkPanel);
			this.hideContainerRight.Controls.Add(this.propertyPanel);
			this.hideContainerRight.Controls.Add(this.overviewPanel);
			this.hideContainerRight.Dock = DockStyle.Right;
			this.hideContainerRight.Location = new System.Drawing.Point(772, 119);
			this.hideContainerRight.Name = "hideContainerRight";
			this.hideContainerRight.Size = new System.Drawing.Size(24, 430);
			// 
			// networkPanel
			// 
			this.networkPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.networkPanel.Controls.Add(this.networkPanel_Container);
			this.networkPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.networkPanel.FloatSize = new System.Drawing.Size(242, 220);
			this.networkPanel.ID = new System.Guid("ca3c739e-67d8-46cc-8b1f-372ace6a6fee");
			this.networkPanel.Image = global::IXRATOR.Properties.Resources.panel_network;
			this.networkPanel.Location = new System.Drawing.Point(472, 119);
			this.networkPanel.Name = "networkPanel";
			this.networkPanel.Options.AllowDockAsTabbedDocument = false;
			this.networkPanel.OriginalSize = new System.Drawing.Size(300, 300);
			this.networkPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.networkPanel.SavedIndex = 1;
			this.networkPanel.Size = new System.Drawing.Size(300, 408);
			this.networkPanel.Text = "Network Audio Map";
			this.networkPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			// 
			// networkPanel_Container
			// 
			this.networkPanel_Container.Controls.Add(this.DevicesView);
			this.networkPanel_Container.Location = new System.Drawing.Point(4, 23);
			this.networkPanel_Container.Name = "networkPanel_Container";
			this.networkPanel_Container.Size = new System.Drawing.Size(292, 381);
			this.networkPanel_Container.TabIndex = 0;
			// 
			// DevicesView
			// 
			this.DevicesView.AllowCopy = false;
			this.DevicesView.AllowDragOut = false;
			this.DevicesView.AllowDrop = false;
			this.DevicesView.AllowLink = false;
			this.DevicesView.ArrowMoveLarge = 10F;
			this.DevicesView.ArrowMoveSmall = 1F;
			this.DevicesView.AutoScrollRegion = new System.Drawing.Size(16, 16);
			this.DevicesView.BackColor = System.Drawing.Color.White;
			rulerCursor1.BackColor = System.Drawing.Color.White;
			rulerCursor1.ForeColor = System.Drawing.Color.Blue;
			rulerCursor1.Height = 22;
			rulerCursor1.Size = new System.Drawing.Size(1, 22);
			rulerCursor1.Value = 0D;
			rulerCursor1.Width = 1;
			this.DevicesView.BottomObjectCursor = rulerCursor1;
			this.DevicesView.ContextClickSingleSelection = false;
			this.DevicesView.DisableKeys = Node.CViewDisableKeys.None;
			this.DevicesView.Dock = DockStyle.Fill;
			this.DevicesView.DragsRealtime = true;
			this.DevicesView.ExternalDragDropsOnEnter = true;
			this.DevicesView.GridCellSizeHeight = 25F;
			this.DevicesView.GridCellSizeWidth = 25F;
			this.DevicesView.GridLineDashStyle = System.Drawing.Drawing2D.DashStyle.Custom;
			this.DevicesView.GridMajorLineColor = System.Drawing.Color.LightGray;
			this.DevicesView.GridMajorLineFrequency = new System.Drawing.Size(4, 4);
			this.DevicesView.GridUnboundedSpots = 0;
			this.DevicesView.HasLinkSignal = false;
			rulerCursor2.BackColor = System.Drawing.Color.White;
			rulerCursor2.ForeColor = System.Drawing.Color.Blue;
			rulerCursor2.Height = 22;
			rulerCursor2.Size = new System.Drawing.Size(1, 22);
			rulerCursor2.Value = 0D;
			rulerCursor2.Width = 1;
			this.DevicesView.HorizontalCenterObjectCursor = rulerCursor2;
			rulerCursor3.BackColor = System.Drawing.Color.White;
			rulerCursor3.ForeColor = System.Drawing.Color.Blue;
			rulerCursor3.Height = 22;
			rulerCursor3.Size = new System.Drawing.Size(1, 22);
			rulerCursor3.Value = 0D;
			rulerCursor3.Width = 1;
			this.DevicesView.HorizontalRulerMouseCursor = rulerCursor3;
			this.DevicesView.IsDocumentChanged = true;
			rulerCursor4.BackColor = System.Drawing.Color.White;
			rulerCursor4.ForeColor = System.Drawing.Color.Blue;
			rulerCursor4.Height = 22;
			rulerCursor4.Size = new System.Drawing.Size(1, 22);
			rulerCursor4.Value = 0D;
			rulerCursor4.Width = 1;
			this.DevicesView.LeftObjectCursor = rulerCursor4;
			this.DevicesView.Location = new System.Drawing.Point(0, 0);
			this.DevicesView.Name = "DevicesView";
			this.DevicesView.NoFocusSelectionColor = System.Drawing.Color.Chartreuse;
			this.DevicesView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Invisible;
			this.DevicesView.PortGravity = 10F;
			rulerCursor5.BackColor = System.Drawing.Color.White;
			rulerCursor5.ForeColor = System.Drawing.Color.Blue;
			rulerCursor5.Height = 22;
			rulerCursor5.Size = new System.Drawing.Size(1, 22);
			rulerCursor5.Value = 0D;
			rulerCursor5.Width = 1;
			this.DevicesView.RightObjectCursor = rulerCursor5;
			this.DevicesView.SelectInRectangleStyle = Node.CPickInRectangleStyle.IncludeBounds;
			this.DevicesView.ShowsNegativeCoordinates = false;
			this.DevicesView.Size = new System.Drawing.Size(292, 381);
			this.DevicesView.TabIndex = 0;
			rulerCursor6.BackColor = System.Drawing.Color.White;
			rulerCursor6.ForeColor = System.Drawing.Color.Blue;
			rulerCursor6.Height = 22;
			rulerCursor6.Size = new System.Drawing.Size(1, 22);
			rulerCursor6.Value = 0D;
			rulerCursor6.Width = 1;
			this.DevicesView.TopObjectCursor = rulerCursor6;
			rulerCursor7.BackColor = System.Drawing.Color.White;
			rulerCursor7.ForeColor = System.Drawing.Color.Blue;
			rulerCursor7.Height = 22;
			rulerCursor7.Size = new System.Drawing.Size(1, 22);
			rulerCursor7.Value = 0D;
			rulerCursor7.Width = 1;
			this.DevicesView.VerticalCenterObjectCursor = rulerCursor7;
			rulerCursor8.BackColor = System.Drawing.Color.White;
			rulerCursor8.ForeColor = System.Drawing.Color.Blue;
			rulerCursor8.Height = 22;
			rulerCursor8.Size = new System.Drawing.Size(1, 22);
			rulerCursor8.Value = 0D;
			rulerCursor8.Width = 1;
			this.DevicesView.VerticalRulerMouseCursor = rulerCursor8;
			// 
			// propertyPanel
			// 
			this.propertyPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.propertyPanel.Controls.Add(this.dockPanel2_Container);
			this.propertyPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.propertyPanel.FloatSize = new System.Drawing.Size(97, 174);
			this.propertyPanel.FloatVertical = true;
			this.propertyPanel.ID = new System.Guid("c209ea98-4cef-474e-9219-31f480ff0c14");
			this.propertyPanel.Image = global::IXRATOR.Properties.Resources.panel_property;
			this.propertyPanel.Location = new System.Drawing.Point(514, 119);
			this.propertyPanel.Name = "propertyPanel";
			this.propertyPanel.Options.AllowDockAsTabbedDocument = false;
			this.propertyPanel.OriginalSize = new System.Drawing.Size(258, 423);
			this.propertyPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.propertyPanel.SavedIndex = 1;
			this.propertyPanel.Size = new System.Drawing.Size(258, 408);
			this.propertyPanel.Text = "Properties";
			this.propertyPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			// 
			// dockPanel2_Container
			// 
			this.dockPanel2_Container.Controls.Add(this.splitContainerControl1);
			this.dockPanel2_Container.Location = new System.Drawing.Point(4, 23);
			this.dockPanel2_Container.Name = "dockPanel2_Container";
			this.dockPanel2_Container.Size = new System.Drawing.Size(250, 381);
			this.dockPanel2_Container.TabIndex = 0;
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = DockStyle.Fill;
			this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
			this.splitContainerControl1.Horizontal = false;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Controls.Add(this.tableLayoutPanel1);
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Controls.Add(this.propertyDescriptionControl1);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(250, 381);
			this.splitContainerControl1.SplitterPosition = 355;
			this.splitContainerControl1.TabIndex = 2;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 1;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Controls.Add(this.comboNode, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.propertyGrid, 0, 1);
			this.tableLayoutPanel1.Dock = DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 2;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 356);
			this.tableLayoutPanel1.TabIndex = 2;
			// 
			// comboNode
			// 
			this.comboNode.Dock = DockStyle.Top;
			this.comboNode.Location = new System.Drawing.Point(3, 3);
			this.comboNode.MenuManager = this.barManager;
			this.comboNode.Name = "comboNode";
			this.comboNode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboNode.Properties.DropDownRows = 20;
			this.comboNode.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.LiveResize;
			this.comboNode.Properties.PopupSizeable = true;
			this.comboNode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
			this.comboNode.Size = new System.Drawing.Size(244, 20);
			this.comboNode.TabIndex = 1;
			this.comboNode.SelectedIndexChanged += new System.EventHandler(this.comboNode_SelectedIndexChanged);
			// 
			// propertyGrid
			// 
			this.propertyGrid.DefaultEditors.AddRange(new DevExpress.XtraVerticalGrid.Rows.DefaultEditor[] {
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(bool), this.repositoryItemCheckEdit1),
            new DevExpress.XtraVerticalGrid.Rows.DefaultEditor(typeof(System.Drawing.Color), this.repositoryItemColorEdit1)});
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.Location = new System.Drawing.Point(0, 30);
			this.propertyGrid.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
			this.propertyGrid.OptionsBehavior.ResizeRowHeaders = false;
			this.propertyGrid.OptionsView.ShowRootCategories = false;
			this.propertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemColorEdit1});
			this.propertyGrid.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowAlways;
			this.propertyGrid.Size = new System.Drawing.Size(247, 323);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.OfficeAnimation;
			// 
			// repositoryItemCheckEdit1
			// 
			this.repositoryItemCheckEdit1.AutoHeight = false;
			this.repositoryItemCheckEdit1.Caption = "Check";
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			// 
			// repositoryItemColorEdit1
			// 
			this.repositoryItemColorEdit1.AutoHeight = false;
			this.repositoryItemColorEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.repositoryItemColorEdit1.Name = "repositoryItemColorEdit1";
			this.repositoryItemColorEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
			// 
			// propertyDescriptionControl1
			// 
			this.propertyDescriptionControl1.Dock = DockStyle.Fill;
			this.propertyDescriptionControl1.Location = new System.Drawing.Point(0, 0);
			this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
			this.propertyDescriptionControl1.PropertyGrid = this.propertyGrid;
			this.propertyDescriptionControl1.Size = new System.Drawing.Size(250, 20);
			this.propertyDescriptionControl1.TabIndex = 1;
			this.propertyDescriptionControl1.TabStop = false;
			// 
			// overviewPanel
			// 
			this.overviewPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.overviewPanel.Controls.Add(this.dockPanel3_Container);
			this.overviewPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.overviewPanel.FloatSize = new System.Drawing.Size(260, 227);
			this.overviewPanel.ID = new System.Guid("02dd1771-0ee1-4709-83f8-0131b1bd941b");
			this.overviewPanel.Image = global::IXRATOR.Properties.Resources.panel_overview;
			this.overviewPanel.Location = new System.Drawing.Point(514, 119);
			this.overviewPanel.Name = "overviewPanel";
			this.overviewPanel.Options.AllowDockAsTabbedDocument = false;
			this.overviewPanel.OriginalSize = new System.Drawing.Size(258, 423);
			this.overviewPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
			this.overviewPanel.SavedIndex = 1;
			this.overviewPanel.Size = new System.Drawing.Size(258, 408);
			this.overviewPanel.Text = "Overview";
			this.overviewPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			// 
			// dockPanel3_Container
			// 
			this.dockPanel3_Container.Controls.Add(this.Overview);
			this.dockPanel3_Container.Location = new System.Drawing.Point(4, 23);
			this.dockPanel3_Container.Name = "dockPanel3_Container";
			this.dockPanel3_Container.Size = new System.Drawing.Size(250, 381);
			this.dockPanel3_Container.TabIndex = 0;
			// 
			// Overview
			// 
			this.Overview.AllowCopy = false;
			this.Overview.AllowDelete = false;
			this.Overview.AllowDragOut = false;
			this.Overview.AllowDrop = false;
			this.Overview.AllowEdit = false;
			this.Overview.AllowInsert = false;
			this.Overview.AllowLink = false;
			this.Overview.ArrowMoveLarge = 10F;
			this.Overview.ArrowMoveSmall = 1F;
			this.Overview.BackColor = System.Drawing.Color.White;
			this.Overview.Dock = DockStyle.Fill;
			this.Overview.DocScale = 0.25F;
			this.Overview.DragsRealtime = true;
			this.Overview.HasLinkSignal = false;
			this.Overview.IsDocumentChanged = true;
			this.Overview.Location = new System.Drawing.Point(0, 0);
			this.Overview.Name = "Overview";
			this.Overview.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Invisible;
			this.Overview.ShowsNegativeCoordinates = false;
			this.Overview.Size = new System.Drawing.Size(250, 381);
			this.Overview.TabIndex = 0;
			// 
			// hideContainerBottom
			// 
			this.hideContainerBottom.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
			this.hideContainerBottom.Controls.Add(this.devicesPanel);
			this.hideContainerBottom.Dock = DockStyle.Bottom;
			this.hideContainerBottom.Location = new System.Drawing.Point(0, 527);
			this.hideContainerBottom.Name = "hideContainerBottom";
			this.hideContainerBottom.Size = new System.Drawing.Size(772, 22);
			// 
			// devicesPanel
			// 
			this.devicesPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.devicesPanel.Controls.Add(this.controlContainer1);
			this.devicesPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.devicesPanel.FloatSize = new System.Drawing.Size(502, 296);
			this.devicesPanel.FloatVertical = true;
			this.devicesPanel.ID = new System.Guid("f1a5e2d6-5193-4d2f-b007-32f480875c19");
			this.devicesPanel.Image = global::IXRATOR.Properties.Resources.panel_devices;
			this.devicesPanel.Location = new System.Drawing.Point(0, 314);
			this.devicesPanel.Name = "devicesPanel";
			this.devicesPanel.Options.AllowDockAsTabbedDocument = false;
			this.devicesPanel.OriginalSize = new System.Drawing.Size(200, 213);
			this.devicesPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
			this.devicesPanel.SavedIndex = 0;
			this.devicesPanel.Size = new System.Drawing.Size(772, 213);
			this.devicesPanel.Text = "Devices";
			this.devicesPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
			// 
			// controlContainer1
			// 
			this.controlContainer1.AutoScroll = true;
			this.controlContainer1.Controls.Add(this.labelControl1);
			this.controlContainer1.Controls.Add(this.gridDevice);
			this.controlContainer1.Controls.Add(this.btnSetPort);
			this.controlContainer1.Controls.Add(this.btnDeviceProtection);
			this.controlContainer1.Controls.Add(this.btnReboot);
			this.controlContainer1.Controls.Add(this.btnSetInternalIP);
			this.controlContainer1.Controls.Add(this.btnSetName);
			this.controlContainer1.Controls.Add(this.btnOpenDesign);
			this.controlContainer1.Controls.Add(this.btnDeviceInfo);
			this.controlContainer1.Location = new System.Drawing.Point(4, 23);
			this.controlContainer1.Name = "controlContainer1";
			this.controlContainer1.Size = new System.Drawing.Size(764, 186);
			this.controlContainer1.TabIndex = 0;
			// 
			// labelControl1
			// 
			this.labelControl1.Location = new System.Drawing.Point(6, 5);
			this.labelControl1.Name = "labelControl1";
			this.labelControl1.Size = new System.Drawing.Size(96, 13);
			this.labelControl1.TabIndex = 17;
			this.labelControl1.Text = "All available Devices";
			// 
			// gridDevice
			// 
			this.gridDevice.AllowDrop = true;
			this.gridDevice.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
								| AnchorStyles.Left) 
								| AnchorStyles.Right)));
			this.gridDevice.Location = new System.Drawing.Point(3, 23);
			this.gridDevice.MainView = this.gridDeviceView;
			this.gridDevice.Name = "gridDevice";
			this.gridDevice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4});
			this.gridDevice.Size = new System.Drawing.Size(632, 159);
			this.gridDevice.TabIndex = 15;
			this.gridDevice.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridDeviceView});
			// 
			// gridDeviceView
			// 
			this.gridDeviceView.ActiveFilterEnabled = false;
			this.gridDeviceView.Appearance.HeaderPanel.Options.UseTextOptions = true;
			this.gridDeviceView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridDeviceView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn9,
            this.gridColumn11,
            this.gridColumn10,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn1});
			this.gridDeviceView.GridControl = this.gridDevice;
			this.gridDeviceView.Name = "gridDeviceView";
			this.gridDeviceView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
			this.gridDeviceView.OptionsBehavior.Editable = false;
			this.gridDeviceView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
			this.gridDeviceView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
			this.gridDeviceView.OptionsBehavior.ReadOnly = true;
			this.gridDeviceView.OptionsCustomization.AllowColumnMoving = false;
			this.gridDeviceView.OptionsCustomization.AllowFilter = false;
			this.gridDeviceView.OptionsCustomization.AllowGroup = false;
			this.gridDeviceView.OptionsCustomization.AllowQuickHideColumns = false;
			this.gridDeviceView.OptionsMenu.EnableFooterMenu = false;
			this.gridDeviceView.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridDeviceView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.True;
			this.gridDeviceView.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridDeviceView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
			this.gridDeviceView.OptionsMenu.ShowGroupSortSummaryItems = false;
			this.gridDeviceView.OptionsMenu.ShowSplitItem = false;
			this.gridDeviceView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
			this.gridDeviceView.OptionsView.ShowGroupPanel = false;
			this.gridDeviceView.OptionsView.ShowIndicator = false;
			this.gridDeviceView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridDeviceView_PopupMenuShowing);
			this.gridDeviceView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridDeviceView_FocusedRowChanged);
			this.gridDeviceView.DoubleClick += new System.EventHandler(this.gridDeviceView_DoubleClick);
			// 
			// gridColumn9
			// 
			this.gridColumn9.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn9.Caption = "Device ID";
			this.gridColumn9.FieldName = "DeviceID";
			this.gridColumn9.Name = "gridColumn9";
			this.gridColumn9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn9.OptionsColumn.AllowIncrementalSearch = false;
			this.gridColumn9.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn9.OptionsColumn.AllowMove = false;
			this.gridColumn9.OptionsColumn.AllowShowHide = false;
			this.gridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn9.OptionsColumn.FixedWidth = true;
			this.gridColumn9.OptionsFilter.AllowAutoFilter = false;
			this.gridColumn9.OptionsFilter.AllowFilter = false;
			this.gridColumn9.Visible = true;
			this.gridColumn9.VisibleIndex = 0;
			this.gridColumn9.Width = 100;
			// 
			// gridColumn11
			// 
			this.gridColumn11.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn11.Caption = "Device Name";
			this.gridColumn11.FieldName = "DeviceName";
			this.gridColumn11.Name = "gridColumn11";
			this.gridColumn11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn11.OptionsColumn.AllowIncrementalSearch = false;
			this.gridColumn11.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn11.OptionsColumn.AllowMove = false;
			this.gridColumn11.OptionsColumn.AllowShowHide = false;
			this.gridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn11.OptionsColumn.FixedWidth = true;
			this.gridColumn11.OptionsFilter.AllowAutoFilter = false;
			this.gridColumn11.OptionsFilter.AllowFilter = false;
			this.gridColumn11.Visible = true;
			this.gridColumn11.VisibleIndex = 1;
			this.gridColumn11.Width = 100;
			// 
			// gridColumn10
			// 
			this.gridColumn10.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn10.Caption = "Device IP";
			this.gridColumn10.FieldName = "IP";
			this.gridColumn10.Name = "gridColumn10";
			this.gridColumn10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn10.OptionsColumn.AllowIncrementalSearch = false;
			this.gridColumn10.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn10.OptionsColumn.AllowMove = false;
			this.gridColumn10.OptionsColumn.AllowShowHide = false;
			this.gridColumn10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
			this.gridColumn10.OptionsColumn.FixedWidth = true;
			this.gridColumn10.OptionsFilter.AllowAutoFilter = false;
			this.gridColumn10.OptionsFilter.AllowFilter = false;
			this.gridColumn10.Visible = true;
			this.gridColumn10.VisibleIndex = 2;
			this.gridColumn10.Width = 100;
			// 
			// gridColumn2
			// 
			this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn2.Caption = "Stage";
			this.gridColumn2.FieldName = "Stage";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.FixedWidth = true;
			this.gridColumn2.Visible = true;
			this.gridColumn2.VisibleIndex = 3;
			this.gridColumn2.Width = 55;
			// 
			// gridColumn3
			// 
			this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn3.Caption = "Protection";
			this.gridColumn3.FieldName = "Protection";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.FixedWidth = true;
			this.gridColumn3.Visible = true;
			this.gridColumn3.VisibleIndex = 4;
			this.gridColumn3.Width = 60;
			// 
			// gridColumn4
			// 
			this.gridColumn4.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn4.Caption = "Login User";
			this.gridColumn4.FieldName = "User";
			this.gridColumn4.Name = "gridColumn4";
			this.gridColumn4.OptionsColumn.FixedWidth = true;
			this.gridColumn4.Visible = true;
			this.gridColumn4.VisibleIndex = 5;
			this.gridColumn4.Width = 80;
			// 
			// gridColumn5
			// 
			this.gridColumn5.AppearanceCell.Options.UseTextOptions = true;
			this.gridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this.gridColumn5.Caption = "User Privilege";
			this.gridColumn5.FieldName = "Privilege";
		}
	}
}
