using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Xml.Serialization;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog that edits the delay value, display unit and bypass flag of a DataDelay module,
    /// limiting the value to N milliseconds converted into the chosen unit.
    /// </summary>
    public class FormDelay : FormBaseCtrlDlg
    {
        DataDelay delay;
        private int N; // 最大延迟时间，单位是毫秒

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private ControlSpinEdit spinValue;
        private ControlComboBoxEdit comboUnits;
        private System.Windows.Forms.Timer timer1;
        private ControlCheckEdit checkBypass;
        private System.ComponentModel.IContainer components = null;

        public FormDelay( CModule module )
            : base( module )
        {
            delay = ( DataDelay )( Module.CoreData );
            // N is the module's upper delay limit in milliseconds; SetSpinMax and the window title
            // both use it.
            N = Module.ModuleProto.nPara;

            InitializeComponent();

            Init();

            UpdateUIForPrivilege();
        }

        private void Init()
        {
            // 禁止引发事件
            this.FireByCode = true;

            // This order must match DT._enum_Units, because comboUnits_SelectedIndexChanged maps
            // the selected index to a unit name. The QueryPopUp and QueryCloseUp handlers also
            // rewrite items by index 0-4.
            comboUnits.Properties.Items.AddRange( new object[] { "milliseconds", "centimeters", "meters", "inches", "feet" } );
            comboUnits.Text = delay.Units;

            SetSpinMax();
            spinValue.EditValue = delay.Delay_Value;

            checkBypass.Checked = delay.Bypass;

            UpdateLabel();

            this.Text = "Delay up to " + N.ToString() + " ms";

            this.FireByCode = false; // 恢复引发事件
        }

        public override void UpdateUIFromCoreData()
        {
            // 禁止引发事件
            this.FireByCode = true;

            comboUnits.Text = delay.Units;
            // The limit is set before the value, so the value is checked against the current
            // unit's range.
            SetSpinMax();
            spinValue.EditValue = delay.Delay_Value;
            checkBypass.Checked = delay.Bypass;

            UpdateLabel();

            this.FireByCode = false; // 恢复引发事件
        }

        public override void ModulePropertyChangedOutside( object sender, EventArgs args )
        {
            // 禁止引发事件
            this.FireByCode = true;

            ModulePropertyDescriptor des = ( ModulePropertyDescriptor )sender;
            // Descriptor names are matched as plain strings and must match the names passed to
            // SetPropertyValue.
            if( des.Name == "Delay Value" )
            {
                spinValue.Value = delay.Delay_Value;
                UpdateLabel();
            }
            else if( des.Name == "Units" )
            {
                comboUnits.Text = delay.Units;
                SetSpinMax();
                spinValue.EditValue = delay.Delay_Value;

                UpdateLabel();
            }
            else if( des.Name == "Bypass" )
            {
                checkBypass.Checked = delay.Bypass;
            }

            this.FireByCode = false; // 恢复引发事件
        }

        // this function will adjust spin maxvalue and increment
        private void SetSpinMax()
        {
            // From here on max_ms holds the limit in the selected unit. Each branch floors it to
            // that unit's precision so the spin maximum never rounds above the real limit.
            decimal max_ms = ( decimal )N;

            if( delay.Units == "centimeters" )
            {
                max_ms *= DataDelay.Ratio_centimeters;
                spinValue.Properties.MaxValue = Math.Floor( max_ms * 10 ) / 10;
            }
            else if( delay.Units == "meters" )
            {
                max_ms *= DataDelay.Ratio_meters;
                spinValue.Properties.MaxValue = Math.Floor( max_ms * 1000 ) / 1000;
            }
            else if( delay.Units == "inches" )
            {
                max_ms *= DataDelay.Ratio_inches;
                spinValue.Properties.MaxValue = Math.Floor( max_ms * 10 ) / 10;
            }
            else if( delay.Units == "feet" )
            {
                max_ms *= DataDelay.Ratio_feet;
                spinValue.Properties.MaxValue = Math.Floor( max_ms * 100 ) / 100;
            }
            else
                spinValue.Properties.MaxValue = Math.Floor( max_ms * 100 ) / 100;

            // The step scales with the size of the limit. A maximum of 50 gets 0.1, 500 gets 1 and
            // 5000 gets 10.
            decimal increment = 1;
            if( max_ms < 0.01m )
                increment = 0.0001m;
            else if( max_ms < 0.1m )
                increment = 0.001m;
            else if( max_ms < 10 )
                increment = 0.01m;
            else if( max_ms < 100 )
                increment = 0.1m;
            else if( max_ms < 1000 )
                increment = 1;
            else if( max_ms < 10000 )
                increment = 10;
            else
                increment = 100;

            spinValue.Properties.Increment = increment;
        }

        private void spinValue_EditValueChanged( object sender, EventArgs e )
        {
            if( this.FireByCode ) return;

            delay.Delay_Value = spinValue.Value;
            UpdateLabel();

            // 引发属性变化事件
            Module.SetPropertyValue( "Delay Time (ms)", delay.Delay_Time_ms );
            Module.SetPropertyValueImmediately( "Delay Value", delay.Delay_Value );
        }

        private void comboUnits_SelectedIndexChanged( object sender, EventArgs e )
        {
            if( this.FireByCode ) return;

            // While FireByCode is set, assigning spinValue and comboUnits below does not re-enter
            // this handler or spinValue_EditValueChanged.
            bool save_firebycode = this.FireByCode;
            this.FireByCode = true;

            delay.Units = CRepositoryLib.Instance.EnumItem( DT._enum_Units, comboUnits.SelectedIndex );
            // The cap is lifted first so the old unit's limit cannot clip the converted value.
            // SetSpinMax then applies the new unit's limit.
            spinValue.Properties.MaxValue = decimal.MaxValue;
            comboUnits.Text = delay.Units;
            spinValue.Value = delay.Delay_Value;
            SetSpinMax();

            UpdateLabel();

            // 引发属性变化事件
            Module.SetPropertyValue( "Units", delay.Units );
            Module.SetPropertyValueImmediately( "Delay Value", delay.Delay_Value );

            this.FireByCode = save_firebycode;
        }

        private void checkBypass_CheckedChanged( object sender, EventArgs e )
        {
            if( this.FireByCode ) return;

            delay.Bypass = checkBypass.Checked;
            // Bypass is sent to the module as the text "YES" or "NO", not as a bool.
            Module.SetPropertyValueImmediately( "Bypass", delay.Bypass ? "YES" : "NO" );
        }

        private void UpdateLabel()
        {
            // The caption always shows milliseconds, whatever unit is selected.
            groupControl.Text = "Delay " + delay.Delay_Time_ms.ToString() + " milliseconds";
        }

        private void comboUnits_QueryPopUp( object sender, CancelEventArgs e )
        {
            // While the list is open, each item shows the current delay in that unit.
            comboUnits.Properties.Items[0] = "milliseconds (" + delay.Delay_Time_ms.ToString() + ")";
            comboUnits.Properties.Items[1] = "centimeters (" + delay.Delay_centimeters.ToString() + ")";
            comboUnits.Properties.Items[2] = "meters (" + delay.Delay_meters.ToString() + ")";
            comboUnits.Properties.Items[3] = "inches (" + delay.Delay_inches.ToString() + ")";
            comboUnits.Properties.Items[4] = "feet (" + delay.Delay_feet.ToString() + ")";
        }

        private void comboUnits_QueryCloseUp( object sender, CancelEventArgs e )
        {
            // The plain unit names come back on close, so the closed box shows only the unit name.
            comboUnits.Properties.Items[0] = "milliseconds";
            comboUnits.Properties.Items[1] = "centimeters";
            comboUnits.Properties.Items[2] = "meters";
            comboUnits.Properties.Items[3] = "inches";
            comboUnits.Properties.Items[4] = "feet";
        }

        public override void UpdateUIForPrivilegeImpl( bool readOnly )
        {
            spinValue.ReadOnly = readOnly;
            comboUnits.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.checkBypass = new ControlCheckEdit();
            this.spinValue = new ControlSpinEdit();
            this.comboUnits = new ControlComboBoxEdit();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.timer1 = new System.Windows.Forms.Timer( this.components );
            ( ( System.ComponentModel.ISupportInitialize )( this.checkBypass.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.spinValue.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.comboUnits.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl ) ).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // checkBypass
            // 
            this.checkBypass.AutoSizeInLayoutControl = true;
            this.checkBypass.Location = new System.Drawing.Point( 207, 55 );
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size( 62, 19 );
            this.checkBypass.TabIndex = 2;
            this.checkBypass.CheckedChanged += new System.EventHandler( this.checkBypass_CheckedChanged );
            // 
            // spinValue
            // 
            this.spinValue.EditValue = new decimal( new int[] { 0, 0, 0, 0 } );
            this.spinValue.Location = new System.Drawing.Point( 9, 55 );
            this.spinValue.Name = "spinValue";
            this.spinValue.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.spinValue.Properties.MaxValue = new decimal( new int[] { 20000, 0, 0, 0 } );
            this.spinValue.Size = new System.Drawing.Size( 79, 20 );
            this.spinValue.TabIndex = 0;
            this.spinValue.EditValueChanged += new System.EventHandler( this.spinValue_EditValueChanged );
            // 
            // comboUnits
            // 
            this.comboUnits.Location = new System.Drawing.Point( 94, 56 );
            this.comboUnits.Name = "comboUnits";
            this.comboUnits.Properties.Appearance.Options.UseTextOptions = true;
            this.comboUnits.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.comboUnits.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
            this.comboUnits.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboUnits.Size = new System.Drawing.Size( 103, 20 );
            this.comboUnits.TabIndex = 1;
            this.comboUnits.SelectedIndexChanged += new System.EventHandler( this.comboUnits_SelectedIndexChanged );
            this.comboUnits.QueryCloseUp += new System.ComponentModel.CancelEventHandler( this.comboUnits_QueryCloseUp );
            this.comboUnits.QueryPopUp += new System.ComponentModel.CancelEventHandler( this.comboUnits_QueryPopUp );
            // 
            // groupControl
            // 
            this.groupControl.Anchor = ( ( System.Windows.Forms.AnchorStyles )( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
            | System.Windows.Forms.AnchorStyles.Left )
            | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.groupControl.Controls.Add( this.labelControl2 );
            this.groupControl.Controls.Add( this.labelControl1 );
            this.groupControl.Controls.Add( this.spinValue );
            this.groupControl.Controls.Add( this.comboUnits );
            this.groupControl.Controls.Add( this.checkBypass );
            this.groupControl.Location = new System.Drawing.Point( 7, 10 );
            this.groupControl.Name = "groupControl";
            this.groupControl.Size = new System.Drawing.Size( 273, 88 );
            this.groupControl.TabIndex = 27;
            this.groupControl.Text = "Delay 0 milliseconds";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point( 21, 36 );
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size( 56, 13 );
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "Delay Value";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.Location = new System.Drawing.Point( 94, 37 );
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size( 103, 13 );
            this.labelControl1.TabIndex = 26;
            this.labelControl1.Text = "Units";
            // 
            // FormDelay
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size( 288, 110 );
            this.Controls.Add( this.groupControl );
            this.Name = "FormDelay";
            this.ShowInTaskbar = false;
            this.Text = "";
            ( ( System.ComponentModel.ISupportInitialize )( this.checkBypass.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.spinValue.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.comboUnits.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupControl ) ).EndInit();
            this.groupControl.ResumeLayout( false );
            this.groupControl.PerformLayout();
            this.ResumeLayout( false );
        }
    }
}
