/*
 * Shows a noise gate module's settings (attack, release, threshold, bypass, meter label) in
 * editable controls and its status level in a volume bar. The constructor takes the module's core
 * data, fills the controls, applies privilege and run-mode read-only rules, then starts status
 * reporting. Each control's edit handler writes the new value into the core data and sends it to
 * the module by property name. ModulePropertyChangedOutside and UpdateUIFromCoreData go the other
 * way, setting FireByCode so those handlers return early. UpdateStatus moves itself onto the UI
 * thread before reading the status. MinimizeForm and NormalizeForm shrink the form to the bar and
 * label and then restore it.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Node;

namespace IXRATOR
{
    public class FormNoiseGate : FormStatusCtrlDlg, IEmbedForm, IMode
    {
		/// <summary>
		/// Records the child controls and their layout so MinimizeForm can hide and move them and
		/// NormalizeForm can put them back.
		/// </summary>
		CControlStateManager m_ControlStateManager = new CControlStateManager();
        public FormNoiseGate(CModule module)
            : base(module)
        {
            // Every handler and the status bar read this field, so it is set first; the cast
            // throws if the module's core data is not a DataNoiseGate.
            noiseGate = (DataNoiseGate)Module.CoreData;
            this.StatusAttrType = EnumAttrType.NoiseGate_Status;

            InitializeComponent();
			// Overrides the AutoScroll = true that InitializeComponent sets.
			this.AutoScroll = false ;
            InitBar();
            // Init must follow InitializeComponent, because it reads the ClientSize the designer
            // sets (300x175) as the full-size layout.
            Init();
            UpdateUIForPrivilege();
            UpdateUIForMode();
            OpenStatus(StatusAttrType);
        }
        void InitBar()
        {
            status.BeginUpdate();
            status.ControlBackColor = this.BackColor;
            status.ClearColorScales();
            status.AddColorScale(0.0f, RENRITIA.DrawLib.GraphControls.TColorPair.VolRedColorPair);
            status.ClearValueScales();
            // Tick marks run from -25 to 0 in steps of 2 or 3, inside a value range of -100 to 0
            // set below.
            status.AddValueScales(new float[] { -25.0f,-22.0f, -20.0f, -18.0f, -16.0f, -14.0f, -12.0f, -10.0f, -8.0f, -6.0f, -4.0f, -2.0f, 0.0f });
            status.ValueMinLtd = -100;
            status.ValueMaxLtd = 0;
            status.Value = noiseGate.Status;
            status.ValueIsInverted = true;
            status.EndUpdate(false);
        }
        void Init()
        {
            FireByCode = true;
            spinAttackTime.EditValue = noiseGate.Attack_Time_ms;
            spinReleaseTime.EditValue = noiseGate.Release_Time_ms;
            spinThreshold.EditValue = noiseGate.Threshold_dB;
            checkBypass.Checked = noiseGate.Bypass;
            textMeterLabel.Text = noiseGate.Meter_Label;
            FireByCode = false;
			// This full-size rectangle and OldFormSize are captured before any minimize, so
			// NormalizeForm can return to them.
			m_ControlStateManager.MinRect = new Rectangle(0,0,this.ClientSize.Width, this.ClientSize.Height) ;
			m_ControlStateManager.OldFormSize = this.Size ;

        }

        /// <summary>
        /// Unlike Init, this does not reload the meter label text.
        /// </summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            spinAttackTime.EditValue = noiseGate.Attack_Time_ms;
            spinReleaseTime.EditValue = noiseGate.Release_Time_ms;
            spinThreshold.EditValue = noiseGate.Threshold_dB;
            checkBypass.Checked = noiseGate.Bypass;
            FireByCode = false;
        }
        /// <summary>
        /// The sender must be a ModulePropertyDescriptor. Its Name is matched against the same
        /// strings the edit handlers send, and a name matching none of them changes nothing.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;

            if (pd.Name == "Attack Time (ms)")
            {
                spinAttackTime.Value = noiseGate.Attack_Time_ms;
            }
            else if (pd.Name == "Release Time (ms)")
            {
                spinReleaseTime.Value = noiseGate.Release_Time_ms;
            }
            else if (pd.Name == "Threshold (dBu)")
            {
                spinThreshold.EditValue = noiseGate.Threshold_dB;
            }
            else if (pd.Name == "Bypass")
            {
                checkBypass.Checked = noiseGate.Bypass;
            }
            else if (pd.Name == "Meter Label")
            {
                textMeterLabel.Text = noiseGate.Meter_Label;
            }
            FireByCode = false;

        }
        void spinAttackTime_EditValueChanged(object sender, EventArgs e)
        {
            // Skipping here stops a value that code just loaded from being sent back to the module
            // as a user edit.
            if (FireByCode) 	return;
            noiseGate.Attack_Time_ms = spinAttackTime.Value;
            Module.SetPropertyValueImmediately("Attack Time (ms)", noiseGate.Attack_Time_ms);
        }

        private void spinReleaseTime_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)  	return;
            noiseGate.Release_Time_ms = spinReleaseTime.Value;
            Module.SetPropertyValueImmediately("Release Time (ms)", noiseGate.Release_Time_ms);
        }

        private void spinThreshold_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)  	return;
            noiseGate.Threshold_dB = spinThreshold.Value;
            Module.SetPropertyValueImmediately("Threshold (dBu)", noiseGate.Threshold_dB);
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) 	return;
            noiseGate.Bypass = checkBypass.Checked;
            // The module receives bypass as the strings "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately("Bypass", noiseGate.Bypass ? "YES" : "NO");
        }

        private void textMeterLabel_TextChanged(object sender, EventArgs e)
        {
            if (FireByCode)	return;
            noiseGate.Meter_Label = textMeterLabel.Text;
            Module.SetPropertyValueImmediately("Meter Label", noiseGate.Meter_Label);
        }
        // 回报状态
        public void UpdateStatus()
        {
            // Off the UI thread, the method calls itself through Invoke, which blocks until the
            // else branch has run on the UI thread.
            if (status.InvokeRequired)
            {
                if (StopStatusUpdate) return;
                try
                {
                    IsInvoking = true;
                    this.Invoke(new MethodInvoker(UpdateStatus), (object[])null);
                    IsInvoking = false;
                }
                catch (Exception e)
                {
                    Log.Error(e.ToString());
                }

            }
            else
            {
                lock (this)
                {
                    try
                    {
                        // StopStatusUpdate is checked again here, since it may have been set while
                        // this call waited for the lock.
                        if (StopStatusUpdate) return;
                        status.Value = noiseGate.Status;
                    }
                    catch (Exception e)
                    {
                        Log.Error(e.ToString());
                    }
                }//end lock
            }
        }
		public void MinimizeForm()
		{
			// Children are registered before being hidden so that Restore knows every control to
			// bring back.
			this.m_ControlStateManager.AddFormChildren(this) ;
			m_ControlStateManager.HiddenAllControls() ;
			Size ControlSize = m_ControlStateManager.MinRect.Size;
			// The bar's width is read before it moves and is passed on for placing the label.
			int OldWidth = this.status.Width ;
			m_ControlStateManager.MoveControlTo(new Point(2,2),this.status) ;
			this.textMeterLabel.BorderStyle = BorderStyles.NoBorder;  // 去掉边框
			this.m_ControlStateManager.MoveChanControlTo(this.textMeterLabel, new Point(this.status.Left, this.status.Bottom + 2), OldWidth, 0);
			// The form ends one pixel past the label. For example, with the bar at y 2 and its
			// designer height of 160, the label sits at y 164; at height 20 its bottom is 184, so
			// the form height is 185.
			ControlSize.Width = this.textMeterLabel.Right + 1;
			ControlSize.Height = this.textMeterLabel.Bottom + 1 ;
			this.Size = new Size(ControlSize.Width, ControlSize.Height) ;

		}
		public void NormalizeForm()
		{
			// Restores the size saved in Init before the controls return to their places, then
			// reapplies the mode-based read-only state.
			this.Size = m_ControlStateManager.OldFormSize;
			this.textMeterLabel.BorderStyle = BorderStyles.Default;  // 回复正常
			m_ControlStateManager.Restore() ;
			UpdateUIForMode() ;

		}
        #region IMode override
        public override void UpdateUIForModeImpl()
        {
            // The attack spin's read-only flag stands for the privilege state here, so the label
            // is locked under either low privilege or run mode.
            textMeterLabel.ReadOnly = spinAttackTime.ReadOnly || Module.View.RunMode;
        }
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            spinAttackTime.ReadOnly = readOnly;
            spinReleaseTime.ReadOnly = readOnly;
            spinThreshold.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            // The label is also locked in run mode even when privilege allows editing, matching
            // UpdateUIForModeImpl.
            textMeterLabel.ReadOnly = readOnly || Module.View.RunMode;
        }
        #endregion
        
        #region Windows Forms Designer generated code

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private RENRITIA.DrawLib.GraphControls.ControlVolumeBar status;
        /// <summary>
        /// Set only in the constructor and shared by every handler, the refresh methods and
        /// UpdateStatus.
        /// </summary>
        private DataNoiseGate noiseGate;
        private ControlSpinEdit spinAttackTime;
        private ControlSpinEdit spinThreshold;
        private ControlSpinEdit spinReleaseTime;
        private ControlTextEdit textMeterLabel;
        private ControlCheckEdit checkBypass;

		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary> 
		/// 清理所有正在使用的资源。
		/// </summary>
		/// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit dispose, not on a finalizer
			// call.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.checkBypass = new IXRATOR.ControlCheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.spinAttackTime = new IXRATOR.ControlSpinEdit();
            this.spinThreshold = new IXRATOR.ControlSpinEdit();
            this.spinReleaseTime = new IXRATOR.ControlSpinEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.textMeterLabel = new IXRATOR.ControlTextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.status = new RENRITIA.DrawLib.GraphControls.ControlVolumeBar();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(189, 133);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(105, 19);
            this.checkBypass.TabIndex = 5;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(66, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(87, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Attack Time (ms)";
            // 
            // spinAttackTime
            // 
            this.spinAttackTime.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.spinAttackTime.Location = new System.Drawing.Point(66, 32);
            this.spinAttackTime.Name = "spinAttackTime";
            this.spinAttackTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinAttackTime.Properties.MaxValue = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.spinAttackTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinAttackTime.Size = new System.Drawing.Size(101, 20);
            this.spinAttackTime.TabIndex = 1;
            this.spinAttackTime.EditValueChanged += new System.EventHandler(this.spinAttackTime_EditValueChanged);
            // 
            // spinThreshold
            // 
            this.spinThreshold.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinThreshold.Location = new System.Drawing.Point(66, 93);
            this.spinThreshold.Name = "spinThreshold";
            this.spinThreshold.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinThreshold.Properties.MaxValue = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.spinThreshold.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            -2147483648});
            this.spinThreshold.Size = new System.Drawing.Size(101, 20);
            this.spinThreshold.TabIndex = 3;
            this.spinThreshold.EditValueChanged += new System.EventHandler(this.spinThreshold_EditValueChanged);
            // 
            // spinReleaseTime
            // 
            this.spinReleaseTime.EditValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.spinReleaseTime.Location = new System.Drawing.Point(188, 32);
            this.spinReleaseTime.Name = "spinReleaseTime";
            this.spinReleaseTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinReleaseTime.Properties.MaxValue = new decimal(new int[] {
            40000,
            0,
            0,
            0});
            this.spinReleaseTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinReleaseTime.Size = new System.Drawing.Size(101, 20);
            this.spinReleaseTime.TabIndex = 2;
            this.spinReleaseTime.EditValueChanged += new System.EventHandler(this.spinReleaseTime_EditValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(66, 73);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(83, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Threshold (dBu)";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(188, 12);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(94, 13);
            this.label6.TabIndex = 25;
            this.label6.Text = "Release Time (ms)";
            // 
            // textMeterLabel
            // 
            this.textMeterLabel.Location = new System.Drawing.Point(188, 93);
            this.textMeterLabel.Name = "textMeterLabel";
            this.textMeterLabel.Size = new System.Drawing.Size(100, 20);
            this.textMeterLabel.TabIndex = 4;
            this.textMeterLabel.TextChanged += new System.EventHandler(this.textMeterLabel_TextChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(188, 73);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(63, 13);
            this.label5.TabIndex = 29;
            this.label5.Text = "Meter Label";
            // 
            // status
            // 
            this.status.BackColor = System.Drawing.Color.Transparent;
            this.status.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.status.ControlBackColor = System.Drawing.Color.LightGray;
            this.status.ControlForeColor = System.Drawing.Color.Black;
            this.status.Location = new System.Drawing.Point(7, 11);
            this.status.Name = "status";
            this.status.ScaleForeColor = System.Drawing.Color.DarkGray;
            this.status.Size = new System.Drawing.Size(50, 160);
            this.status.TabIndex = 31;
            this.status.TabStop = false;
            this.status.Value = -64F;
            this.status.ValueBackColor = System.Drawing.Color.Black;
            this.status.ValueForeColor = System.Drawing.Color.White;
            this.status.ValueIsInverted = false;
            this.status.ValueMaxLtd = -64F;
            this.status.ValueMinLtd = -64F;
            // 
            // FormNoiseGate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(300, 175);
            this.Controls.Add(this.status);
            this.Controls.Add(this.textMeterLabel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.spinReleaseTime);
            this.Controls.Add(this.spinAttackTime);
            this.Controls.Add(this.spinThreshold);
            this.Controls.Add(this.checkBypass);
            this.MinimizeBox = true;
            this.Name = "FormNoiseGate";
            this.ShowInTaskbar = false;
            this.Text = "Noise Gate";
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinAttackTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinThreshold.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinReleaseTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textMeterLabel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#endregion

    }
}
