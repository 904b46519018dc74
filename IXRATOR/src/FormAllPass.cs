using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.Utils.Drawing;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormAllPass:FormBaseCtrlDlg
    {
        /// <summary>
        /// This is the module's core data. This form reads and writes it directly, then mirrors
        /// changes to the module properties.
        /// </summary>
        private DataAllPass pass;
        /// <summary>
        /// This is the number of bands, taken once at construction. The combo item count and the
        /// array indices rely on it.
        /// </summary>
        private int N;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private ControlComboBoxEdit comboBand;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private ControlAllPass graphControl;
        private System.Windows.Forms.Label label2;
        private CheckEdit checkBand;
        private CheckEdit checkDragPoints;
        private ControlSpinEdit spinFreq;
        private ControlSpinEdit spinBandwidth;
        private ControlCheckEdit checkBypass;
        private ControlCheckEdit checkBypassAll;
        private System.ComponentModel.IContainer components = null;
      
        public FormAllPass(CModule module)
            : base(module)
        {
            pass = (DataAllPass)Module.CoreData;
            N = pass.N;
            // Order matters here. The controls must exist before CreateUI adds the band items, and
            // those items must exist before UpdateUIFromCoreData selects BandIndex.
            InitializeComponent();
            CreateUI();
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }
        public void CreateUI()
        {           
            // Item labels are 1-based ("Band 1"), while SelectedIndex and BandIndex are 0-based.
            for (int i = 1; i <= N; i++)
                comboBand.Properties.Items.Add("Band " + i);
            this.Text = "All Pass Filter - " + N + " Band";
        }
        public override void UpdateUIFromCoreData()
        {
            // FireByCode stays true while this method writes to the controls, so their change
            // handlers return early and do not push the same values back to the module.
            FireByCode = true;
            int eBand = pass.BandIndex;
            // BandIndex must lie in 0..N-1, because CreateUI added exactly N items.
            comboBand.SelectedIndex = eBand;
            UtilUI.SetFreqValue(spinFreq, pass.Center_Frequence_HZ[eBand]);
            spinBandwidth.EditValue = pass.Bandwidth_octaves[eBand];
            checkBypass.Checked = pass.Bypass_Band[eBand];
            checkBypassAll.Checked = pass.Bypass_All;
            checkDragPoints.Checked = pass.ShowDragPoints;
            checkBand.Checked = pass.ShowSingleBandCurve;
            graphControl.BypassAll = pass.Bypass_All;
            graphControl.ShowDragPoints = pass.ShowDragPoints;            
            graphControl.ShowSingleBandCurve = pass.ShowSingleBandCurve;
            // The graph receives the centres, bandwidths and bypass flags of all bands together.
            // Every handler that changes one of them sends all three again before Refresh.
            graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
            graphControl.ActiveBandIndex = pass.BandIndex;
            FireByCode = false;
        }

        /// <summary>
        /// sender is the changed property descriptor. Its Name must match exactly the strings this
        /// form passes to SetPropertyValue.
        /// </summary>
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {            
            FireByCode = true;
            ModulePropertyDescriptor prop = (ModulePropertyDescriptor)sender;
            if (prop.Name == "Band")
            {
                SwitchBand(pass.BandIndex);
            }
            else if (prop.Name == "Center Frequence (Hz)")
            {
                UtilUI.SetFreqValue(spinFreq, pass.Center_Frequence_HZ[pass.BandIndex]);
                graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
                graphControl.Refresh();

            }
            else if (prop.Name == "Bandwidth (octaves)")
            {
                spinBandwidth.EditValue = pass.Bandwidth_octaves[pass.BandIndex];
                graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
                graphControl.Refresh();
            }
            else if (prop.Name == "Bypass Band")
            {
                checkBypass.Checked = pass.Bypass_Band[pass.BandIndex];
                graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
                graphControl.Refresh();
            }
            else if (prop.Name == "Bypass All")
            {
                checkBypassAll.Checked = pass.Bypass_All;
                graphControl.BypassAll = pass.Bypass_All;
                // Bypass All changes which curves are drawn, so curves and points are rebuilt
                // rather than just repainted.
                graphControl.CreateCurvesAndPoints();
                graphControl.Refresh();
            }
            FireByCode = false;
        }

        private void comboBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SwitchBand sets comboBand.SelectedIndex itself. Without this guard, that assignment
            // would re-enter the handler.
            if (FireByCode == true) return;
            int eBand = comboBand.SelectedIndex;
            SwitchBand(eBand);
            SwitchPropertyBand(eBand);            
        }
        private void SwitchBand(int i)
        {
            FireByCode = true;
            pass.BandIndex = i;
            comboBand.SelectedIndex = i;
            UtilUI.SetFreqValue(spinFreq, pass.Center_Frequence_HZ[i]);
            spinBandwidth.Value = pass.Bandwidth_octaves[i];
            checkBypass.Checked = pass.Bypass_Band[i];
            graphControl.ActiveBandIndex = i;
            FireByCode = false;
        }
        /// <summary>
        /// All four per-band properties are rewritten, so the property grid shows the values of the
        /// band just selected.
        /// </summary>
        private void SwitchPropertyBand(int i)
        {
            pass.BandIndex = i;
            Module.SetPropertyValue("Band", pass.Band[i]);
            Module.SetPropertyValue("Center Frequence (Hz)", pass.Center_Frequence_HZ[i]);
            Module.SetPropertyValue("Bandwidth (octaves)", pass.Bandwidth_octaves[i]);
            Module.SetPropertyValue("Bypass Band", pass.Bypass_Band[i] ? "YES" : "NO");
            Module.propertyGrid.Refresh();
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode == true) return;
            SpinEdit spin = (SpinEdit)sender;
            // Rounding to two places (e.g. 1000.456 becomes 1000.46) keeps the spin, the core data
            // and the property grid on the same value.
            decimal value = Math.Round(spin.Value, 2);
            UtilUI.SetFreqValue(spin, value);
            pass.Center_Frequence_HZ[pass.BandIndex] = value;
            Module.SetPropertyValueImmediately("Center Frequence (Hz)", value);             
            graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
            graphControl.Refresh();
        }

        private void spinBandwidth_EditValueChanged(object sender, EventArgs e)
        {
           if (FireByCode == true) return;
            // The designer limits bandwidth to 0.01 to 4 octaves in steps of 0.1. Two decimal
            // places cover the smallest value.
            decimal value = Math.Round(spinBandwidth.Value, 2);
            spinBandwidth.EditValue = value;
            pass.Bandwidth_octaves[pass.BandIndex] = value;
            Module.SetPropertyValueImmediately("Bandwidth (octaves)", value);            
            graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
            graphControl.Refresh();
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {            
            if (FireByCode == true) return;
            pass.Bypass_Band[pass.BandIndex] = checkBypass.Checked;
            // The module property takes "YES"/"NO" text, while the core data keeps a bool.
            Module.SetPropertyValueImmediately("Bypass Band", checkBypass.Checked ? "YES" : "NO");           
            graphControl.SetGraphPara(pass.Center_Frequence_HZ.ToDoubleArray(), pass.Bandwidth_octaves.ToDoubleArray(), pass.Bypass_Band.ToArray());
            graphControl.Refresh();
        }

        private void checkBypassAll_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode == true) return;
            pass.Bypass_All = checkBypassAll.Checked;
            Module.SetPropertyValueImmediately("Bypass All", pass.Bypass_All ? "YES" : "NO");            
            graphControl.BypassAll = pass.Bypass_All;
            graphControl.CreateCurvesAndPoints();           
            graphControl.Refresh();
        }

        private void checkDragPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode == true) return;
            pass.ShowDragPoints = checkDragPoints.Checked;
            graphControl.ShowDragPoints = checkDragPoints.Checked;
            graphControl.Refresh();
        }

        private void checkBand_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode == true) return;
            pass.ShowSingleBandCurve = checkBand.Checked;
            graphControl.ShowSingleBandCurve = checkBand.Checked;
            graphControl.Curves = null;
            graphControl.CreateCurvesAndPoints();
            graphControl.Refresh();
        }

        /// <summary>
        /// While a point is being dragged, only the core data and the spins follow the graph. The
        /// module properties are written once, on MovingEnded, with the final centre and bandwidth.
        /// </summary>
        private void graphControl_AllPassPropertyChanged(object sender, ControlAllPass.AllPassEventArgs e)
        {
            int eBand = e.ActiveBandIndex;
            if (e.Event == ControlAllPass.AllPassEvent.ActiveBandChanged)
            {
                // The band is only switched when it differs from the combo, so a click on the
                // active band writes no properties.
                if (eBand != comboBand.SelectedIndex)
                {
                    SwitchBand(eBand);
                    SwitchPropertyBand(eBand);            
                }
            }
            else if (e.Event == ControlAllPass.AllPassEvent.CenterFreqChanged)
            {
                // Guarding with FireByCode keeps spinFreq_EditValueChanged from writing module
                // properties on every drag step.
                FireByCode = true;
                // An equal value is skipped, so repeated drag events with no movement cause no
                // spin update.
                if(e.CenterFreq != (double)pass.Center_Frequence_HZ[eBand])
                {
                    pass.Center_Frequence_HZ[eBand] = (decimal)e.CenterFreq;
                    UtilUI.SetFreqValue(spinFreq, (decimal)e.CenterFreq);
                }
                FireByCode = false;
            }
            else if (e.Event == ControlAllPass.AllPassEvent.BandwidthChanged)
            {
                if (e.Bandwidth != (double)pass.Bandwidth_octaves[eBand])
                {
                    FireByCode = true;
                    pass.Bandwidth_octaves[eBand] = (decimal)e.Bandwidth;
                    spinBandwidth.EditValue = (decimal)e.Bandwidth;
                    FireByCode = false;
                }
            }
            else if (e.Event == ControlAllPass.AllPassEvent.MovingEnded)
            {
                Module.SetPropertyValue("Center Frequence (Hz)", pass.Center_Frequence_HZ[eBand]);                
                Module.SetPropertyValueImmediately("Bandwidth (octaves)", pass.Bandwidth_octaves[eBand]);        
            }
        }
        /// <summary>
        /// Drag Points and Band stay editable because they only change the display and never write
        /// module properties. Disabling the graph blocks dragging.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            comboBand.ReadOnly = readOnly;
            spinFreq.ReadOnly = readOnly;
            spinBandwidth.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            checkBypassAll.ReadOnly = readOnly;			
			graphControl.Enabled = !readOnly;
        }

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
            this.components = new System.ComponentModel.Container();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.comboBand = new ControlComboBoxEdit();
            this.checkBypass = new ControlCheckEdit();
            this.spinFreq = new ControlSpinEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.graphControl = new ControlAllPass();
            this.spinBandwidth = new ControlSpinEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.checkBypassAll = new ControlCheckEdit();
            this.checkDragPoints = new DevExpress.XtraEditors.CheckEdit();
            this.checkBand = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDragPoints.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBand.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(692, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 304);
            this.barDockControlBottom.Size = new System.Drawing.Size(692, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 304);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(692, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 304);
            // 
            // comboBand
            // 
            this.comboBand.EditValue = "";
            this.comboBand.Location = new System.Drawing.Point(10, 38);
            this.comboBand.Name = "comboBand";
            this.comboBand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBand.Properties.DropDownRows = 15;
            this.comboBand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBand.Size = new System.Drawing.Size(101, 20);
            this.comboBand.TabIndex = 0;
            this.comboBand.SelectedIndexChanged += new System.EventHandler(this.comboBand_SelectedIndexChanged);
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(129, 271);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass";
            this.checkBypass.Size = new System.Drawing.Size(101, 19);
            this.checkBypass.TabIndex = 3;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // spinFreq
            // 
            this.spinFreq.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinFreq.Location = new System.Drawing.Point(10, 94);
            this.spinFreq.Name = "spinFreq";
            this.spinFreq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFreq.Properties.MaxValue = new decimal(new int[] {
            20000,
            0,
            0,
            0});
            this.spinFreq.Properties.MinValue = new decimal(new int[] {
            20,
            0,
            0,
            0});
            this.spinFreq.Size = new System.Drawing.Size(101, 20);
            this.spinFreq.TabIndex = 1;
            this.spinFreq.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 78);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Center Freq. (Hz)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Active Band";
            // 
            // graphControl
            // 
            this.graphControl.ActiveBandIndex = 0;
            this.graphControl.BackColor = System.Drawing.Color.White;
            this.graphControl.COL_STEPS = 10;
            this.graphControl.Location = new System.Drawing.Point(131, 5);
            this.graphControl.Name = "graphControl";
            this.graphControl.Size = new System.Drawing.Size(554, 260);
            this.graphControl.TabIndex = 30;
            this.graphControl.TabStop = false;
            this.graphControl.AllPassPropertyChanged += new ControlAllPass.PropertyChangeHandle(this.graphControl_AllPassPropertyChanged);
            // 
            // spinBandwidth
            // 
            this.spinBandwidth.EditValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinBandwidth.Location = new System.Drawing.Point(10, 148);
            this.spinBandwidth.Name = "spinBandwidth";
            this.spinBandwidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBandwidth.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.spinBandwidth.Properties.MaxValue = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.spinBandwidth.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            131072});
            this.spinBandwidth.Size = new System.Drawing.Size(101, 20);
            this.spinBandwidth.TabIndex = 2;
            this.spinBandwidth.EditValueChanged += new System.EventHandler(this.spinBandwidth_EditValueChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 132);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(85, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Bandwidth (Oct)";
            // 
            // checkBypassAll
            // 
            this.checkBypassAll.Location = new System.Drawing.Point(236, 271);
            this.checkBypassAll.Name = "checkBypassAll";
            this.checkBypassAll.Properties.Appearance.Options.UseFont = true;
            this.checkBypassAll.Properties.Caption = "Bypass All";
            this.checkBypassAll.Size = new System.Drawing.Size(101, 19);
            this.checkBypassAll.TabIndex = 4;
            this.checkBypassAll.CheckedChanged += new System.EventHandler(this.checkBypassAll_CheckedChanged);
            // 
            // checkDragPoints
            // 
            this.checkDragPoints.Location = new System.Drawing.Point(371, 271);
            this.checkDragPoints.Name = "checkDragPoints";
            this.checkDragPoints.Properties.Appearance.Options.UseFont = true;
            this.checkDragPoints.Properties.Caption = "Drag Points";
            this.checkDragPoints.Size = new System.Drawing.Size(101, 19);
            this.checkDragPoints.TabIndex = 5;
            this.checkDragPoints.CheckedChanged += new System.EventHandler(this.checkDragPoints_CheckedChanged);
            // 
            // checkBand
            // 
            this.checkBand.Location = new System.Drawing.Point(497, 271);
            this.checkBand.Name = "checkBand";
            this.checkBand.Properties.Appearance.Options.UseFont = true;
            this.checkBand.Properties.Caption = "Band";
            this.checkBand.Size = new System.Drawing.Size(101, 19);
            this.checkBand.TabIndex = 6;
            this.checkBand.CheckedChanged += new System.EventHandler(this.checkBand_CheckedChanged);
            // 
            // FormAllPass
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(692, 304);
            this.Controls.Add(this.graphControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.spinBandwidth);
            this.Controls.Add(this.checkBand);
            this.Controls.Add(this.checkDragPoints);
            this.Controls.Add(this.checkBypassAll);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.spinFreq);
            this.Controls.Add(this.comboBand);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.MinimizeBox = true;
            this.Name = "FormAllPass";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDragPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBand.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
