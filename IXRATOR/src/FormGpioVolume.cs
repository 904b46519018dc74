using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    #region FormGpio


    /// <summary>
    /// Editor that ties a GPIO volume input to one channel of a level module. FireByCode is raised
    /// around every change made from code, so the change handlers skip it.
    /// </summary>
    public class FormGpioVolume : FormBaseCtrlDlg, ILevelModule
    {
        DataGpioVolume volume;
        string[] ChannelTexts;
        short[] ChannelAttrTypes;

        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ControlComboBoxEdit comboChannel;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule;

        private System.ComponentModel.IContainer components = null;

        public FormGpioVolume(CModule module):base(module)
        {
            // The cast throws unless the module's CoreData is a DataGpioVolume.
            volume = (DataGpioVolume)Module.CoreData;
            InitializeComponent();
            Init();
            UpdateUIForPrivilege();
        }

        private void Init()
        {
            FireByCode = true;

            lookUpModule.Properties.DataSource = Module.View.GetLevelModules(false);
            lookUpModule.Properties.PopupWidth = 270;
            lookUpModule.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("InstanceID", "Instance ID", 70, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center));
            lookUpModule.Properties.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ModuleText", "Module Text", 200, DevExpress.Utils.FormatType.None, "", true, DevExpress.Utils.HorzAlignment.Center));
            lookUpModule.Properties.DisplayMember = "ModuleText"; 
            // ValueMember "Module" makes EditValue the CModule itself, which the handlers cast
            // back.
            lookUpModule.Properties.ValueMember = "Module";
            lookUpModule.EditValue = volume.VolumeModule;

            SetComboChannelItems(volume.VolumeModule);

            // ChannelAttrTypes is still null when no module is bound. A saved type the module no
            // longer lists leaves the channel unselected.
            if (ChannelAttrTypes != null && ChannelAttrTypes.Length > 0)
            {
                int index = Array.IndexOf(ChannelAttrTypes, volume.ChannelAttrType);
                if (index >= 0)
                    comboChannel.SelectedIndex = index;
            }

            this.Text = "GPIO-" + volume.GpioID.ToString() + " Volume";
            FireByCode = false;
        }

        public void UpdateUIAfterLevelModulesAddDelete()
        {
            FireByCode = true;

            CModule curModule = (CModule)lookUpModule.EditValue;
            CRecModuleIDText[] scr = Module.View.GetLevelModules(false);
            lookUpModule.Properties.DataSource = scr;

            // Empty display text after rebinding means the bound module has left the list, so both
            // editors are cleared.
            if (string.IsNullOrEmpty(lookUpModule.Text))
            {
                lookUpModule.EditValue = null;
                comboChannel.Properties.Items.Clear();
                comboChannel.Text = "";
            }

            FireByCode = false;
        }
        private void lookUpModule_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (FireByCode)
                return;

            FireByCode = true;

            // This runs before the value commits, so setting e.Cancel keeps the previously bound
            // module.
            CModule newModule = (CModule)e.NewValue;
            if (newModule != null)
            {
                Object[] arrs = newModule.GetModuleLevels();
                short[] levelAttrTypes = (short[])arrs[1];
                // Gives the position of a channel no other volume control holds, or a negative
                // value when every channel is taken.
                int index = UtilLevel.FindUnusedLevel(Module.View, newModule.ID, levelAttrTypes, this.Module.ID);
                if (index < 0)
                {
                    string msg = "Multiple CP8000 or GPIO Volume can't control same channel.\r\n\r\nAll channels of " + newModule.Node.Text + " are in use by other CP8000 or GPIO Volume.";
                    CMsgBox.MsgBoxWarn(msg, "Warning");
                    e.Cancel = true;
                }
                else
                {
                    // This must come before ChannelAttrTypes is indexed, because it replaces that
                    // array with the new module's types. FireByCode stops the SelectedIndex change
                    // from rerunning the conflict check.
                    SetComboChannelItems(newModule);
                    comboChannel.SelectedIndex = index;
                    volume._ChannelAttrType = ChannelAttrTypes[index];
                    volume.VolumeModule = newModule;
                }
            }
            else
                volume.VolumeModule = null;
            FireByCode = false;
        }
        private void comboChannel_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            CheckConflictAndSetChannel();
        }
        private void CheckConflictAndSetChannel()
        {
            int preIndex = comboChannel.SelectedIndex;
            // Nothing is checked until both a module and a channel are chosen.
            bool init = volume.VolumeModule != null && preIndex >= 0;
            if (!init)
                return;

            int levelModuleID = volume.VolumeModule.ID;
            int levelAttrType = ChannelAttrTypes[preIndex];
            string levelModuleName = lookUpModule.Text;
            string levelChannelName = (string)comboChannel.EditValue;
            bool channelChaned = CheckChannelInUse(levelModuleID, levelAttrType, levelModuleName, levelChannelName);
            // On a conflict the combo goes back to the stored channel. That SelectedIndex change
            // is not guarded by FireByCode, so it comes back through this method.
            if (channelChaned)
                RestoreChannelCombo();
            else
                volume.ChannelAttrType = ChannelAttrTypes[comboChannel.SelectedIndex];
        }
        private void RestoreChannelCombo()
        {
            if (ChannelAttrTypes != null && ChannelAttrTypes.Length > 0)
            {
                int index = Array.IndexOf(ChannelAttrTypes, volume.ChannelAttrType);
                if (index >= 0)
                    comboChannel.SelectedIndex = index;
            }
        }
        /// <summary>
        /// Warns and returns true when the lookup names another holder of this channel; null means
        /// the channel is free. For example, "Mixer1", "In 2" and holder "GPIO-3" with ID 7 give:
        /// "Mixer1 In 2" is in use by "GPIO-3 (ID=7)".
        /// </summary>
        private bool CheckChannelInUse(int levelModuleID, int levelAttrType, string levelModuleName, string levelChannelName)
        {
            Object[] scr = Module.View.GetPeripheralModuleWhichUsingChannel(levelModuleID, levelAttrType, this.Module.ID);
            if (scr != null)
            {
                string modulename = (string)scr[0];
                int moduleID = (int)scr[1];
                string overlapLevel = "\"" + levelModuleName + " " + levelChannelName + "\"";
                string overlapModule = "\"" + modulename + " (ID=" + moduleID.ToString() + ")\"";
                string msg = "Multiple CP8000 or GPIO Volume can't control same channel.\r\n\r\n" + overlapLevel + " is in use by " + overlapModule;
                CMsgBox.MsgBoxWarn(msg, "Warning");
                return true;
            }
            else
                return false;
        }

        private void SetComboChannelItems(CModule module)
        {
            comboChannel.Properties.Items.Clear();
            // With null the items are emptied, but ChannelTexts and ChannelAttrTypes keep the
            // previous module's arrays.
            if (module != null)
            {
                // Element 0 holds the display texts and element 1 the attribute types, index for
                // index, so combo positions map straight onto ChannelAttrTypes.
                Object[] scr = module.GetModuleLevels();
                ChannelTexts = (string[])scr[0];
                ChannelAttrTypes = (short[])scr[1];
                comboChannel.Properties.Items.AddRange(ChannelTexts);
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            lookUpModule.ReadOnly = readOnly;
            comboChannel.ReadOnly = readOnly;
        }
        #region ILevelModule Members

        public void OnLevelModuleAdded(CModule module)
        {
           //no need to do anything
        }

        public void OnLevelModuleDeleted(CModule deletedModule)
        {
            //no need to do anything
        }

        public void OnLevelModuleChanged(CModule changedModule)
        {
            // Only changes to the bound module are handled, and all control updates happen with
            // FireByCode raised.
            FireByCode = true;
            if (volume.VolumeModule != null)
            {
                if (changedModule != volume.VolumeModule)
                {
                    // This early exit must lower FireByCode itself, or later user edits would be
                    // ignored.
                    FireByCode = false;
                    return;
                }

                lookUpModule.Properties.DataSource = Module.View.GetLevelModules(false);
                lookUpModule.EditValue = volume.VolumeModule;

                SetComboChannelItems(volume.VolumeModule);
                ReselectComboChannel();
               
            }
            else
            {
                lookUpModule.EditValue = null;
                comboChannel.Properties.Items.Clear();
                comboChannel.SelectedIndex = -1;
            }
            FireByCode = false;
        }
        /// <summary>
        /// Keeps the stored channel if the changed module still offers it, otherwise moves to a
        /// free one.
        /// </summary>
        private void ReselectComboChannel()
        {
            if (ChannelStillExist())
                SetExistedChannel();
            else
                ChangeToOtherChannel();
        }
        private bool ChannelStillExist()
        {
            int index = Array.IndexOf(ChannelAttrTypes, volume.ChannelAttrType);
            return index >= 0;
        }
        private void SetExistedChannel()
        {
            int index = Array.IndexOf(ChannelAttrTypes, volume.ChannelAttrType);
            if (index >= 0)
                comboChannel.SelectedIndex = index;
        }
        private void ChangeToOtherChannel()
        {
            int index = UtilLevel.FindUnusedLevel(Module.View, volume.VolumeModule.ID, ChannelAttrTypes, Module.ID);
            if (index >= 0)
            {
                comboChannel.SelectedIndex = index;
                volume._ChannelAttrType = ChannelAttrTypes[index];
            }
            else
            {
                // FireByCode is still raised by the caller, so this does not reach
                // lookUpModule_EditValueChanging, and volume.VolumeModule keeps its value.
                lookUpModule.EditValue = null;
                SetComboChannelItems(null);
            }
        }
        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.comboChannel = new ControlComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpModule = new DevExpress.XtraEditors.LookUpEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // comboChannel
            // 
            this.comboChannel.Location = new System.Drawing.Point(63, 38);
            this.comboChannel.Name = "comboChannel";
            this.comboChannel.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel.Properties.DropDownRows = 15;
            this.comboChannel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel.Size = new System.Drawing.Size(171, 20);
            this.comboChannel.TabIndex = 1;
            this.comboChannel.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(12, 40);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(39, 13);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Channel";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(12, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Module";
            // 
            // lookUpModule
            // 
            this.lookUpModule.Location = new System.Drawing.Point(63, 12);
            this.lookUpModule.Name = "lookUpModule";
            this.lookUpModule.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule.Properties.DropDownRows = 15;
            this.lookUpModule.Properties.NullText = "";
            this.lookUpModule.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule.TabIndex = 27;
            this.lookUpModule.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // FormGpioVolume
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(250, 70);
            this.Controls.Add(this.lookUpModule);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.comboChannel);
            this.Name = "FormGpioVolume";
            this.ShowInTaskbar = false;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
    #endregion
}
