using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraBars;
using RENRITIA;
using RENRITIA.Interfaces;
using RENRITIA.Utils;
using Node;

namespace IXRATOR
{
	public partial class FormMain : DevExpress.XtraEditors.XtraForm, RENRITIA.Interfaces.IDesigner
	{
		public void SelectObjectForPropertyGrid(Node.CSelection sel)
		{
			propertyGrid.BeginUpdate();
			if (propertyGrid.Rows["rowAppearance"] != null) AppearanceExpanded = propertyGrid.Rows["rowAppearance"].Expanded;

			propertyGrid.SelectedObjects = null;
			propertyGrid.Rows.Clear();
			
			if (sel == null || sel.Count == 0)
			{
				IsComboNodeChangingByCode = true;
				if (sel != null)
				{
					comboNode.SelectedIndex = 0;
					ControlDesignView dv = sel.View as ControlDesignView;
					if (dv != null) propertyGrid.SelectedObject = dv.BgProperties;
				}
				else
					comboNode.SelectedIndex = -1; // Nothing
				IsComboNodeChangingByCode = false;
			}
			else
			{
				List<CModule> aModules = new List<CModule>();
				foreach (CObject aObj in sel)
				{
					if (aObj is CModuleNode)
					{
						CModuleNode aModule = aObj as CModuleNode;
						if (aModule != null) aModules.Add(aModule.Module);
					}
				}
				if (aModules.Count < 1)
				{
					IsComboNodeChangingByCode = true;
					comboNode.SelectedIndex = -1; // Nothing
					IsComboNodeChangingByCode = false;
				}
				else
				{
					IsComboNodeChangingByCode = true;
					comboNode.SelectedItem = aModules[0];
					IsComboNodeChangingByCode = false;
					propertyGrid.SelectedObject = aModules[0];
					aModules[0].SetAllPropsEditor(propertyGrid);

					if (propertyGrid.Rows["rowAppearance"] != null)
					{ // Expand Appearance
						propertyGrid.Rows["rowAppearance"].Expanded = true;
                    }
					if (propertyGrid.Rows["rowAppearance"] != null && propertyGrid.Rows["rowAppearance"].ChildRows.Count > 0)
					{
						propertyGrid.Rows["rowAppearance"].Expanded = AppearanceExpanded;
						aModules[0].SetAppearancePropertyEditors(propertyGrid);
					}

					CClient client = aModules[0].View.ConnetedClient;
					if (client != null && !client.TcpClosed && client.RunningMode)
					{
						if (client.LoginUser != null) // Is Login;
						{
							if (client.LoginUser.PrivilegeEnum == EnumPrivilege.Viewer)
							{
								aModules[0].SetPropertyGridReadOnly(true);
							};
						}
					}
				}
			}
			propertyGrid.EndUpdate();
		}

		public void UpdateFormatBar(Node.CSelection sel)
		{
			BypassFormatValueChanged = true; // Don't process event handling when update format bar.

			CModuleNode aModule = UtilView.GetFirstModule(sel);
			if (aModule != null)
			{
				iFont.EditValue = aModule.Appearance.Font.Name;
				iFontSize.EditValue = aModule.Appearance.Font.Size;
				iBold.Checked = aModule.Appearance.Font.Bold;
				iItalic.Checked = aModule.Appearance.Font.Italic;
				iUnderline.Checked = aModule.Appearance.Font.Underline;

				// Label alignment values: left 256, center 1, right 64
				iLeft.Checked = aModule.Label.Alignment == 256;
				iCenter.Checked = aModule.Label.Alignment == 1;
				iRight.Checked = aModule.Label.Alignment == 64;

				iBackgroundColor.EditValue = aModule.Appearance.BackColor;
				iForeColor.EditValue = aModule.Appearance.ForeColor;
				iTextColor.EditValue = aModule.Appearance.TextColor;
				iBorderColor.EditValue = aModule.Appearance.BorderColor;
			}
			else
			{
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
				
				if (sel.Count == 0)
				{
					ControlDesignView dv = sel.View as ControlDesignView;
					if (dv != null) iBackgroundColor.EditValue = dv.BgProperties.BackColor;
				}
				else
					iBackgroundColor.EditValue = null;
			}
			
			BypassFormatValueChanged = false;
		}

		public void UpdateFormMainTitle()
		{
			if (ActiveDesignView == null) 
				this.Text = BaseTitle; 
			else
				Text = BaseTitle + "        " + ActiveDocument.Caption;
		}

		#region Grid Device Panel Action

