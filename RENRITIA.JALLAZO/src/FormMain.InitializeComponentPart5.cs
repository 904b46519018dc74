/*
 * Lays out device buttons that start disabled, hidden compile and power-usage panels, a hidden
 * network view, and a module library whose category grids share drag and mouse handlers.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using RENRITIA.JALLAZO.Properties;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using Node;
using System;
using System.Collections.Generic;
using System.Security.Cryptography;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        /// <summary>
        /// Creates eight separate ruler cursors first, giving each DevicesView cursor property its
        /// own instance.
        /// </summary>
        private void InitializeComponentPart5()
        {
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            Node.Draw.CRulerCursor rulerCursor1 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor2 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor3 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor4 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor5 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor6 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor7 = new Node.Draw.CRulerCursor();
            Node.Draw.CRulerCursor rulerCursor8 = new Node.Draw.CRulerCursor();
            // 
            // btnOpenDesign
            // 
            this.btnOpenDesign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOpenDesign.Enabled = false;
            this.btnOpenDesign.Location = new System.Drawing.Point(749, 5);
            this.btnOpenDesign.Name = "btnOpenDesign";
            this.btnOpenDesign.Size = new System.Drawing.Size(139, 25);
            this.btnOpenDesign.TabIndex = 1;
            this.btnOpenDesign.Text = "Open Design";
            this.btnOpenDesign.Click += new System.EventHandler(this.btnOpenDesign_Click);
            // 
            // btnSetName
            // 
            this.btnSetName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetName.Enabled = false;
            this.btnSetName.Location = new System.Drawing.Point(749, 59);
            this.btnSetName.Name = "btnSetName";
            this.btnSetName.Size = new System.Drawing.Size(139, 25);
            this.btnSetName.TabIndex = 7;
            this.btnSetName.Text = "Set Device Name";
            this.btnSetName.Click += new System.EventHandler(this.btnSetName_Click);
            // 
            // btnDeviceInfo
            // 
            this.btnDeviceInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeviceInfo.Enabled = false;
            this.btnDeviceInfo.Location = new System.Drawing.Point(749, 32);
            this.btnDeviceInfo.Name = "btnDeviceInfo";
            this.btnDeviceInfo.Size = new System.Drawing.Size(139, 25);
            this.btnDeviceInfo.TabIndex = 1;
            this.btnDeviceInfo.Text = "Device Info...";
            this.btnDeviceInfo.Click += new System.EventHandler(this.btnDeviceInfo_Click);
            // 
            // btnReboot
            // 
            this.btnReboot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReboot.Enabled = false;
            this.btnReboot.Location = new System.Drawing.Point(749, 113);
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.Size = new System.Drawing.Size(139, 25);
            this.btnReboot.TabIndex = 8;
            this.btnReboot.Text = "Reboot";
            this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
            // 
            // btnSetInternalIP
            // 
            this.btnSetInternalIP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetInternalIP.Enabled = false;
            this.btnSetInternalIP.Location = new System.Drawing.Point(749, 86);
            this.btnSetInternalIP.Name = "btnSetInternalIP";
            this.btnSetInternalIP.Size = new System.Drawing.Size(139, 25);
            this.btnSetInternalIP.TabIndex = 7;
            this.btnSetInternalIP.Text = "Set IP address";
            this.btnSetInternalIP.Click += new System.EventHandler(this.btnSetInternalIP_Click);
            // 
            // btnDeviceProtection
            // 
            this.btnDeviceProtection.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDeviceProtection.Enabled = false;
            this.btnDeviceProtection.Location = new System.Drawing.Point(749, 141);
            this.btnDeviceProtection.Name = "btnDeviceProtection";
            this.btnDeviceProtection.Size = new System.Drawing.Size(139, 25);
            this.btnDeviceProtection.TabIndex = 8;
            this.btnDeviceProtection.Text = "Device Protection";
            this.btnDeviceProtection.Click += new System.EventHandler(this.btnDeviceProtection_Click);
            // 
            // btnSetPort
            // 
            this.btnSetPort.Name = "btnSetPort";
            this.btnSetPort.Size = new System.Drawing.Size(139, 25);
            this.btnSetPort.TabIndex = 8;
            this.btnSetPort.Text = "3rd-Party Settings...";
            this.btnSetPort.Click += new System.EventHandler(this.btnSetPort_Click);
            // 
            // outputPanel
            // 
            this.outputPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.outputPanel.Controls.Add(this.dockPanel1_Container);
            this.outputPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.outputPanel.FloatLocation = new System.Drawing.Point(88, 323);
            this.outputPanel.FloatSize = new System.Drawing.Size(317, 145);
            this.outputPanel.ID = new System.Guid("877ff603-a047-4835-89a8-676b3f3448ab");
            this.outputPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_output;
            this.outputPanel.Location = new System.Drawing.Point(-32768, -32768);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.Options.AllowDockAsTabbedDocument = false;
            this.outputPanel.OriginalSize = new System.Drawing.Size(200, 200);
            this.outputPanel.SavedIndex = 1;
            this.outputPanel.Size = new System.Drawing.Size(317, 145);
            this.outputPanel.Text = "Compile";
            this.outputPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // dockPanel1_Container
            // 
            this.dockPanel1_Container.Controls.Add(this.tbCompile);
            this.dockPanel1_Container.Location = new System.Drawing.Point(3, 22);
            this.dockPanel1_Container.Name = "dockPanel1_Container";
            this.dockPanel1_Container.Size = new System.Drawing.Size(311, 120);
            this.dockPanel1_Container.TabIndex = 0;
            // 
            // tbCompile
            // 
            this.tbCompile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbCompile.Location = new System.Drawing.Point(0, 0);
            this.tbCompile.MenuManager = this.barManager;
            this.tbCompile.Name = "tbCompile";
            this.tbCompile.Properties.ReadOnly = true;
            this.tbCompile.Size = new System.Drawing.Size(311, 120);
            this.tbCompile.TabIndex = 1;
            // 
            // powerUsagePanel
            // 
            this.powerUsagePanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.powerUsagePanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.powerUsagePanel.Appearance.Options.UseBackColor = true;
            this.powerUsagePanel.Controls.Add(this.controlContainer_powerUsage);
            this.powerUsagePanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.powerUsagePanel.FloatLocation = new System.Drawing.Point(444, 378);
            this.powerUsagePanel.FloatSize = new System.Drawing.Size(327, 200);
            this.powerUsagePanel.ID = new System.Guid("f5f8f6aa-44df-46da-8266-53ba6d90660d");
            this.powerUsagePanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_powerusage;
            this.powerUsagePanel.Location = new System.Drawing.Point(-32768, -32768);
            this.powerUsagePanel.Name = "powerUsagePanel";
            this.powerUsagePanel.Options.AllowDockAsTabbedDocument = false;
            this.powerUsagePanel.OriginalSize = new System.Drawing.Size(200, 200);
            this.powerUsagePanel.SavedIndex = 1;
            this.powerUsagePanel.Size = new System.Drawing.Size(327, 200);
            this.powerUsagePanel.Text = "Power Usage(%)";
            this.powerUsagePanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // controlContainer_powerUsage
            // 
            this.controlContainer_powerUsage.Controls.Add(this.gridCostDetail);
            this.controlContainer_powerUsage.Location = new System.Drawing.Point(3, 22);
            this.controlContainer_powerUsage.Name = "controlContainer_powerUsage";
            this.controlContainer_powerUsage.Size = new System.Drawing.Size(321, 175);
            this.controlContainer_powerUsage.TabIndex = 0;
            // 
            // gridCostDetail
            // 
            this.gridCostDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.RelationName = "Level1";
            this.gridCostDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridCostDetail.Location = new System.Drawing.Point(0, 0);
            this.gridCostDetail.MainView = this.gridCostView;
            this.gridCostDetail.MenuManager = this.barManager;
            this.gridCostDetail.Name = "gridCostDetail";
            this.gridCostDetail.Size = new System.Drawing.Size(321, 175);
            this.gridCostDetail.TabIndex = 4;
            this.gridCostDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridCostView});
            // 
            // gridCostView
            // 
            this.gridCostView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
            this.gridCostView.GridControl = this.gridCostDetail;
            this.gridCostView.Name = "gridCostView";
            // 
            // networkPanel
            // 
            this.networkPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.networkPanel.Controls.Add(this.networkPanel_Container);
            this.networkPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.networkPanel.FloatSize = new System.Drawing.Size(242, 220);
            this.networkPanel.ID = new System.Guid("ca3c739e-67d8-46cc-8b1f-372ace6a6fee");
            this.networkPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_network;
            this.networkPanel.Location = new System.Drawing.Point(0, 0);
            this.networkPanel.Name = "networkPanel";
            this.networkPanel.Options.AllowDockAsTabbedDocument = false;
            this.networkPanel.OriginalSize = new System.Drawing.Size(300, 300);
            this.networkPanel.SavedDock = DevExpress.XtraBars.Docking.DockingStyle.Right;
            this.networkPanel.SavedIndex = 1;
            this.networkPanel.Size = new System.Drawing.Size(300, 404);
            this.networkPanel.Text = "Network Audio Map";
            this.networkPanel.Visibility = DevExpress.XtraBars.Docking.DockVisibility.Hidden;
            // 
            // networkPanel_Container
            // 
            this.networkPanel_Container.Controls.Add(this.DevicesView);
            this.networkPanel_Container.Location = new System.Drawing.Point(4, 23);
            this.networkPanel_Container.Name = "networkPanel_Container";
            this.networkPanel_Container.Size = new System.Drawing.Size(292, 377);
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
            this.DevicesView.Dock = System.Windows.Forms.DockStyle.Fill;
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
            this.DevicesView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.None;
            this.DevicesView.PortGravity = 10F;
            rulerCursor5.BackColor = System.Drawing.Color.White;
            rulerCursor5.ForeColor = System.Drawing.Color.Blue;
            rulerCursor5.Height = 22;
            rulerCursor5.Size = new System.Drawing.Size(1, 22);
            rulerCursor5.Value = 0D;
            rulerCursor5.Width = 1;
            this.DevicesView.RightObjectCursor = rulerCursor5;
            this.DevicesView.RunMode = false;
            this.DevicesView.SelectInRectangleStyle = Node.CPickInRectangleStyle.StyleMask;
            this.DevicesView.ShowsNegativeCoordinates = false;
            this.DevicesView.Size = new System.Drawing.Size(292, 377);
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
            // libPanel
            // 
            this.libPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.libPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.libPanel.Appearance.Options.UseBackColor = true;
            this.libPanel.Controls.Add(this.controlContainer2);
            this.libPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Left;
            this.libPanel.FloatSize = new System.Drawing.Size(205, 184);
            this.libPanel.FloatVertical = true;
            this.libPanel.ForeColor = System.Drawing.Color.Transparent;
            this.libPanel.ID = new System.Guid("765bc8da-ec2e-45a0-af2b-4e92e57bd02c");
            this.libPanel.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_library;
            this.libPanel.Location = new System.Drawing.Point(0, 121);
            this.libPanel.Name = "libPanel";
            this.libPanel.Options.AllowDockAsTabbedDocument = false;
            this.libPanel.OriginalSize = new System.Drawing.Size(200, 136);
            this.libPanel.Size = new System.Drawing.Size(200, 351);
            this.libPanel.Text = "Module Library";
            // 
            // controlContainer2
            // 
            this.controlContainer2.Controls.Add(this.libNavBar);
            this.controlContainer2.Location = new System.Drawing.Point(4, 23);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(192, 324);
            this.controlContainer2.TabIndex = 0;
            // 
            // libNavBar
            // 
            this.libNavBar.ActiveGroup = this.ioGroup;
            this.libNavBar.Controls.Add(this.ioGroupContainer);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer13);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer14);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer15);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer16);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer17);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer18);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer19);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer20);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer21);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer22);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer1);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer2);
            this.libNavBar.Controls.Add(this.navBarGroupControlContainer3);
            this.libNavBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.libNavBar.ExplorerBarShowGroupButtons = false;
            this.libNavBar.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.ioGroup,
            this.mixersGroup,
            this.equalizersGroup,
            this.filtersGroup,
            this.crossoversGroup,
            this.dynamicsGroup,
            this.routersGroup,
            this.delaysGroup,
            this.controlsGroup,
            this.metersGroup,
            this.generatorsGroup,
            this.specialityGroup,
            this.ampGroup,
            this.exioGroup});
            this.libNavBar.Location = new System.Drawing.Point(0, 0);
            this.libNavBar.Name = "libNavBar";
            this.libNavBar.OptionsNavPane.ExpandedWidth = 192;
            this.libNavBar.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.libNavBar.Size = new System.Drawing.Size(192, 324);
            this.libNavBar.SkinExplorerBarViewScrollStyle = DevExpress.XtraNavBar.SkinExplorerBarViewScrollStyle.ScrollBar;
            this.libNavBar.StoreDefaultPaintStyleName = true;
            this.libNavBar.TabIndex = 1;
            this.libNavBar.Text = "navBarControl1";
            this.libNavBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.libNavBar2_MouseDown);
            this.libNavBar.Resize += new System.EventHandler(this.libNavBar2_Resize);
            // 
            // ioGroup
            // 
            this.ioGroup.Caption = "Input Output";
            this.ioGroup.ControlContainer = this.ioGroupContainer;
            this.ioGroup.GroupClientHeight = 172;
            this.ioGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ioGroup.Name = "ioGroup";
            this.ioGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_inout;
            // 
            // ioGroupContainer
            // 
            this.ioGroupContainer.Controls.Add(this.ioGrid);
            this.ioGroupContainer.Name = "ioGroupContainer";
            this.ioGroupContainer.Size = new System.Drawing.Size(217, 168);
            this.ioGroupContainer.TabIndex = 0;
            // 
            // ioGrid
            // 
            this.ioGrid.AllowDrop = true;
            this.ioGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioGrid.Location = new System.Drawing.Point(0, 0);
            this.ioGrid.MainView = this.ioView;
            this.ioGrid.Name = "ioGrid";
            this.ioGrid.Size = new System.Drawing.Size(217, 168);
            this.ioGrid.TabIndex = 1;
            this.ioGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ioView});
            this.ioGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // ioView
            // 
            this.ioView.ActiveFilterEnabled = false;
            this.ioView.GridControl = this.ioGrid;
            this.ioView.Name = "ioView";
            this.ioView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateFocusedItem;
            this.ioView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.ioView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.ioView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.ioView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.ioView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer13
            // 
            this.navBarGroupControlContainer13.Controls.Add(this.mixersGrid);
            this.navBarGroupControlContainer13.Margin = new System.Windows.Forms.Padding(0);
            this.navBarGroupControlContainer13.Name = "navBarGroupControlContainer13";
            this.navBarGroupControlContainer13.Size = new System.Drawing.Size(217, 168);
            this.navBarGroupControlContainer13.TabIndex = 1;
            // 
            // mixersGrid
            // 
            this.mixersGrid.AllowDrop = true;
            this.mixersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mixersGrid.Location = new System.Drawing.Point(0, 0);
            this.mixersGrid.MainView = this.mixersView;
            this.mixersGrid.Margin = new System.Windows.Forms.Padding(0);
            this.mixersGrid.Name = "mixersGrid";
            this.mixersGrid.Size = new System.Drawing.Size(217, 168);
            this.mixersGrid.TabIndex = 2;
            this.mixersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.mixersView});
            this.mixersGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // mixersView
            // 
            this.mixersView.ActiveFilterEnabled = false;
            this.mixersView.GridControl = this.mixersGrid;
            this.mixersView.Name = "mixersView";
            this.mixersView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.mixersView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.mixersView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(60, 24);
            this.mixersView.PaintStyleName = "Skin";
            this.mixersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.mixersView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer14
            // 
            this.navBarGroupControlContainer14.Controls.Add(this.equalizersGrid);
            this.navBarGroupControlContainer14.Name = "navBarGroupControlContainer14";
            this.navBarGroupControlContainer14.Size = new System.Drawing.Size(217, 168);
            this.navBarGroupControlContainer14.TabIndex = 2;
            // 
            // equalizersGrid
            // 
            this.equalizersGrid.AllowDrop = true;
            this.equalizersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equalizersGrid.Location = new System.Drawing.Point(0, 0);
            this.equalizersGrid.MainView = this.equalizersView;
            this.equalizersGrid.Name = "equalizersGrid";
            this.equalizersGrid.Size = new System.Drawing.Size(217, 168);
            this.equalizersGrid.TabIndex = 3;
            this.equalizersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.equalizersView});
            this.equalizersGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // equalizersView
            // 
            this.equalizersView.ActiveFilterEnabled = false;
            this.equalizersView.GridControl = this.equalizersGrid;
            this.equalizersView.Name = "equalizersView";
            this.equalizersView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.equalizersView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.equalizersView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.equalizersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.equalizersView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer15
            // 
            this.navBarGroupControlContainer15.Controls.Add(this.filtersGrid);
            this.navBarGroupControlContainer15.Name = "navBarGroupControlContainer15";
            this.navBarGroupControlContainer15.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer15.TabIndex = 3;
            // 
            // filtersGrid
            // 
            this.filtersGrid.AllowDrop = true;
            this.filtersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersGrid.Location = new System.Drawing.Point(0, 0);
            this.filtersGrid.MainView = this.filtersView;
            this.filtersGrid.Name = "filtersGrid";
            this.filtersGrid.Size = new System.Drawing.Size(215, 168);
            this.filtersGrid.TabIndex = 3;
            this.filtersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filtersView});
            this.filtersGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // filtersView
            // 
            this.filtersView.ActiveFilterEnabled = false;
            this.filtersView.GridControl = this.filtersGrid;
            this.filtersView.Name = "filtersView";
            this.filtersView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.filtersView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.filtersView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.filtersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.filtersView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer16
            // 
            this.navBarGroupControlContainer16.Controls.Add(this.crossoversGrid);
            this.navBarGroupControlContainer16.Name = "navBarGroupControlContainer16";
            this.navBarGroupControlContainer16.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer16.TabIndex = 4;
            // 
            // crossoversGrid
            // 
            this.crossoversGrid.AllowDrop = true;
            this.crossoversGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crossoversGrid.Location = new System.Drawing.Point(0, 0);
            this.crossoversGrid.MainView = this.crossoversView;
            this.crossoversGrid.Name = "crossoversGrid";
            this.crossoversGrid.Size = new System.Drawing.Size(215, 168);
            this.crossoversGrid.TabIndex = 3;
            this.crossoversGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.crossoversView});
            this.crossoversGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // crossoversView
            // 
            this.crossoversView.ActiveFilterEnabled = false;
            this.crossoversView.GridControl = this.crossoversGrid;
            this.crossoversView.Name = "crossoversView";
            this.crossoversView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.crossoversView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.crossoversView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.crossoversView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.crossoversView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer17
            // 
            this.navBarGroupControlContainer17.Controls.Add(this.dynamicsGrid);
            this.navBarGroupControlContainer17.Name = "navBarGroupControlContainer17";
            this.navBarGroupControlContainer17.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer17.TabIndex = 5;
            // 
            // dynamicsGrid
            // 
            this.dynamicsGrid.AllowDrop = true;
            this.dynamicsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsGrid.Location = new System.Drawing.Point(0, 0);
            this.dynamicsGrid.MainView = this.dynamicsView;
            this.dynamicsGrid.Name = "dynamicsGrid";
            this.dynamicsGrid.Size = new System.Drawing.Size(215, 168);
            this.dynamicsGrid.TabIndex = 3;
            this.dynamicsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.dynamicsView});
            this.dynamicsGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // dynamicsView
            // 
            this.dynamicsView.ActiveFilterEnabled = false;
            this.dynamicsView.GridControl = this.dynamicsGrid;
            this.dynamicsView.Name = "dynamicsView";
            this.dynamicsView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.dynamicsView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.dynamicsView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.dynamicsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.dynamicsView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer18
            // 
            this.navBarGroupControlContainer18.Controls.Add(this.routersGrid);
            this.navBarGroupControlContainer18.Name = "navBarGroupControlContainer18";
            this.navBarGroupControlContainer18.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer18.TabIndex = 6;
            // 
            // routersGrid
            // 
            this.routersGrid.AllowDrop = true;
            this.routersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.routersGrid.Location = new System.Drawing.Point(0, 0);
            this.routersGrid.MainView = this.routersView;
            this.routersGrid.Name = "routersGrid";
            this.routersGrid.Size = new System.Drawing.Size(215, 168);
            this.routersGrid.TabIndex = 3;
            this.routersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.routersView});
            this.routersGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // routersView
            // 
            this.routersView.ActiveFilterEnabled = false;
            this.routersView.GridControl = this.routersGrid;
            this.routersView.Name = "routersView";
            this.routersView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.routersView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.routersView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.routersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.routersView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer19
            // 
            this.navBarGroupControlContainer19.Controls.Add(this.delaysGrid);
            this.navBarGroupControlContainer19.Name = "navBarGroupControlContainer19";
            this.navBarGroupControlContainer19.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer19.TabIndex = 7;
            // 
            // delaysGrid
            // 
            this.delaysGrid.AllowDrop = true;
            this.delaysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delaysGrid.Location = new System.Drawing.Point(0, 0);
            this.delaysGrid.MainView = this.delaysView;
            this.delaysGrid.Name = "delaysGrid";
            this.delaysGrid.Size = new System.Drawing.Size(215, 168);
            this.delaysGrid.TabIndex = 3;
            this.delaysGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.delaysView});
            this.delaysGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // delaysView
            // 
            this.delaysView.ActiveFilterEnabled = false;
            this.delaysView.GridControl = this.delaysGrid;
            this.delaysView.Name = "delaysView";
            this.delaysView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.delaysView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.delaysView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.delaysView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.delaysView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer20
            // 
            this.navBarGroupControlContainer20.Controls.Add(this.controlsGrid);
            this.navBarGroupControlContainer20.Name = "navBarGroupControlContainer20";
            this.navBarGroupControlContainer20.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer20.TabIndex = 8;
            // 
            // controlsGrid
            // 
            this.controlsGrid.AllowDrop = true;
            this.controlsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsGrid.Location = new System.Drawing.Point(0, 0);
            this.controlsGrid.MainView = this.controlsView;
            this.controlsGrid.Name = "controlsGrid";
            this.controlsGrid.Size = new System.Drawing.Size(215, 168);
            this.controlsGrid.TabIndex = 3;
            this.controlsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.controlsView});
            this.controlsGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // controlsView
            // 
            this.controlsView.ActiveFilterEnabled = false;
            this.controlsView.GridControl = this.controlsGrid;
            this.controlsView.Name = "controlsView";
            this.controlsView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.controlsView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.controlsView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.controlsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.controlsView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer21
            // 
            this.navBarGroupControlContainer21.Controls.Add(this.metersGrid);
            this.navBarGroupControlContainer21.Name = "navBarGroupControlContainer21";
            this.navBarGroupControlContainer21.Size = new System.Drawing.Size(215, 168);
            this.navBarGroupControlContainer21.TabIndex = 9;
            // 
            // metersGrid
            // 
            this.metersGrid.AllowDrop = true;
            this.metersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metersGrid.Location = new System.Drawing.Point(0, 0);
            this.metersGrid.MainView = this.metersView;
            this.metersGrid.Name = "metersGrid";
            this.metersGrid.Size = new System.Drawing.Size(215, 168);
            this.metersGrid.TabIndex = 3;
            this.metersGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.metersView});
            this.metersGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // metersView
            // 
            this.metersView.ActiveFilterEnabled = false;
            this.metersView.GridControl = this.metersGrid;
            this.metersView.Name = "metersView";
            this.metersView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.metersView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.metersView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.metersView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.metersView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer22
            // 
            this.navBarGroupControlContainer22.Controls.Add(this.generatorsGrid);
            this.navBarGroupControlContainer22.Name = "navBarGroupControlContainer22";
            this.navBarGroupControlContainer22.Size = new System.Drawing.Size(195, 168);
            this.navBarGroupControlContainer22.TabIndex = 10;
            // 
            // generatorsGrid
            // 
            this.generatorsGrid.AllowDrop = true;
            this.generatorsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generatorsGrid.Location = new System.Drawing.Point(0, 0);
            this.generatorsGrid.MainView = this.generatorsView;
            this.generatorsGrid.Name = "generatorsGrid";
            this.generatorsGrid.Size = new System.Drawing.Size(195, 168);
            this.generatorsGrid.TabIndex = 3;
            this.generatorsGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.generatorsView});
            this.generatorsGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // generatorsView
            // 
            this.generatorsView.ActiveFilterEnabled = false;
            this.generatorsView.GridControl = this.generatorsGrid;
            this.generatorsView.Name = "generatorsView";
            this.generatorsView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.generatorsView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.generatorsView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.generatorsView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.generatorsView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer1
            // 
            this.navBarGroupControlContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.navBarGroupControlContainer1.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer1.Controls.Add(this.specialityGrid);
            this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(167, 168);
            this.navBarGroupControlContainer1.TabIndex = 12;
            // 
            // specialityGrid
            // 
            this.specialityGrid.AllowDrop = true;
            this.specialityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specialityGrid.Location = new System.Drawing.Point(0, 0);
            this.specialityGrid.MainView = this.specialityView;
            this.specialityGrid.Name = "specialityGrid";
            this.specialityGrid.Size = new System.Drawing.Size(167, 168);
            this.specialityGrid.TabIndex = 4;
            this.specialityGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.specialityView});
            // 
            // specialityView
            // 
            this.specialityView.ActiveFilterEnabled = false;
            this.specialityView.GridControl = this.specialityGrid;
            this.specialityView.Name = "specialityView";
            this.specialityView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.specialityView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.specialityView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.specialityView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.specialityView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer2
            // 
            this.navBarGroupControlContainer2.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.navBarGroupControlContainer2.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer2.Controls.Add(this.ampGrid);
            this.navBarGroupControlContainer2.Name = "navBarGroupControlContainer2";
            this.navBarGroupControlContainer2.Size = new System.Drawing.Size(167, 76);
            this.navBarGroupControlContainer2.TabIndex = 14;
            // 
            // ampGrid
            // 
            this.ampGrid.AllowDrop = true;
            this.ampGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ampGrid.Location = new System.Drawing.Point(0, 0);
            this.ampGrid.MainView = this.ampView;
            this.ampGrid.Name = "ampGrid";
            this.ampGrid.Size = new System.Drawing.Size(167, 76);
            this.ampGrid.TabIndex = 5;
            this.ampGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.ampView});
            this.ampGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // ampView
            // 
            this.ampView.ActiveFilterEnabled = false;
            this.ampView.GridControl = this.ampGrid;
            this.ampView.Name = "ampView";
            this.ampView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.ampView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.ampView.OptionsViewStyles.Large.ImageSize = new System.Drawing.Size(80, 30);
            this.ampView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.ampView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.ampView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // navBarGroupControlContainer3
            // 
            this.navBarGroupControlContainer3.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.navBarGroupControlContainer3.Appearance.Options.UseBackColor = true;
            this.navBarGroupControlContainer3.Controls.Add(this.exioGrid);
            this.navBarGroupControlContainer3.Name = "navBarGroupControlContainer3";
            this.navBarGroupControlContainer3.Size = new System.Drawing.Size(167, 76);
            this.navBarGroupControlContainer3.TabIndex = 15;
            // 
            // exioGrid
            // 
            this.exioGrid.AllowDrop = true;
            this.exioGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exioGrid.Location = new System.Drawing.Point(0, 0);
            this.exioGrid.MainView = this.exioView;
            this.exioGrid.Name = "exioGrid";
            this.exioGrid.Size = new System.Drawing.Size(167, 76);
            this.exioGrid.TabIndex = 5;
            this.exioGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.exioView});
            this.exioGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.ioGrid_DragEnter);
            // 
            // exioView
            // 
            this.exioView.ActiveFilterEnabled = false;
            this.exioView.GridControl = this.exioGrid;
            this.exioView.Name = "exioView";
            this.exioView.OptionsView.ScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
            this.exioView.OptionsView.Style = DevExpress.XtraGrid.Views.WinExplorer.WinExplorerViewStyle.Medium;
            this.exioView.OptionsViewStyles.Medium.ImageSize = new System.Drawing.Size(24, 24);
            this.exioView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseDown);
            this.exioView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.winExplorerView_MouseMove);
            // 
            // mixersGroup
            // 
            this.mixersGroup.Caption = "Mixers";
            this.mixersGroup.ControlContainer = this.navBarGroupControlContainer13;
            this.mixersGroup.GroupClientHeight = 172;
            this.mixersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.mixersGroup.Name = "mixersGroup";
            this.mixersGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_mixers;
            // 
            // equalizersGroup
            // 
            this.equalizersGroup.Caption = "Equalisers";
            this.equalizersGroup.ControlContainer = this.navBarGroupControlContainer14;
            this.equalizersGroup.GroupClientHeight = 172;
            this.equalizersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.equalizersGroup.Name = "equalizersGroup";
            this.equalizersGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_equalizers;
            // 
            // filtersGroup
            // 
            this.filtersGroup.Caption = "Filters";
            this.filtersGroup.ControlContainer = this.navBarGroupControlContainer15;
            this.filtersGroup.GroupClientHeight = 172;
            this.filtersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.filtersGroup.Name = "filtersGroup";
            this.filtersGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_filters;
            // 
            // crossoversGroup
            // 
            this.crossoversGroup.Caption = "CrossOvers";
            this.crossoversGroup.ControlContainer = this.navBarGroupControlContainer16;
            this.crossoversGroup.GroupClientHeight = 172;
            this.crossoversGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
        }
    }
}
