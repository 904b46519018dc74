#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    partial class FormInvertPara
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.comboCount = new ControlComboBoxEdit();
            this.spinCount = new ControlSpinEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.checkGang = new DevExpress.XtraEditors.CheckEdit();
            this.checkAlignHorizontal = new DevExpress.XtraEditors.CheckEdit();
            this.checkHideLabel = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkGang.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAlignHorizontal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkHideLabel.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(147, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Channel Count";
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(10, 28);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 16;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(110, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // spinCount
            // 
            this.spinCount.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinCount.Location = new System.Drawing.Point(231, 28);
            this.spinCount.Name = "spinCount";
            this.spinCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinCount.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinCount.Properties.IsFloatValue = false;
            this.spinCount.Properties.Mask.EditMask = "d";
            this.spinCount.Properties.Mask.ShowPlaceHolders = false;
            this.spinCount.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.spinCount.Properties.MaxValue = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.spinCount.Properties.MinValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.spinCount.Size = new System.Drawing.Size(51, 20);
            this.spinCount.TabIndex = 28;
            this.spinCount.Spin += new DevExpress.XtraEditors.Controls.SpinEventHandler(this.spinCount_Spin);
            this.spinCount.EditValueChanged += new System.EventHandler(this.spinCount_EditValueChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(174, 133);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(60, 133);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // checkGang
            // 
            this.checkGang.Location = new System.Drawing.Point(14, 74);
            this.checkGang.Name = "checkGang";
            this.checkGang.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkGang.Properties.Appearance.Options.UseFont = true;
            this.checkGang.Properties.Caption = "Gang Controls";
            this.checkGang.Size = new System.Drawing.Size(112, 19);
            this.checkGang.TabIndex = 32;
            this.checkGang.CheckedChanged += new System.EventHandler(this.checkGang_CheckedChanged);
            // 
            // checkAlignHorizontal
            // 
            this.checkAlignHorizontal.Location = new System.Drawing.Point(154, 74);
            this.checkAlignHorizontal.Name = "checkAlignHorizontal";
            this.checkAlignHorizontal.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkAlignHorizontal.Properties.Appearance.Options.UseFont = true;
            this.checkAlignHorizontal.Properties.Caption = "Align Horizontally";
            this.checkAlignHorizontal.Size = new System.Drawing.Size(112, 19);
            this.checkAlignHorizontal.TabIndex = 32;
            this.checkAlignHorizontal.CheckedChanged += new System.EventHandler(this.checkAlignHorizontal_CheckedChanged);
            // 
            // checkHideLabel
            // 
            this.checkHideLabel.Location = new System.Drawing.Point(154, 96);
            this.checkHideLabel.Name = "checkHideLabel";
            this.checkHideLabel.Properties.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.checkHideLabel.Properties.Appearance.Options.UseFont = true;
            this.checkHideLabel.Properties.Caption = "Hide Labels";
            this.checkHideLabel.Size = new System.Drawing.Size(112, 19);
            this.checkHideLabel.TabIndex = 32;
            this.checkHideLabel.CheckedChanged += new System.EventHandler(this.checkHideLabel_CheckedChanged);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.spinCount);
            this.groupControl1.Location = new System.Drawing.Point(7, 7);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(293, 59);
            this.groupControl1.TabIndex = 33;
            this.groupControl1.Text = "Invert Channel Count";
            // 
            // FormInvertPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 168);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.checkHideLabel);
            this.Controls.Add(this.checkAlignHorizontal);
            this.Controls.Add(this.checkGang);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInvertPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Invert Control";
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkGang.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkAlignHorizontal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkHideLabel.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private ControlSpinEdit spinCount;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private System.Windows.Forms.Label label1;
        private ControlComboBoxEdit comboCount;
        private DevExpress.XtraEditors.CheckEdit checkGang;
        private DevExpress.XtraEditors.CheckEdit checkAlignHorizontal;
        private DevExpress.XtraEditors.CheckEdit checkHideLabel;
        private DevExpress.XtraEditors.GroupControl groupControl1;
    }
}
