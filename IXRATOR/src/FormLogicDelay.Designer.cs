using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraBars.Ribbon;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormLogicDelay : FormBaseScroll
    {
        DataLogicDelay logic;
        int N;
        System.Windows.Forms.Label labelOn;
        System.Windows.Forms.Label labelOff;
        System.Windows.Forms.Label[] labelIndex;
        DevExpress.XtraEditors.SpinEdit[] spinOn;
        DevExpress.XtraEditors.SpinEdit[] spinOff;
        DevExpress.XtraEditors.CheckEdit[] checkBypass;

        BackstageViewItemSeparator backstageViewItemSeparator1;
        private IContainer components = null;

        public FormLogicDelay(CModule module) : base(module)
        {
            N = module.ModuleProto.nBottom;
            logic = (DataLogicDelay)Module.CoreData;
            InitializeComponent();
            InitUI();
            UpdateUIForPrivilege();
        }

        private void InitUI()
        {
            int left = 35;
            int top = 10;
            int editWidth = 70;
            int labelHeight = 13;
            int offLeft = left + editWidth + 10;
            int indexLeft = 10;
            int indexWidth = 25;
            int indexTop = top + 23;
            int rowTop = top + 20;
            int editHeight = 21;
            int bypassLeft = offLeft + editWidth + 10;
            int bypassWidth = 60;
            int rowHeight = 25;
            int clientWidth = bypassLeft + bypassWidth + 5;
            int clientHeight = rowTop + rowHeight * N + 5;

            labelOn = new System.Windows.Forms.Label();
            labelOff = new System.Windows.Forms.Label();
            labelIndex = new System.Windows.Forms.Label[N];
            spinOn = new DevExpress.XtraEditors.SpinEdit[N];
            spinOff = new DevExpress.XtraEditors.SpinEdit[N];
            checkBypass = new DevExpress.XtraEditors.CheckEdit[N];

            for (int i = 0; i < N; i++)
            {
                labelIndex[i] = new System.Windows.Forms.Label();
                spinOn[i] = new ControlSpinEdit();
                spinOff[i] = new ControlSpinEdit();
                checkBypass[i] = new ControlCheckEdit();
                ((ISupportInitialize)spinOn[i].Properties).BeginInit();
                ((ISupportInitialize)spinOff[i].Properties).BeginInit();
                ((ISupportInitialize)checkBypass[i].Properties).BeginInit();
            }

            SuspendLayout();

            labelOn.Location = new Point(left, top);
            labelOn.Size = new Size(editWidth, labelHeight);
            labelOn.Text = "On (ms)";

            labelOff.Location = new Point(offLeft, top);
            labelOff.Size = new Size(editWidth, labelHeight);
            labelOff.Text = "Off (ms)";

            scrollControl.Controls.Add(labelOn);
            scrollControl.Controls.Add(labelOff);

            for (int i = 0; i < N; i++)
            {
                int y = rowTop + rowHeight * i;

                labelIndex[i].Location = new Point(indexLeft, indexTop + rowHeight * i);
                labelIndex[i].Size = new Size(indexWidth, labelHeight);
                labelIndex[i].Text = (i + 1).ToString();

                spinOn[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                spinOn[i].Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
                spinOn[i].Properties.IsFloatValue = false;
                spinOn[i].Properties.Mask.EditMask = "d";
                spinOn[i].Properties.Mask.ShowPlaceHolders = false;
                spinOn[i].Properties.Mask.UseMaskAsDisplayFormat = true;
                spinOn[i].Properties.MaxValue = new decimal(60000);
                spinOn[i].Properties.MinValue = decimal.Zero;
                spinOn[i].TabIndex = 3 * i;
                spinOn[i].Location = new Point(left, y);
                spinOn[i].Size = new Size(editWidth, editHeight);
                spinOn[i].EditValue = logic.On_Delay[i];
                spinOn[i].EditValueChanged += new EventHandler(spinOn_EditValueChanged);

                spinOff[i].Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                spinOff[i].Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
                spinOff[i].Properties.IsFloatValue = false;
                spinOff[i].Properties.Mask.EditMask = "d";
                spinOff[i].Properties.Mask.ShowPlaceHolders = false;
                spinOff[i].Properties.Mask.UseMaskAsDisplayFormat = true;
                spinOff[i].Properties.MaxValue = new decimal(60000);
                spinOff[i].Properties.MinValue = decimal.Zero;
                spinOff[i].TabIndex = 3 * i + 1;
                spinOff[i].Location = new Point(offLeft, y);
                spinOff[i].Size = new Size(editWidth, editHeight);
                spinOff[i].EditValue = logic.Off_Delay[i];
                spinOff[i].EditValueChanged += new EventHandler(spinOff_EditValueChanged);

                checkBypass[i].Properties.Caption = "Bypass";
                checkBypass[i].Location = new Point(bypassLeft, y);
                checkBypass[i].Size = new Size(bypassWidth, editHeight);
                checkBypass[i].TabIndex = 3 * i + 2;
                checkBypass[i].EditValue = logic.Bypass[i];
                checkBypass[i].CheckedChanged += new EventHandler(checkBypass_CheckedChanged);

                scrollControl.Controls.Add(labelIndex[i]);
                scrollControl.Controls.Add(spinOn[i]);
                scrollControl.Controls.Add(spinOff[i]);
                scrollControl.Controls.Add(checkBypass[i]);

                ((ISupportInitialize)spinOn[i].Properties).EndInit();
                ((ISupportInitialize)spinOff[i].Properties).EndInit();
                ((ISupportInitialize)checkBypass[i].Properties).EndInit();
            }

            ClientSize = new Size(clientWidth, clientHeight);
            Text = "Logic Delay";
            ResumeLayout(false);
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            for (int i = 0; i < N; i++)
            {
                spinOn[i].EditValue = logic.On_Delay[i];
                spinOff[i].EditValue = logic.Off_Delay[i];
                checkBypass[i].EditValue = logic.Bypass[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor descriptor = (ModulePropertyDescriptor)sender;
            if (descriptor.Name == "On Delay (ms)")
            {
                spinOn[logic.ChannelIndex].Value = logic.On_Delay[logic.ChannelIndex];
            }
            else if (descriptor.Name == "Off Delay (ms)")
            {
                spinOff[logic.ChannelIndex].Value = logic.Off_Delay[logic.ChannelIndex];
            }
            if (descriptor.Name == "Bypass")
            {
                checkBypass[logic.ChannelIndex].Checked = logic.Bypass[logic.ChannelIndex];
            }
            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            logic.ChannelIndex = i;
            Module.SetPropertyValue("Channel", "Channel " + (i + 1).ToString());
            Module.SetPropertyValue("On Delay (ms)", logic.On_Delay[i]);
            Module.SetPropertyValue("Off Delay (ms)", logic.Off_Delay[i]);
            Module.SetPropertyValue("Bypass", logic.Bypass[i] ? "YES" : "NO");
            Module.SetPropertyValue("Channel Identifier", logic.Channel_Identifier[i]);
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void spinOn_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            int index = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinOn, (DevExpress.XtraEditors.SpinEdit)sender);
            if (index < 0)
                return;
            decimal value = spinOn[index].Value;
            logic.On_Delay[index] = value;
            if (index != logic.ChannelIndex)
                ChangeChannel(index);
            else
                Module.SetPropertyValueImmediately("On Delay (ms)", value);
        }

        private void spinOff_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            int index = Array.IndexOf<DevExpress.XtraEditors.SpinEdit>(spinOff, (DevExpress.XtraEditors.SpinEdit)sender);
            if (index < 0)
                return;
            decimal value = spinOff[index].Value;
            logic.Off_Delay[index] = value;
            if (index != logic.ChannelIndex)
                ChangeChannel(index);
            else
                Module.SetPropertyValueImmediately("Off Delay (ms)", value);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            int index = Array.IndexOf<DevExpress.XtraEditors.CheckEdit>(checkBypass, (DevExpress.XtraEditors.CheckEdit)sender);
            if (index < 0)
                return;
            logic.Bypass[index] = checkBypass[index].Checked;
            if (index != logic.ChannelIndex)
                ChangeChannel(index);
            else
                Module.SetPropertyValueImmediately("Bypass", logic.Bypass[index] ? "YES" : "NO");
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (DevExpress.XtraEditors.CheckEdit check in checkBypass)
                check.ReadOnly = readOnly;
            foreach (DevExpress.XtraEditors.SpinEdit spin in spinOn)
                spin.ReadOnly = readOnly;
            foreach (DevExpress.XtraEditors.SpinEdit spin in spinOff)
                spin.ReadOnly = readOnly;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            backstageViewItemSeparator1 = new BackstageViewItemSeparator();
            SuspendLayout();
            scrollControl.Size = new Size(167, 66);
            backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoScroll = true;
            ClientSize = new Size(167, 66);
            Name = "FormLogicDelay";
            ShowInTaskbar = false;
            ResumeLayout(false);
        }
    }
}
