#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
   partial class FormMaskBase
   {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
         this.btnSelectAll = new DevExpress.XtraEditors.SimpleButton();
         this.btnClearAll = new DevExpress.XtraEditors.SimpleButton();
         this.btnOK = new DevExpress.XtraEditors.SimpleButton();
         this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
         this.popupMenu = new DevExpress.XtraBars.PopupMenu(this.components);
         this.iSelectRow = new DevExpress.XtraBars.BarButtonItem();
         this.iDeselectRow = new DevExpress.XtraBars.BarButtonItem();
         this.iSelectColumn = new DevExpress.XtraBars.BarButtonItem();
         this.iDeselectColumn = new DevExpress.XtraBars.BarButtonItem();
         this.iSelectAll = new DevExpress.XtraBars.BarButtonItem();
         this.iDeselectAll = new DevExpress.XtraBars.BarButtonItem();
         this.barManager = new DevExpress.XtraBars.BarManager(this.components);
         this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
         this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
         this.scrollPanel = new DevExpress.XtraEditors.XtraScrollableControl();
         ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
         this.scrollPanel.SuspendLayout();
         this.SuspendLayout();
         // 
         // backstageViewItemSeparator1
         // 
         this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
         // 
         // btnSelectAll
         // 
         this.btnSelectAll.Location = new System.Drawing.Point(12, 12);
         this.btnSelectAll.Name = "btnSelectAll";
         this.btnSelectAll.Size = new System.Drawing.Size(57, 23);
         this.btnSelectAll.TabIndex = 0;
         this.btnSelectAll.Text = "Select All";
         this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
         // 
         // btnClearAll
         // 
         this.btnClearAll.Location = new System.Drawing.Point(12, 41);
         this.btnClearAll.Name = "btnClearAll";
         this.btnClearAll.Size = new System.Drawing.Size(57, 23);
         this.btnClearAll.TabIndex = 1;
         this.btnClearAll.Text = "Clear All";
         this.btnClearAll.Click += new System.EventHandler(this.btnClearAll_Click);
         // 
         // btnOK
         // 
         this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.btnOK.Location = new System.Drawing.Point(12, 70);
         this.btnOK.Name = "btnOK";
         this.btnOK.Size = new System.Drawing.Size(57, 23);
         this.btnOK.TabIndex = 2;
         this.btnOK.Text = "OK";
         this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
         // 
         // btnCancel
         // 
         this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.btnCancel.Location = new System.Drawing.Point(12, 99);
         this.btnCancel.Name = "btnCancel";
         this.btnCancel.Size = new System.Drawing.Size(57, 23);
         this.btnCancel.TabIndex = 3;
         this.btnCancel.Text = "Cancel";
         this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
         // 
         // popupMenu
         // 
         this.popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDeselectRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDeselectColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDeselectAll)});
         this.popupMenu.Manager = this.barManager;
         this.popupMenu.Name = "popupMenu";
         this.popupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenu_BeforePopup);
         // 
         // iSelectRow
         // 
         this.iSelectRow.Caption = "Select Row";
         this.iSelectRow.Id = 0;
         this.iSelectRow.Name = "iSelectRow";
         this.iSelectRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSelectRow_ItemClick);
         // 
         // iDeselectRow
         // 
         this.iDeselectRow.Caption = "Deselect Row";
         this.iDeselectRow.Id = 1;
         this.iDeselectRow.Name = "iDeselectRow";
         this.iDeselectRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDeselectRow_ItemClick);
         // 
         // iSelectColumn
         // 
         this.iSelectColumn.Caption = "Select Column";
         this.iSelectColumn.Id = 2;
         this.iSelectColumn.Name = "iSelectColumn";
         this.iSelectColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSelectColumn_ItemClick);
         // 
         // iDeselectColumn
         // 
         this.iDeselectColumn.Caption = "Deselect Column";
         this.iDeselectColumn.Id = 3;
         this.iDeselectColumn.Name = "iDeselectColumn";
         this.iDeselectColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDeselectColumn_ItemClick);
         // 
         // iSelectAll
         // 
         this.iSelectAll.Caption = "Select All";
         this.iSelectAll.Id = 4;
         this.iSelectAll.Name = "iSelectAll";
         this.iSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSelectAll_ItemClick);
         // 
         // iDeselectAll
         // 
         this.iDeselectAll.Caption = "Deselect All";
         this.iDeselectAll.Id = 5;
         this.iDeselectAll.Name = "iDeselectAll";
         this.iDeselectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDeselectAll_ItemClick);
         // 
         // barManager
         // 
         this.barManager.DockControls.Add(this.barDockControlTop);
         this.barManager.DockControls.Add(this.barDockControlBottom);
         this.barManager.DockControls.Add(this.barDockControlLeft);
         this.barManager.DockControls.Add(this.barDockControlRight);
         this.barManager.Form = this;
         this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iSelectRow,
            this.iDeselectRow,
            this.iSelectColumn,
            this.iDeselectColumn,
            this.iSelectAll,
            this.iDeselectAll});
         this.barManager.MaxItemId = 6;
         // 
         // barDockControlTop
         // 
         this.barDockControlTop.CausesValidation = false;
         this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
         this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
         this.barDockControlTop.Size = new System.Drawing.Size(79, 0);
         // 
         // barDockControlBottom
         // 
         this.barDockControlBottom.CausesValidation = false;
         this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.barDockControlBottom.Location = new System.Drawing.Point(0, 140);
         this.barDockControlBottom.Size = new System.Drawing.Size(79, 0);
         // 
         // barDockControlLeft
         // 
         this.barDockControlLeft.CausesValidation = false;
         this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
         this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
         this.barDockControlLeft.Size = new System.Drawing.Size(0, 140);
         // 
         // barDockControlRight
         // 
         this.barDockControlRight.CausesValidation = false;
         this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
         this.barDockControlRight.Location = new System.Drawing.Point(79, 0);
         this.barDockControlRight.Size = new System.Drawing.Size(0, 140);
         // 
         // scrollPanel
         // 
         this.scrollPanel.Controls.Add(this.btnClearAll);
         this.scrollPanel.Controls.Add(this.btnCancel);
         this.scrollPanel.Controls.Add(this.btnOK);
         this.scrollPanel.Controls.Add(this.btnSelectAll);
         this.scrollPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this.scrollPanel.Location = new System.Drawing.Point(0, 0);
         this.scrollPanel.Name = "scrollPanel";
         this.scrollPanel.Size = new System.Drawing.Size(79, 140);
         this.scrollPanel.TabIndex = 8;
         // 
         // FormMaskBase
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.AutoScroll = true;
         this.CancelButton = this.btnCancel;
         this.ClientSize = new System.Drawing.Size(79, 140);
         this.Controls.Add(this.scrollPanel);
         this.Controls.Add(this.barDockControlLeft);
         this.Controls.Add(this.barDockControlRight);
         this.Controls.Add(this.barDockControlBottom);
         this.Controls.Add(this.barDockControlTop);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.Name = "FormMaskBase";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         ((System.ComponentModel.ISupportInitialize)(this.popupMenu)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
         this.scrollPanel.ResumeLayout(false);
         this.ResumeLayout(false);
         this.PerformLayout();
      }

      #endregion

      private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
      protected DevExpress.XtraEditors.SimpleButton btnSelectAll;
      protected DevExpress.XtraEditors.SimpleButton btnClearAll;
      protected DevExpress.XtraEditors.SimpleButton btnOK;
      protected DevExpress.XtraEditors.SimpleButton btnCancel;
      private DevExpress.XtraBars.PopupMenu popupMenu;
      private DevExpress.XtraBars.BarManager barManager;
      private DevExpress.XtraBars.BarDockControl barDockControlTop;
      private DevExpress.XtraBars.BarDockControl barDockControlBottom;
      private DevExpress.XtraBars.BarDockControl barDockControlLeft;
      private DevExpress.XtraBars.BarDockControl barDockControlRight;
      private DevExpress.XtraBars.BarButtonItem iSelectRow;
      private DevExpress.XtraBars.BarButtonItem iDeselectRow;
      private DevExpress.XtraBars.BarButtonItem iSelectColumn;
      private DevExpress.XtraBars.BarButtonItem iDeselectColumn;
      private DevExpress.XtraBars.BarButtonItem iSelectAll;
      private DevExpress.XtraBars.BarButtonItem iDeselectAll;
      protected DevExpress.XtraEditors.XtraScrollableControl scrollPanel;
   }
}
