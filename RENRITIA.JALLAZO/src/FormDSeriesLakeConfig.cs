using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;

using RENRITIA.Interfaces;
using RENRITIA.DrawLib.GraphControls;

using RENRITIA.Upgrade.JALLAZO;


namespace RENRITIA.JALLAZO
{
    public partial class FormDSeriesLake : FormStatusCtrlDlg
    {

        /// <summary>
        /// Last decimal word -2147483648 sets the sign bit, so {60,0,0,-2147483648} is -60; spins
        /// span -60 to 24, except the router priority spins, which span 0 to 4.
        /// </summary>
        private void InitializeComponentPart3()
        {
            comboSelectPosition.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSelectPosition.Size = new System.Drawing.Size(145, 20);
            this.comboSelectPosition.TabIndex = 60;

            this.txtPresetName.Location = new System.Drawing.Point(120, 58);
            this.txtPresetName.Name = "txtPresetName";
            this.txtPresetName.Size = new System.Drawing.Size(145, 20);
            this.txtPresetName.TabIndex = 57;

            this.label44.Location = new System.Drawing.Point(6, 58);
            this.label44.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(103, 20);
            this.label44.TabIndex = 56;
            this.label44.Text = "New Name";
            this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.label42.Location = new System.Drawing.Point(6, 27);
            this.label42.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(103, 20);
            this.label42.TabIndex = 42;
            this.label42.Text = "Select Position";
            this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.groupControl10.Controls.Add(this.btnRecall);
            this.groupControl10.Controls.Add(this.comboSelectPreset);
            this.groupControl10.Controls.Add(this.label43);
            this.groupControl10.Location = new System.Drawing.Point(14, 19);
            this.groupControl10.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl10.Name = "groupControl10";
            this.groupControl10.Size = new System.Drawing.Size(369, 66);
            this.groupControl10.TabIndex = 50;
            this.groupControl10.Text = "Preset Recall";

            this.btnRecall.Location = new System.Drawing.Point(270, 27);
            this.btnRecall.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.btnRecall.Name = "btnRecall";
            this.btnRecall.Size = new System.Drawing.Size(76, 20);
            this.btnRecall.TabIndex = 54;
            this.btnRecall.Text = "Recall";

            // comboSelectPreset
            this.comboSelectPreset.Location = new System.Drawing.Point(120, 27);
            this.comboSelectPreset.Name = "comboSelectPreset";
            this.comboSelectPreset.Properties.Appearance.Options.UseTextOptions = true;
            this.comboSelectPreset.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboSelectPreset.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.comboSelectPreset.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboSelectPreset.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[]{
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboSelectPreset.Size = new System.Drawing.Size(145, 20);
            this.comboSelectPreset.TabIndex = 56;

            this.label43.Location = new System.Drawing.Point(6, 27);
            this.label43.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(103, 20);
            this.label43.TabIndex = 42;
            this.label43.Text = "Select Preset";
            this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;


            this.tabPageInputRoutersAndMixers.Controls.Add(this.panelControl3);
            this.tabPageInputRoutersAndMixers.Name = "tabPageInputRoutersAndMixers";
            this.tabPageInputRoutersAndMixers.Size = new System.Drawing.Size(927, 365);
            this.tabPageInputRoutersAndMixers.Text = "Input Routers And Mixers";

            this.panelControl3.Controls.Add(this.groupControl19);
            this.panelControl3.Controls.Add(this.groupControl18);
            this.panelControl3.Controls.Add(this.groupControl17);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(927, 365);
            this.panelControl3.TabIndex = 44;

            this.groupControl19.Controls.Add(this.spinMixerGainD4);
            this.groupControl19.Controls.Add(this.spinMixerGainC4);
            this.groupControl19.Controls.Add(this.spinMixerGainB4);
            this.groupControl19.Controls.Add(this.spinMixerGainA4);
            this.groupControl19.Controls.Add(this.spinMixerGainD3);
            this.groupControl19.Controls.Add(this.spinMixerGainC3);
            this.groupControl19.Controls.Add(this.spinMixerGainB3);
            this.groupControl19.Controls.Add(this.spinMixerGainA3);
            this.groupControl19.Controls.Add(this.spinMixerGainD2);
            this.groupControl19.Controls.Add(this.spinMixerGainC2);
            this.groupControl19.Controls.Add(this.spinMixerGainB2);
            this.groupControl19.Controls.Add(this.spinMixerGainA2);
            this.groupControl19.Controls.Add(this.label62);
            this.groupControl19.Controls.Add(this.label61);
            this.groupControl19.Controls.Add(this.label60);
            this.groupControl19.Controls.Add(this.label59);
            this.groupControl19.Controls.Add(this.spinMixerGainD1);
            this.groupControl19.Controls.Add(this.spinMixerGainC1);
            this.groupControl19.Controls.Add(this.spinMixerGainB1);
            this.groupControl19.Controls.Add(this.label54);
            this.groupControl19.Controls.Add(this.label55);
            this.groupControl19.Controls.Add(this.label56);
            this.groupControl19.Controls.Add(this.label57);
            this.groupControl19.Controls.Add(this.spinMixerGainA1);
            this.groupControl19.Location = new System.Drawing.Point(337, 19);
            this.groupControl19.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl19.Name = "groupControl19";
            this.groupControl19.Size = new System.Drawing.Size(399, 198);
            this.groupControl19.TabIndex = 53;
            this.groupControl19.Text = "Module Mixer Gain";

            // spinMixerGainD4
            this.spinMixerGainD4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainD4.Location = new System.Drawing.Point(298, 155);
            this.spinMixerGainD4.Name = "spinMixerGainD4";
            this.spinMixerGainD4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainD4.Properties.Mask.EditMask = "f2";
            this.spinMixerGainD4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainD4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainD4.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainD4.TabIndex = 77;
            // spinMixerGainC4
            this.spinMixerGainC4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainC4.Location = new System.Drawing.Point(220, 155);
            this.spinMixerGainC4.Name = "spinMixerGainC4";
            this.spinMixerGainC4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainC4.Properties.Mask.EditMask = "f2";
            this.spinMixerGainC4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainC4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainC4.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainC4.TabIndex = 76;
            // spinMixerGainB4
            this.spinMixerGainB4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainB4.Location = new System.Drawing.Point(142, 155);
            this.spinMixerGainB4.Name = "spinMixerGainB4";
            this.spinMixerGainB4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainB4.Properties.Mask.EditMask = "f2";
            this.spinMixerGainB4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainB4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainB4.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainB4.TabIndex = 75;
            // spinMixerGainA4
            this.spinMixerGainA4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainA4.Location = new System.Drawing.Point(64, 155);
            this.spinMixerGainA4.Name = "spinMixerGainA4";
            this.spinMixerGainA4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainA4.Properties.Mask.EditMask = "f2";
            this.spinMixerGainA4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainA4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainA4.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainA4.TabIndex = 74;
            // spinMixerGainD3
            this.spinMixerGainD3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainD3.Location = new System.Drawing.Point(298, 120);
            this.spinMixerGainD3.Name = "spinMixerGainD3";
            this.spinMixerGainD3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainD3.Properties.Mask.EditMask = "f2";
            this.spinMixerGainD3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainD3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainD3.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainD3.TabIndex = 73;
            // spinMixerGainC3
            this.spinMixerGainC3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainC3.Location = new System.Drawing.Point(220, 120);
            this.spinMixerGainC3.Name = "spinMixerGainC3";
            this.spinMixerGainC3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainC3.Properties.Mask.EditMask = "f2";
            this.spinMixerGainC3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainC3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainC3.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainC3.TabIndex = 72;
            // spinMixerGainB3
            this.spinMixerGainB3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainB3.Location = new System.Drawing.Point(142, 120);
            this.spinMixerGainB3.Name = "spinMixerGainB3";
            this.spinMixerGainB3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainB3.Properties.Mask.EditMask = "f2";
            this.spinMixerGainB3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainB3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainB3.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainB3.TabIndex = 71;
            // spinMixerGainA3
            this.spinMixerGainA3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainA3.Location = new System.Drawing.Point(64, 120);
            this.spinMixerGainA3.Name = "spinMixerGainA3";
            this.spinMixerGainA3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainA3.Properties.Mask.EditMask = "f2";
            this.spinMixerGainA3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainA3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainA3.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainA3.TabIndex = 70;
            // spinMixerGainD2
            this.spinMixerGainD2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainD2.Location = new System.Drawing.Point(298, 85);
            this.spinMixerGainD2.Name = "spinMixerGainD2";
            this.spinMixerGainD2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainD2.Properties.Mask.EditMask = "f2";
            this.spinMixerGainD2.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainD2.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainD2.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainD2.TabIndex = 69;
            // spinMixerGainC2
            this.spinMixerGainC2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainC2.Location = new System.Drawing.Point(220, 85);
            this.spinMixerGainC2.Name = "spinMixerGainC2";
            this.spinMixerGainC2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainC2.Properties.Mask.EditMask = "f2";
            this.spinMixerGainC2.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainC2.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainC2.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainC2.TabIndex = 68;
            // spinMixerGainB2
            this.spinMixerGainB2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainB2.Location = new System.Drawing.Point(142, 85);
            this.spinMixerGainB2.Name = "spinMixerGainB2";
            this.spinMixerGainB2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainB2.Properties.Mask.EditMask = "f2";
            this.spinMixerGainB2.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainB2.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainB2.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainB2.TabIndex = 67;
            // spinMixerGainA2
            this.spinMixerGainA2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainA2.Location = new System.Drawing.Point(64, 85);
            this.spinMixerGainA2.Name = "spinMixerGainA2";
            this.spinMixerGainA2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainA2.Properties.Mask.EditMask = "f2";
            this.spinMixerGainA2.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainA2.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainA2.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainA2.TabIndex = 66;
            // label62
            this.label62.Location = new System.Drawing.Point(6, 155);
            this.label62.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(48, 20);
            this.label62.TabIndex = 65;
            this.label62.Text = "4";
            this.label62.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label61
            this.label61.Location = new System.Drawing.Point(6, 120);
            this.label61.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(48, 20);
            this.label61.TabIndex = 64;
            this.label61.Text = "3";
            this.label61.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label60
            this.label60.Location = new System.Drawing.Point(6, 85);
            this.label60.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(48, 20);
            this.label60.TabIndex = 63;
            this.label60.Text = "2";
            this.label60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label59
            this.label59.Location = new System.Drawing.Point(6, 50);
            this.label59.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(48, 20);
            this.label59.TabIndex = 62;
            this.label59.Text = "1";
            this.label59.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinMixerGainD1
            this.spinMixerGainD1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainD1.Location = new System.Drawing.Point(298, 50);
            this.spinMixerGainD1.Name = "spinMixerGainD1";
            this.spinMixerGainD1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainD1.Properties.Mask.EditMask = "f2";
            this.spinMixerGainD1.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainD1.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainD1.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainD1.TabIndex = 61;
            // spinMixerGainC1
            this.spinMixerGainC1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainC1.Location = new System.Drawing.Point(220, 50);
            this.spinMixerGainC1.Name = "spinMixerGainC1";
            this.spinMixerGainC1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainC1.Properties.Mask.EditMask = "f2";
            this.spinMixerGainC1.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainC1.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainC1.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainC1.TabIndex = 60;
            // spinMixerGainB1
            this.spinMixerGainB1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainB1.Location = new System.Drawing.Point(142, 50);
            this.spinMixerGainB1.Name = "spinMixerGainB1";
            this.spinMixerGainB1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainB1.Properties.Mask.EditMask = "f2";
            this.spinMixerGainB1.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainB1.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainB1.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainB1.TabIndex = 59;
            // label54
            this.label54.Location = new System.Drawing.Point(298, 27);
            this.label54.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(70, 20);
            this.label54.TabIndex = 58;
            this.label54.Text = "Module D";
            this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label55
            this.label55.Location = new System.Drawing.Point(220, 27);
            this.label55.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(70, 20);
            this.label55.TabIndex = 57;
            this.label55.Text = "Module C";
            this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label56
            this.label56.Location = new System.Drawing.Point(142, 27);
            this.label56.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(70, 20);
            this.label56.TabIndex = 56;
            this.label56.Text = "Module B";
            this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label57
            this.label57.Location = new System.Drawing.Point(64, 27);
            this.label57.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(70, 20);
            this.label57.TabIndex = 52;
            this.label57.Text = "Module A";
            this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinMixerGainA1
            this.spinMixerGainA1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinMixerGainA1.Location = new System.Drawing.Point(64, 50);
            this.spinMixerGainA1.Name = "spinMixerGainA1";
            this.spinMixerGainA1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinMixerGainA1.Properties.Mask.EditMask = "f2";
            this.spinMixerGainA1.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinMixerGainA1.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinMixerGainA1.Size = new System.Drawing.Size(70, 20);
            this.spinMixerGainA1.TabIndex = 51;

            this.groupControl18.Controls.Add(this.chkRouterMute4);
            this.groupControl18.Controls.Add(this.chkRouterMute3);
            this.groupControl18.Controls.Add(this.chkRouterMute2);
            this.groupControl18.Controls.Add(this.chkRouterMute1);
            this.groupControl18.Controls.Add(this.label45);
            this.groupControl18.Controls.Add(this.label51);
            this.groupControl18.Controls.Add(this.label52);
            this.groupControl18.Controls.Add(this.label53);
            this.groupControl18.Location = new System.Drawing.Point(14, 140);
            this.groupControl18.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl18.Name = "groupControl18";
            this.groupControl18.Size = new System.Drawing.Size(315, 77);
            this.groupControl18.TabIndex = 52;
            this.groupControl18.Text = "Input Router Mute";

            // chkRouterMute4
            this.chkRouterMute4.Appearance.BorderColor = System.Drawing.Color.Black;
            this.chkRouterMute4.Appearance.Options.UseBorderColor = true;
            this.chkRouterMute4.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chkRouterMute4.IsMuteButton = true;
            this.chkRouterMute4.Location = new System.Drawing.Point(240, 50);
            this.chkRouterMute4.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.chkRouterMute4.Name = "chkRouterMute4";
            this.chkRouterMute4.Size = new System.Drawing.Size(70, 20);
            this.chkRouterMute4.TabIndex = 65;
            this.chkRouterMute4.Text = "Mute";
            this.chkRouterMute3.Appearance.BorderColor = System.Drawing.Color.Black;
            this.chkRouterMute3.Appearance.Options.UseBorderColor = true;
            this.chkRouterMute3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chkRouterMute3.IsMuteButton = true;
            this.chkRouterMute3.Location = new System.Drawing.Point(162, 50);
            this.chkRouterMute3.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.chkRouterMute3.Name = "chkRouterMute3";
            this.chkRouterMute3.Size = new System.Drawing.Size(70, 20);
            this.chkRouterMute3.TabIndex = 64;
            this.chkRouterMute3.Text = "Mute";
            this.chkRouterMute2.Appearance.BorderColor = System.Drawing.Color.Black;
            this.chkRouterMute2.Appearance.Options.UseBorderColor = true;
            this.chkRouterMute2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chkRouterMute2.IsMuteButton = true;
            this.chkRouterMute2.Location = new System.Drawing.Point(84, 50);
            this.chkRouterMute2.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.chkRouterMute2.Name = "chkRouterMute2";
            this.chkRouterMute2.Size = new System.Drawing.Size(70, 20);
            this.chkRouterMute2.TabIndex = 63;
            this.chkRouterMute2.Text = "Mute";
            this.chkRouterMute1.Appearance.BorderColor = System.Drawing.Color.Black;
            this.chkRouterMute1.Appearance.Options.UseBorderColor = true;
            this.chkRouterMute1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.chkRouterMute1.IsMuteButton = true;
            this.chkRouterMute1.Location = new System.Drawing.Point(5, 50);
            this.chkRouterMute1.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.chkRouterMute1.Name = "chkRouterMute1";
            this.chkRouterMute1.Size = new System.Drawing.Size(70, 20);
            this.chkRouterMute1.TabIndex = 62;
            this.chkRouterMute1.Text = "Mute";
            this.label45.Location = new System.Drawing.Point(240, 27);
            this.label45.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(70, 20);
            this.label45.TabIndex = 58;
            this.label45.Text = "4";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label51
            this.label51.Location = new System.Drawing.Point(162, 27);
            this.label51.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(70, 20);
            this.label51.TabIndex = 57;
            this.label51.Text = "3";
            this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label52
            this.label52.Location = new System.Drawing.Point(84, 27);
            this.label52.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(70, 20);
            this.label52.TabIndex = 56;
            this.label52.Text = "2";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label53
            this.label53.Location = new System.Drawing.Point(6, 27);
            this.label53.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(70, 20);
            this.label53.TabIndex = 52;
            this.label53.Text = "1";
            this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.groupControl17.Controls.Add(this.spinRoutersPriority4);
            this.groupControl17.Controls.Add(this.spinRoutersPriority3);
            this.groupControl17.Controls.Add(this.spinRoutersPriority2);
            this.groupControl17.Controls.Add(this.label50);
            this.groupControl17.Controls.Add(this.label49);
            this.groupControl17.Controls.Add(this.label48);
            this.groupControl17.Controls.Add(this.label46);
            this.groupControl17.Controls.Add(this.spinRoutersPriority1);
            this.groupControl17.Controls.Add(this.label47);
            this.groupControl17.Location = new System.Drawing.Point(14, 19);
            this.groupControl17.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl17.Name = "groupControl17";
            this.groupControl17.Size = new System.Drawing.Size(315, 115);
            this.groupControl17.TabIndex = 51;
            this.groupControl17.Text = "Router Priority";

            // spinRoutersPriority4
            this.spinRoutersPriority4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority4.Location = new System.Drawing.Point(240, 50);
            this.spinRoutersPriority4.Name = "spinRoutersPriority4";
            this.spinRoutersPriority4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRoutersPriority4.Properties.IsFloatValue = false;
            this.spinRoutersPriority4.Properties.Mask.EditMask = "N00";
            this.spinRoutersPriority4.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinRoutersPriority4.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority4.Size = new System.Drawing.Size(70, 20);
            this.spinRoutersPriority4.TabIndex = 61;
            // spinRoutersPriority3
            this.spinRoutersPriority3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority3.Location = new System.Drawing.Point(162, 50);
            this.spinRoutersPriority3.Name = "spinRoutersPriority3";
            this.spinRoutersPriority3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRoutersPriority3.Properties.IsFloatValue = false;
            this.spinRoutersPriority3.Properties.Mask.EditMask = "N00";
            this.spinRoutersPriority3.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinRoutersPriority3.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority3.Size = new System.Drawing.Size(70, 20);
            this.spinRoutersPriority3.TabIndex = 60;
            // spinRoutersPriority2
            this.spinRoutersPriority2.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority2.Location = new System.Drawing.Point(84, 50);
            this.spinRoutersPriority2.Name = "spinRoutersPriority2";
            this.spinRoutersPriority2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRoutersPriority2.Properties.IsFloatValue = false;
            this.spinRoutersPriority2.Properties.Mask.EditMask = "N00";
            this.spinRoutersPriority2.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinRoutersPriority2.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority2.Size = new System.Drawing.Size(70, 20);
            this.spinRoutersPriority2.TabIndex = 59;
            // label50
            this.label50.Location = new System.Drawing.Point(240, 27);
            this.label50.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(70, 20);
            this.label50.TabIndex = 58;
            this.label50.Text = "4";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label49
            this.label49.Location = new System.Drawing.Point(162, 27);
            this.label49.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(70, 20);
            this.label49.TabIndex = 57;
            this.label49.Text = "3";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label48
            this.label48.Location = new System.Drawing.Point(84, 27);
            this.label48.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(70, 20);
            this.label48.TabIndex = 56;
            this.label48.Text = "2";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            // label46
            this.label46.Location = new System.Drawing.Point(6, 27);
            this.label46.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(70, 20);
            this.label46.TabIndex = 52;
            this.label46.Text = "1";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinRoutersPriority1
            this.spinRoutersPriority1.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority1.Location = new System.Drawing.Point(6, 50);
            this.spinRoutersPriority1.Name = "spinRoutersPriority1";
            this.spinRoutersPriority1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinRoutersPriority1.Properties.IsFloatValue = false;
            this.spinRoutersPriority1.Properties.Mask.EditMask = "N00";
            this.spinRoutersPriority1.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinRoutersPriority1.Properties.MinValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinRoutersPriority1.Size = new System.Drawing.Size(70, 20);
            this.spinRoutersPriority1.TabIndex = 51;

            // label47
            this.label47.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label47.Location = new System.Drawing.Point(2, 77);
            this.label47.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(311, 36);
            this.label47.TabIndex = 44;
            this.label47.Text = "0 = Auto Priority\r\n1,2,3,4 = Force Priority";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.tabPageLoadPilot.Controls.Add(this.panelControl4);
            this.tabPageLoadPilot.Name = "tabPageLoadPilot";
            this.tabPageLoadPilot.Size = new System.Drawing.Size(927, 365);
            this.tabPageLoadPilot.Text = "Load Pilot";

            this.panelControl4.Controls.Add(this.groupControl29);
            this.panelControl4.Controls.Add(this.groupControl26);
            this.panelControl4.Controls.Add(this.groupControl23);
            this.panelControl4.Controls.Add(this.groupControl20);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(927, 365);
            this.panelControl4.TabIndex = 44;

            this.groupControl29.Controls.Add(this.groupControl30);
            this.groupControl29.Controls.Add(this.groupControl31);
            this.groupControl29.Controls.Add(this.chkPilotEnable4);
            this.groupControl29.Controls.Add(this.bulbPilotStatus4);
            this.groupControl29.Controls.Add(this.label89);
            this.groupControl29.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl29.Location = new System.Drawing.Point(698, 2);
            this.groupControl29.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl29.Name = "groupControl29";
            this.groupControl29.Size = new System.Drawing.Size(232, 361);
            this.groupControl29.TabIndex = 70;
            this.groupControl29.Text = "Channel 4";

            this.groupControl30.Controls.Add(this.spinThresholdT2U4);
            this.groupControl30.Controls.Add(this.spinThresholdT2L4);
            this.groupControl30.Controls.Add(this.label83);
            this.groupControl30.Controls.Add(this.spinThresholdT1U4);
            this.groupControl30.Controls.Add(this.label84);
            this.groupControl30.Controls.Add(this.spinThresholdT1L4);
            this.groupControl30.Controls.Add(this.label85);
            this.groupControl30.Controls.Add(this.label86);
            this.groupControl30.Location = new System.Drawing.Point(6, 183);
            this.groupControl30.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl30.Name = "groupControl30";
            this.groupControl30.Size = new System.Drawing.Size(220, 108);
            this.groupControl30.TabIndex = 69;
            this.groupControl30.Text = "Threshold";

            // spinThresholdT2U4
            this.spinThresholdT2U4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT2U4.Location = new System.Drawing.Point(148, 77);
            this.spinThresholdT2U4.Name = "spinThresholdT2U4";
            this.spinThresholdT2U4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT2U4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT2U4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT2U4.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT2U4.TabIndex = 70;
            // spinThresholdT2L4
            this.spinThresholdT2L4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT2L4.Location = new System.Drawing.Point(76, 77);
            this.spinThresholdT2L4.Name = "spinThresholdT2L4";
            this.spinThresholdT2L4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT2L4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT2L4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT2L4.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT2L4.TabIndex = 69;
            // label83
            this.label83.Location = new System.Drawing.Point(148, 22);
            this.label83.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(65, 20);
            this.label83.TabIndex = 68;
            this.label83.Text = "Upper";
            this.label83.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinThresholdT1U4
            this.spinThresholdT1U4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT1U4.Location = new System.Drawing.Point(148, 54);
            this.spinThresholdT1U4.Name = "spinThresholdT1U4";
            this.spinThresholdT1U4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT1U4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT1U4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT1U4.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT1U4.TabIndex = 67;
            // label84
            this.label84.Location = new System.Drawing.Point(76, 22);
            this.label84.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(65, 20);
            this.label84.TabIndex = 66;
            this.label84.Text = "Lower";
            this.label84.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinThresholdT1L4
            this.spinThresholdT1L4.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT1L4.Location = new System.Drawing.Point(76, 54);
            this.spinThresholdT1L4.Name = "spinThresholdT1L4";
            this.spinThresholdT1L4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT1L4.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT1L4.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT1L4.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT1L4.TabIndex = 66;
            // label85
            this.label85.Location = new System.Drawing.Point(6, 54);
            this.label85.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(60, 20);
            this.label85.TabIndex = 64;
            this.label85.Text = "Tone 1";
            this.label85.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label86
            this.label86.Location = new System.Drawing.Point(6, 77);
            this.label86.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(60, 20);
            this.label86.TabIndex = 65;
            this.label86.Text = "Tone 2";
            this.label86.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.groupControl31.Controls.Add(this.txtPilotReading24);
            this.groupControl31.Controls.Add(this.txtPilotReading14);
            this.groupControl31.Controls.Add(this.label87);
            this.groupControl31.Controls.Add(this.label88);
            this.groupControl31.Location = new System.Drawing.Point(6, 83);
            this.groupControl31.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl31.Name = "groupControl31";
            this.groupControl31.Size = new System.Drawing.Size(220, 94);
            this.groupControl31.TabIndex = 68;
            this.groupControl31.Text = "Reading";

            // txtPilotReading24
            this.txtPilotReading24.Location = new System.Drawing.Point(79, 55);
            this.txtPilotReading24.Name = "txtPilotReading24";
            this.txtPilotReading24.Size = new System.Drawing.Size(131, 20);
            this.txtPilotReading24.TabIndex = 67;
            // txtPilotReading14
            this.txtPilotReading14.Location = new System.Drawing.Point(79, 32);
            this.txtPilotReading14.Name = "txtPilotReading14";
            this.txtPilotReading14.Size = new System.Drawing.Size(131, 20);
            this.txtPilotReading14.TabIndex = 66;
            // label87
            this.label87.Location = new System.Drawing.Point(6, 32);
            this.label87.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(60, 20);
            this.label87.TabIndex = 64;
            this.label87.Text = "Tone 1";
            this.label87.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label88
            this.label88.Location = new System.Drawing.Point(6, 55);
            this.label88.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(60, 20);
            this.label88.TabIndex = 65;
            this.label88.Text = "Tone 2";
            this.label88.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.chkPilotEnable4.Location = new System.Drawing.Point(6, 52);
            this.chkPilotEnable4.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
            this.chkPilotEnable4.Name = "chkPilotEnable4";
            this.chkPilotEnable4.Size = new System.Drawing.Size(79, 20);
            this.chkPilotEnable4.TabIndex = 68;
            this.chkPilotEnable4.Text = "Enable";
            // bulbPilotStatus4
            this.bulbPilotStatus4.BackColor = System.Drawing.Color.Transparent;
            this.bulbPilotStatus4.Caption = "";
            this.bulbPilotStatus4.ControlBackColor = System.Drawing.Color.LightGray;
            this.bulbPilotStatus4.ControlForeColor = System.Drawing.Color.DarkGray;
            this.bulbPilotStatus4.Location = new System.Drawing.Point(85, 24);
            this.bulbPilotStatus4.Margin = new System.Windows.Forms.Padding(9, 14, 9, 14);
            this.bulbPilotStatus4.Name = "bulbPilotStatus4";
            this.bulbPilotStatus4.Size = new System.Drawing.Size(20, 20);
            this.bulbPilotStatus4.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.bulbPilotStatus4.TabIndex = 51;

            this.label89.Location = new System.Drawing.Point(9, 24);
            this.label89.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(63, 20);
            this.label89.TabIndex = 50;
            this.label89.Text = "Status";
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.groupControl26.Controls.Add(this.groupControl27);
            this.groupControl26.Controls.Add(this.groupControl28);
            this.groupControl26.Controls.Add(this.chkPilotEnable3);
            this.groupControl26.Controls.Add(this.bulbPilotStatus);
            this.groupControl26.Controls.Add(this.label82);
            this.groupControl26.Dock = System.Windows.Forms.DockStyle.Left;
            this.groupControl26.Location = new System.Drawing.Point(466, 2);
            this.groupControl26.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl26.Name = "groupControl26";
            this.groupControl26.Size = new System.Drawing.Size(232, 361);
            this.groupControl26.TabIndex = 69;
            this.groupControl26.Text = "Channel 3";

            this.groupControl27.Controls.Add(this.spinThresholdT2U3);
            this.groupControl27.Controls.Add(this.spinThresholdT2L3);
            this.groupControl27.Controls.Add(this.label76);
            this.groupControl27.Controls.Add(this.spinThresholdT1U3);
            this.groupControl27.Controls.Add(this.label77);
            this.groupControl27.Controls.Add(this.spinThresholdT1L3);
            this.groupControl27.Controls.Add(this.label78);
            this.groupControl27.Controls.Add(this.label79);
            this.groupControl27.Location = new System.Drawing.Point(6, 183);
            this.groupControl27.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.groupControl27.Name = "groupControl27";
            this.groupControl27.Size = new System.Drawing.Size(220, 108);
            this.groupControl27.TabIndex = 69;
            this.groupControl27.Text = "Threshold";

            // spinThresholdT2U3
            this.spinThresholdT2U3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT2U3.Location = new System.Drawing.Point(148, 77);
            this.spinThresholdT2U3.Name = "spinThresholdT2U3";
            this.spinThresholdT2U3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT2U3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT2U3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT2U3.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT2U3.TabIndex = 70;
            // spinThresholdT2L3
            this.spinThresholdT2L3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT2L3.Location = new System.Drawing.Point(76, 77);
            this.spinThresholdT2L3.Name = "spinThresholdT2L3";
            this.spinThresholdT2L3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT2L3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT2L3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT2L3.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT2L3.TabIndex = 69;
            // label76
            this.label76.Location = new System.Drawing.Point(148, 22);
            this.label76.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(65, 20);
            this.label76.TabIndex = 68;
            this.label76.Text = "Upper";
            this.label76.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinThresholdT1U3
            this.spinThresholdT1U3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThresholdT1U3.Location = new System.Drawing.Point(148, 54);
            this.spinThresholdT1U3.Name = "spinThresholdT1U3";
            this.spinThresholdT1U3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThresholdT1U3.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThresholdT1U3.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThresholdT1U3.Size = new System.Drawing.Size(65, 20);
            this.spinThresholdT1U3.TabIndex = 67;
            // label77
            this.label77.Location = new System.Drawing.Point(76, 22);
            this.label77.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(65, 20);
            this.label77.TabIndex = 66;
            this.label77.Text = "Lower";
            this.label77.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // spinThresholdT1L3
            this.spinThresholdT1L3.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
        }
    }
}
