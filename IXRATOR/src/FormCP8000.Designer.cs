#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormCP8000
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.comboChannel = new ControlComboBoxEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpModule = new DevExpress.XtraEditors.LookUpEdit();
            this.comboChannel2 = new ControlComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.lookUpModule2 = new DevExpress.XtraEditors.LookUpEdit();
            this.comboChannel3 = new ControlComboBoxEdit();
            this.lookUpModule3 = new DevExpress.XtraEditors.LookUpEdit();
            this.comboChannel4 = new ControlComboBoxEdit();
            this.lookUpModule4 = new DevExpress.XtraEditors.LookUpEdit();
            this.comboChannel5 = new ControlComboBoxEdit();
            this.lookUpModule5 = new DevExpress.XtraEditors.LookUpEdit();
            this.comboChannel6 = new ControlComboBoxEdit();
            this.lookUpModule6 = new DevExpress.XtraEditors.LookUpEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.checkSelect = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkSelect2 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkSelect3 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkSelect4 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkSelect5 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkSelect6 = new RENRITIA.DrawLib.GraphControls.ControlBulb();
            this.checkMuteAfterStart = new ControlCheckEdit();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule5.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule6.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkMuteAfterStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // comboChannel
            // 
            this.comboChannel.Location = new System.Drawing.Point(200, 6);
            this.comboChannel.Name = "comboChannel";
            this.comboChannel.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel.Properties.DropDownRows = 15;
            this.comboChannel.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel.Size = new System.Drawing.Size(171, 20);
            this.comboChannel.TabIndex = 3;
            this.comboChannel.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(33, 78);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(35, 13);
            this.labelControl2.TabIndex = 111;
            this.labelControl2.Text = "Select2";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.Location = new System.Drawing.Point(165, 11);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(34, 13);
            this.labelControl1.TabIndex = 111;
            this.labelControl1.Text = "Module";
            // 
            // lookUpModule
            // 
            this.lookUpModule.Location = new System.Drawing.Point(10, 6);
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
            this.lookUpModule.TabIndex = 2;
            this.lookUpModule.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // comboChannel2
            // 
            this.comboChannel2.Location = new System.Drawing.Point(200, 6);
            this.comboChannel2.Name = "comboChannel2";
            this.comboChannel2.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel2.Properties.DropDownRows = 15;
            this.comboChannel2.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel2.Size = new System.Drawing.Size(171, 20);
            this.comboChannel2.TabIndex = 23;
            this.comboChannel2.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // labelControl3
            // 
            this.labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl3.Location = new System.Drawing.Point(33, 39);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(35, 13);
            this.labelControl3.TabIndex = 111;
            this.labelControl3.Text = "Select1";
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(344, 11);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(39, 13);
            this.labelControl4.TabIndex = 111;
            this.labelControl4.Text = "Channel";
            // 
            // lookUpModule2
            // 
            this.lookUpModule2.Location = new System.Drawing.Point(10, 6);
            this.lookUpModule2.Name = "lookUpModule2";
            this.lookUpModule2.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule2.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule2.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule2.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule2.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule2.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule2.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule2.Properties.DropDownRows = 15;
            this.lookUpModule2.Properties.NullText = "";
            this.lookUpModule2.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule2.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule2.TabIndex = 22;
            this.lookUpModule2.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // comboChannel3
            // 
            this.comboChannel3.Location = new System.Drawing.Point(200, 6);
            this.comboChannel3.Name = "comboChannel3";
            this.comboChannel3.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel3.Properties.DropDownRows = 15;
            this.comboChannel3.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel3.Size = new System.Drawing.Size(171, 20);
            this.comboChannel3.TabIndex = 33;
            this.comboChannel3.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // lookUpModule3
            // 
            this.lookUpModule3.Location = new System.Drawing.Point(10, 6);
            this.lookUpModule3.Name = "lookUpModule3";
            this.lookUpModule3.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule3.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule3.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule3.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule3.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule3.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule3.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule3.Properties.DropDownRows = 15;
            this.lookUpModule3.Properties.NullText = "";
            this.lookUpModule3.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule3.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule3.TabIndex = 32;
            this.lookUpModule3.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // comboChannel4
            // 
            this.comboChannel4.EditValue = "";
            this.comboChannel4.Location = new System.Drawing.Point(200, 6);
            this.comboChannel4.Name = "comboChannel4";
            this.comboChannel4.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel4.Properties.DropDownRows = 15;
            this.comboChannel4.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel4.Size = new System.Drawing.Size(171, 20);
            this.comboChannel4.TabIndex = 43;
            this.comboChannel4.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // lookUpModule4
            // 
            this.lookUpModule4.Location = new System.Drawing.Point(10, 6);
            this.lookUpModule4.Name = "lookUpModule4";
            this.lookUpModule4.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule4.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule4.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule4.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule4.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule4.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule4.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule4.Properties.DropDownRows = 15;
            this.lookUpModule4.Properties.NullText = "";
            this.lookUpModule4.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule4.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule4.TabIndex = 42;
            this.lookUpModule4.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // comboChannel5
            // 
            this.comboChannel5.Location = new System.Drawing.Point(200, 6);
            this.comboChannel5.Name = "comboChannel5";
            this.comboChannel5.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel5.Properties.DropDownRows = 15;
            this.comboChannel5.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel5.Size = new System.Drawing.Size(171, 20);
            this.comboChannel5.TabIndex = 53;
            this.comboChannel5.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // lookUpModule5
            // 
            this.lookUpModule5.Location = new System.Drawing.Point(10, 6);
            this.lookUpModule5.Name = "lookUpModule5";
            this.lookUpModule5.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule5.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule5.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule5.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule5.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule5.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule5.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule5.Properties.DropDownRows = 15;
            this.lookUpModule5.Properties.NullText = "";
            this.lookUpModule5.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule5.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule5.TabIndex = 52;
            this.lookUpModule5.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // comboChannel6
            // 
            this.comboChannel6.Location = new System.Drawing.Point(200, 6);
            this.comboChannel6.Name = "comboChannel6";
            this.comboChannel6.Properties.Appearance.Options.UseTextOptions = true;
            this.comboChannel6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboChannel6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboChannel6.Properties.DropDownRows = 15;
            this.comboChannel6.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboChannel6.Size = new System.Drawing.Size(171, 20);
            this.comboChannel6.TabIndex = 63;
            this.comboChannel6.SelectedIndexChanged += new System.EventHandler(this.comboChannel_SelectedIndexChanged);
            // 
            // lookUpModule6
            // 
            this.lookUpModule6.Location = new System.Drawing.Point(10, 6);
            this.lookUpModule6.Name = "lookUpModule6";
            this.lookUpModule6.Properties.Appearance.Options.UseTextOptions = true;
            this.lookUpModule6.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule6.Properties.AppearanceDropDown.Options.UseTextOptions = true;
            this.lookUpModule6.Properties.AppearanceDropDown.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule6.Properties.AppearanceDropDownHeader.Options.UseTextOptions = true;
            this.lookUpModule6.Properties.AppearanceDropDownHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.lookUpModule6.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.lookUpModule6.Properties.DropDownRows = 15;
            this.lookUpModule6.Properties.NullText = "";
            this.lookUpModule6.Properties.UseDropDownRowsAsMaxCount = true;
            this.lookUpModule6.Size = new System.Drawing.Size(171, 20);
            this.lookUpModule6.TabIndex = 62;
            this.lookUpModule6.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.lookUpModule_EditValueChanging);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.lookUpModule);
            this.panelControl1.Controls.Add(this.comboChannel);
            this.panelControl1.Location = new System.Drawing.Point(80, 30);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(383, 32);
            this.panelControl1.TabIndex = 1;
            this.panelControl1.TabStop = true;
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.lookUpModule2);
            this.panelControl2.Controls.Add(this.comboChannel2);
            this.panelControl2.Location = new System.Drawing.Point(80, 68);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(383, 32);
            this.panelControl2.TabIndex = 21;
            this.panelControl2.TabStop = true;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.lookUpModule3);
            this.panelControl3.Controls.Add(this.comboChannel3);
            this.panelControl3.Location = new System.Drawing.Point(80, 106);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(383, 32);
            this.panelControl3.TabIndex = 31;
            this.panelControl3.TabStop = true;
            // 
            // panelControl4
            // 
            this.panelControl4.Controls.Add(this.lookUpModule4);
            this.panelControl4.Controls.Add(this.comboChannel4);
            this.panelControl4.Location = new System.Drawing.Point(80, 144);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(383, 32);
            this.panelControl4.TabIndex = 41;
            this.panelControl4.TabStop = true;
            // 
            // panelControl5
            // 
            this.panelControl5.Controls.Add(this.lookUpModule5);
            this.panelControl5.Controls.Add(this.comboChannel5);
            this.panelControl5.Location = new System.Drawing.Point(80, 182);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(383, 32);
            this.panelControl5.TabIndex = 51;
            this.panelControl5.TabStop = true;
            // 
            // panelControl6
            // 
            this.panelControl6.Controls.Add(this.lookUpModule6);
            this.panelControl6.Controls.Add(this.comboChannel6);
            this.panelControl6.Location = new System.Drawing.Point(80, 220);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(383, 32);
            this.panelControl6.TabIndex = 61;
            this.panelControl6.TabStop = true;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.Location = new System.Drawing.Point(33, 116);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(35, 13);
            this.labelControl5.TabIndex = 111;
            this.labelControl5.Text = "Select3";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(33, 153);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(35, 13);
            this.labelControl6.TabIndex = 111;
            this.labelControl6.Text = "Select4";
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.Location = new System.Drawing.Point(33, 191);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(35, 13);
            this.labelControl7.TabIndex = 111;
            this.labelControl7.Text = "Select5";
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(33, 229);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(35, 13);
            this.labelControl8.TabIndex = 111;
            this.labelControl8.Text = "Select6";
            // 
            // checkSelect
            // 
            this.checkSelect.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect.Caption = "";
            this.checkSelect.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect.Location = new System.Drawing.Point(7, 35);
            this.checkSelect.Name = "checkSelect";
            this.checkSelect.Size = new System.Drawing.Size(22, 22);
            this.checkSelect.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect.TabIndex = 29;
            this.checkSelect.TabStop = false;
            // 
            // checkSelect2
            // 
            this.checkSelect2.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect2.Caption = "";
            this.checkSelect2.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect2.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect2.Location = new System.Drawing.Point(7, 73);
            this.checkSelect2.Name = "checkSelect2";
            this.checkSelect2.Size = new System.Drawing.Size(22, 22);
            this.checkSelect2.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect2.TabIndex = 29;
            this.checkSelect2.TabStop = false;
            // 
            // checkSelect3
            // 
            this.checkSelect3.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect3.Caption = "";
            this.checkSelect3.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect3.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect3.Location = new System.Drawing.Point(5, 111);
            this.checkSelect3.Name = "checkSelect3";
            this.checkSelect3.Size = new System.Drawing.Size(22, 22);
            this.checkSelect3.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect3.TabIndex = 29;
            this.checkSelect3.TabStop = false;
            // 
            // checkSelect4
            // 
            this.checkSelect4.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect4.Caption = "";
            this.checkSelect4.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect4.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect4.Location = new System.Drawing.Point(5, 148);
            this.checkSelect4.Name = "checkSelect4";
            this.checkSelect4.Size = new System.Drawing.Size(22, 22);
            this.checkSelect4.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect4.TabIndex = 29;
            this.checkSelect4.TabStop = false;
            // 
            // checkSelect5
            // 
            this.checkSelect5.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect5.Caption = "";
            this.checkSelect5.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect5.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect5.Location = new System.Drawing.Point(5, 186);
            this.checkSelect5.Name = "checkSelect5";
            this.checkSelect5.Size = new System.Drawing.Size(22, 22);
            this.checkSelect5.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect5.TabIndex = 29;
            this.checkSelect5.TabStop = false;
            // 
            // checkSelect6
            // 
            this.checkSelect6.BackColor = System.Drawing.Color.Transparent;
            this.checkSelect6.Caption = "";
            this.checkSelect6.ControlBackColor = System.Drawing.Color.LightGray;
            this.checkSelect6.ControlForeColor = System.Drawing.Color.DarkGray;
            this.checkSelect6.Location = new System.Drawing.Point(5, 224);
            this.checkSelect6.Name = "checkSelect6";
            this.checkSelect6.Size = new System.Drawing.Size(22, 22);
            this.checkSelect6.State = RENRITIA.DrawLib.GraphControls.BulbState.Off;
            this.checkSelect6.TabIndex = 29;
            this.checkSelect6.TabStop = false;
            // 
            // checkMuteAfterStart
            // 
            this.checkMuteAfterStart.AutoSizeInLayoutControl = true;
            this.checkMuteAfterStart.Location = new System.Drawing.Point(12, 295);
            this.checkMuteAfterStart.Name = "checkMuteAfterStart";
            this.checkMuteAfterStart.Properties.Appearance.Options.UseFont = true;
            this.checkMuteAfterStart.Properties.Caption = "Mute after start";
            this.checkMuteAfterStart.Size = new System.Drawing.Size(132, 19);
            this.checkMuteAfterStart.TabIndex = 71;
            this.checkMuteAfterStart.CheckedChanged += new System.EventHandler(this.checkMuteAfterStart_CheckedChanged);
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.checkSelect);
            this.panelControl7.Controls.Add(this.labelControl1);
            this.panelControl7.Controls.Add(this.checkSelect6);
            this.panelControl7.Controls.Add(this.labelControl3);
            this.panelControl7.Controls.Add(this.checkSelect5);
            this.panelControl7.Controls.Add(this.labelControl5);
            this.panelControl7.Controls.Add(this.checkSelect4);
            this.panelControl7.Controls.Add(this.labelControl7);
            this.panelControl7.Controls.Add(this.checkSelect3);
            this.panelControl7.Controls.Add(this.labelControl2);
            this.panelControl7.Controls.Add(this.checkSelect2);
            this.panelControl7.Controls.Add(this.labelControl6);
            this.panelControl7.Controls.Add(this.labelControl8);
            this.panelControl7.Controls.Add(this.panelControl6);
            this.panelControl7.Controls.Add(this.labelControl4);
            this.panelControl7.Controls.Add(this.panelControl5);
            this.panelControl7.Controls.Add(this.panelControl4);
            this.panelControl7.Controls.Add(this.panelControl2);
            this.panelControl7.Controls.Add(this.panelControl3);
            this.panelControl7.Controls.Add(this.panelControl1);
            this.panelControl7.Location = new System.Drawing.Point(12, 12);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(477, 266);
            this.panelControl7.TabIndex = 0;
            this.panelControl7.TabStop = true;
            // 
            // FormCP8000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(501, 331);
            this.Controls.Add(this.checkMuteAfterStart);
            this.Controls.Add(this.panelControl7);
            this.Name = "FormCP8000";
            this.ShowInTaskbar = false;
            this.Text = "CP8000";
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule5.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboChannel6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpModule6.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkMuteAfterStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ControlComboBoxEdit comboChannel;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule;
        private ControlComboBoxEdit comboChannel2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule2;
        private ControlComboBoxEdit comboChannel3;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule3;
        private ControlComboBoxEdit comboChannel4;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule4;
        private ControlComboBoxEdit comboChannel5;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule5;
        private ControlComboBoxEdit comboChannel6;
        private DevExpress.XtraEditors.LookUpEdit lookUpModule6;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect2;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect3;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect4;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect5;
        private RENRITIA.DrawLib.GraphControls.ControlBulb checkSelect6;
        private ControlCheckEdit checkMuteAfterStart;
        private DevExpress.XtraEditors.PanelControl panelControl7;
    }
}
