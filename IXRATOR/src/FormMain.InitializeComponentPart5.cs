namespace IXRATOR
{
    public partial class FormMain
    {
        private void InitializeComponentPart5()
        {
            //
            // gridColumn5
            //
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.OptionsColumn.FixedWidth = true;
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 6;
            this.gridColumn5.Width = 77;
            //
            // gridColumn1
            //
            this.gridColumn1.Caption = "Status";
            this.gridColumn1.FieldName = "Status";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 7;
            this.gridColumn1.Width = 58;
            //
            // repositoryItemCheckEdit4
            //
            this.repositoryItemCheckEdit4.AutoHeight = false;
            this.repositoryItemCheckEdit4.Caption = "Check";
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            //
            // btnSetPort
            //
            this.btnSetPort.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSetPort.Enabled = false;
            this.btnSetPort.Location = new System.Drawing.Point(641, 157);
            this.btnSetPort.Name = "btnSetPort";
            this.btnSetPort.Size = new System.Drawing.Size(119, 23);
            this.btnSetPort.TabIndex = 8;
            this.btnSetPort.Text = "Serial Port Settings...";
            this.btnSetPort.Click += new System.EventHandler(this.btnSetPort_Click);
            //
            // btnDeviceProtection
            //
            this.btnDeviceProtection.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDeviceProtection.Enabled = false;
            this.btnDeviceProtection.Location = new System.Drawing.Point(641, 131);
            this.btnDeviceProtection.Name = "btnDeviceProtection";
            this.btnDeviceProtection.Size = new System.Drawing.Size(119, 23);
            this.btnDeviceProtection.TabIndex = 8;
            this.btnDeviceProtection.Text = "Device Protection";
            this.btnDeviceProtection.Click += new System.EventHandler(this.btnDeviceProtection_Click);
            //
            // btnReboot
            //
            this.btnReboot.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnReboot.Enabled = false;
            this.btnReboot.Location = new System.Drawing.Point(641, 105);
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.Size = new System.Drawing.Size(119, 23);
            this.btnReboot.TabIndex = 8;
            this.btnReboot.Text = "Reboot";
            this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
            //
            // btnSetInternalIP
            //
            this.btnSetInternalIP.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSetInternalIP.Enabled = false;
            this.btnSetInternalIP.Location = new System.Drawing.Point(641, 80);
            this.btnSetInternalIP.Name = "btnSetInternalIP";
            this.btnSetInternalIP.Size = new System.Drawing.Size(119, 23);
            this.btnSetInternalIP.TabIndex = 7;
            this.btnSetInternalIP.Text = "Set IP address";
            this.btnSetInternalIP.Click += new System.EventHandler(this.btnSetInternalIP_Click);
            //
            // btnSetName
            //
            this.btnSetName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSetName.Enabled = false;
            this.btnSetName.Location = new System.Drawing.Point(641, 55);
            this.btnSetName.Name = "btnSetName";
            this.btnSetName.Size = new System.Drawing.Size(119, 23);
            this.btnSetName.TabIndex = 7;
            this.btnSetName.Text = "Set Device Name";
            this.btnSetName.Click += new System.EventHandler(this.btnSetName_Click);
            //
            // btnOpenDesign
            //
            this.btnOpenDesign.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnOpenDesign.Enabled = false;
            this.btnOpenDesign.Location = new System.Drawing.Point(641, 5);
            this.btnOpenDesign.Name = "btnOpenDesign";
            this.btnOpenDesign.Size = new System.Drawing.Size(119, 23);
            this.btnOpenDesign.TabIndex = 1;
            this.btnOpenDesign.Text = "Open Design";
            this.btnOpenDesign.Click += new System.EventHandler(this.btnOpenDesign_Click);
            //
            // btnDeviceInfo
            //
            this.btnDeviceInfo.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnDeviceInfo.Enabled = false;
            this.btnDeviceInfo.Location = new System.Drawing.Point(641, 30);
            this.btnDeviceInfo.Name = "btnDeviceInfo";
            this.btnDeviceInfo.Size = new System.Drawing.Size(119, 23);
            this.btnDeviceInfo.TabIndex = 1;
            this.btnDeviceInfo.Text = "Device Info...";
            this.btnDeviceInfo.Click += new System.EventHandler(this.btnDeviceInfo_Click);
            //
            // outputPanel
            //
            this.outputPanel.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.outputPanel.Controls.Add(this.dockPanel1_Container);
            this.outputPanel.Dock = DevExpress.XtraBars.Docking.DockingStyle.Float;
            this.outputPanel.FloatLocation = new System.Drawing.Point(88, 323);
            this.outputPanel.FloatSize = new System.Drawing.Size(317, 145);
            this.outputPanel.ID = new System.Guid("877ff603-a047-4835-89a8-676b3f3448ab");
            this.outputPanel.Image = global::IXRATOR.Properties.Resources.panel_output;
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
            this.powerUsagePanel.Image = global::IXRATOR.Properties.Resources.panel_powerusage;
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
            // 
            // Level1
            // 
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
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
            this.libPanel.Image = global::IXRATOR.Properties.Resources.panel_library;
            this.libPanel.Location = new System.Drawing.Point(0, 119);
            this.libPanel.Name = "libPanel";
            this.libPanel.Options.AllowDockAsTabbedDocument = false;
            this.libPanel.OriginalSize = new System.Drawing.Size(200, 136);
            this.libPanel.Size = new System.Drawing.Size(200, 408);
            this.libPanel.Text = "Module Library";
            //
            // controlContainer2
            //
            this.controlContainer2.Controls.Add(this.libNavBar);
            this.controlContainer2.Location = new System.Drawing.Point(4, 23);
            this.controlContainer2.Name = "controlContainer2";
            this.controlContainer2.Size = new System.Drawing.Size(192, 381);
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
            this.specialityGroup});
            this.libNavBar.Location = new System.Drawing.Point(0, 0);
            this.libNavBar.Name = "libNavBar";
            this.libNavBar.OptionsNavPane.ExpandedWidth = 192;
            this.libNavBar.PaintStyleKind = DevExpress.XtraNavBar.NavBarViewKind.ExplorerBar;
            this.libNavBar.Size = new System.Drawing.Size(192, 381);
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
            this.ioGroup.GroupClientHeight = 160;
            this.ioGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ioGroup.Name = "ioGroup";
            this.ioGroup.SmallImage = global::IXRATOR.Properties.Resources.category_inout;
            //
            // ioGroupContainer
            //
            this.ioGroupContainer.Controls.Add(this.ioGrid);
            this.ioGroupContainer.Name = "ioGroupContainer";
            this.ioGroupContainer.Size = new System.Drawing.Size(186, 156);
            this.ioGroupContainer.TabIndex = 0;
            //
            // ioGrid
            //
            this.ioGrid.AllowDrop = true;
            this.ioGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ioGrid.Location = new System.Drawing.Point(0, 0);
            this.ioGrid.MainView = this.ioView;
            this.ioGrid.Name = "ioGrid";
            this.ioGrid.Size = new System.Drawing.Size(186, 156);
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
            this.ioView.OptionsView.AnimationType = DevExpress.XtraGrid.Views.Base.GridAnimationType.AnimateAllContent;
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
            this.navBarGroupControlContainer13.Size = new System.Drawing.Size(186, 156);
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
            this.mixersGrid.Size = new System.Drawing.Size(186, 156);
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
            this.navBarGroupControlContainer14.Size = new System.Drawing.Size(186, 156);
            this.navBarGroupControlContainer14.TabIndex = 2;
            //
            // equalizersGrid
            //
            this.equalizersGrid.AllowDrop = true;
            this.equalizersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.equalizersGrid.Location = new System.Drawing.Point(0, 0);
            this.equalizersGrid.MainView = this.equalizersView;
            this.equalizersGrid.Name = "equalizersGrid";
            this.equalizersGrid.Size = new System.Drawing.Size(186, 156);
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
            this.navBarGroupControlContainer15.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer15.TabIndex = 3;
            //
            // filtersGrid
            //
            this.filtersGrid.AllowDrop = true;
            this.filtersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filtersGrid.Location = new System.Drawing.Point(0, 0);
            this.filtersGrid.MainView = this.filtersView;
            this.filtersGrid.Name = "filtersGrid";
            this.filtersGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer16.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer16.TabIndex = 4;
            //
            // crossoversGrid
            //
            this.crossoversGrid.AllowDrop = true;
            this.crossoversGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crossoversGrid.Location = new System.Drawing.Point(0, 0);
            this.crossoversGrid.MainView = this.crossoversView;
            this.crossoversGrid.Name = "crossoversGrid";
            this.crossoversGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer17.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer17.TabIndex = 5;
            //
            // dynamicsGrid
            //
            this.dynamicsGrid.AllowDrop = true;
            this.dynamicsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dynamicsGrid.Location = new System.Drawing.Point(0, 0);
            this.dynamicsGrid.MainView = this.dynamicsView;
            this.dynamicsGrid.Name = "dynamicsGrid";
            this.dynamicsGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer18.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer18.TabIndex = 6;
            //
            // routersGrid
            //
            this.routersGrid.AllowDrop = true;
            this.routersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.routersGrid.Location = new System.Drawing.Point(0, 0);
            this.routersGrid.MainView = this.routersView;
            this.routersGrid.Name = "routersGrid";
            this.routersGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer19.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer19.TabIndex = 7;
            //
            // delaysGrid
            //
            this.delaysGrid.AllowDrop = true;
            this.delaysGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.delaysGrid.Location = new System.Drawing.Point(0, 0);
            this.delaysGrid.MainView = this.delaysView;
            this.delaysGrid.Name = "delaysGrid";
            this.delaysGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer20.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer20.TabIndex = 8;
            //
            // controlsGrid
            //
            this.controlsGrid.AllowDrop = true;
            this.controlsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlsGrid.Location = new System.Drawing.Point(0, 0);
            this.controlsGrid.MainView = this.controlsView;
            this.controlsGrid.Name = "controlsGrid";
            this.controlsGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer21.Size = new System.Drawing.Size(184, 156);
            this.navBarGroupControlContainer21.TabIndex = 9;
            //
            // metersGrid
            //
            this.metersGrid.AllowDrop = true;
            this.metersGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.metersGrid.Location = new System.Drawing.Point(0, 0);
            this.metersGrid.MainView = this.metersView;
            this.metersGrid.Name = "metersGrid";
            this.metersGrid.Size = new System.Drawing.Size(184, 156);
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
            this.navBarGroupControlContainer22.Size = new System.Drawing.Size(167, 156);
            this.navBarGroupControlContainer22.TabIndex = 10;
            //
            // generatorsGrid
            //
            this.generatorsGrid.AllowDrop = true;
            this.generatorsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.generatorsGrid.Location = new System.Drawing.Point(0, 0);
            this.generatorsGrid.MainView = this.generatorsView;
            this.generatorsGrid.Name = "generatorsGrid";
            this.generatorsGrid.Size = new System.Drawing.Size(167, 156);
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
            this.navBarGroupControlContainer1.Size = new System.Drawing.Size(167, 156);
            this.navBarGroupControlContainer1.TabIndex = 12;
            //
            // specialityGrid
            //
            this.specialityGrid.AllowDrop = true;
            this.specialityGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.specialityGrid.Location = new System.Drawing.Point(0, 0);
            this.specialityGrid.MainView = this.specialityView;
            this.specialityGrid.Name = "specialityGrid";
            this.specialityGrid.Size = new System.Drawing.Size(167, 156);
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
            // mixersGroup
            //
            this.mixersGroup.Caption = "Mixers";
            this.mixersGroup.ControlContainer = this.navBarGroupControlContainer13;
            this.mixersGroup.GroupClientHeight = 160;
            this.mixersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.mixersGroup.Name = "mixersGroup";
            this.mixersGroup.SmallImage = global::IXRATOR.Properties.Resources.category_mixers;
            //
            // equalizersGroup
            //
            this.equalizersGroup.Caption = "Equalisers";
            this.equalizersGroup.ControlContainer = this.navBarGroupControlContainer14;
            this.equalizersGroup.GroupClientHeight = 160;
            this.equalizersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.equalizersGroup.Name = "equalizersGroup";
            this.equalizersGroup.SmallImage = global::IXRATOR.Properties.Resources.category_equalizers;
            //
            // filtersGroup
            //
            this.filtersGroup.Caption = "Filters";
            this.filtersGroup.ControlContainer = this.navBarGroupControlContainer15;
            this.filtersGroup.GroupClientHeight = 160;
            this.filtersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.filtersGroup.Name = "filtersGroup";
            this.filtersGroup.SmallImage = global::IXRATOR.Properties.Resources.category_filters;
            //
            // crossoversGroup
            //
            this.crossoversGroup.Caption = "CrossOvers";
            this.crossoversGroup.ControlContainer = this.navBarGroupControlContainer16;
            this.crossoversGroup.GroupClientHeight = 160;
            this.crossoversGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.crossoversGroup.Name = "crossoversGroup";
            this.crossoversGroup.SmallImage = global::IXRATOR.Properties.Resources.category_crossovers;
            //
            // dynamicsGroup
            //
            this.dynamicsGroup.Caption = "Dynamics";
            this.dynamicsGroup.ControlContainer = this.navBarGroupControlContainer17;
            this.dynamicsGroup.GroupClientHeight = 160;
            this.dynamicsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.dynamicsGroup.Name = "dynamicsGroup";
            this.dynamicsGroup.SmallImage = global::IXRATOR.Properties.Resources.category_dynamics;
            //
            // routersGroup
            //
            this.routersGroup.Caption = "Routers";
            this.routersGroup.ControlContainer = this.navBarGroupControlContainer18;
            this.routersGroup.GroupClientHeight = 160;
            this.routersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.routersGroup.Name = "routersGroup";
            this.routersGroup.SmallImage = global::IXRATOR.Properties.Resources.category_routers;
            //
            // delaysGroup
            //
            this.delaysGroup.Caption = "Delays";
            this.delaysGroup.ControlContainer = this.navBarGroupControlContainer19;
            this.delaysGroup.GroupClientHeight = 160;
            this.delaysGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.delaysGroup.Name = "delaysGroup";
            this.delaysGroup.SmallImage = global::IXRATOR.Properties.Resources.category_delays;
            //
            // controlsGroup
            //
            this.controlsGroup.Caption = "Controls";
            this.controlsGroup.ControlContainer = this.navBarGroupControlContainer20;
            this.controlsGroup.GroupClientHeight = 160;
            this.controlsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.controlsGroup.Name = "controlsGroup";
            this.controlsGroup.SmallImage = global::IXRATOR.Properties.Resources.category_controls;
            //
            // metersGroup
            //
            this.metersGroup.Caption = "Meters";
            this.metersGroup.ControlContainer = this.navBarGroupControlContainer21;
            this.metersGroup.GroupClientHeight = 160;
            this.metersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.metersGroup.Name = "metersGroup";
            this.metersGroup.SmallImage = global::IXRATOR.Properties.Resources.category_meters;
            //
            // generatorsGroup
            //
            this.generatorsGroup.Caption = "Generators";
            this.generatorsGroup.ControlContainer = this.navBarGroupControlContainer22;
            this.generatorsGroup.GroupClientHeight = 160;
            this.generatorsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.generatorsGroup.Name = "generatorsGroup";
            this.generatorsGroup.SmallImage = global::IXRATOR.Properties.Resources.category_generators;
            this.generatorsGroup.SmallImageSize = new System.Drawing.Size(16, 16);
            //
            // specialityGroup
            //
            this.specialityGroup.Caption = "Speciality";
            this.specialityGroup.ControlContainer = this.navBarGroupControlContainer1;
            this.specialityGroup.Expanded = true;
            this.specialityGroup.GroupClientHeight = 160;
            this.specialityGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.specialityGroup.Name = "specialityGroup";
            this.specialityGroup.SmallImage = global::IXRATOR.Properties.Resources.category_speciality;
            //
            // iExport
            //
            this.iExport.Caption = "&Export";
            this.iExport.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iExport.Id = 21;
            this.iExport.Name = "iExport";
            //
            // iUndo
            //
            this.iUndo.Caption = "&Undo";
            this.iUndo.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iUndo.Enabled = false;
            this.iUndo.Glyph = global::IXRATOR.Properties.Resources.undo;
            this.iUndo.Id = 31;
            this.iUndo.Name = "iUndo";
            this.iUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndo_ItemClick);
            //
            // iRedo
            //
            this.iRedo.Caption = "&Redo";
            this.iRedo.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iRedo.Enabled = false;
            this.iRedo.Glyph = global::IXRATOR.Properties.Resources.redo;
            this.iRedo.Id = 32;
            this.iRedo.Name = "iRedo";
            this.iRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRedo_ItemClick);
            //
            // mSkins
            //
            this.mSkins.Caption = "&Skins";
            this.mSkins.CategoryGuid = new System.Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.mSkins.Glyph = global::IXRATOR.Properties.Resources.skins;
            this.mSkins.Id = 145;
            this.mSkins.Name = "mSkins";
            //
            // tSkins
            //
            this.tSkins.ActAsDropDown = true;
            this.tSkins.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.tSkins.Caption = "Skins";
            this.tSkins.CategoryGuid = new System.Guid("22c514ed-169e-4dc3-9080-de181433f576");
            this.tSkins.Glyph = global::IXRATOR.Properties.Resources.skins;
            this.tSkins.Id = 146;
            this.tSkins.Name = "tSkins";
            this.tSkins.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            //
            // pmLayoutBackgound
            //
            this.pmLayoutBackgound.Caption = "Layout";
            this.pmLayoutBackgound.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.pmLayoutBackgound.Id = 160;
            this.pmLayoutBackgound.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iRulerBar),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGridOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSnapToGrid),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomIn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoom1),
            new DevExpress.XtraBars.LinkPersistInfo(this.iZoomFit)});
            this.pmLayoutBackgound.Name = "pmLayoutBackgound";
            //
            // pmLayoutModule
            //
            this.pmLayoutModule.Caption = "Layout";
            this.pmLayoutModule.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.pmLayoutModule.Id = 166;
            this.pmLayoutModule.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.mOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.mPack, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mAlign),
            new DevExpress.XtraBars.LinkPersistInfo(this.mSpace),
            new DevExpress.XtraBars.LinkPersistInfo(this.mCenter),
            new DevExpress.XtraBars.LinkPersistInfo(this.mSame, true)});
            this.pmLayoutModule.Name = "pmLayoutModule";
            //
            // iPastePopup
            //
            this.iPastePopup.Caption = "Paste";
            this.iPastePopup.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.iPastePopup.Glyph = global::IXRATOR.Properties.Resources.paste;
            this.iPastePopup.Id = 163;
            this.iPastePopup.Name = "iPastePopup";
            this.iPastePopup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPastePopup_ItemClick);
            //
            // iProperties
            //
            this.iProperties.Caption = "Properties";
            this.iProperties.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.iProperties.Id = 164;
            this.iProperties.ImageIndex = 15;
            this.iProperties.Name = "iProperties";
            this.iProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iProperties_ItemClick);
            //
            // pmEdit
            //
            this.pmEdit.Caption = "Edit";
            this.pmEdit.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.pmEdit.Id = 165;
            this.pmEdit.Name = "pmEdit";
            //
            // pShowDesign
            //
            this.pShowDesign.Caption = "Show Design Diagram...";
            this.pShowDesign.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pShowDesign.Id = 167;
            this.pShowDesign.Name = "pShowDesign";
        }
    }
}
