/*
 * Connects the main form's bar items, buttons and grid events to the form's own operations. These
 * cover text formatting, device commands, inserting modules into the active design, signal-path
 * identification, the power-usage panel, closing document tabs and the device-node popup menu.
 * Most handlers forward straight to a form method; the logic here is in the formatting guard flag
 * and the checked-state updates. The rest is lazy window creation, panel placement and per-node
 * menu enabling. BypassFormatValueChanged is shared by every formatting handler: while it is true,
 * they return without changing anything.
 */
using System;
using System.Drawing;

using System.Windows.Forms;

using RENRITIA.Utils;
using RENRITIA.Interfaces;

using RENRITIA.DrawLib;

using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Node;

namespace IXRATOR
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        private void iLeft_ItemClick(object sender, ItemClickEventArgs e)
        {
            // While BypassFormatValueChanged is true this handler returns at once, so a click
            // reached during a programmatic update of the alignment items does not apply alignment
            // a second time.
            if (BypassFormatValueChanged) return;

            // The alignment is applied first with the value this button passes to
            // ChangeTextAlignment. Then the three alignment items are set so that exactly one is
            // checked. The flag is raised around those assignments and lowered afterwards; if it
            // were left true, every later formatting click would be ignored.
            ChangeTextAlignment(256);
            BypassFormatValueChanged = true;
            iLeft.Checked = true;
            iCenter.Checked = false;
            iRight.Checked = false;
            BypassFormatValueChanged = false;
        }

        private void iCenter_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (BypassFormatValueChanged) return;

            // Same sequence as the left handler, with the value 1 and only iCenter left checked.
            ChangeTextAlignment(1);
            BypassFormatValueChanged = true;
            iLeft.Checked = false;
            iCenter.Checked = true;
            iRight.Checked = false;
            BypassFormatValueChanged = false;
        }

        private void iRight_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (BypassFormatValueChanged) return;

            // Same sequence as the left handler, with the value 64 and only iRight left checked.
            ChangeTextAlignment(64);
            BypassFormatValueChanged = true;
            iLeft.Checked = false;
            iCenter.Checked = false;
            iRight.Checked = true;
            BypassFormatValueChanged = false;
        }

        void iBackgroundColor_EditValueChanged(object sender, EventArgs e)
        {
            // Colour editor changes go through the same flag, so editor values set while it is
            // true are not pushed to the design.
            if (BypassFormatValueChanged) return;
            ChangeBackgroundColor();
        }

        void iForeColor_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassFormatValueChanged) return;
            ChangeForeColor();
        }

        void iTextColor_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassFormatValueChanged) return;
            ChangeTextColor();
        }

        void iBorderColor_EditValueChanged(object sender, EventArgs e)
        {
            if (BypassFormatValueChanged) return;
            ChangeBorderColor();
        }

        private void iPresetManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no active design view the click does nothing. The preset manager window is
            // stored on the design view, so each view has its own single instance.
            if (ActiveDesignView != null)
            {
                if (ActiveDesignView.PresetManagerForm == null)
                {                    
                    // The first click creates the window, owned by this form, and keeps it on the
                    // view. Later clicks reuse that instance rather than opening another.
                    ActiveDesignView.PresetManagerForm = 
                        new FormPresetManager(ActiveDesignView);
                    ActiveDesignView.PresetManagerForm.Show(this);                    
                }
                else
                {
                    // An existing window that was hidden or minimized is made visible and restored
                    // to normal size.
                    if(!ActiveDesignView.PresetManagerForm.Visible)
                        ActiveDesignView.PresetManagerForm.Visible = true;
                    if(ActiveDesignView.PresetManagerForm.WindowState == FormWindowState.Minimized)
                    {
                        ActiveDesignView.PresetManagerForm.WindowState = FormWindowState.Normal;
                    }
                }
            }
        }

        private void iUpgradeManager_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowUpgradeManager();
        }

        private void btnSetName_Click(object sender, EventArgs e)
        {
            SetDeviceName();
        }

        private void btnSetInternalIP_Click(object sender, EventArgs e)
        {
            SetInternalIP();
        }

        private void iGetDeviceInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            GetDeviceInfo();
        }

        private void iSetDeviceName_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetDeviceName();
        }

        private void iSetInternalIP_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetInternalIP();
        }

        private void iReboot_ItemClick(object sender, ItemClickEventArgs e)
        {
            Reboot();
        }

        /// <summary>
        /// The device grid's context menu is built entirely by PopupMenuForDeviceList from the
        /// event arguments.
        /// </summary>
        private void gridDeviceView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            PopupMenuForDeviceList(e);
        }

        /// <summary>
        /// Gives other code access to popupMiniWindow, the same menu instance the form uses.
        /// </summary>
        public DevExpress.XtraBars.PopupMenu GetPropertyFormPopupMenu()
        {
            return popupMiniWindow;
        }

        private void gridDeviceView_DoubleClick(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so it is converted to the grid
            // control's client coordinates before hit-testing.
            Point p = gridDeviceView.GridControl.PointToClient(Control.MousePosition);
            GridHitInfo hitInfo =  gridDeviceView.CalcHitInfo(p);
            // Only double-clicks on a row or a row cell open a design; headers and empty grid
            // space are ignored. A row with no client behind it is also ignored.
            if ( hitInfo.InRow || hitInfo.InRowCell )
            {
                CClient client = UtilClient.GetRowClient(gridDeviceView, hitInfo.RowHandle);
                if ( client != null )
                    OpenDesign(client);
            }
        }
        
        private void btnOpenDesign_Click(object sender, EventArgs e)
        {
            OpenDesign();
        }

        private void iOpenDesign_ItemClick(object sender, ItemClickEventArgs e)
        {
            OpenDesign();
        }

        private void iConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            Connect();
        }

        private void iDisconect_ItemClick(object sender, ItemClickEventArgs e)
        {
            Disconnect();
        }

        private void iRestoreDefaultLayout_ItemClick(object sender, ItemClickEventArgs e)
        {
            RestoreToDefaultLayout();
        }

        private void iUSBInput_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each of these module items only switches the form into inserting mode for one
            // EnumModuleType; placement happens in EnterInsertingMode.
            EnterInsertingMode(EnumModuleType.USB_Input);
        }

        private void iUSBOutput_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.USB_Output);
        }

        private void iText_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Module_Text);
        }

        private void iPresetBtn_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Control_Preset_Button);
        }

        private void iGpioVolume_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.GPIO_Volume);
        }

        private void iGpioSelect_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.GPIO_Select);
        }

        private void iGpioLogicOutput_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.GPIO_Logic_Output);
        }

        private void iCP8000_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.CP8000);
        }

        private void iCPE8000_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.CPE8000);
        }        

        private void iFactoryTest_ItemClick(object sender, ItemClickEventArgs e)
        {
            ShowTestWizard();
        }

        private void iCost_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The cost item opens the same power-usage panel as iPowerUsage.
            iPowerUsage_ItemClick(sender, e);
        }

        private void iCost_ItemDoubleClick(object sender, ItemClickEventArgs e)
        {
        }

        private void iPowerUsage_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Nothing happens without an active design view, because the panel shows that view's
            // cost detail.
            if (ActiveDesignView == null) return;
                
            // Position, size and content are set only when the panel is not already visible, so an
            // open panel keeps where it was moved. For a 1920×1080 screen the float location is
            // ((1920−600)/2, 1080−600) = (660, 480), with a size of 600×200.
            if (powerUsagePanel.Visibility != DockVisibility.Visible)
            {
                Rectangle rect = Screen.GetBounds(this);
                powerUsagePanel.FloatLocation = new Point((rect.Width-600)/2, rect.Height-600);
                powerUsagePanel.FloatSize = new System.Drawing.Size(600, 200);
                ShowCostDetail(ActiveDesignView);
            }
            // Show runs in both cases, so the click also brings an already visible panel forward.
            powerUsagePanel.Show();
        }

        public void UpdatePowerUsageForm()
        {
            // The cost detail is recomputed only while the panel is visible; a hidden panel is
            // brought up to date when it is next opened.
            if (ActiveDesignView == null) return;

            if (powerUsagePanel.Visibility == DockVisibility.Visible)
            {
                ShowCostDetail(ActiveDesignView);
            }
        }

        private void pTabClose_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the active document tab is closed, through the tabbed MDI manager; with no
            // active document nothing happens.
            if(ActiveDocument != null)
                m_TabbedMdiManager.Close(ActiveDocument);
        }

        private void pCloseAllButThis_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Both close commands use CloseAllDoc; "all but this" passes true and "close all"
            // passes false.
            CloseAllDoc(true);
        }

        private void pCloseAll_ItemClick(object sender, ItemClickEventArgs e)
        {            
            CloseAllDoc(false);
        }

        private void iDeviceProtection_ItemClick(object sender, ItemClickEventArgs e)
        {
            DeviceProtection();
        }

        private void btnDeviceProtection_Click(object sender, EventArgs e)
        {
            DeviceProtection();
        }

        private void iLogin_ItemClick(object sender, ItemClickEventArgs e)
        {
            Login();
        }

        private void iLogout_ItemClick(object sender, ItemClickEventArgs e)
        {
            Logout();
        }

        private void iChangePwd_ItemClick(object sender, ItemClickEventArgs e)
        {
            ChangePwd();
        }

        private void iDanteIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dante_In);
        }

        private void iDanteOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dante_Out);
        }

        private void iRoomCombiner_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Room_Combiner);
        }

        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            // Resizing to minimized is skipped; any other size change re-shows the active view's
            // sub-control dialogs.
            if (WindowState == FormWindowState.Minimized) return;
            if (ActiveDesignView != null)
                ActiveDesignView.ShowSubControlDialogs();
        }

        private void iGainSharingAutoMixer_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Mixer_Auto_GainSharing);
        }

        private void iAgc_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.Dynamic_AGC);
        }

        private void iCommandString_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode(EnumModuleType.CommandString);
        }

        private void iSignalPathIdentifier_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The checked marks are set to Off even when there is no active design view. The
            // view's mode is then set to Off and CurrentLinkChanged is called, whereas
            // iSignalPathOff calls RemoveLinkSignals instead.
            iSignalPathNormalMode.Checked = false;
            iSignalPathLockedMode.Checked = false;
            iSignalPathOff.Checked = true;
            if (ActiveDesignView != null)
            {
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Off;
                ActiveDesignView.CurrentLinkChanged();
            }
        }

        private void iSignalPathNormalMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The check marks change only when a design view exists, so with no view the menu
            // keeps its previous selection.
            if (ActiveDesignView != null)
            {
                iSignalPathNormalMode.Checked = true;
                iSignalPathLockedMode.Checked = false;
                iSignalPathOff.Checked = false;
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Normal;
                ActiveDesignView.CurrentLinkChanged();
            }
        }

        private void iSignalPathLockedMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                iSignalPathNormalMode.Checked = false;
                iSignalPathLockedMode.Checked = true;
                iSignalPathOff.Checked = false;
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Locked;
                ActiveDesignView.CurrentLinkChanged();
            }
        }

        private void iSignalPathOff_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (ActiveDesignView != null)
            {
                iSignalPathNormalMode.Checked = false;
                iSignalPathLockedMode.Checked = false;
                iSignalPathOff.Checked = true;
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.Off;
                // Turning the mode off clears the link signals of the active view rather than
                // re-evaluating the current link.
                ActiveDesignView.RemoveLinkSignals(ActiveDesignView);
            }
        }

        private void pSetSerialPort_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPortInfo();
        }

        private void btnSetPort_Click(object sender, EventArgs e)
        {
            SetPortInfo();
        }        

        private void iPassThroughIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These two entries use the string form of EnterInsertingMode rather than an
            // EnumModuleType value.
            EnterInsertingMode("PassThrough In");
        }

        private void iPassThroughOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            EnterInsertingMode("PassThrough Out");
        }

        public void ShowDeviceNodePopup(CDeviceNode deviceNode, Point point)
        {
            // Menu items are enabled and tagged for this node before the popup is shown, so what
            // it shows matches the node clicked.
            EnableDeviceNodePopupMenus(deviceNode);
            this.popupDeviceNode.ShowPopup(point);
        }

        private void EnableDeviceNodePopupMenus(CDeviceNode deviceNode)
        {
            // Show-design and device-info are enabled only when a client is found for the node's
            // DeviceID and its state is ready or connected. A null node disables both.
            bool bSupportCmdString = false;
            if (deviceNode != null)
            {
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(deviceNode.DeviceID);
                if (client != null && client.DeviceState.IsReadyOrConnected)
                    bSupportCmdString = true;
            }
            BarItemLinkCollection linkColl = popupDeviceNode.ItemLinks;
            // The walk runs from the last link to the first. Items other than the two checked keep
            // their Enabled state.
            for (int i = linkColl.Count - 1; i >= 0; i--)
            {
                if (linkColl[i].Item == this.pShowDesign)
                    linkColl[i].Item.Enabled = bSupportCmdString;
                else if (linkColl[i].Item == this.pDeviceInfo)
                    linkColl[i].Item.Enabled = bSupportCmdString;
                // Every item's Tag is set to the node's DeviceID, or to null without a node, so
                // the item handlers can tell which device the menu was opened for.
                linkColl[i].Item.Tag = deviceNode != null ? deviceNode.DeviceID : null;
            }
        }

        private void menuitemDM8500Designer_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The service is stopped before the switch to the other designer type.
            StopService();
            Global.DesignerSwitcher.SwitchToDesigner(DesignerType.JALLAZO);
        }

        #region design resource

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from
            // finalization; base.Dispose always runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            
            base.Dispose(disposing);
        }

        #endregion
    }
}
