/*
 * Finishes building the main window: it sets up the menu commands for the device diagram, device
 * list, user sign-in and document tabs, attaches their click handlers, and groups them into
 * right-click menus. It then sets the form's own properties and events, and closes the deferred
 * setup of its panels, grids and menus.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using System.Security.Cryptography;
using DevExpress.XtraBars.Docking2010.Views;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraVerticalGrid.Rows;
using NavBarGroup = DevExpress.XtraNavBar.NavBarGroup;
using NavBarItem = DevExpress.XtraNavBar.NavBarItem;
using NavBar = DevExpress.XtraNavBar.NavBarControl;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraNavBar;
using RENRITIA.DrawLib;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using System.Drawing;


namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
    {
        /// <summary>
        /// The popup menus link command items set earlier in this method. The EndInit and
        /// ResumeLayout calls come last so the controls apply all the settings together.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.pShowDesign.ItemClick += new ItemClickEventHandler(this.pShowDesign_ItemClick);
            // 
            // pDeviceInfo
            // 
            this.pDeviceInfo.Caption = "Device Info...";
            this.pDeviceInfo.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceInfo.Id = 168;
            this.pDeviceInfo.Name = "pDeviceInfo";
            this.pDeviceInfo.ItemClick += new ItemClickEventHandler(this.pDeviceInfo_ItemClick);
            // 
            // pDeviceSelectAll
            // 
            this.pDeviceSelectAll.Caption = "Select All";
            this.pDeviceSelectAll.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSelectAll.Id = 174;
            this.pDeviceSelectAll.Name = "pDeviceSelectAll";
            this.pDeviceSelectAll.Visibility = BarItemVisibility.Never;
            this.pDeviceSelectAll.ItemClick += new ItemClickEventHandler(this.pDeviceSelectAll_ItemClick);
            // 
            // pDeviceDelete
            // 
            this.pDeviceDelete.Caption = "Delete";
            this.pDeviceDelete.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceDelete.Glyph = global::IXRATOR.Properties.Resources.delete;
            this.pDeviceDelete.Id = 175;
            this.pDeviceDelete.Name = "pDeviceDelete";
            this.pDeviceDelete.ItemClick += new ItemClickEventHandler(this.pDeviceDelete_ItemClick);
            // 
            // mDeviceOrder
            // 
            this.mDeviceOrder.Caption = "Order";
            this.mDeviceOrder.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.mDeviceOrder.Id = 181;
            this.mDeviceOrder.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pDeviceBringFront),
                new LinkPersistInfo(this.pDeviceSendBack),
                new LinkPersistInfo(this.pDeviceBringForward),
                new LinkPersistInfo(this.pDeviceSendBackward)});
            this.mDeviceOrder.Name = "mDeviceOrder";
            this.mDeviceOrder.Visibility = BarItemVisibility.Never;
            // 
            // pDeviceBringFront
            // 
            this.pDeviceBringFront.Caption = "Bring to &Front";
            this.pDeviceBringFront.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceBringFront.Id = 170;
            this.pDeviceBringFront.ImageIndex = 28;
            this.pDeviceBringFront.Name = "pDeviceBringFront";
            this.pDeviceBringFront.ItemClick += new ItemClickEventHandler(this.pDeviceBringFront_ItemClick);
            // 
            // pDeviceSendBack
            // 
            this.pDeviceSendBack.Caption = "Send to &Back";
            this.pDeviceSendBack.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSendBack.Id = 171;
            this.pDeviceSendBack.ImageIndex = 29;
            this.pDeviceSendBack.Name = "pDeviceSendBack";
            this.pDeviceSendBack.ItemClick += new ItemClickEventHandler(this.pDeviceSendBack_ItemClick);
            // 
            // pDeviceBringForward
            // 
            this.pDeviceBringForward.Caption = "B&ring Forward";
            this.pDeviceBringForward.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceBringForward.Id = 172;
            this.pDeviceBringForward.Name = "pDeviceBringForward";
            this.pDeviceBringForward.ItemClick += new ItemClickEventHandler(this.pDeviceBringForward_ItemClick);
            // 
            // pDeviceSendBackward
            // 
            this.pDeviceSendBackward.Caption = "&Send Backward";
            this.pDeviceSendBackward.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSendBackward.Id = 173;
            this.pDeviceSendBackward.Name = "pDeviceSendBackward";
            this.pDeviceSendBackward.ItemClick += new ItemClickEventHandler(this.pDeviceSendBackward_ItemClick);
            // 
            // mDeviceZoom
            // 
            this.mDeviceZoom.Caption = "Zoom";
            this.mDeviceZoom.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.mDeviceZoom.Id = 183;
            this.mDeviceZoom.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pDeviceZoomIn),
                new LinkPersistInfo(this.pDeviceZoomOut),
                new LinkPersistInfo(this.pDeviceZoom1),
                new LinkPersistInfo(this.pDeviceZoomFit)});
            this.mDeviceZoom.Name = "mDeviceZoom";
            // 
            // pDeviceZoomIn
            // 
            this.pDeviceZoomIn.Caption = "Zoom &In";
            this.pDeviceZoomIn.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomIn.Glyph = global::IXRATOR.Properties.Resources.zoomin;
            this.pDeviceZoomIn.Id = 177;
            this.pDeviceZoomIn.Name = "pDeviceZoomIn";
            this.pDeviceZoomIn.ItemClick += new ItemClickEventHandler(this.pDeviceZoomIn_ItemClick);
            // 
            // pDeviceZoomOut
            // 
            this.pDeviceZoomOut.Caption = "Zoom &Out";
            this.pDeviceZoomOut.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomOut.Id = 178;
            this.pDeviceZoomOut.Name = "pDeviceZoomOut";
            this.pDeviceZoomOut.ItemClick += new ItemClickEventHandler(this.pDeviceZoomOut_ItemClick);
            // 
            // pDeviceZoom1
            // 
            this.pDeviceZoom1.Caption = "Zoom &1:1";
            this.pDeviceZoom1.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoom1.Id = 179;
            this.pDeviceZoom1.Name = "pDeviceZoom1";
            this.pDeviceZoom1.ItemClick += new ItemClickEventHandler(this.pDeviceZoom1_ItemClick);
            // 
            // pDeviceZoomFit
            // 
            this.pDeviceZoomFit.Caption = "Zoom to &Fit";
            this.pDeviceZoomFit.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomFit.Id = 180;
            this.pDeviceZoomFit.Name = "pDeviceZoomFit";
            this.pDeviceZoomFit.ItemClick += new ItemClickEventHandler(this.pDeviceZoomFit_ItemClick);
            // 
            // iOpenDesign
            // 
            this.iOpenDesign.Caption = "Open Design";
            this.iOpenDesign.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iOpenDesign.Id = 303;
            this.iOpenDesign.Name = "iOpenDesign";
            this.iOpenDesign.ItemClick += new ItemClickEventHandler(this.iOpenDesign_ItemClick);
            // 
            // iGetDeviceInfo
            // 
            this.iGetDeviceInfo.Caption = "Device Info...";
            this.iGetDeviceInfo.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iGetDeviceInfo.Id = 296;
            this.iGetDeviceInfo.Name = "iGetDeviceInfo";
            this.iGetDeviceInfo.ItemClick += new ItemClickEventHandler(this.iGetDeviceInfo_ItemClick);
            // 
            // iSetDeviceName
            // 
            this.iSetDeviceName.Caption = "Set Device Name...";
            this.iSetDeviceName.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iSetDeviceName.Id = 299;
            this.iSetDeviceName.Name = "iSetDeviceName";
            this.iSetDeviceName.ItemClick += new ItemClickEventHandler(this.iSetDeviceName_ItemClick);
            // 
            // iSetInternalIP
            // 
            this.iSetInternalIP.Caption = "Set IP address...";
            this.iSetInternalIP.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iSetInternalIP.Id = 300;
            this.iSetInternalIP.Name = "iSetInternalIP";
            this.iSetInternalIP.ItemClick += new ItemClickEventHandler(this.iSetInternalIP_ItemClick);
            // 
            // pSetSerialPort
            // 
            this.pSetSerialPort.Caption = "Serial Port Settings...";
            this.pSetSerialPort.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.pSetSerialPort.Id = 346;
            this.pSetSerialPort.Name = "pSetSerialPort";
            this.pSetSerialPort.ItemClick += new ItemClickEventHandler(this.pSetSerialPort_ItemClick);
            // 
            // iReboot
            // 
            this.iReboot.Caption = "Reboot";
            this.iReboot.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iReboot.Id = 298;
            this.iReboot.Name = "iReboot";
            this.iReboot.ItemClick += new ItemClickEventHandler(this.iReboot_ItemClick);
            // 
            // iMiniRestore
            // 
            this.iMiniRestore.Caption = "Restore";
            this.iMiniRestore.CategoryGuid = new System.Guid("73d128a2-40d0-45e8-bf4a-fb1e0eb5e3ff");
            this.iMiniRestore.Id = 301;
            this.iMiniRestore.Name = "iMiniRestore";
            // 
            // iMiniClose
            // 
            this.iMiniClose.Caption = "Close";
            this.iMiniClose.CategoryGuid = new System.Guid("73d128a2-40d0-45e8-bf4a-fb1e0eb5e3ff");
            this.iMiniClose.Id = 302;
            this.iMiniClose.Name = "iMiniClose";
            // 
            // pTabClose
            // 
            this.pTabClose.Caption = "Close";
            this.pTabClose.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pTabClose.Id = 319;
            this.pTabClose.Name = "pTabClose";
            this.pTabClose.ItemClick += new ItemClickEventHandler(this.pTabClose_ItemClick);
            // 
            // pCloseAllButThis
            // 
            this.pCloseAllButThis.Caption = "Close All But This";
            this.pCloseAllButThis.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pCloseAllButThis.Id = 321;
            this.pCloseAllButThis.Name = "pCloseAllButThis";
            this.pCloseAllButThis.ItemClick += new ItemClickEventHandler(this.pCloseAllButThis_ItemClick);
            // 
            // pCloseAll
            // 
            this.pCloseAll.Caption = "Close All";
            this.pCloseAll.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pCloseAll.Id = 320;
            this.pCloseAll.Name = "pCloseAll";
            this.pCloseAll.ItemClick += new ItemClickEventHandler(this.pCloseAll_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.CategoryGuid = new System.Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.barButtonItem1.Id = 323;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // iDeviceProtection
            // 
            this.iDeviceProtection.Caption = "Device Protection && User Manager...";
            this.iDeviceProtection.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iDeviceProtection.Id = 324;
            this.iDeviceProtection.Name = "iDeviceProtection";
            this.iDeviceProtection.ItemClick += new ItemClickEventHandler(this.iDeviceProtection_ItemClick);
            // 
            // iUserManager
            // 
            this.iUserManager.Caption = "User Manager...";
            this.iUserManager.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iUserManager.Id = 327;
            this.iUserManager.Name = "iUserManager";
            // 
            // iLogin
            // 
            this.iLogin.Caption = "User Login...";
            this.iLogin.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iLogin.Id = 325;
            this.iLogin.Name = "iLogin";
            this.iLogin.ItemClick += new ItemClickEventHandler(this.iLogin_ItemClick);
            // 
            // iLogout
            // 
            this.iLogout.Caption = "User Logout";
            this.iLogout.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iLogout.Id = 326;
            this.iLogout.Name = "iLogout";
            this.iLogout.ItemClick += new ItemClickEventHandler(this.iLogout_ItemClick);
            // 
            // iChangePwd
            // 
            this.iChangePwd.Caption = "User Change Password...";
            this.iChangePwd.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iChangePwd.Id = 295;
            this.iChangePwd.Name = "iChangePwd";
            this.iChangePwd.ItemClick += new ItemClickEventHandler(this.iChangePwd_ItemClick);
            // 
            // iResetPwd
            // 
            this.iResetPwd.Caption = "Reset Password...";
            this.iResetPwd.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iResetPwd.Id = 294;
            this.iResetPwd.Name = "iResetPwd";
            // 
            // iConnect
            // 
            this.iConnect.Caption = "Connect";
            this.iConnect.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iConnect.Id = 352;
            this.iConnect.Name = "iConnect";
            this.iConnect.ItemClick += new ItemClickEventHandler(this.iConnect_ItemClick);
            // 
            // iDisconnect
            // 
            this.iDisconnect.Caption = "Disconnect";
            this.iDisconnect.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iDisconnect.Id = 351;
            this.iDisconnect.Name = "iDisconnect";
            this.iDisconnect.ItemClick += new ItemClickEventHandler(this.iDisconect_ItemClick);
            // 
            // popupBackground
            // 
            this.popupBackground.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.iCompile),
                new LinkPersistInfo(this.iDownloadDesign),
                new LinkPersistInfo(this.iEnterEditingMode),
                new LinkPersistInfo(this.iSave, true),
                new LinkPersistInfo(this.iSaveAs),
                new LinkPersistInfo(this.iSelectAll, true),
                new LinkPersistInfo(this.iPastePopup),
                new LinkPersistInfo(this.pmLayoutBackgound, true),
                new LinkPersistInfo(this.iProperties, true)});
            this.popupBackground.Manager = this.barManager;
            this.popupBackground.Name = "popupBackground";
            // 
            // document1
            // 
            this.document1.Caption = "Module Library";
            this.document1.ControlName = "libPanel";
            this.document1.FloatLocation = new System.Drawing.Point(0, 0);
            this.document1.FloatSize = new System.Drawing.Size(202, 377);
            this.document1.Image = global::IXRATOR.Properties.Resources.panel_library;
            this.document1.Properties.AllowClose = DefaultBoolean.True;
            this.document1.Properties.AllowFloat = DefaultBoolean.True;
            this.document1.Properties.AllowFloatOnDoubleClick = DefaultBoolean.True;
            // 
            // outputPanelDocument
            // 
            this.outputPanelDocument.Caption = "Compile";
            this.outputPanelDocument.ControlName = "outputPanel";
            this.outputPanelDocument.FloatLocation = new System.Drawing.Point(28, 210);
            this.outputPanelDocument.FloatSize = new System.Drawing.Size(416, 209);
            this.outputPanelDocument.Image = global::IXRATOR.Properties.Resources.panel_output;
            this.outputPanelDocument.Properties.AllowClose = DefaultBoolean.True;
            this.outputPanelDocument.Properties.AllowFloat = DefaultBoolean.True;
            this.outputPanelDocument.Properties.AllowFloatOnDoubleClick = DefaultBoolean.True;
            // 
            // popupModule
            // 
            this.popupModule.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.iEditText),
                new LinkPersistInfo(this.iParameters),
                new LinkPersistInfo(this.iControlDialog),
                new LinkPersistInfo(this.iProperties),
                new LinkPersistInfo(this.iCopy, true),
                new LinkPersistInfo(this.iPastePopup),
                new LinkPersistInfo(this.iCut),
                new LinkPersistInfo(this.iCopyDSP),
                new LinkPersistInfo(this.iPasteDSP),
                new LinkPersistInfo(this.iDuplicate),
                new LinkPersistInfo(this.iDelete),
                new LinkPersistInfo(this.pmLayoutModule, true)});
            this.popupModule.Manager = this.barManager;
            this.popupModule.Name = "popupModule";
            // 
            // popupLine
            // 
            this.popupLine.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.iDelete),
                new LinkPersistInfo(this.mOrder),
                new LinkPersistInfo(this.iSignalPathIdentifier),
                new LinkPersistInfo(this.mnuPersistentSignalPathIdentifier)});
            this.popupLine.Manager = this.barManager;
            this.popupLine.Name = "popupLine";
            // 
            // popupDeviceBackground
            // 
            this.popupDeviceBackground.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pDeviceSelectAll, true),
                new LinkPersistInfo(this.mDeviceZoom, true)});
            this.popupDeviceBackground.Manager = this.barManager;
            this.popupDeviceBackground.Name = "popupDeviceBackground";
            // 
            // popupDeviceNode
            // 
            this.popupDeviceNode.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pShowDesign),
                new LinkPersistInfo(this.pDeviceInfo),
                new LinkPersistInfo(this.mDeviceOrder, true)});
            this.popupDeviceNode.Manager = this.barManager;
            this.popupDeviceNode.Name = "popupDeviceNode";
            // 
            // popupDeviceLine
            // 
            this.popupDeviceLine.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pDeviceDelete),
                new LinkPersistInfo(this.mDeviceOrder)});
            this.popupDeviceLine.Manager = this.barManager;
            this.popupDeviceLine.Name = "popupDeviceLine";
            // 
            // popupDeviceList
            // 
            this.popupDeviceList.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.iOpenDesign),
                new LinkPersistInfo(this.iGetDeviceInfo, true),
                new LinkPersistInfo(this.iSetDeviceName, true),
                new LinkPersistInfo(this.iSetInternalIP),
                new LinkPersistInfo(this.pSetSerialPort),
                new LinkPersistInfo(this.iReboot, true),
                new LinkPersistInfo(this.iDeviceProtection, true),
                new LinkPersistInfo(this.iLogin, true),
                new LinkPersistInfo(this.iLogout),
                new LinkPersistInfo(this.iChangePwd),
                new LinkPersistInfo(this.iConnect, true),
                new LinkPersistInfo(this.iDisconnect)});
            this.popupDeviceList.Manager = this.barManager;
            this.popupDeviceList.Name = "popupDeviceList";
            // 
            // popupMiniWindow
            // 
            this.popupMiniWindow.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.iMiniRestore),
                new LinkPersistInfo(this.iMiniClose)});
            this.popupMiniWindow.Manager = this.barManager;
            this.popupMiniWindow.Name = "popupMiniWindow";
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.Controller = this.barAndDockingController;
            this.xtraTabbedMdiManager1.MdiParent = this;
            // 
            // popupTabClose
            // 
            this.popupTabClose.LinksPersistInfo.AddRange(new LinkPersistInfo[] {
                new LinkPersistInfo(this.pTabClose),
                new LinkPersistInfo(this.pCloseAllButThis),
                new LinkPersistInfo(this.pCloseAll)});
            this.popupTabClose.Manager = this.barManager;
            this.popupTabClose.Name = "popupTabClose";
            // 
            // FormMain
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(235, 236, 239);
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(796, 574);
            this.Controls.Add(this.libPanel);
            this.Controls.Add(this.hideContainerBottom);
            this.Controls.Add(this.hideContainerRight);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.DoubleBuffered = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_FormClosing);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.SizeChanged += new System.EventHandler(this.FormMain_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemFontEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barAndDockingController)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dockManager)).EndInit();
            this.hideContainerRight.ResumeLayout(false);
            this.networkPanel.ResumeLayout(false);
            this.networkPanel_Container.ResumeLayout(false);
            this.propertyPanel.ResumeLayout(false);
            this.dockPanel2_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.comboNode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.propertyGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemColorEdit1)).EndInit();
            this.overviewPanel.ResumeLayout(false);
            this.dockPanel3_Container.ResumeLayout(false);
            this.hideContainerBottom.ResumeLayout(false);
            this.devicesPanel.ResumeLayout(false);
            this.controlContainer1.ResumeLayout(false);
            this.controlContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDevice)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDeviceView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            this.outputPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbCompile.Properties)).EndInit();
            this.powerUsagePanel.ResumeLayout(false);
            this.controlContainer_powerUsage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCostDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCostView)).EndInit();
            this.libPanel.ResumeLayout(false);
            this.controlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.libNavBar)).EndInit();
            this.libNavBar.ResumeLayout(false);
            this.ioGroupContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ioGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ioView)).EndInit();
            this.navBarGroupControlContainer13.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mixersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mixersView)).EndInit();
            this.navBarGroupControlContainer14.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.equalizersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.equalizersView)).EndInit();
            this.navBarGroupControlContainer15.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.filtersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filtersView)).EndInit();
            this.navBarGroupControlContainer16.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.crossoversGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.crossoversView)).EndInit();
            this.navBarGroupControlContainer17.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dynamicsView)).EndInit();
            this.navBarGroupControlContainer18.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.routersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.routersView)).EndInit();
            this.navBarGroupControlContainer19.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.delaysGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.delaysView)).EndInit();
            this.navBarGroupControlContainer20.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.controlsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.controlsView)).EndInit();
            this.navBarGroupControlContainer21.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.metersGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.metersView)).EndInit();
            this.navBarGroupControlContainer22.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.generatorsGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.generatorsView)).EndInit();
            this.navBarGroupControlContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.specialityGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.specialityView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.document1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.outputPanelDocument)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupModule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceBackground)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceNode)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupDeviceList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMiniWindow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupTabClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
