/*
 * Finishes the main window's designer setup by configuring library navigation groups, menu and
 * popup items with their click handlers, dock documents and form properties, then closing each
 * component's initialization and resuming layout.
 */
using System;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using log4net;
using RENRITIA.DrawLib;
using RENRITIA.JALLAZO.Properties;
using RENRITIA.Interfaces;
using RENRITIA.Upgrade.JALLAZO;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain :
        DevExpress.XtraEditors.XtraForm,
        IDesigner
    {

        /// <summary>
        /// Keep the EndInit and ResumeLayout calls after every property assignment, because the
        /// components apply deferred settings and lay out only at that point.
        /// </summary>
        private void InitializeComponentPart6()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            this.crossoversGroup.Name = "crossoversGroup";
            this.crossoversGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_crossovers;
            this.dynamicsGroup.Caption = "Dynamics";
            this.dynamicsGroup.ControlContainer = this.navBarGroupControlContainer17;
            this.dynamicsGroup.GroupClientHeight = 172;
            this.dynamicsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.dynamicsGroup.Name = "dynamicsGroup";
            this.dynamicsGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_dynamics;
            this.routersGroup.Caption = "Routers";
            this.routersGroup.ControlContainer = this.navBarGroupControlContainer18;
            this.routersGroup.GroupClientHeight = 172;
            this.routersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.routersGroup.Name = "routersGroup";
            this.routersGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_routers;
            this.delaysGroup.Caption = "Delays";
            this.delaysGroup.ControlContainer = this.navBarGroupControlContainer19;
            this.delaysGroup.GroupClientHeight = 172;
            this.delaysGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.delaysGroup.Name = "delaysGroup";
            this.delaysGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_delays;
            this.controlsGroup.Caption = "Controls";
            this.controlsGroup.ControlContainer = this.navBarGroupControlContainer20;
            this.controlsGroup.GroupClientHeight = 172;
            this.controlsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.controlsGroup.Name = "controlsGroup";
            this.controlsGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_controls;
            this.metersGroup.Caption = "Meters";
            this.metersGroup.ControlContainer = this.navBarGroupControlContainer21;
            this.metersGroup.GroupClientHeight = 172;
            this.metersGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.metersGroup.Name = "metersGroup";
            this.metersGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_meters;
            this.generatorsGroup.Caption = "Generators";
            this.generatorsGroup.ControlContainer = this.navBarGroupControlContainer22;
            this.generatorsGroup.GroupClientHeight = 172;
            this.generatorsGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.generatorsGroup.Name = "generatorsGroup";
            this.generatorsGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_generators;
            this.generatorsGroup.SmallImageSize = new System.Drawing.Size(16, 16);
            this.specialityGroup.Caption = "Speciality";
            this.specialityGroup.ControlContainer = this.navBarGroupControlContainer1;
            this.specialityGroup.GroupClientHeight = 172;
            this.specialityGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.specialityGroup.Name = "specialityGroup";
            this.specialityGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_speciality;
            this.ampGroup.Caption = "Amplifiers";
            this.ampGroup.ControlContainer = this.navBarGroupControlContainer2;
            this.ampGroup.Expanded = true;
            this.ampGroup.GroupClientHeight = 80;
            this.ampGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.ampGroup.Name = "ampGroup";
            this.ampGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_inout;
            this.exioGroup.Caption = "External IO";
            this.exioGroup.ControlContainer = this.navBarGroupControlContainer3;
            this.exioGroup.GroupClientHeight = 80;
            this.exioGroup.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.exioGroup.Name = "exioGroup";
            this.exioGroup.SmallImage = global::RENRITIA.JALLAZO.Properties.Resources.category_inout;
            this.exioGroup.Visible = false;
            // iExport
            this.iExport.Caption = "&Export";
            this.iExport.CategoryGuid = new System.Guid("a534db9d-810d-41dc-9a73-ef6d334c6a14");
            this.iExport.Id = 21;
            this.iExport.Name = "iExport";
            // iUndo
            this.iUndo.Caption = "&Undo";
            this.iUndo.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iUndo.Enabled = false;
            this.iUndo.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.undo;
            this.iUndo.Id = 31;
            this.iUndo.Name = "iUndo";
            this.iUndo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndo_ItemClick);
            // iRedo
            this.iRedo.Caption = "&Redo";
            this.iRedo.CategoryGuid = new System.Guid("402fa643-b5de-4cff-ba89-c9a640f35ea0");
            this.iRedo.Enabled = false;
            this.iRedo.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.redo;
            this.iRedo.Id = 32;
            this.iRedo.Name = "iRedo";
            this.iRedo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iRedo_ItemClick);
            // mSkins
            this.mSkins.Caption = "&Skins";
            this.mSkins.CategoryGuid = new System.Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.mSkins.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.skins;
            this.mSkins.Id = 145;
            this.mSkins.Name = "mSkins";
            // tSkins
            this.tSkins.ActAsDropDown = true;
            this.tSkins.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.DropDown;
            this.tSkins.Caption = "Skins";
            this.tSkins.CategoryGuid = new System.Guid("22c514ed-169e-4dc3-9080-de181433f576");
            this.tSkins.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.skins;
            this.tSkins.Id = 146;
            this.tSkins.Name = "tSkins";
            this.tSkins.PaintStyle = DevExpress.XtraBars.BarItemPaintStyle.CaptionInMenu;
            // pmLayoutBackgound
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
            // pmLayoutModule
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
            // iPastePopup
            this.iPastePopup.Caption = "Paste";
            this.iPastePopup.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.iPastePopup.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.paste;
            this.iPastePopup.Id = 163;
            this.iPastePopup.Name = "iPastePopup";
            this.iPastePopup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iPastePopup_ItemClick);
            // iProperties
            this.iProperties.Caption = "Properties";
            this.iProperties.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.iProperties.Id = 164;
            this.iProperties.ImageIndex = 15;
            this.iProperties.Name = "iProperties";
            this.iProperties.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iProperties_ItemClick);
            // pmEdit
            this.pmEdit.Caption = "Edit";
            this.pmEdit.CategoryGuid = new System.Guid("6ae303fb-c68e-4b84-b1a8-035596462ad9");
            this.pmEdit.Id = 165;
            this.pmEdit.Name = "pmEdit";
            // pShowDesign
            this.pShowDesign.Caption = "Show Design Diagram...";
            this.pShowDesign.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pShowDesign.Id = 167;
            this.pShowDesign.Name = "pShowDesign";
            this.pShowDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pShowDesign_ItemClick);
            // pDeviceInfo
            this.pDeviceInfo.Caption = "Device Info...";
            this.pDeviceInfo.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceInfo.Id = 168;
            this.pDeviceInfo.Name = "pDeviceInfo";
            this.pDeviceInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceInfo_ItemClick);
            // pDeviceSelectAll
            this.pDeviceSelectAll.Caption = "Select All";
            this.pDeviceSelectAll.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSelectAll.Id = 174;
            this.pDeviceSelectAll.Name = "pDeviceSelectAll";
            this.pDeviceSelectAll.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            this.pDeviceSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceSelectAll_ItemClick);
            // pDeviceDelete
            this.pDeviceDelete.Caption = "Delete";
            this.pDeviceDelete.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceDelete.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.delete;
            this.pDeviceDelete.Id = 175;
            this.pDeviceDelete.Name = "pDeviceDelete";
            this.pDeviceDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceDelete_ItemClick);
            // mDeviceOrder
            this.mDeviceOrder.Caption = "Order";
            this.mDeviceOrder.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.mDeviceOrder.Id = 181;
            this.mDeviceOrder.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceBringFront),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceSendBack),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceBringForward),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceSendBackward)});
            this.mDeviceOrder.Name = "mDeviceOrder";
            this.mDeviceOrder.Visibility = DevExpress.XtraBars.BarItemVisibility.OnlyInCustomizing;
            // pDeviceBringFront
            this.pDeviceBringFront.Caption = "Bring to &Front";
            this.pDeviceBringFront.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceBringFront.Id = 170;
            this.pDeviceBringFront.ImageIndex = 28;
            this.pDeviceBringFront.Name = "pDeviceBringFront";
            this.pDeviceBringFront.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceBringFront_ItemClick);
            // pDeviceSendBack
            this.pDeviceSendBack.Caption = "Send to &Back";
            this.pDeviceSendBack.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSendBack.Id = 171;
            this.pDeviceSendBack.ImageIndex = 29;
            this.pDeviceSendBack.Name = "pDeviceSendBack";
            this.pDeviceSendBack.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceSendBack_ItemClick);
            // pDeviceBringForward
            this.pDeviceBringForward.Caption = "B&ring Forward";
            this.pDeviceBringForward.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceBringForward.Id = 172;
            this.pDeviceBringForward.Name = "pDeviceBringForward";
            this.pDeviceBringForward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceBringForward_ItemClick);
            // pDeviceSendBackward
            this.pDeviceSendBackward.Caption = "&Send Backward";
            this.pDeviceSendBackward.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceSendBackward.Id = 173;
            this.pDeviceSendBackward.Name = "pDeviceSendBackward";
            this.pDeviceSendBackward.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceSendBackward_ItemClick);
            // mDeviceZoom
            this.mDeviceZoom.Caption = "Zoom";
            this.mDeviceZoom.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.mDeviceZoom.Id = 183;
            this.mDeviceZoom.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceZoomIn),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceZoomOut),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceZoom1),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceZoomFit)});
            this.mDeviceZoom.Name = "mDeviceZoom";
            // pDeviceZoomIn
            this.pDeviceZoomIn.Caption = "Zoom &In";
            this.pDeviceZoomIn.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomIn.Glyph = global::RENRITIA.JALLAZO.Properties.Resources.zoomin;
            this.pDeviceZoomIn.Id = 177;
            this.pDeviceZoomIn.Name = "pDeviceZoomIn";
            this.pDeviceZoomIn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceZoomIn_ItemClick);
            // pDeviceZoomOut
            this.pDeviceZoomOut.Caption = "Zoom &Out";
            this.pDeviceZoomOut.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomOut.Id = 178;
            this.pDeviceZoomOut.Name = "pDeviceZoomOut";
            this.pDeviceZoomOut.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceZoomOut_ItemClick);
            // pDeviceZoom1
            this.pDeviceZoom1.Caption = "Zoom &1:1";
            this.pDeviceZoom1.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoom1.Id = 179;
            this.pDeviceZoom1.Name = "pDeviceZoom1";
            this.pDeviceZoom1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceZoom1_ItemClick);
            // pDeviceZoomFit
            this.pDeviceZoomFit.Caption = "Zoom to &Fit";
            this.pDeviceZoomFit.CategoryGuid = new System.Guid("cf81075f-435d-4f55-8c78-d0300826d990");
            this.pDeviceZoomFit.Id = 180;
            this.pDeviceZoomFit.Name = "pDeviceZoomFit";
            this.pDeviceZoomFit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pDeviceZoomFit_ItemClick);
            // iOpenDesign
            this.iOpenDesign.Caption = "Open Design";
            this.iOpenDesign.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iOpenDesign.Id = 303;
            this.iOpenDesign.Name = "iOpenDesign";
            this.iOpenDesign.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iOpenDesign_ItemClick);
            // iGetDeviceInfo
            this.iGetDeviceInfo.Caption = "Device Info...";
            this.iGetDeviceInfo.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iGetDeviceInfo.Id = 296;
            this.iGetDeviceInfo.Name = "iGetDeviceInfo";
            this.iGetDeviceInfo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iGetDeviceInfo_ItemClick);
            // iSetDeviceName
            this.iSetDeviceName.Caption = "Set Device Name...";
            this.iSetDeviceName.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iSetDeviceName.Id = 299;
            this.iSetDeviceName.Name = "iSetDeviceName";
            this.iSetDeviceName.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetDeviceName_ItemClick);
            // iSetInternalIP
            this.iSetInternalIP.Caption = "Set IP address...";
            this.iSetInternalIP.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iSetInternalIP.Id = 300;
            this.iSetInternalIP.Name = "iSetInternalIP";
            this.iSetInternalIP.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iSetInternalIP_ItemClick);
            // pSetSerialPort
            this.pSetSerialPort.Caption = "3rd-Party Settings...";
            this.pSetSerialPort.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.pSetSerialPort.Id = 346;
            this.pSetSerialPort.Name = "pSetSerialPort";
            this.pSetSerialPort.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pSetSerialPort_ItemClick);
            // iReboot
            this.iReboot.Caption = "Reboot";
            this.iReboot.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iReboot.Id = 298;
            this.iReboot.Name = "iReboot";
            this.iReboot.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iReboot_ItemClick);
            // iMiniRestore
            this.iMiniRestore.Caption = "Restore";
            this.iMiniRestore.CategoryGuid = new System.Guid("73d128a2-40d0-45e8-bf4a-fb1e0eb5e3ff");
            this.iMiniRestore.Id = 301;
            this.iMiniRestore.Name = "iMiniRestore";
            // iMiniClose
            this.iMiniClose.Caption = "Close";
            this.iMiniClose.CategoryGuid = new System.Guid("73d128a2-40d0-45e8-bf4a-fb1e0eb5e3ff");
            this.iMiniClose.Id = 302;
            this.iMiniClose.Name = "iMiniClose";
            // pTabClose
            this.pTabClose.Caption = "Close";
            this.pTabClose.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pTabClose.Id = 319;
            this.pTabClose.Name = "pTabClose";
            this.pTabClose.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pTabClose_ItemClick);
            // pCloseAllButThis
            this.pCloseAllButThis.Caption = "Close All But This";
            this.pCloseAllButThis.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pCloseAllButThis.Id = 321;
            this.pCloseAllButThis.Name = "pCloseAllButThis";
            this.pCloseAllButThis.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCloseAllButThis_ItemClick);
            // pCloseAll
            this.pCloseAll.Caption = "Close All";
            this.pCloseAll.CategoryGuid = new System.Guid("21ed61c1-4db8-4970-8e5c-435b96ad9697");
            this.pCloseAll.Id = 320;
            this.pCloseAll.Name = "pCloseAll";
            this.pCloseAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.pCloseAll_ItemClick);
            // barButtonItem1
            this.barButtonItem1.Caption = "barButtonItem1";
            this.barButtonItem1.CategoryGuid = new System.Guid("04866395-715f-45f0-ae70-c202d89666d3");
            this.barButtonItem1.Id = 323;
            this.barButtonItem1.Name = "barButtonItem1";
            // iDeviceProtection
            this.iDeviceProtection.Caption = "Device Protection && User Manager...";
            this.iDeviceProtection.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iDeviceProtection.Id = 324;
            this.iDeviceProtection.Name = "iDeviceProtection";
            this.iDeviceProtection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDeviceProtection_ItemClick);
            // iUserManager
            this.iUserManager.Caption = "User Manager...";
            this.iUserManager.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iUserManager.Id = 327;
            this.iUserManager.Name = "iUserManager";
            // iLogin
            this.iLogin.Caption = "User Login...";
            this.iLogin.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iLogin.Id = 325;
            this.iLogin.Name = "iLogin";
            this.iLogin.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLogin_ItemClick);
            // iLogout
            this.iLogout.Caption = "User Logout";
            this.iLogout.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iLogout.Id = 326;
            this.iLogout.Name = "iLogout";
            this.iLogout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLogout_ItemClick);
            // iChangePwd
            this.iChangePwd.Caption = "User Change Password...";
            this.iChangePwd.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iChangePwd.Id = 295;
            this.iChangePwd.Name = "iChangePwd";
            this.iChangePwd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iChangePwd_ItemClick);
            // iResetPwd
            this.iResetPwd.Caption = "Reset Password...";
            this.iResetPwd.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iResetPwd.Id = 294;
            this.iResetPwd.Name = "iResetPwd";
            // iConnect
            this.iConnect.Caption = "Connect";
            this.iConnect.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iConnect.Id = 352;
            this.iConnect.Name = "iConnect";
            this.iConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iConnect_ItemClick);
            // iDisconnect
            this.iDisconnect.Caption = "Disconnect";
            this.iDisconnect.CategoryGuid = new System.Guid("46b75b88-4cd0-47c8-9f4a-2152f7b9a1f5");
            this.iDisconnect.Id = 351;
            this.iDisconnect.Name = "iDisconnect";
            this.iDisconnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iDisconect_ItemClick);
            // popupBackground
            this.popupBackground.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iCompile),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDownloadDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.iEnterEditingMode),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSave, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSaveAs),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPastePopup),
            new DevExpress.XtraBars.LinkPersistInfo(this.pmLayoutBackgound, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iProperties, true)});
            this.popupBackground.Manager = this.barManager;
            this.popupBackground.Name = "popupBackground";
            // document1
            this.document1.Caption = "Module Library";
            this.document1.ControlName = "libPanel";
            this.document1.FloatLocation = new System.Drawing.Point(0, 0);
            this.document1.FloatSize = new System.Drawing.Size(202, 377);
            this.document1.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_library;
            this.document1.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.True;
            this.document1.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
            this.document1.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
            // outputPanelDocument
            this.outputPanelDocument.Caption = "Compile";
            this.outputPanelDocument.ControlName = "outputPanel";
            this.outputPanelDocument.FloatLocation = new System.Drawing.Point(28, 210);
            this.outputPanelDocument.FloatSize = new System.Drawing.Size(416, 209);
            this.outputPanelDocument.Image = global::RENRITIA.JALLAZO.Properties.Resources.panel_output;
            this.outputPanelDocument.Properties.AllowClose = DevExpress.Utils.DefaultBoolean.True;
            this.outputPanelDocument.Properties.AllowFloat = DevExpress.Utils.DefaultBoolean.True;
            this.outputPanelDocument.Properties.AllowFloatOnDoubleClick = DevExpress.Utils.DefaultBoolean.True;
            // popupModule
            this.popupModule.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iEditText),
            new DevExpress.XtraBars.LinkPersistInfo(this.iParameters),
            new DevExpress.XtraBars.LinkPersistInfo(this.iControlDialog),
            new DevExpress.XtraBars.LinkPersistInfo(this.iProperties),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopy, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPastePopup),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCut),
            new DevExpress.XtraBars.LinkPersistInfo(this.iCopyDSP),
            new DevExpress.XtraBars.LinkPersistInfo(this.iPasteDSP),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDuplicate),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.pmLayoutModule, true)});
            this.popupModule.Manager = this.barManager;
            this.popupModule.Name = "popupModule";
            // popupLine
            this.popupLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mOrder),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSignalPathIdentifier),
            new DevExpress.XtraBars.LinkPersistInfo(this.mnuPersistentSignalPathIdentifier)});
            this.popupLine.Manager = this.barManager;
            this.popupLine.Name = "popupLine";
            // popupDeviceBackground
            this.popupDeviceBackground.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceSelectAll, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.mDeviceZoom, true)});
            this.popupDeviceBackground.Manager = this.barManager;
            this.popupDeviceBackground.Name = "popupDeviceBackground";
            // popupDeviceNode
            this.popupDeviceNode.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pShowDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceInfo),
            new DevExpress.XtraBars.LinkPersistInfo(this.mDeviceOrder, true)});
            this.popupDeviceNode.Manager = this.barManager;
            this.popupDeviceNode.Name = "popupDeviceNode";
            // popupDeviceLine
            this.popupDeviceLine.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pDeviceDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.mDeviceOrder)});
            this.popupDeviceLine.Manager = this.barManager;
            this.popupDeviceLine.Name = "popupDeviceLine";
            // popupDeviceList
            this.popupDeviceList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iOpenDesign),
            new DevExpress.XtraBars.LinkPersistInfo(this.iGetDeviceInfo, true),
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.None, false, this.iSetDeviceName, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iSetInternalIP),
            new DevExpress.XtraBars.LinkPersistInfo(this.pSetSerialPort),
            new DevExpress.XtraBars.LinkPersistInfo(this.iReboot, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDeviceProtection, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLogin, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iLogout),
            new DevExpress.XtraBars.LinkPersistInfo(this.iChangePwd),
            new DevExpress.XtraBars.LinkPersistInfo(this.iConnect, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iDisconnect)});
            this.popupDeviceList.Manager = this.barManager;
            this.popupDeviceList.Name = "popupDeviceList";
            // popupMiniWindow
            this.popupMiniWindow.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iMiniRestore),
            new DevExpress.XtraBars.LinkPersistInfo(this.iMiniClose)});
            this.popupMiniWindow.Manager = this.barManager;
            this.popupMiniWindow.Name = "popupMiniWindow";
            // 
            // xtraTabbedMdiManager1
            // 
            this.xtraTabbedMdiManager1.Controller = this.barAndDockingController;
            this.xtraTabbedMdiManager1.MdiParent = this;
            // popupTabClose
            this.popupTabClose.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.pTabClose),
            new DevExpress.XtraBars.LinkPersistInfo(this.pCloseAllButThis),
            new DevExpress.XtraBars.LinkPersistInfo(this.pCloseAll)});
            this.popupTabClose.Manager = this.barManager;
            this.popupTabClose.Name = "popupTabClose";
            // 
            // FormMain
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Appearance.Options.UseBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(929, 521);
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
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditCompatible)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageEdit1)).EndInit();
            this.outputPanel.ResumeLayout(false);
            this.dockPanel1_Container.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tbCompile.Properties)).EndInit();
            this.powerUsagePanel.ResumeLayout(false);
            this.controlContainer_powerUsage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCostDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCostView)).EndInit();
            this.networkPanel.ResumeLayout(false);
            this.networkPanel_Container.ResumeLayout(false);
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
            this.navBarGroupControlContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ampGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ampView)).EndInit();
            this.navBarGroupControlContainer3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.exioGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exioView)).EndInit();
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
