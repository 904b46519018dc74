using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormCP8000 : FormBaseCtrlDlg, ILevelModule
    {
        #region 宣告
        private DataCP8000 cp8000;

        private LookUpEdit[] LookUpModules;

        private ComboBoxEdit[] ComboChannels;

        private ControlBulb[] Bulbs;

        private Int16[][] ChannelAttrTypesArr;

        #endregion 宣告

        #region 各種初始方法
        public FormCP8000(CModule module)
            : base(module)
        {
            cp8000 = (DataCP8000)Module.CoreData;
            // Init reads the designer controls, so InitializeComponent must run first.
            InitializeComponent();
            Init();
            // UpdateUIForPrivilegeImpl loops over LookUpModules and ComboChannels, so this call
            // must come after Init has filled those arrays.
            UpdateUIForPrivilege();
        }

        private void Init()
        {
            // FireByCode makes the change handlers return at once, so loading stored values
            // neither writes back to cp8000 nor raises conflict warnings.
            FireByCode = true;

            // Row index 0..5 is shared by these arrays, cp8000.VolumeModules,
            // cp8000.ChannelAttrTypes and cp8000.Select minus one.
            LookUpModules = new LookUpEdit[6];
            LookUpModules[0] = lookUpModule;
            LookUpModules[1] = lookUpModule2;
            LookUpModules[2] = lookUpModule3;
            LookUpModules[3] = lookUpModule4;
            LookUpModules[4] = lookUpModule5;
            LookUpModules[5] = lookUpModule6;

            ComboChannels = new ComboBoxEdit[6];
            ComboChannels[0] = comboChannel;
            ComboChannels[1] = comboChannel2;
            ComboChannels[2] = comboChannel3;
            ComboChannels[3] = comboChannel4;
            ComboChannels[4] = comboChannel5;
            ComboChannels[5] = comboChannel6;

            Bulbs = new ControlBulb[6];
            Bulbs[0] = checkSelect;
            Bulbs[1] = checkSelect2;
            Bulbs[2] = checkSelect3;
            Bulbs[3] = checkSelect4;
            Bulbs[4] = checkSelect5;
            Bulbs[5] = checkSelect6;

            ChannelAttrTypesArr = new Int16[6][];

            CRecModuleIDText[] levelModules = Module.View.GetLevelModules(true);
            for (int i = 0; i < 6; i++)
            {
                // This assigns the lookUpModule field on each pass, so after Init it holds the
                // sixth editor; use LookUpModules[0] for the first row.
                lookUpModule = LookUpModules[i];
                lookUpModule.Properties.DataSource = levelModules;
                lookUpModule.Properties.PopupWidth = 270;
                lookUpModule.Properties.Columns.Add(new LookUpColumnInfo("InstanceID", "Instance ID", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center));
                lookUpModule.Properties.Columns.Add(new LookUpColumnInfo("ModuleText", "Module Text", 200, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center));
                lookUpModule.Properties.DisplayMember = "ModuleText";
                lookUpModule.Properties.ValueMember = "Module";
                lookUpModule.EditValue = cp8000.VolumeModules[i];

                // This fills ChannelAttrTypesArr[i], so it must run before the lookup below; with
                // no module the entry stays null and the channel is left unselected.
                SetComboChannelItems(i, cp8000.VolumeModules[i]);
                //選好模組後要記得選Channel
                if (ChannelAttrTypesArr[i] != null && ChannelAttrTypesArr[i].Length != 0)
                {
                    // Channel names and attribute types come from the same GetModuleLevels call,
                    // so a position in ChannelAttrTypesArr is also the combo item index.
                    int selectedIndex = Array.IndexOf(ChannelAttrTypesArr[i], cp8000.ChannelAttrTypes[i]);
                    if (selectedIndex >= 0) ComboChannels[i].SelectedIndex = selectedIndex;
                }

                // Select is 1-based: Select 3 lights Bulbs[2], and 0 lights none.
                Bulbs[i].SetChecked(cp8000.Select == i + 1);
            }

            checkMuteAfterStart.Checked = cp8000.MuteAfterStart;

            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;

            // The name tested here must match the one written in
            // checkMuteAfterStart_CheckedChanged.
            ModulePropertyDescriptor desc = (ModulePropertyDescriptor)sender;

            // PropertyName-PropertyValue
            if (desc.Name == "Mute After Start")
            {
                checkMuteAfterStart.Checked = cp8000.MuteAfterStart;
            }

            FireByCode = false;
        }

        public void UpdateUIAfterLevelModulesAddDelete()
        {
            FireByCode = true;

            CRecModuleIDText[] levelModules = Module.View.GetLevelModules(true);
            for (int i = 0; i < 6; i++)
            {
                LookUpModules[i].Properties.DataSource = levelModules;

                if (string.IsNullOrEmpty(LookUpModules[i].Text))
                {
                    LookUpModules[i].EditValue = null;
                    ComboChannels[i].Properties.Items.Clear();
                    ComboChannels[i].Text = "";
                }
            }

            FireByCode = false;
        }

        /// <summary>
        /// Event: 模組改變
        /// </summary>
        private void lookUpModule_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (FireByCode) return;

            // Set so the SelectedIndex assignment below does not re-enter
            // comboChannel_SelectedIndexChanged and run a second conflict check.
            FireByCode = true;

            LookUpEdit luModule = (LookUpEdit)sender;
            int rowIndex = Array.IndexOf(LookUpModules, luModule);
            CModule module = (CModule)e.NewValue;
            //有選模組才需填入Channel
            if (module != null)
            {
                //找出未被別台CP使用中的通道，若無則禁止選該模組
                object[] objArr = module.GetModuleLevels();
                short[] channelAttrTypes = (short[])objArr[1];
                // A negative result means every channel of this module is taken, and the module is
                // refused.
                int unusedIndex = UtilLevel.FindUnusedLevel(Module.View, module.ID, channelAttrTypes, Module.ID);
                if (unusedIndex >= 0)
                {
                    SetComboChannelItems(rowIndex, module);
                    //預設挑選可用的通道
                    ComboChannels[rowIndex].SelectedIndex = unusedIndex;
                    cp8000.ChannelAttrTypes[rowIndex] = ChannelAttrTypesArr[rowIndex][unusedIndex];
                    cp8000.SetVolumeModule(rowIndex, module);
                }
                else
                {
                    string warningMessage = "Multiple CP8000 or GPIO Volume can't control same channel.\r\n\r\n" + "All channels of " + module.Node.Text + " are in use by other CP8000 or GPIO Volume.";
                    CMsgBox.MsgBoxWarn(warningMessage, "Warning");
                    // Cancelling keeps the previous module in the editor; cp8000 is left unchanged
                    // on this path.
                    e.Cancel = true;
                }
            }
            else
            {
                // Clearing the module also empties its channel list and selection.
                cp8000.SetVolumeModule(rowIndex, null);
                SetComboChannelItems(rowIndex, null);
                ComboChannels[rowIndex].SelectedIndex = -1;
            }

            FireByCode = false;
        }

        private void comboChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            ComboBoxEdit comboBoxEdit = (ComboBoxEdit)sender;
            int rowIndex = Array.IndexOf(ComboChannels, comboBoxEdit);
            int channelIndex = comboBoxEdit.SelectedIndex;

            CheckConflictAndSetChannel(rowIndex, channelIndex);
        }

        private void CheckConflictAndSetChannel(int rowIndex, int channelIndex)
        {
            // The conflict check needs both a module and a selected channel; without them the
            // value is stored unchecked.
            bool allDataCorrect = cp8000.VolumeModules[rowIndex] != null && channelIndex >= 0;
            if (allDataCorrect)
            {
                int levelModuleID = cp8000.VolumeModules[rowIndex].ID;
                int levelAttrType = ChannelAttrTypesArr[rowIndex][channelIndex];
                string levelModuleName = LookUpModules[rowIndex].Text;
                // EditValue already holds the newly picked channel name, which the warning shows.
                string levelChannelName = (string)ComboChannels[rowIndex].EditValue;
                bool inUse = CheckChannelInUse(levelModuleID, levelAttrType, levelModuleName, levelChannelName);
                // cp8000 still holds the previous type, so the restore reselects it; FireByCode is
                // false here, so the handler runs again for the restored index.
                if (inUse) RestoreChannelCombo(rowIndex);  //恢復之前的通道挑選
                else cp8000.SetChannelAttrType(rowIndex, ChannelAttrTypesArr[rowIndex][channelIndex]);
            }
            else if (channelIndex >= 0 && ChannelAttrTypesArr[rowIndex] != null)
            {
                cp8000.SetChannelAttrType(rowIndex, ChannelAttrTypesArr[rowIndex][channelIndex]);
            }
        }

        private void RestoreChannelCombo(int i)
        {
            if (ChannelAttrTypesArr[i] != null && ChannelAttrTypesArr[i].Length != 0)
            {
                int selectedIndex = Array.IndexOf(ChannelAttrTypesArr[i], cp8000.ChannelAttrTypes[i]);
                if (selectedIndex >= 0) ComboChannels[i].SelectedIndex = selectedIndex;
            }
        }

        private bool CheckChannelInUse(int levelModuleID, int levelAttrType, string levelModuleName, string levelChannelName)
        {
            // A null result means no other panel uses the channel; otherwise [0] is that panel's
            // name and [1] its ID.
            object[] result = Module.View.GetPeripheralModuleWhichUsingChannel(levelModuleID, levelAttrType, Module.ID);
            if (result != null) //若有CP掛在該通道上，則報Warning，且不設通道
            {
                string Name = (string)result[0];
                int ID = (int)result[1];

                string message_L = "\"" + levelModuleName + " " + levelChannelName + "\"";
                string message_R = "\"" + Name + " (ID=" + ID + ")\"";
                string warningMessage = "Multiple CP8000 or GPIO Volume can't control same channel.\r\n\r\n" + message_L + " is in use by " + message_R;
                CMsgBox.MsgBoxWarn(warningMessage, "Warning");
                return true;
            }
            else return false;
        }

        private void SetComboChannelItems(int i, CModule module)
        {
            ComboChannels[i].Properties.Items.Clear();
            if (module != null)
            {
                object[] objArr = module.GetModuleLevels();
                string[] channelNames = (string[])objArr[0];
                // Names and types are parallel arrays; position n in one matches combo item n.
                ChannelAttrTypesArr[i] = (short[])objArr[1];
                ComboChannels[i].Properties.Items.AddRange(channelNames);
            }
        }
        #endregion 各種初始方法

        #region 實作介面
        public override void UpdateUIFromCoreData()
        {
            for (int i = 0; i < 6; i++)
            {
                // Only the bulbs and the mute box are refreshed here; the module and channel rows
                // are not.
                Bulbs[i].SetChecked(cp8000.Select == i + 1);
            }

            checkMuteAfterStart.Checked = cp8000.MuteAfterStart;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (LookUpEdit ctrl in LookUpModules) ctrl.ReadOnly = readOnly;
            foreach (ComboBoxEdit ctrl in ComboChannels) ctrl.ReadOnly = readOnly;
            checkMuteAfterStart.ReadOnly = readOnly;
        }

        public void OnLevelModuleAdded(CModule module)
        { 
        }

        public void OnLevelModuleDeleted(CModule deletedModule)
        {
        }

        public void OnLevelModuleChanged(CModule changedModule)
        {
            FireByCode = true;

            for (int i = 0; i < 6; i++)
            {
                if (cp8000.VolumeModules[i] != null)
                {
                    // Only rows holding the changed module are reloaded; rows with no module are
                    // cleared.
                    if (cp8000.VolumeModules[i] == changedModule)
                    {
                        // Reload
                        CRecModuleIDText[] levelModules = Module.View.GetLevelModules(true);
                        LookUpModules[i].Properties.DataSource = levelModules;
                        LookUpModules[i].EditValue = cp8000.VolumeModules[i];

                        SetComboChannelItems(i, cp8000.VolumeModules[i]);
                        ReselectComboChannel(i);
                    }
                }
                else
                {
                    LookUpModules[i].EditValue = null;
                    ComboChannels[i].Properties.Items.Clear();
                    ComboChannels[i].SelectedIndex = -1;
                }
            }

            FireByCode = false;
        }

        private void ReselectComboChannel(int i)
        {
            // Keep the stored channel if the changed module still has it, otherwise move to a free
            // one.
            if (ChannelStillExist(i)) SetExistedChannel(i);
            else ChangeToOtherChannel(i);
        }

        private bool ChannelStillExist(int i)
        {
            int selectedIndex = Array.IndexOf(ChannelAttrTypesArr[i], cp8000.ChannelAttrTypes[i]);
            return selectedIndex >= 0;
        }

        private void SetExistedChannel(int i)
        {
            int selectedIndex = Array.IndexOf(ChannelAttrTypesArr[i], cp8000.ChannelAttrTypes[i]);
            if (selectedIndex >= 0) ComboChannels[i].SelectedIndex = selectedIndex;
        }

        private void ChangeToOtherChannel(int i)
        {
            int unusedIndex = UtilLevel.FindUnusedLevel(Module.View, cp8000.VolumeModules[i].ID, ChannelAttrTypesArr[i], Module.ID);
            if (unusedIndex >= 0)
            {
                ComboChannels[i].SelectedIndex = unusedIndex;
                cp8000.ChannelAttrTypes[i] = ChannelAttrTypesArr[i][unusedIndex];
            }
            else
            {
                // With no free channel left, the row's editors are emptied.
                cp8000.SetVolumeModule(i, null);
                LookUpModules[i].EditValue = null;
                SetComboChannelItems(i, null);
            }
        }
        #endregion 實作介面

        #region Layout Event Handling

        private void checkMuteAfterStart_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            cp8000.MuteAfterStart = checkMuteAfterStart.Checked;
            // The property takes the text "YES" or "NO", not a bool.
            Module.SetPropertyValueImmediately("Mute After Start", cp8000.MuteAfterStart ? "YES" : "NO");
        }
        #endregion
    }
}
