/*
 * Drives the main form's device and design side: it fills the node combo and property grid from
 * the active design's selection, loads the format toolbar from the first selected module, and runs
 * each device-list command for the client picked in the device grid. Most commands follow one
 * path: a parameterless method gets the selected client, hands it with a matching Core method to
 * ActionManager.TryAction, and the Core method moves onto the UI thread with Invoke. It then
 * re-checks the connection and calls CheckPrivilege before opening a dialog or sending a command.
 * Login state lives on the client's LoginUser. Every change to it is mirrored into the device grid
 * row through UpdateDeviceGridProtectionInfo.
 */
namespace RENRITIA.JALLAZO
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Node;
    using RENRITIA.Utils;
    using RENRITIA.Interfaces;
    using DevExpress.XtraEditors;
    using System.Xml.Serialization;

    /// <summary>
    /// Summary description for FormMain.
    /// </summary>
    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
        /// <summary>
        /// Update comboNode base on document change.
        /// </summary>
        public void UpdateComboNodes()
        {
            // Without an active design view the combo is left as it was, not cleared.
            if (ActiveDesignView != null)
            {
                CDocument doc = ActiveDesignView.Document;
                CLayerCollectionObjectEnumerator enu = doc.GetEnumerator();

                // BeginUpdate/EndUpdate bracket the rebuild so the list is refreshed once at the
                // end instead of per added item.
                comboNode.Properties.Items.BeginUpdate();
                comboNode.Properties.Items.Clear();

                // "Background" is always item 0; SelectObjectForPropertyGrid relies on this when
                // it sets SelectedIndex to 0 for an empty selection.
                comboNode.Properties.Items.Add("Background");

                while (enu.MoveNext())
                {
                    // Only module nodes are listed, in enumeration order; any other layer object
                    // is skipped.
                    if (enu.Current != null && enu.Current is CModuleNode)
                    {
                        CModuleNode node = enu.Current as CModuleNode;
                        if (node != null)
                        {
                            CModule module = node.Module;
                            // The CModule object itself is stored, not a caption, so
                            // SelectObjectForPropertyGrid can later select it by SelectedItem.
                            comboNode.Properties.Items.Add(module);
                        }
                    }
                }

                comboNode.Properties.Items.EndUpdate();
            }
        }

        /// <summary>
        /// Update comboNode and propertyGrid base on the node you select.
        /// </summary>
        /// <param name="sel"></param>
        public void SelectObjectForPropertyGrid(CSelection sel)
        {
            propertyGrid.BeginUpdate();

            // The Appearance row's expansion is saved before the rows are cleared, so the user's
            // choice can be restored after the grid is rebuilt for the new selection.
            if (propertyGrid.Rows["rowAppearance"] != null)
                AppearanceExpanded = propertyGrid.Rows["rowAppearance"].Expanded;

            propertyGrid.SelectedObjects = null;
            propertyGrid.Rows.Clear();

            bool isRunMode = false;
            if (sel != null)
                isRunMode = sel.View.RunMode;

            //Did not select any object.
            if (sel == null || sel.Count == 0)
            {
                // IsComboNodeChangingByCode is raised only around programmatic changes to
                // comboNode and is lowered right after each one.
                IsComboNodeChangingByCode = true;
                if (sel != null)
                {
                    //Select background.
                    comboNode.SelectedIndex = 0;

                    // For an empty selection the grid shows the design view's background
                    // properties, matching the "Background" entry at index 0.
                    ControlDesignView view = sel.View as ControlDesignView;
                    if (view != null)
                        propertyGrid.SelectedObject = view.BgProperties;
                }
                else
                    //When selection is null (Case: Open Design Page #2)
                    comboNode.SelectedIndex = -1;
                IsComboNodeChangingByCode = false;
            }
            else
            {
                // Only module nodes count; with several selected, the first one found drives both
                // the combo and the grid.
                List<CModule> modules = new List<CModule>();
                foreach (CObject obj in sel)
                    if (obj is CModuleNode)
                    {
                        CModuleNode node = obj as CModuleNode;
                        if (node != null)
                            modules.Add(node.Module);
                    }

                if (modules.Count >= 1)
                {
                    IsComboNodeChangingByCode = true;
                    // This matches by object against the CModule items that UpdateComboNodes
                    // added.
                    comboNode.SelectedItem = modules[0];
                    IsComboNodeChangingByCode = false;


                    propertyGrid.SelectedObject = modules[0];
                    modules[0].SetAllPropsEditor(propertyGrid);

                    // The Appearance row is expanded first and only then checked for child rows.
                    // When it has any, the state saved at the top is put back and the appearance
                    // editors are attached.
                    if (propertyGrid.Rows["rowAppearance"] != null)
                    {
                        propertyGrid.Rows["rowAppearance"].Expanded = true;
                    }

                    if (propertyGrid.Rows["rowAppearance"] != null && propertyGrid.Rows["rowAppearance"].ChildRows.Count > 0)
                    {
                        propertyGrid.Rows["rowAppearance"].Expanded = AppearanceExpanded;
                        modules[0].SetAppearancePropertyEditors(propertyGrid);
                    }

                    // A Guest logged in on a live, running client gets a fully read-only grid. All
                    // three conditions on the client and the Guest privilege must hold.
                    CClient client = modules[0].View.ConnetedClient;
                    if (client != null && !client.TcpClosed && client.RunningMode)
                    {
                        if (client.LoginUser != null)
                        {
                            if (client.LoginUser.PrivilegeEnum == EnumPrivilege.Guest)
                            {
                                modules[0].SetPropertyGridReadOnly(true);
                            }
                        }
                    }


                    // In run mode only the appearance properties are made read-only, regardless of
                    // privilege.
                    if (isRunMode)
                    {
                        modules[0].SetAppearancePropertyReadOnly(isRunMode);
                    }
                }
                else
                {
                    // A selection with no module nodes clears the combo rather than pointing at
                    // Background.
                    IsComboNodeChangingByCode = true;
                    comboNode.SelectedIndex = -1;
                    IsComboNodeChangingByCode = false;
                }
            }


            // The grid's Tag keeps the view the shown properties belong to, or null when there is
            // no selection.
            if (sel != null)
                propertyGrid.Tag = sel.View;
            else
                propertyGrid.Tag = null;

            propertyGrid.EndUpdate();
        }
        #region Design Format
        /// <summary>
        /// Update the design format bar and menu.
        /// </summary>
        /// <param name="sel"></param>
        public void UpdateFormatBar(CSelection sel)
        {
            // BypassFormatValueChanged stays raised while the bar items are loaded and is lowered
            // at the end, so the values set here are marked as coming from code.
            BypassFormatValueChanged = true;
            // Only the first module of the selection is shown. With a mixed selection the other
            // modules' formats do not appear.
            CModuleNode fModule = UtilView.GetFirstModule(sel);

            if (fModule != null)
            {
                iFont.EditValue = fModule.Appearance.Font.Name;
                iFontSize.EditValue = fModule.Appearance.Font.Size;

                iBold.Checked = fModule.Appearance.Font.Bold;
                iItalic.Checked = fModule.Appearance.Font.Italic;
                iUnderline.Checked = fModule.Appearance.Font.Underline;
                //Alighnment
                iLeft.Checked = fModule.Label.Alignment == 256;
                iCenter.Checked = fModule.Label.Alignment == 1;
                iRight.Checked = fModule.Label.Alignment == 64;
                //Colors
                iBackgroundColor.EditValue = fModule.Appearance.BackColor;
                iForeColor.EditValue = fModule.Appearance.ForeColor;
                iTextColor.EditValue = fModule.Appearance.TextColor;
                iBorderColor.EditValue = fModule.Appearance.BorderColor;
            }
            else
            {
                // Without a module every format item is blanked, but the background color is
                // handled separately below.
                iFont.EditValue = null;
                iFontSize.EditValue = null;

                iBold.Checked = false;
                iItalic.Checked = false;
                iUnderline.Checked = false;

                iLeft.Checked = false;
                iCenter.Checked = false;
                iRight.Checked = false;

                iForeColor.EditValue = null;
                iTextColor.EditValue = null;
                iBorderColor.EditValue = null;

                // An empty selection shows the design view's background color in the bar. A
                // non-empty selection with no module shows none.
                if (sel.Count == 0)
                {
                    ControlDesignView view = sel.View as ControlDesignView;
                    if (view != null)
                        iBackgroundColor.EditValue = view.BgProperties.BackColor;
                }
                else
                    iBackgroundColor.EditValue = null;
            }

            BypassFormatValueChanged = false;
        }
        #endregion

        #region Update App UI
        public void UpdateFormMainTitle()
        {
            // With an active design the document caption is appended after eight spaces to
            // BaseTitle.
            if (ActiveDesignView == null)
                this.Text = BaseTitle;
            else
                this.Text = BaseTitle + "        " + ActiveDocument.Caption;
        }

        public void StartService()
        {
            // When called from a worker thread, the call is re-issued on the UI thread through
            // Invoke, and the UI is touched only in the else branch.
            if (InvokeRequired)
                this.Invoke(new MethodInvoker(StartService));
            else
            {
                // The start/stop buttons are swapped only when NetService reports that the start
                // succeeded; StopService swaps them back unconditionally.
                if (NetService.Instance.StartService())
                {
                    this.iStartService.Enabled = false;
                    this.iStopService.Enabled = true;
                }
            }
        }

        public void StopService()
        {
            if (InvokeRequired)
                this.Invoke(new MethodInvoker(StopService));
            else
            {
                NetService.Instance.StopService();
                this.iStartService.Enabled = true;
                this.iStopService.Enabled = false;
            }
        }

        private void GetDeviceInfo()
        {
            CClient client = GetSelectedClient();
            // GetDeviceInfoCore, unlike the other Core methods, has no Invoke step and asks for no
            // privilege.
            ActionManager.TryAction(client, GetDeviceInfoCore);
        }

        private void GetDeviceInfoCore(CClient client)
        {
            if (!UtilClient.CheckClientConnected(client)) return;

            // IsShowDeviceInfoDlg is set before the first request goes out. PortInfoGot is reset
            // just before the port request, so a value from an earlier exchange is not taken as
            // this one's.
            client.IsShowDeviceInfoDlg = true;
            client.CmdSender.SendGetDeviceInfo();
            client.PortInfoGot = false;
            client.CmdSender.SendGet_3rd_Configs_Info();
            client.CmdSender.SendGetPortInfo();
            client.CmdSender.SendGetIPIsAuto();
        }
        #endregion

        #region Device List
        public bool CheckPrivilege(CClient client, EnumPrivilege privilege)
        {
            // With protection off every action is allowed without a login.
            if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOff)
                return true;
            else if (client.ProtectionStatus == EnumProtectionStatus.Unknown)
            {
                // An unknown protection status blocks the action only on firmware at or above
                // BaseDevice.MIN_BUILD_FIRMWARE_GET_PROTECTION_INFO. Older firmware is let
                // through.
                if (client.FirmwareVersion >= BaseDevice.MIN_BUILD_FIRMWARE_GET_PROTECTION_INFO)
                {
                    CMsgBox.MsgBoxErr("ProtectionStatus is unknown.");
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                bool isLogin = client.LoginUser != null;
                // With protection on and nobody logged in, a login dialog for the required
                // privilege is shown. A successful login also refreshes the device grid row.
                if (client.LoginUser == null)
                {
                    isLogin = PerformLoginWithPrivilege(client, privilege);
                    if (isLogin)
                    {
                        UpdateUIForPrivilege(client);
                    }
                }

                if (isLogin)
                {
                    // A user passes when their PrivilegeEnum compares less than or equal to the
                    // required one. The error text calls this "or above", so smaller enum values
                    // rank higher; e.g. an Admin passes a User check.
                    if (client.LoginUser.PrivilegeEnum <= privilege)
                    {
                        return true;
                    }
                    else
                    {
                        CMsgBox.MsgBoxErr("You don't have privilege to do this, privilege \"" + privilege + "\" or above is required.");
                        return false;
                    }
                }
            }

            // Reached when protection is on and the login dialog was cancelled or failed.
            return false;
        }

        private bool PerformLogin(CClient client)
        {
            // The dialog's DialogResult is read before Dispose, and only OK counts as a successful
            // login.
            FormLogin dlg = new FormLogin();
            dlg.Client = client;
            dlg.ShowDialog(this);
            DialogResult dr = dlg.DialogResult;
            dlg.Dispose();
            return (dr == DialogResult.OK);
        }

        private bool PerformLoginWithPrivilege(CClient client, EnumPrivilege privilege)
        {
            FormLoginWithPrivilege dlg = new FormLoginWithPrivilege(client, privilege);
            dlg.ShowDialog(this);
            DialogResult dr = dlg.DialogResult;
            dlg.Dispose();
            return (dr == DialogResult.OK);
        }

        private void UpdateDevicePanelButtons(CClient client)
        {
            // A null client gives false here, and the short-circuit in the lines below keeps
            // client from being dereferenced.
            bool enabled = client != null && client.DeviceState.IsOnlineOrReadyOrConnected;

            btnOpenDesign.Enabled = enabled;
            btnDeviceInfo.Enabled = enabled;
            btnSetName.Enabled = enabled;
            // IP, protection and port settings also need the GUI to match the device firmware.
            // Name, reboot, design and info need only an online, ready or connected device.
            btnSetInternalIP.Enabled = enabled && !client.IsGuiNotMatchFirmware;
            btnReboot.Enabled = enabled;
            btnDeviceProtection.Enabled = enabled && !client.IsGuiNotMatchFirmware;
            btnSetPort.Enabled = enabled && !client.IsGuiNotMatchFirmware;
        }
        private void SelectDeviceRow(FocusedRowChangedEventArgs e)
        {
            CClient client = GetSelectedClient();
            UpdateDevicePanelButtons(client);
        }
        private void PopupMenuForDeviceList(PopupMenuShowingEventArgs e)
        {
            // Group rows get no context menu at all.
            if (e.MenuType == GridMenuType.Group)
            {
                e.Menu = null;
            }
            else if (e.MenuType == GridMenuType.Row)
            {
                GridHitInfo info = gridDeviceView.CalcHitInfo(e.Point);
                // The menu opens only when the click hits a data row. The grid is focused first so
                // GetSelectedClient reads the row under the menu.
                if (info.InRow)
                {
                    gridDeviceView.Focus();

                    CClient client = GetSelectedClient();
                    // With no client for the row, the menu items keep the enabled states they had
                    // last time.
                    if (client != null)
                    {
                        bool enabled = client.DeviceState.IsOnlineOrReadyOrConnected;
                        iOpenDesign.Enabled = enabled;
                        iGetDeviceInfo.Enabled = enabled;
                        iReboot.Enabled = enabled;
                        iSetDeviceName.Enabled = enabled;
                        iSetInternalIP.Enabled = enabled && !client.IsGuiNotMatchFirmware;
                        iDeviceProtection.Enabled = enabled && !client.IsGuiNotMatchFirmware;
                        pSetSerialPort.Enabled = enabled && !client.IsGuiNotMatchFirmware;
                        // Login is offered only on a connected device with protection on. Logout
                        // and password change only while a user is logged in.
                        iLogin.Enabled = client.DeviceState.IsConnected && client.ProtectionStatus == EnumProtectionStatus.ProtectionOn && !client.IsGuiNotMatchFirmware;
                        iLogout.Enabled = client.IsLogin() && !client.IsGuiNotMatchFirmware;
                        iChangePwd.Enabled = client.IsLogin() && !client.IsGuiNotMatchFirmware;
                        iConnect.Enabled = client.DeviceState.IsOnlineOrReady;
                        iDisconnect.Enabled = client.DeviceState.IsConnecting || client.DeviceState.IsConnected;
                    }

                    // e.Point is converted to screen coordinates through the grid control.
                    popupDeviceList.ShowPopup(gridDevice.PointToScreen(e.Point));
                }
            }
        }

        private CClient GetSelectedClient()
        {
            // Returns null when the focused row has no in-use client; every caller either checks
            // for null or passes it to ActionManager.TryAction.
            string deviceID = UtilClient.GetSelectedDeviceID(gridDeviceView);
            return NetService.ClientManager.GetInUseClientByID(deviceID);
        }

        private void SetPortInfo()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, SetPortInfoCore);
        }

        private void SetPortInfoCore(CClient client)
        {
            // The firmware-match check runs on the calling thread before the Invoke hop; the
            // connection check runs on the UI thread after it.
            if (client.IsGuiNotMatchFirmware) return;

            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(SetPortInfoCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // Changing serial ports needs at least User privilege.
                if (CheckPrivilege(client, EnumPrivilege.User))
                {
                    FormSetPort dlg = new FormSetPort(client);
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        private void SetDeviceName()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, SetDeviceNameCore);
        }

        private void SetDeviceNameCore(CClient client)
        {
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(SetDeviceNameCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;
                // Renaming the device needs Admin privilege.
                if (CheckPrivilege(client, EnumPrivilege.Admin))
                {
                    FormSetName dlg = new FormSetName();
                    dlg.Client = client;
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        private void SetInternalIP()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, SetInternalIPCore);
        }

        private void SetInternalIPCore(CClient client)
        {
            if (client.IsGuiNotMatchFirmware) return;

            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(SetInternalIPCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // Changing the internal IP needs Operator privilege.
                if (CheckPrivilege(client, EnumPrivilege.Operator))
                {
                    FormSetIP dlg = new FormSetIP(client);
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        private void Reboot()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, RebootCore);
        }

        private void RebootCore(CClient client)
        {
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(RebootCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // Reboot needs Admin. The confirmation only reports that the command was sent, not
                // that the device rebooted.
                if (CheckPrivilege(client, EnumPrivilege.Admin))
                {
                    client.CmdSender.SendReboot();
                    CMsgBox.MsgBox("Reboot command has sent.");
                }
            }
        }

        private void OpenDesign()
        {
            CClient client = GetSelectedClient();
            if (client != null)
                OpenDesign(client);
        }

        public void OpenDesign(CClient client)
        {
            ActionManager.TryAction(client, OpenDesignCore);
        }

        /// <summary>
        /// May be called by web server
        /// </summary>
        /// <param name="deviceID"></param>
        /// <returns></returns>
        public void OpenDesign(string deviceID)
        {
            // A null ID is ignored. The lookup below only finds clients that are online, ready or
            // connected, unlike the grid path, which uses in-use clients.
            if (deviceID == null)
            {
                return;
            }

            CClient client = NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(deviceID);

            if (client != null)
                ActionManager.TryAction(client, OpenDesignCore);
        }

        public void OpenDesignCore(CClient client)
        {
            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(OpenDesignCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // Guest is the lowest level asked for, so any logged-in user may open the design
                // when protection is on.
                if (CheckPrivilege(client, EnumPrivilege.Guest))
                    client.ShowDesignDiagram();
            }
        }

        private void Connect()
        {
            CClient client = GetSelectedClient();
            if (client != null)
            {
                // Connecting is done by sending the client a reply through the UDP server.
                NetService.Instance.UdpServer.SendBroadcastReply(client);
            }
        }

        private void Disconnect()
        {
            CClient client = GetSelectedClient();
            if (client != null)
                Disconnect(client);
        }

        public void Disconnect(CClient client)
        {
            // A client that is neither connected nor connecting is left alone.
            if (client.DeviceState.IsConnected || client.DeviceState.IsConnecting)
            {
                DisconnectCore(client);
            }
        }

        public void DisconnectCore(CClient client)
        {
            if (!UtilClient.CheckClientConnectedOrConnecting(client)) return;

            // Any run-mode design for the client is closed before the connection drops.
            CloseDesign(client.DesignView);

            client.Disconnect();
        }

        private void DeviceProtection()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, DeviceProtectionCore);
        }

        private void DeviceProtectionCore(CClient client)
        {
            if (client.IsGuiNotMatchFirmware) return;

            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(DeviceProtectionCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // With an unknown protection status the command does nothing and shows no message.
                if (client.ProtectionStatus == EnumProtectionStatus.Unknown)
                    return;

                // Only a logged-in user named exactly "admin" skips the admin login dialog.
                bool allowAccess = client.LoginUser != null && client.LoginUser.UserName == "admin";

                if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOn)
                {
                    if (!allowAccess)
                    {
                        FormAdminLogin dlg = new FormAdminLogin();
                        dlg.Client = client;
                        dlg.ShowDialog(this);
                        DialogResult dr = dlg.DialogResult;
                        dlg.Dispose();
                        // The grid row is refreshed whether or not the admin login succeeded, and
                        // only an OK result grants access.
                        UpdateDeviceGridProtectionInfo(client);    //the administrator info is updated after formlogin is closed
                        allowAccess = (dr == DialogResult.OK);
                    }
                }

                // With protection off the protection dialog opens without any login.
                if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOff || allowAccess)
                {
                    FormDeviceProtection dlg = new FormDeviceProtection(client);
                    dlg.ShowDialog(this);
                    dlg.Dispose();
                }
            }
        }

        private void Login()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, LoginCore);
        }

        private void LoginCore(CClient client)
        {
            if (client.IsGuiNotMatchFirmware) return;

            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(LoginCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // After a successful login the grid row is refreshed and any run-mode design open
                // for this client is closed.
                bool ret = PerformLogin(client);
                if (ret)
                {
                    UpdateUIForPrivilege(client);
                    CloseDesign(client.DesignView);
                }
            }
        }

        private void Logout()
        {
            CClient client = GetSelectedClient();

            // Logout clears the login only in this application's client object, refreshes the grid
            // row and closes the run-mode design.
            if (!UtilClient.CheckClientConnected(client)) return;

            client.LoginUser = null;
            UpdateDeviceGridProtectionInfo(client);

            CloseDesign(client.DesignView);
        }

        private void CloseDesign(ControlDesignView view)
        {
            // Only run-mode views are closed; a design open for editing stays open.
            if (view != null && view.RunMode)
                m_TabbedMdiManager.Close(view.Doc);
        }

        private void ChangePwd()
        {
            CClient client = GetSelectedClient();
            ActionManager.TryAction(client, ChangePwdCore);
        }

        private void ChangePwdCore(CClient client)
        {
            if (client.IsGuiNotMatchFirmware) return;

            if (InvokeRequired)
            {
                Invoke(new CDelegate.delegateV1Client(ChangePwdCore), new object[] { client });
            }
            else
            {
                if (!UtilClient.CheckClientConnected(client)) return;

                // Without a logged-in user there is no account to change, so the command does
                // nothing.
                if (client.LoginUser == null) return;

                FormChangePwd dlg = new FormChangePwd();
                dlg.Client = client;
                dlg.User = client.LoginUser;
                dlg.ShowDialog(this);
                dlg.Dispose();
            }
        }

        /// <summary>
        /// UpdateDeviceGridProtectionInfo first invoke the messageloop, then UpdateUIForPrivilege is called by event handler synchronously
        /// </summary>
        /// <param name="client"></param>
        public void UpdateDeviceGridProtectionInfo(CClient client)
        {
            if (client == null) return;
            // A linear scan over ListDevice updates only the first record whose DeviceID matches.
            // A client with no record leaves the grid untouched.
            foreach (CDeviceRec dev in ListDevice)
            {
                if (dev.DeviceID == client.DeviceID)
                {
                    // ProtectionOn shows "On", ProtectionOff shows "Off", and any other status
                    // shows "Unknown". With no login, user and privilege become empty strings.
                    dev.Protection = client.ProtectionStatus == EnumProtectionStatus.ProtectionOn ? "On" : client.ProtectionStatus == EnumProtectionStatus.ProtectionOff ? "Off" : "Unknown";
                    dev.User = client.LoginUser == null ? "" : client.LoginUser.UserName;
                    dev.Privilege = client.LoginUser == null ? "" : client.LoginUser.Privilege;
                    gridDevice.RefreshDataSource();
                    break;
                }
            }
        }

        public void UpdateUIForPrivilege(CClient client)
        {
            // Privilege changes currently only refresh the client's device grid row.
            UpdateDeviceGridProtectionInfo(client);
        }
        #endregion

        #region Test
        /// <summary>
        /// Show test wizard to test the selected device.
        /// </summary>
        private void ShowTestWizard()
        {
            // The wizard runs against the active design's connected client, not the device grid
            // selection, and opens without an owner window.
            if (ActiveDesignView == null || ActiveDesignView.ConnetedClient == null)
            {
                CMsgBox.MsgBoxWarn("Active design not found!", "Warning");
                return;
            }
            FormTest dlg = new FormTest();
            dlg.Client = ActiveDesignView.ConnetedClient;
            dlg.ShowDialog();
            dlg.Dispose();
        }

        public void ShowUpgradeManager()
        {
            RENRITIA.Upgrade.JALLAZO.UpgradeManager.Instance.ShowWindow();
        }

        /// <summary>
        /// Show the device installation status.
        /// Status = 0 means device does not install firmware.
        /// Status = 2 means device has hardware error
        /// </summary>
        /// <param name="client"></param>
        /// <param name="status"></param>
        public void ProcessDeviceStatus(CClient client, int status)
        {
            try
            {
                if (InvokeRequired)
                {
                    // The delegate for the cross-thread call is created once and cached in
                    // FirmwareStatusCallback for later calls.
                    if (FirmwareStatusCallback == null)
                        FirmwareStatusCallback = new CDelegate.delegateV2ClientI(ProcessDeviceStatus);

                    Invoke(FirmwareStatusCallback, new object[] { client, status });
                }
                else
                {
                    // Only statuses 0 and 2 are handled; any other value does nothing.
                    if (status == 0)
                    {
                        foreach (CDeviceRec dev in ListDevice)
                        {
                            if (dev.DeviceID == client.DeviceID)
                            {
                                dev.WarningString = "No firmware.";
                                dev.IsWarning = true;
                                gridDevice.RefreshDataSource();
                                break;
                            }
                        }

                        // NoFirmwareMsgboxShowed is true only while the modal box is open. A
                        // nested call reaching here during it skips a second box.
                        if (!client.NoFirmwareMsgboxShowed)
                        {
                            // The box also waits for Util.IsTimeElapsedAndUpdate, which gets
                            // LastTimeNoFirmware by ref with 300000 and may update that stored
                            // value.
                            if (RENRITIA.Utils.Util.IsTimeElapsedAndUpdate(ref client.LastTimeNoFirmware, 300000))
                            {
                                client.NoFirmwareMsgboxShowed = true;
                                CMsgBox.MsgBoxWarn("Device \"" + client.DeviceID + "\" has no firmware.", "Warning");
                                client.NoFirmwareMsgboxShowed = false;
                            }
                        }
                    }
                    else if (status == 2)
                    {
                        CMsgBox.MsgBoxErr("Hardware error.");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception here, including one raised through Invoke, is shown as an error
                // box instead of propagating.
                CMsgBox.MsgBoxErr(ex.Message);
            }
        }

        public void UpdateAppMenus()
        {
            // Every design-related menu and toolbar item depends on whether a design view is
            // active.
            bool enabled = ActiveDesignView != null;

            iSave.Enabled = enabled;
            iSaveAs.Enabled = enabled;
            iClose.Enabled = enabled;
            iCloseWindow.Enabled = enabled;
            iCloseAllWindow.Enabled = enabled;
            iPrint.Enabled = enabled;
            iPrintPreview.Enabled = enabled;
            iCompile.Enabled = enabled;

            iDownloadDesign.Enabled = enabled;

            iSelectAll.Enabled = enabled;
            iZoomIn.Enabled = enabled;
            iZoomOut.Enabled = enabled;
            iZoom1.Enabled = enabled;
            iZoomFit.Enabled = enabled;
            iRulerBar.Enabled = enabled;
            iGridOn.Enabled = enabled;
            iSnapToGrid.Enabled = enabled;
            tComboZoom.Enabled = enabled;
        }
        #endregion
    }
}
