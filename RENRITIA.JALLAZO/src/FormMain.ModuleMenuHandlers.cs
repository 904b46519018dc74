/*
 * Handles the main form's ribbon, toolbar and popup menu events for this designer. Most module
 * buttons call EnterInsertingMode with either an EnumModuleType or a name string, which puts the
 * form into inserting mode for that module. The signal path identification items work as one
 * exclusive group. Each of those handlers sets all three check marks and then pushes the matching
 * PersistentSignalPathIdentMode to ActiveDesignView. The device node popup has its item states and
 * tags refreshed from the client state just before it opens.
 */
using System;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using log4net;
using RENRITIA.Interfaces;
using RENRITIA.Upgrade;
using RENRITIA.Upgrade.JALLAZO;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraEditors.Repository;

namespace RENRITIA.JALLAZO
{
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        #region Toolstrips

        private void iDanteIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.Dante_In);
        }

        private void iDanteOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.Dante_Out);
        }

        private void iRoomCombiner_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.Mixer_Room_Combiner);
        }

        /// <summary>
        /// Shows the active view's sub-control dialogs again after a resize or restore. This is
        /// skipped while the window is minimized or no design view is open.
        /// </summary>
        private void FormMain_SizeChanged(object sender, EventArgs e)
        {
            if (this.WindowState != FormWindowState.Minimized)
            {
                if (ActiveDesignView != null)
                    ActiveDesignView.ShowSubControlDialogs();
            }
        }

        private void iGainSharingAutoMixer_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.Mixer_Auto_GainSharing);
        }

        private void iAgc_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.Dynamic_AGC);
        }

        private void iCommandString_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode(EnumModuleType.CommandStringExtend);
        }

        /// <summary>
        /// Unlike the other signal path handlers, this one sets the check marks even when no design
        /// view exists, so Off is always shown as selected. With a view open, it clears the mode
        /// and refreshes through CurrentLinkChanged.
        /// </summary>
        private void iSignalPathIdentifier_ItemClick(object sender, ItemClickEventArgs e)
        {
            iSignalPathNormalMode.Checked = false;
            iSignalPathLockedMode.Checked = false;
            iSignalPathOff.Checked = true;
            if (ActiveDesignView != null)
            {
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.None;
                ActiveDesignView.CurrentLinkChanged();
            }
        }

        private void iSignalPathNormalMode_ItemClick(object sender, ItemClickEventArgs e)
        {
            // With no active view, the check marks are left unchanged, so the menu keeps showing
            // the previous mode.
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
                ActiveDesignView.PersistentSignalPathIdentMode = Node.PersistentSignalPathIdentMode.None;
                // Choosing Off removes the view's link signals rather than calling
                // CurrentLinkChanged as the Normal and Locked handlers do.
                ActiveDesignView.RemoveLinkSignals(ActiveDesignView);
            }
        }

        /// <summary>
        /// The ribbon item and the button both route to SetPortInfo, so the two behave the same.
        /// </summary>
        private void pSetSerialPort_ItemClick(object sender, ItemClickEventArgs e)
        {
            SetPortInfo();
        }

        private void btnSetPort_Click(object sender, EventArgs e)
        {
            SetPortInfo();
        }

        #endregion

        private void iPassThroughIn_ItemClick(object sender, ItemClickEventArgs e)
        {
            // These handlers pass a name string instead of an EnumModuleType, so they use the
            // string form of EnterInsertingMode.
            this.EnterInsertingMode("PassThrough In");
        }

        private void iPassThroughOut_ItemClick(object sender, ItemClickEventArgs e)
        {
            this.EnterInsertingMode("PassThrough Out");
        }

        /// <summary>
        /// The items are enabled and tagged for this node before the popup is shown, so item
        /// handlers can read the device ID from the item's Tag.
        /// </summary>
        public void ShowDeviceNodePopup(CDeviceNode deviceNode, Point point)
        {
            this.EnableDeviceNodePopupMenus(deviceNode);
            popupDeviceNode.ShowPopup(point);
        }

        /// <summary>
        /// Enables/Disables device node local popup menu items, based on device status
        /// </summary>
        /// <param name="deviceNode"></param>
        private void EnableDeviceNodePopupMenus(CDeviceNode deviceNode)
        {
            // Show Design and Device Info stay disabled unless a client is found for the device
            // and its state is ready or connected. A null node leaves both disabled.
            bool bEnableShowDesignMenuItem = false;

            if (deviceNode != null)
            {
                CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(deviceNode.DeviceID);
                if ((client != null) && client.DeviceState.IsReadyOrConnected)
                {
                    bEnableShowDesignMenuItem = true;
                }
            }
            BarItemLinkCollection links = popupDeviceNode.ItemLinks;
            // Every link is visited, and the order of visits has no effect on the result.
            for (int count = links.Count - 1; count >= 0; count--)
            {
                if (links[count].Item == pShowDesign)
                    links[count].Item.Enabled = bEnableShowDesignMenuItem;
                else if (links[count].Item == pDeviceInfo)
                    links[count].Item.Enabled = bEnableShowDesignMenuItem;
                // Each item's Tag is overwritten on every call, with null when no node is given,
                // so no device ID is left over from an earlier popup.
                links[count].Item.Tag = deviceNode != null ? deviceNode.DeviceID : null;
            }
        }
        #region CContainer Menus

        private void menuitemDM8000Designer_ItemClick(object sender, ItemClickEventArgs e)
        {
            // This designer's service is stopped before control is handed to the GALRELOR designer.
            this.StopService();
            RENRITIA.Interfaces.Global.DesignerSwitcher.SwitchToDesigner(DesignerType.GALRELOR);
        }

        private void menuitemDanteConfig_ItemClick(object sender, ItemClickEventArgs e)
        {
            RENRITIA.Interfaces.Global.DanteConfigurator.OpenRouteForm();
        }

        #endregion
        
        protected override void Dispose( bool disposing )
        {
            // The designer components are disposed only on explicit disposal, while base.Dispose
            // runs in both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

    }

}
