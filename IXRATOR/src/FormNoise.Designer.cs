#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    partial class FormNoise {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.label1 = new System.Windows.Forms.Label();
            this.checkMute = new ControlCheckEdit();
            this.spinLevel = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.checkMute.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(61, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Level (dBu)";
            // 
            // checkMute
            // 
            this.checkMute.Location = new System.Drawing.Point(3, 29);
            this.checkMute.Name = "checkMute";
            this.checkMute.Properties.Appearance.Options.UseFont = true;
            this.checkMute.Properties.Caption = "Mute";
            this.checkMute.Size = new System.Drawing.Size(59, 19);
            this.checkMute.TabIndex = 1;
            this.checkMute.CheckedChanged += new System.EventHandler(this.checkMute_CheckedChanged);
            // 
            // spinLevel
            // 
            this.spinLevel.EditValue = new decimal(new int[] {
            64,
            0,
            0,
            -2147483648});
            this.spinLevel.Location = new System.Drawing.Point(60, 29);
            this.spinLevel.Name = "spinLevel";
            this.spinLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinLevel.Properties.MaxValue = new decimal(new int[] {
            36,
            0,
            0,
            0});
            this.spinLevel.Properties.MinValue = new decimal(new int[] {
            100,
            0,
            0,
            -2147483648});
            this.spinLevel.Size = new System.Drawing.Size(83, 20);
            this.spinLevel.TabIndex = 2;
            this.spinLevel.EditValueChanged += new System.EventHandler(this.spinLevel_EditValueChanged);
            // 
            // FormNoise
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(149, 62);
            this.Controls.Add(this.spinLevel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.checkMute);
            this.Name = "FormNoise";
            this.ShowInTaskbar = false;
            this.Text = "Pink Noise";
            ((System.ComponentModel.ISupportInitialize)(this.checkMute.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinLevel.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private System.Windows.Forms.Label label1;
        private ControlCheckEdit checkMute;
        private ControlSpinEdit spinLevel;
    }
}
