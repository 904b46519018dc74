/*
 * Continues building the main window: the help menu, the docked toolbars and status bar, and the
 * dock manager with its auto-hide property, overview and devices panels, including the read-only
 * device grid.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraWaitForm;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using RENRITIA.Interfaces;

using log4net;

using Node;

using RENRITIA.Upgrade.JALLAZO;

#endregion

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        #region 初始化

        /// <summary>
        /// Only sets properties and handlers on existing fields, so those controls must already be
        /// created before this runs.
        /// </summary>
        private void InitializeComponentPart4()
        {
            ((DevExpress.XtraBars.BarItem)(this.iCloseWindow)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCloseWindow_ItemClick);
            // 
            // barMdiChildrenListItem1
            // 
            ((DevExpress.XtraBars.BarItem)(this.barMdiChildrenListItem1)).Caption = "barMdiChildrenListItem1";
            ((DevExpress.XtraBars.BarItem)(this.barMdiChildrenListItem1)).CategoryGuid = new System.Guid("15ae6b0c-511f-41dc-bf34-4ae4771dfd3c");
            ((DevExpress.XtraBars.BarItem)(this.barMdiChildrenListItem1)).Id = 315;
            ((DevExpress.XtraBars.BarItem)(this.barMdiChildrenListItem1)).Name = "barMdiChildrenListItem1";
            // 
            // mHelp
            // 
            ((DevExpress.XtraBars.BarItem)(this.mHelp)).Caption = "&Help";
            ((DevExpress.XtraBars.BarItem)(this.mHelp)).CategoryGuid = new System.Guid("e4bab6e1-b926-4e23-9ab2-306dec576970");
            ((DevExpress.XtraBars.BarItem)(this.mHelp)).Id = 10;
            ((DevExpress.XtraBars.BarLinkContainerItem)(this.mHelp)).LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iContent),
            new DevExpress.XtraBars.LinkPersistInfo(this.iAbout)});
            ((DevExpress.XtraBars.BarItem)(this.mHelp)).Name = "mHelp";
            // 
            // iContent
            // 
            ((DevExpress.XtraBars.BarItem)(this.iContent)).Caption = "Content";
            ((DevExpress.XtraBars.BarItem)(this.iContent)).CategoryGuid = new System.Guid("1a1f510e-ff2a-420c-a65f-58eb243827bc");
            ((DevExpress.XtraBars.BarItem)(this.iContent)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.content;
            ((DevExpress.XtraBars.BarItem)(this.iContent)).Id = 158;
            ((DevExpress.XtraBars.BarItem)(this.iContent)).ItemShortcut = new DevExpress.XtraBars.BarShortcut((System.Windows.Forms.Keys)(System.Windows.Forms.Keys.F1));
            ((DevExpress.XtraBars.BarItem)(this.iContent)).Name = "iContent";
            ((DevExpress.XtraBars.BarItem)(this.iContent)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iContent_ItemClick);
            // 
            // iAbout
            // 
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).Caption = "&About...";
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).CategoryGuid = new System.Guid("1a1f510e-ff2a-420c-a65f-58eb243827bc");
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.about;
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).Id = 11;
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).Name = "iAbout";
            ((DevExpress.XtraBars.BarItem)(this.iAbout)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iAbout_ItemClick);
            // 
            // iFactoryTest
            // 
            ((DevExpress.XtraBars.BarItem)(this.iFactoryTest)).Caption = "FactoryTest";
            ((DevExpress.XtraBars.BarItem)(this.iFactoryTest)).CategoryGuid = new System.Guid("ea4be997-b4b9-48fc-9efa-2ebe05bd7dc1");
            ((DevExpress.XtraBars.BarItem)(this.iFactoryTest)).Id = 316;
            ((DevExpress.XtraBars.BarItem)(this.iFactoryTest)).Name = "iFactoryTest";
            ((DevExpress.XtraBars.BarItem)(this.iFactoryTest)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iFactoryTest_ItemClick);
            // 
            // standardBar
            // 
            this.standardBar.BarName = "Standard";
            this.standardBar.DockCol = 0;
            this.standardBar.DockRow = 1;
            this.standardBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.standardBar.FloatLocation = new System.Drawing.Point(156, 224);
            this.standardBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.menuDesigner),
            new DevExpress.XtraBars.LinkPersistInfo(this.iNew),
            new DevExpress.XtraBars.LinkPersistInfo(this.iOpen),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCut, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPaste),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPrint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iContent)});
            this.standardBar.OptionsBar.AllowQuickCustomization = false;
            this.standardBar.Text = "Standard";
            // 
            // statusBar
            // 
            this.statusBar.BarName = "Status Bar";
            this.statusBar.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.statusBar.DockCol = 0;
            this.statusBar.DockRow = 0;
            this.statusBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.statusBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iStatusbarDeviceList),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.iCost, "", true, true, true, 0, null, DevExpress.XtraBars.BarItemPaintStyle.Caption)});
            this.statusBar.OptionsBar.AllowQuickCustomization = false;
            this.statusBar.OptionsBar.DrawDragBorder = false;
            this.statusBar.OptionsBar.UseWholeRow = true;
            this.statusBar.Text = "Status Bar";
            // 
            // iStatusbarDeviceList
            // 
            ((DevExpress.XtraBars.BarItem)(this.iStatusbarDeviceList)).Caption = "0 devices online";
            ((DevExpress.XtraBars.BarItem)(this.iStatusbarDeviceList)).CategoryGuid = new System.Guid("a02a0235-621d-476e-bab6-aaf07eabb851");
            ((DevExpress.XtraBars.BarItem)(this.iStatusbarDeviceList)).Id = 132;
            ((DevExpress.XtraBars.BarItem)(this.iStatusbarDeviceList)).Name = "iStatusbarDeviceList";
            // 
            // iCost
            // 
            ((DevExpress.XtraBars.BarItem)(this.iCost)).Alignment = DevExpress.XtraBars.BarItemLinkAlignment.Right;
            ((DevExpress.XtraBars.BarItem)(this.iCost)).Caption = "Power Used: 0%";
            ((DevExpress.XtraBars.BarItem)(this.iCost)).Id = 312;
            ((DevExpress.XtraBars.BarItem)(this.iCost)).Name = "iCost";
            this.iCost.TextAlignment = System.Drawing.StringAlignment.Near;
            ((DevExpress.XtraBars.BarItem)(this.iCost)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCost_ItemClick);
            ((DevExpress.XtraBars.BarItem)(this.iCost)).ItemDoubleClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCost_ItemDoubleClick);
            // 
            // styleBar
            // 
            this.styleBar.BarName = "Style";
            this.styleBar.DockCol = 2;
            this.styleBar.DockRow = 2;
            this.styleBar.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.styleBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iLibPanel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDevicesPanel),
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
            this.layoutBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRulerBar, true),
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
            this.systemBar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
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
            this.barModules.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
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
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.mSpeciality, DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu),
            new DevExpress.XtraBars.LinkPersistInfo(this.mAmplifier)});
            this.barModules.OptionsBar.AllowQuickCustomization = false;
            this.barModules.Text = "Modules";

            // 
            // bar1
            // 
            this.bar1.BarName = "Format";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 3;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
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
            ((DevExpress.XtraBars.BarItem)(this.iFont)).Caption = "Font";
            ((DevExpress.XtraBars.BarItem)(this.iFont)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iFont.Edit = this.repositoryItemFontEdit1;
            ((DevExpress.XtraBars.BarItem)(this.iFont)).Id = 270;
            ((DevExpress.XtraBars.BarItem)(this.iFont)).Name = "iFont";
            ((DevExpress.XtraBars.BarItem)(this.iFont)).Width = 110;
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
            ((DevExpress.XtraBars.BarItem)(this.iFontSize)).Caption = "Font Size";
            ((DevExpress.XtraBars.BarItem)(this.iFontSize)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iFontSize.Edit = this.repositoryItemComboBox2;
            ((DevExpress.XtraBars.BarItem)(this.iFontSize)).Id = 271;
            ((DevExpress.XtraBars.BarItem)(this.iFontSize)).Name = "iFontSize";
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
            ((DevExpress.XtraBars.BarItem)(this.iBold)).Caption = "Bold";
            ((DevExpress.XtraBars.BarItem)(this.iBold)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iBold)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.bold_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iBold)).Id = 285;
            ((DevExpress.XtraBars.BarItem)(this.iBold)).Name = "iBold";
            this.iBold.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iBold_CheckedChanged);
            // 
            // iItalic
            // 
            ((DevExpress.XtraBars.BarItem)(this.iItalic)).Caption = "Italic";
            ((DevExpress.XtraBars.BarItem)(this.iItalic)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iItalic)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.italic_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iItalic)).Id = 284;
            ((DevExpress.XtraBars.BarItem)(this.iItalic)).Name = "iItalic";
            this.iItalic.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iItalic_CheckedChanged);
            // 
            // iUnderline
            // 
            ((DevExpress.XtraBars.BarItem)(this.iUnderline)).Caption = "Underline";
            ((DevExpress.XtraBars.BarItem)(this.iUnderline)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iUnderline)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.underline_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iUnderline)).Id = 283;
            ((DevExpress.XtraBars.BarItem)(this.iUnderline)).Name = "iUnderline";
            this.iUnderline.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.iUnderline_CheckedChanged);
            // 
            // iLeft
            // 
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).Caption = "Left";
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.alignleft_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).Id = 286;
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).Name = "iLeft";
            ((DevExpress.XtraBars.BarItem)(this.iLeft)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLeft_ItemClick);
            // 
            // iCenter
            // 
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).Caption = "Center";
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.aligncenter_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).Id = 287;
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).Name = "iCenter";
            ((DevExpress.XtraBars.BarItem)(this.iCenter)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iCenter_ItemClick);
            // 
            // iRight
            // 
            ((DevExpress.XtraBars.BarItem)(this.iRight)).Caption = "Right";
            ((DevExpress.XtraBars.BarItem)(this.iRight)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            ((DevExpress.XtraBars.BarItem)(this.iRight)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.alignright_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iRight)).Id = 288;
            ((DevExpress.XtraBars.BarItem)(this.iRight)).Name = "iRight";
            ((DevExpress.XtraBars.BarItem)(this.iRight)).ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRight_ItemClick);
            // 
            // iForeColor
            // 
            ((DevExpress.XtraBars.BarItem)(this.iForeColor)).Caption = "ForeColor";
            ((DevExpress.XtraBars.BarItem)(this.iForeColor)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iForeColor.Edit = this.repositoryItemColorEdit5;
            ((DevExpress.XtraBars.BarItem)(this.iForeColor)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.colors_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iForeColor)).Id = 289;
            ((DevExpress.XtraBars.BarItem)(this.iForeColor)).Name = "iForeColor";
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
            ((DevExpress.XtraBars.BarItem)(this.iBackgroundColor)).Caption = "Background Color";
            ((DevExpress.XtraBars.BarItem)(this.iBackgroundColor)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iBackgroundColor.Edit = this.repositoryItemColorEdit2;
            ((DevExpress.XtraBars.BarItem)(this.iBackgroundColor)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.pictureshapefillcolor_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iBackgroundColor)).Id = 280;
            ((DevExpress.XtraBars.BarItem)(this.iBackgroundColor)).Name = "iBackgroundColor";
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
            ((DevExpress.XtraBars.BarItem)(this.iTextColor)).Caption = "Text Color";
            ((DevExpress.XtraBars.BarItem)(this.iTextColor)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iTextColor.Edit = this.repositoryItemColorEdit3;
            ((DevExpress.XtraBars.BarItem)(this.iTextColor)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.changefontstyle_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iTextColor)).Id = 281;
            ((DevExpress.XtraBars.BarItem)(this.iTextColor)).Name = "iTextColor";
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
            ((DevExpress.XtraBars.BarItem)(this.iBorderColor)).Caption = "Border Color";
            ((DevExpress.XtraBars.BarItem)(this.iBorderColor)).CategoryGuid = new System.Guid("bada5a45-b176-401f-9653-a21cd8f5f134");
            this.iBorderColor.Edit = this.repositoryItemColorEdit4;
            ((DevExpress.XtraBars.BarItem)(this.iBorderColor)).Glyph = global::RENRITIA.JALLAZO.Properties.Resources.pictureshapeoutlinecolor_16x16;
            ((DevExpress.XtraBars.BarItem)(this.iBorderColor)).Id = 282;
            ((DevExpress.XtraBars.BarItem)(this.iBorderColor)).Name = "iBorderColor";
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
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(929, 121);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 494);
            this.barDockControlBottom.Size = new System.Drawing.Size(929, 27);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 121);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 373);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(929, 121);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 373);
            // 
            // dockManager
            // 
            this.dockManager.AllowGlyphSkinning = true;
            this.dockManager.AutoHideContainers.AddRange(new DevExpress.XtraBars.Docking.AutoHideContainer[] {
            this.hideContainerRight,
            this.hideContainerBottom});
            this.dockManager.AutoHideSpeed = 15000;
            this.dockManager.Controller = this.barAndDockingController;
            this.dockManager.DockingOptions.HideImmediatelyOnAutoHide = true;
            this.dockManager.DockingOptions.ShowCaptionImage = true;
            this.dockManager.DockModeVS2005FadeFramesCount = 0;
            this.dockManager.DockModeVS2005FadeSpeed = 0;
            this.dockManager.Form = this;
            this.dockManager.HiddenPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.outputPanel,this.powerUsagePanel,this.networkPanel});
            this.dockManager.MenuManager = this.barManager;
            this.dockManager.RootPanels.AddRange(new DevExpress.XtraBars.Docking.DockPanel[] {
            this.libPanel});
            this.dockManager.TopZIndexControls.AddRange(new string[] {
            "DevExpress.XtraBars.BarDockControl",
            "DevExpress.XtraBars.StandaloneBarDockControl",
            "System.Windows.Forms.StatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonStatusBar",
            "DevExpress.XtraBars.Ribbon.RibbonControl"});
            // 
            // hideContainerRight
            // 
            this.hideContainerRight.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.hideContainerRight.Controls.Add(this.propertyPanel);
            this.hideContainerRight.Controls.Add(this.overviewPanel);
            this.hideContainerRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.hideContainerRight.Location = new System.Drawing.Point(905, 121);
            this.hideContainerRight.Name = "hideContainerRight";
            this.hideContainerRight.Size = new System.Drawing.Size(24, 373);
            // 
            // propertyPanel
            // 
            this.propertyPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.propertyPanel.Controls.Add(this.dockPanel2_Container);
            this.propertyPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.propertyPanel.FloatSize = new System.Drawing.Size(97, 174);
            this.propertyPanel.FloatVertical = true;
            this.propertyPanel.ID = new System.Guid("c209ea98-4cef-474e-9219-31f480ff0c14");
            this.propertyPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_property;
            this.propertyPanel.Location = new System.Drawing.Point(0, 0);
            this.propertyPanel.Name = "propertyPanel";
            this.propertyPanel.Options.AllowDockAsTabbedDocument = false;
            this.propertyPanel.OriginalSize = new System.Drawing.Size(258, 423);
            this.propertyPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.propertyPanel.SavedIndex = 1;
            this.propertyPanel.Size = new System.Drawing.Size(258, 452);
            this.propertyPanel.Text = "Properties";
            this.propertyPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel2_Container
            // 
            this.dockPanel2_Container.Controls.Add(splitContainerControl1);
            this.dockPanel2_Container.Location = new System.Drawing.Point(3, 23);
            this.dockPanel2_Container.Name = "dockPanel2_Container";
            this.dockPanel2_Container.Size = new System.Drawing.Size(250, 425);
            this.dockPanel2_Container.TabIndex = 0;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(tableLayoutPanel1);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.propertyDescriptionControl1);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(250, 425);
            this.splitContainerControl1.SplitterPosition = 399;
            this.splitContainerControl1.TabIndex = 2;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.comboNode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.propertyGrid, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(250, 399);
            this.tableLayoutPanel1.TabIndex = 2;
            this.comboNode.Dock = DockStyle.Top;
            this.comboNode.Location = new System.Drawing.Point(3, 3);
            this.comboNode.MenuManager = barManager;
            this.comboNode.Name = "comboNode";
            this.comboNode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboNode.Properties.DropDownRows = 20;
            this.comboNode.Properties.PopupResizeMode = DevExpress.XtraEditors.Controls.ResizeMode.FrameResize;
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
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid.Location = new System.Drawing.Point(0, 32);
            this.propertyGrid.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.OptionsBehavior.PropertySort = DevExpress.XtraVerticalGrid.PropertySort.NoSort;
            this.propertyGrid.OptionsBehavior.ResizeRowHeaders = false;
            this.propertyGrid.OptionsView.ShowRootCategories = false;
            this.propertyGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemColorEdit1});
            this.propertyGrid.ShowButtonMode = DevExpress.XtraVerticalGrid.ShowButtonModeEnum.ShowForAll;
            this.propertyGrid.Size = new System.Drawing.Size(247, 364);
            this.propertyGrid.TabIndex = 0;
            this.propertyGrid.TreeButtonStyle = DevExpress.XtraVerticalGrid.TreeButtonStyle.Office2;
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
            this.propertyDescriptionControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyDescriptionControl1.Location = new System.Drawing.Point(0, 0);
            this.propertyDescriptionControl1.Name = "propertyDescriptionControl1";
            this.propertyDescriptionControl1.PropertyGrid = this.propertyGrid;
            this.propertyDescriptionControl1.Size = new System.Drawing.Size(250, 21);
            this.propertyDescriptionControl1.TabIndex = 1;
            this.propertyDescriptionControl1.TabStop = false;
            // 
            // overviewPanel
            // 
            this.overviewPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.overviewPanel.Controls.Add(this.dockPanel3_Container);
            this.overviewPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.overviewPanel.FloatSize = new System.Drawing.Size(260, 227);
            this.overviewPanel.ID = new System.Guid("02dd1771-0ee1-4709-83f8-0131b1bd941b");
            this.overviewPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_overview;
            this.overviewPanel.Location = new System.Drawing.Point(0, 0);
            this.overviewPanel.Name = "overviewPanel";
            this.overviewPanel.Options.AllowDockAsTabbedDocument = false;
            this.overviewPanel.OriginalSize = new System.Drawing.Size(258, 423);
            this.overviewPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.overviewPanel.SavedIndex = 1;
            this.overviewPanel.Size = new System.Drawing.Size(258, 351);
            this.overviewPanel.Text = "Overview";
            this.overviewPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.AutoHide;
            // 
            // dockPanel3_Container
            // 
            this.dockPanel3_Container.Controls.Add(this.Overview);
            this.dockPanel3_Container.Location = new System.Drawing.Point(4, 23);
            this.dockPanel3_Container.Name = "dockPanel3_Container";
            this.dockPanel3_Container.Size = new System.Drawing.Size(250, 324);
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
            this.Overview.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Overview.DocScale = 0.25F;
            this.Overview.DragsRealtime = true;
            this.Overview.HasLinkSignal = false;
            this.Overview.IsDocumentChanged = true;
            this.Overview.Location = new System.Drawing.Point(0, 0);
            this.Overview.Name = "Overview";
            this.Overview.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.KeepID;
            this.Overview.RunMode = false;
            this.Overview.ShowsNegativeCoordinates = false;
            this.Overview.Size = new System.Drawing.Size(250, 324);
            this.Overview.TabIndex = 0;
            // 
            // hideContainerBottom
            // 
            this.hideContainerBottom.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.hideContainerBottom.Controls.Add(this.devicesPanel);
            this.hideContainerBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.hideContainerBottom.Location = new System.Drawing.Point(0, 472);
            this.hideContainerBottom.Name = "hideContainerBottom";
            this.hideContainerBottom.Size = new System.Drawing.Size(905, 22);
            // 
            // devicesPanel
            // 
            this.devicesPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.devicesPanel.Controls.Add(this.controlContainer1);
            this.devicesPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.devicesPanel.FloatSize = new System.Drawing.Size(502, 296);
            this.devicesPanel.FloatVertical = true;
            this.devicesPanel.ID = new System.Guid("f1a5e2d6-5193-4d2f-b007-32f480875c19");
            this.devicesPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_devices;
            this.devicesPanel.Location = new System.Drawing.Point(0, 0);
            this.devicesPanel.Name = "devicesPanel";
            this.devicesPanel.Options.AllowDockAsTabbedDocument = false;
            this.devicesPanel.OriginalSize = new System.Drawing.Size(200, 225);
            this.devicesPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Bottom;
            this.devicesPanel.SavedIndex = 0;
            this.devicesPanel.Size = new System.Drawing.Size(905, 225);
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
            this.controlContainer1.Size = new System.Drawing.Size(897, 198);
            this.controlContainer1.TabIndex = 0;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(7, 5);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(105, 14);
            this.labelControl1.TabIndex = 17;
            this.labelControl1.Text = "All available Devices";
            // 
            // gridDevice
            // 
            this.gridDevice.AllowDrop = true;
            this.gridDevice.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.gridDevice.Location = new System.Drawing.Point(3, 25);
            this.gridDevice.MainView = this.gridDeviceView;
            this.gridDevice.Name = "gridDevice";
            this.gridDevice.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageEdit1,
            this.repositoryItemCheckEditCompatible});
            this.gridDevice.Size = new System.Drawing.Size(730, 241);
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
            this.gridColumn6,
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
            this.gridDeviceView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridColumn9.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn9.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn9.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn9.OptionsColumn.AllowMove = false;
            this.gridColumn9.OptionsColumn.AllowShowHide = false;
            this.gridColumn9.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridColumn11.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn11.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn11.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn11.OptionsColumn.AllowMove = false;
            this.gridColumn11.OptionsColumn.AllowShowHide = false;
            this.gridColumn11.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridColumn10.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn10.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumn10.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn10.OptionsColumn.AllowMove = false;
            this.gridColumn10.OptionsColumn.AllowShowHide = false;
            this.gridColumn10.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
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
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            this.gridColumn5.Width = 77;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Warning";
            this.gridColumn6.ColumnEdit = this.repositoryItemCheckEditCompatible;
            this.gridColumn6.FieldName = "IsWarning";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.OptionsColumn.FixedWidth = true;
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            this.gridColumn6.Width = 56;
            // 
            // repositoryItemCheckEditCompatible
            // 
            this.repositoryItemCheckEditCompatible.AutoHeight = false;
            this.repositoryItemCheckEditCompatible.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.repositoryItemCheckEditCompatible.Name = "repositoryItemCheckEditCompatible";
            this.repositoryItemCheckEditCompatible.PictureChecked = global::RENRITIA.JALLAZO.Properties.Resources.warning;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Status";
            this.gridColumn1.FieldName = "Status";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 8;
            this.gridColumn1.Width = 45;
            // 
            // repositoryItemImageEdit1
            // 
            this.repositoryItemImageEdit1.AutoHeight = false;
            this.repositoryItemImageEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageEdit1.Name = "repositoryItemImageEdit1";
            // 
            // btnSetPort
            // 
            this.btnSetPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetPort.Enabled = false;
            this.btnSetPort.Location = new System.Drawing.Point(749, 169);
        }
        #endregion
    }
}
