using DevExpress.XtraEditors;
namespace RENRITIA.JALLAZO
{
    partial class FormCalendarTriggerItem
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.txtTriggerDate = new RENRITIA.JALLAZO.ControlDateEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTriggerInterval = new RENRITIA.JALLAZO.ControlSpinEdit();
            this.cboTriggerIntervalType = new RENRITIA.JALLAZO.ControlComboBoxEdit();
            this.radioGroupTriggerType = new DevExpress.XtraEditors.RadioGroup();
            this.chkSunday = new DevExpress.XtraEditors.CheckEdit();
            this.chkSaturday = new DevExpress.XtraEditors.CheckEdit();
            this.chkFriday = new DevExpress.XtraEditors.CheckEdit();
            this.chkThursday = new DevExpress.XtraEditors.CheckEdit();
            this.chkWednesday = new DevExpress.XtraEditors.CheckEdit();
            this.chkTuesday = new DevExpress.XtraEditors.CheckEdit();
            this.chkMonday = new DevExpress.XtraEditors.CheckEdit();
            this.panelWeekDayRepeat = new System.Windows.Forms.Panel();
            this.panelIntervalTrigger = new System.Windows.Forms.Panel();
            this.txtTriggerTime = new RENRITIA.JALLAZO.ControlTimeEdit();
            this.chkTriggerEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.cboTriggerLogicState = new RENRITIA.JALLAZO.ControlComboBoxEdit();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerDate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriggerIntervalType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTriggerType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).BeginInit();
            this.panelWeekDayRepeat.SuspendLayout();
            this.panelIntervalTrigger.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriggerLogicState.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(230, 298);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(77, 25);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(97, 298);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(77, 25);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtTriggerDate
            // 
            this.txtTriggerDate.EditValue = new System.DateTime(2020, 5, 27, 16, 27, 24, 887);
            this.txtTriggerDate.Location = new System.Drawing.Point(97, 40);
            this.txtTriggerDate.Name = "txtTriggerDate";
            this.txtTriggerDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTriggerDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTriggerDate.Properties.CalendarTimeProperties.DisplayFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.txtTriggerDate.Properties.CalendarTimeProperties.EditFormat.FormatString = "yyyy-MM-dd HH:mm:ss";
            this.txtTriggerDate.Size = new System.Drawing.Size(136, 20);
            this.txtTriggerDate.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 43);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 14);
            this.label2.TabIndex = 34;
            this.label2.Text = "Start Time:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 12);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 14);
            this.label3.TabIndex = 36;
            this.label3.Text = "Recur Every:";
            // 
            // txtTriggerInterval
            // 
            this.txtTriggerInterval.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtTriggerInterval.Location = new System.Drawing.Point(91, 9);
            this.txtTriggerInterval.Name = "txtTriggerInterval";
            this.txtTriggerInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.txtTriggerInterval.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.txtTriggerInterval.Properties.IsFloatValue = false;
            this.txtTriggerInterval.Properties.Mask.EditMask = "d";
            this.txtTriggerInterval.Properties.Mask.ShowPlaceHolders = false;
            this.txtTriggerInterval.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.txtTriggerInterval.Properties.MaxValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.txtTriggerInterval.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtTriggerInterval.Size = new System.Drawing.Size(104, 20);
            this.txtTriggerInterval.TabIndex = 5;
            // 
            // cboTriggerIntervalType
            // 
            this.cboTriggerIntervalType.Location = new System.Drawing.Point(201, 9);
            this.cboTriggerIntervalType.Name = "cboTriggerIntervalType";
            this.cboTriggerIntervalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboTriggerIntervalType.Properties.DropDownRows = 16;
            this.cboTriggerIntervalType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboTriggerIntervalType.Size = new System.Drawing.Size(147, 20);
            this.cboTriggerIntervalType.TabIndex = 6;
            // 
            // radioGroupTriggerType
            // 
            this.radioGroupTriggerType.Location = new System.Drawing.Point(97, 96);
            this.radioGroupTriggerType.Name = "radioGroupTriggerType";
            this.radioGroupTriggerType.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "No Recurrence"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Weekly Repeat"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Interval Loop")});
            this.radioGroupTriggerType.Size = new System.Drawing.Size(257, 80);
            this.radioGroupTriggerType.TabIndex = 4;
            this.radioGroupTriggerType.SelectedIndexChanged += new System.EventHandler(this.radioGroupTriggerType_SelectedIndexChanged);
            // 
            // chkSunday
            // 
            this.chkSunday.Location = new System.Drawing.Point(88, 55);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Properties.Caption = "Sunday";
            this.chkSunday.Size = new System.Drawing.Size(75, 19);
            this.chkSunday.TabIndex = 13;
            // 
            // chkSaturday
            // 
            this.chkSaturday.Location = new System.Drawing.Point(255, 30);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Properties.Caption = "Saturday";
            this.chkSaturday.Size = new System.Drawing.Size(82, 19);
            this.chkSaturday.TabIndex = 12;
            // 
            // chkFriday
            // 
            this.chkFriday.Location = new System.Drawing.Point(169, 30);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Properties.Caption = "Friday";
            this.chkFriday.Size = new System.Drawing.Size(75, 19);
            this.chkFriday.TabIndex = 11;
            // 
            // chkThursday
            // 
            this.chkThursday.Location = new System.Drawing.Point(88, 30);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Properties.Caption = "Thursday";
            this.chkThursday.Size = new System.Drawing.Size(75, 19);
            this.chkThursday.TabIndex = 10;
            // 
            // chkWednesday
            // 
            this.chkWednesday.Location = new System.Drawing.Point(255, 5);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Properties.Caption = "Wednesday";
            this.chkWednesday.Size = new System.Drawing.Size(106, 19);
            this.chkWednesday.TabIndex = 9;
            // 
            // chkTuesday
            // 
            this.chkTuesday.Location = new System.Drawing.Point(169, 5);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Properties.Caption = "Tuesday";
            this.chkTuesday.Size = new System.Drawing.Size(75, 19);
            this.chkTuesday.TabIndex = 8;
            // 
            // chkMonday
            // 
            this.chkMonday.Location = new System.Drawing.Point(88, 5);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Properties.Caption = "Monday";
            this.chkMonday.Size = new System.Drawing.Size(75, 19);
            this.chkMonday.TabIndex = 7;
            // 
            // panelWeekDayRepeat
            // 
            this.panelWeekDayRepeat.Controls.Add(this.chkSunday);
            this.panelWeekDayRepeat.Controls.Add(this.chkTuesday);
            this.panelWeekDayRepeat.Controls.Add(this.chkSaturday);
            this.panelWeekDayRepeat.Controls.Add(this.chkMonday);
            this.panelWeekDayRepeat.Controls.Add(this.chkFriday);
            this.panelWeekDayRepeat.Controls.Add(this.chkWednesday);
            this.panelWeekDayRepeat.Controls.Add(this.chkThursday);
            this.panelWeekDayRepeat.Location = new System.Drawing.Point(6, 224);
            this.panelWeekDayRepeat.Name = "panelWeekDayRepeat";
            this.panelWeekDayRepeat.Size = new System.Drawing.Size(368, 78);
            this.panelWeekDayRepeat.TabIndex = 41;
            this.panelWeekDayRepeat.Visible = false;
            // 
            // panelIntervalTrigger
            // 
            this.panelIntervalTrigger.Controls.Add(this.txtTriggerInterval);
            this.panelIntervalTrigger.Controls.Add(this.label3);
            this.panelIntervalTrigger.Controls.Add(this.cboTriggerIntervalType);
            this.panelIntervalTrigger.Location = new System.Drawing.Point(6, 182);
            this.panelIntervalTrigger.Name = "panelIntervalTrigger";
            this.panelIntervalTrigger.Size = new System.Drawing.Size(368, 39);
            this.panelIntervalTrigger.TabIndex = 42;
            // 
            // txtTriggerTime
            // 
            this.txtTriggerTime.EditValue = new System.DateTime(2020, 5, 27, 0, 0, 0, 0);
            this.txtTriggerTime.Location = new System.Drawing.Point(242, 40);
            this.txtTriggerTime.Name = "txtTriggerTime";
            this.txtTriggerTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.txtTriggerTime.Properties.DisplayFormat.FormatString = "HH:mm:ss";
            this.txtTriggerTime.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtTriggerTime.Properties.EditFormat.FormatString = "HH:mm:ss";
            this.txtTriggerTime.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.txtTriggerTime.Properties.Mask.EditMask = "HH:mm:ss";
            this.txtTriggerTime.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.DateTimeAdvancingCaret;
            this.txtTriggerTime.Size = new System.Drawing.Size(112, 20);
            this.txtTriggerTime.TabIndex = 2;
            // 
            // chkTriggerEnabled
            // 
            this.chkTriggerEnabled.Location = new System.Drawing.Point(94, 12);
            this.chkTriggerEnabled.Name = "chkTriggerEnabled";
            this.chkTriggerEnabled.Properties.Caption = "Enabled";
            this.chkTriggerEnabled.Size = new System.Drawing.Size(82, 19);
            this.chkTriggerEnabled.TabIndex = 0;
            // 
            // cboTriggerLogicState
            // 
            this.cboTriggerLogicState.Location = new System.Drawing.Point(97, 68);
            this.cboTriggerLogicState.Name = "cboTriggerLogicState";
            this.cboTriggerLogicState.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cboTriggerLogicState.Properties.DropDownRows = 16;
            this.cboTriggerLogicState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cboTriggerLogicState.Size = new System.Drawing.Size(136, 20);
            this.cboTriggerLogicState.TabIndex = 43;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 70);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 14);
            this.label1.TabIndex = 44;
            this.label1.Text = "Logic Out:";
            // 
            // FormCalendarTriggerItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 333);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboTriggerLogicState);
            this.Controls.Add(this.chkTriggerEnabled);
            this.Controls.Add(this.panelWeekDayRepeat);
            this.Controls.Add(this.txtTriggerTime);
            this.Controls.Add(this.panelIntervalTrigger);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtTriggerDate);
            this.Controls.Add(this.radioGroupTriggerType);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCalendarTriggerItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Calendar Schedules";
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerDate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriggerIntervalType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioGroupTriggerType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSunday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSaturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkFriday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkThursday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkWednesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTuesday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMonday.Properties)).EndInit();
            this.panelWeekDayRepeat.ResumeLayout(false);
            this.panelIntervalTrigger.ResumeLayout(false);
            this.panelIntervalTrigger.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTriggerTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkTriggerEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboTriggerLogicState.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private ControlDateEdit txtTriggerDate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private ControlSpinEdit txtTriggerInterval;
        private ControlComboBoxEdit cboTriggerIntervalType;
        private DevExpress.XtraEditors.RadioGroup radioGroupTriggerType;
        private CheckEdit chkSunday;
        private CheckEdit chkSaturday;
        private CheckEdit chkFriday;
        private CheckEdit chkThursday;
        private CheckEdit chkWednesday;
        private CheckEdit chkTuesday;
        private CheckEdit chkMonday;
        private System.Windows.Forms.Panel panelWeekDayRepeat;
        private System.Windows.Forms.Panel panelIntervalTrigger;
        private ControlTimeEdit txtTriggerTime;
        private CheckEdit chkTriggerEnabled;
        private ControlComboBoxEdit cboTriggerLogicState;
        private System.Windows.Forms.Label label1;
    }
}