		public void StartService()
		{
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker(StartService));
			else
			{
				if (NetService.Instance.StartService())
				{
					iStartService.Enabled = false;
					iStopService.Enabled = true;
				}
			}
		}

		public void StopService()
		{
			if (this.InvokeRequired)
				this.Invoke(new MethodInvoker(StopService));
			else
			{
				NetService.Instance.StopService();
				iStartService.Enabled = true;
				iStopService.Enabled = false;
			}
		}
		#endregion

		#region Device menu call onnecting

		private void GetDeviceInfo()
		{
			CClient client = GetSelectedClient();
			ActionManager.TryAction(client, GetDeviceInfoCore);
		}

		private void GetDeviceInfoCore(CClient client)
		{
			if (!UtilClient.CheckClientConnected(client)) return;

			client.IsShowDeviceInfoDlg = true; // Handle by CmdProcessor									
			client.CmdProcessor.SendGetDeviceInfo();

			client.PortInfoGot = false;
			client.CmdProcessor.SendGetPortInfo();

			client.CmdProcessor.SendGetIPIsAuto();
        }

		public bool CheckPrivilege(CClient client, EnumPrivilege privilege)
		{
			if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOff) return true;

			else if (client.ProtectionStatus == EnumProtectionStatus.Unknown)
			{
				if (client.FirmwareVersion < 1651u)
					return true;
				else
				{
					CMsgBox.MsgBoxErr("ProtectionStatus is unknown.");
					return false;
				}
			}
			else
			{
				bool isLogEd = (client.LoginUser != null);

				if (client.LoginUser == null) // No user login
				{
                    isLogEd = PerformLoginWithPrivilege(client, privilege);
					if (isLogEd)
					{
						UpdateUIForPrivilege(client);
					}
				}
                if (isLogEd)
				{
					if (client.LoginUser.PrivilegeEnum <= privilege)
					{
						return true;
					}
					else
					{
						CMsgBox.MsgBoxErr("You don't have privilege to do this, privilege \"" + privilege.ToString() + "\" or above is required.");
						return false;
					}
				}
				else
					return false;
			}
		}

		private bool PerformLogin(CClient client)
		{
			FormLogin login = new FormLogin();
			login.Client = client;
			login.ShowDialog(this);

			DialogResult dlgRet = login.DialogResult;
			login.Dispose();

			return dlgRet == DialogResult.OK;
		}
		private bool PerformLoginWithPrivilege(CClient client, EnumPrivilege privilege)
		{
			FormLoginWithPrivilege login = new FormLoginWithPrivilege(client, privilege);
			login.ShowDialog(this);

			DialogResult dlgRet = login.DialogResult;
			login.Dispose();

			return dlgRet == DialogResult.OK;
		}
		private void UpdateDevicePanelButtons(CClient client)
		{
			bool forEnable = client != null && client.DeviceState.IsOnlineOrReadyOrConnected;

			btnOpenDesign.Enabled = forEnable;
			btnDeviceInfo.Enabled = forEnable;

			btnSetName.Enabled = forEnable;
			btnSetInternalIP.Enabled = forEnable;
			btnReboot.Enabled = forEnable;

			btnDeviceProtection.Enabled = forEnable;
			btnSetPort.Enabled = forEnable;
		}
		private void SelectDeviceRow(DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			CClient client = GetSelectedClient();
			UpdateDevicePanelButtons(client);
		}
		private void PopupMenuForDeviceList(DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
		{
			if (e.MenuType == GridMenuType.Column)
			{
				e.Menu = null; // Disable build in column Menu
			}
			else if (e.MenuType == GridMenuType.Row)
			{
				DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo info = gridDeviceView.CalcHitInfo(e.Point);
				if (info.InRow)
				{
					gridDeviceView.Focus();
					CClient client=GetSelectedClient();
					if (client != null)
					{
						bool forOK = client.DeviceState.IsOnlineOrReadyOrConnected;
						iOpenDesign.Enabled = forOK;
						iGetDeviceInfo.Enabled = forOK;
						iReboot.Enabled = forOK;

						iSetDeviceName.Enabled = forOK;
						iSetInternalIP.Enabled = forOK;

						iDeviceProtection.Enabled = forOK;
						pSetSerialPort.Enabled = forOK;

						iLogin.Enabled = (client.DeviceState.IsConnected) && client.ProtectionStatus == EnumProtectionStatus.ProtectionOn;
						iLogout.Enabled = client.IsLogin();
						iChangePwd.Enabled = client.IsLogin();

						iConnect.Enabled = client.DeviceState.IsOnlineOrReady;
						iDisconnect.Enabled = client.DeviceState.IsConnecting || client.DeviceState.IsConnected;
					}

					popupDeviceList.ShowPopup(gridDevice.PointToScreen(e.Point));
				}

			}
		}

		private CClient GetSelectedClient()
		{
			string DeviceID = UtilClient.GetSelectedDeviceID(gridDeviceView);
			return NetService.ClientManager.GetInUseClientByID(DeviceID);
		}

		private void SetPortInfo()
		{
			CClient client = GetSelectedClient();
			ActionManager.TryAction(client, SetPortInfoCore);
		}

		private void SetPortInfoCore(CClient client)
		{
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(SetPortInfoCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				if (CheckPrivilege(client, EnumPrivilege.Controller))
				{
					FormSetPort setPort = new FormSetPort(client);
					setPort.ShowDialog(this);
					setPort.Dispose();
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
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(SetDeviceNameCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				if (CheckPrivilege(client, EnumPrivilege.Administrator))
				{
					FormSetName setName = new FormSetName();
					setName.Client = client;
					setName.ShowDialog(this);
					setName.Dispose();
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
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(SetInternalIPCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				if (CheckPrivilege(client, EnumPrivilege.Designer))
				{
					FormSetIP setIP = new FormSetIP(client);
					setIP.ShowDialog(this);
					setIP.Dispose();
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
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(RebootCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				if (CheckPrivilege(client, EnumPrivilege.Administrator))
				{
					client.CmdProcessor.SendReboot();
					CMsgBox.MsgBox("Reboot command has sent.");
				}
			}
		}

		private void OpenDesign()
		{
			CClient client = GetSelectedClient();
			if (client != null) OpenDesign(client);
		}

		public void OpenDesign(CClient client)
		{
			ActionManager.TryAction(client, OpenDesignCore);
		}

		public void OpenDesign(String deviceID)
		{
			if (deviceID == null) return;
			CClient client=NetService.ClientManager.GetOnlineOrReadyOrConnectedClientByID(deviceID);
			if (client != null) ActionManager.TryAction(client, OpenDesignCore);
		}

		public void OpenDesignCore(CClient client)
		{
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(OpenDesignCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				if (CheckPrivilege(client, EnumPrivilege.Viewer))
					client.ShowDesignDiagram();
			}
		}

		private void Connect()
		{
			CClient client = GetSelectedClient();
			if (client != null)
				NetService.Instance.UdpServer.SendBroadcastReply(client);
		}

		private void Disconnect()
		{
			CClient client = GetSelectedClient();
			if (client != null) Disconnect(client);
		}

		public void Disconnect(CClient client)
		{
			if (client.DeviceState.IsConnected || client.DeviceState.IsConnecting)
			{
				DisconnectCore(client);
			}
		}

		public void DisconnectCore(CClient client)
		{
			if (!UtilClient.CheckClientConnectedOrConnecting(client)) return;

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
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(DeviceProtectionCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;
				if (client.ProtectionStatus == EnumProtectionStatus.Unknown) return;

				bool forOK = client.LoginUser != null && client.LoginUser.UserName == "admin";
				if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOn)
				{
					if (!forOK)
					{
						FormAdminLogin login = new FormAdminLogin();
						login.Client = client;
						login.ShowDialog(this);

						DialogResult dlgRet = login.DialogResult;
						login.Dispose();

						UpdateDeviceGridProtectionInfo(client);

						forOK = dlgRet == DialogResult.OK;

					}
				}
				if (client.ProtectionStatus == EnumProtectionStatus.ProtectionOff || forOK)
				{
					FormDeviceProtection protection = new FormDeviceProtection(client);
					protection.ShowDialog(this);
					protection.Dispose();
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
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(LoginCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;

				bool forOK = PerformLogin(client);
				if (forOK)
				{
					UpdateUIForPrivilege(client);
					CloseDesign(client.DesignView);
				}
			}
		}

		private void Logout()
		{
			CClient client = GetSelectedClient();
			if (!UtilClient.CheckClientConnected(client)) return;

			client.LoginUser = null;
			UpdateDeviceGridProtectionInfo(client);

			CloseDesign(client.DesignView);
		}
		private void CloseDesign(ControlDesignView view)
		{
			if (view != null)
			{
				if (view.RunMode) m_TabbedMdiManager.Close(view.Doc); ;
			}
		}

		private void ChangePwd()
		{
			CClient client = GetSelectedClient();
			ActionManager.TryAction(client, ChangePwdCore);
		}

		private void ChangePwdCore(CClient client)
		{
			if (this.InvokeRequired)
				this.Invoke(new CDelegate.delegateV1Client(ChangePwdCore), new object[] { client });

			else
			{
				if (!UtilClient.CheckClientConnected(client)) return;
				if (client.LoginUser == null) return;

				FormChangePwd dlg = new FormChangePwd();
				dlg.Client = client;
				dlg.User = client.LoginUser;
				dlg.ShowDialog(this);
				dlg.Dispose();
			}
		}


		#endregion

		#region Device panel / Device list
		public void UpdateDeviceGridProtectionInfo(CClient client)
		{
			if (client == null) return;
			foreach (CDeviceRec rec in ListDevice)
			{
				if (rec.DeviceID == client.DeviceID)
				{
					rec.Protection = client.ProtectionStatus == EnumProtectionStatus.ProtectionOn ? "On" : client.ProtectionStatus == EnumProtectionStatus.ProtectionOff ? "Off" : "Unknown";
					rec.User = client.LoginUser == null ? "" : client.LoginUser.UserName;
					rec.Privilege = client.LoginUser == null ? "" : client.LoginUser.Privilege;

					gridDevice.RefreshDataSource();

					break;
				}
			}
		}

		public void UpdateUIForPrivilege(CClient client)
		{
			UpdateDeviceGridProtectionInfo(client);
		}
		#endregion
		#region Application menu
		private void ShowTestWizard()
		{
			if (ActiveDesignView == null || ActiveDesignView.ConnetedClient == null)
			{
				CMsgBox.MsgBoxWarn("Active design not found!", "Warning");
			}
			else
			{
				FormTest testColor = new FormTest();
				testColor.Client = ActiveDesignView.ConnetedClient;
				testColor.ShowDialog();
				testColor.Dispose();
			}
		}

		public void ShowUpgradeManager()
		{
			if(m_FormUpgradeManager==null) m_FormUpgradeManager = new FormUpgradeManager();
			m_FormUpgradeManager.ShowDialog();
			m_FormUpgradeManager.Dispose();
            m_FormUpgradeManager = null;
		}
		#endregion
		#region Upgrade Firmware
		public void ProcessDeviceStatus(CClient client,int status)
		{
			try
			{
				if (this.InvokeRequired)
				{
					if (FirmwareStatusCallback == null) FirmwareStatusCallback = new CDelegate.delegateV2ClientI(ProcessDeviceStatus);
					this.Invoke(FirmwareStatusCallback, new object[] { client, status });
				}
				else
				{
					if (status == 0) // Status.HasNoFirmware
					{
						// Update device list
						foreach (CDeviceRec rec in ListDevice)
						{
							if (rec.DeviceID == client.DeviceID)
							{
								rec.Status = "No firmware.";
								gridDevice.RefreshDataSource();

								break;
							}
						}

						if (!client.NoFirmwareMsgboxShowed)
						{
							if (Util.IsTimeElapsedAndUpdate(ref client.LastTimeNoFirmware, 300000))
							{
								client.NoFirmwareMsgboxShowed = true;
								CMsgBox.MsgBoxWarn("Device \"" + client.DeviceID + "\" has no firmware.", "Warning");
								client.NoFirmwareMsgboxShowed = false;
							}
						}
					}
					else if (status == 2) // Status.CannotBeUpgraded
					{
						CMsgBox.MsgBoxErr("Hardware error.");
					}
				}
			}
			catch (Exception ex)
			{
				CMsgBox.MsgBoxErr(ex.Message);
			}
		}

		#endregion

		#region Menus
		public void UpdateAppMenus()
		{
			bool forOk = ActiveDesignView != null;

			// File menu
			iSave.Enabled = forOk;
			iSaveAs.Enabled = forOk;
			iClose.Enabled = forOk;
			iCloseWindow.Enabled = forOk;
			iCloseAllWindow.Enabled = forOk;
			iPrint.Enabled = forOk;
			iPrintPreview.Enabled = forOk;

			// Project menu
			iCompile.Enabled = forOk;
			iDownloadDesign.Enabled = forOk;

			// View meenu
			iSelectAll.Enabled = forOk;

			iZoomIn.Enabled = forOk;
			iZoomOut.Enabled = forOk;
			iZoom1.Enabled = forOk;
			iZoomFit.Enabled = forOk;

			iRulerBar.Enabled = forOk;
			iGridOn.Enabled = forOk;
			iSnapToGrid.Enabled = forOk;
			tComboZoom.Enabled = forOk;
		}
		#endregion
	}
}
