using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Editor window for one equaliser module. It keeps the band fields, the response graph, the
    /// module's data and its property grid in step, and locks editing for users without write
    /// rights.
    /// </summary>
    public class FormEq : FormBaseCtrlDlg
    {
        DataEq eq;
        int N;

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.SimpleButton btnFlattenBand;
        private DevExpress.XtraEditors.SimpleButton btnFlattenAll;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.CheckEdit checkBand;
        private DevExpress.XtraEditors.CheckEdit checkDragPoints;
        private ControlEq graphControl;
        private ControlComboBoxEdit comboBand;
        private ControlSpinEdit spinBandwidth;
        private ControlSpinEdit spinGain;
        private ControlSpinEdit spinFreq;
        private ControlCheckEdit checkBypassAll;
        private ControlCheckEdit checkBypass;
        private System.ComponentModel.IContainer components = null;

        public FormEq(CModule module)
            : base(module)
        {
            // The band count comes from the module prototype. InitUI needs it before any band can
            // be selected.
            N = module.ModuleProto.nPara;           
            eq = (DataEq)Module.CoreData;

            InitializeComponent();
            InitUI();

            // Values are loaded only after InitUI has filled the combo. Otherwise setting
            // SelectedIndex to eq.BandIndex would have no item to select.
            UpdateUIFromCoreData();
            // Privileges are applied last, so the locked state is set on controls that already
            // hold their values.
            UpdateUIForPrivilege();
        }

        #region Must Impl.

        /// <summary>
        /// Adds one item per band ("Band 1" to "Band N"). Indices 0 to N-1 match eq.BandIndex and
        /// the per-band arrays.
        /// </summary>
        public void InitUI()
        {
            comboBand.Properties.Items.Clear();
            for (int i = 0; i < N; i++)
                comboBand.Properties.Items.Add("Band " + (i + 1));

            this.Text = Module.ModuleProto.FullName;
        }

        public override void UpdateUIFromCoreData()
        {
            // Setting controls from code raises their change handlers. While FireByCode is true
            // those handlers return at once, so loading never writes back to eq or the module.
            FireByCode = true;

            int bandIndex = eq.BandIndex;
            comboBand.SelectedIndex = bandIndex;
            UtilUI.SetFreqValue(spinFreq, eq.Center_Frequence_HZ[bandIndex]);
            spinGain.EditValue = eq.Filter_Gain_dB[bandIndex];
            spinBandwidth.EditValue = eq.Bandwidth_octaves[bandIndex];
            checkBypass.Checked = eq.Bypass_Band[bandIndex];
            checkBypassAll.Checked = eq.Bypass_All;

            checkDragPoints.Checked = eq.ShowDragPoints;
            checkBand.Checked = eq.ShowSingleBandCurve;

            graphControl.BypassAll = eq.Bypass_All;
            graphControl.ShowDragPoints = eq.ShowDragPoints;
            graphControl.ShowSingleBandCurve = eq.ShowSingleBandCurve;
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            // Set after SetGraphPara, so the active band refers to the parameter set just passed
            // in.
            graphControl.ActiveBandIndex = eq.BandIndex;
            
            FireByCode = false;
        }
        #endregion

        #region Update UI

        /// <summary>
        /// Reacts to edits made in the property grid. The sender is the changed descriptor. Its
        /// Name must match the exact strings passed to SetPropertyValue elsewhere.
        /// </summary>
        public override void ModulePropertyChangedOutside(Object sender, EventArgs args)
        {
            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;
            int bandIndex = eq.BandIndex;

            if (pd.Name == "Band")
            {
                // Only the form is switched. SwitchPropertyBand is not called here because the
                // grid already holds the new band.
                SwitchBand(bandIndex);
            }
            else if (pd.Name == "Center Frequence (Hz)")
            {
                UtilUI.SetFreqValue(spinFreq, eq.Center_Frequence_HZ[bandIndex]);
            }
            else if (pd.Name == "Bandwidth (octaves)")
            {
                spinBandwidth.Value = eq.Bandwidth_octaves[bandIndex];
            }
            else if (pd.Name == "Filter Gain (dB)")
            {
                spinGain.Value = eq.Filter_Gain_dB[bandIndex];
            }
            else if (pd.Name == "Bypass Band")
            {
                checkBypass.Checked = eq.Bypass_Band[bandIndex];
            }
            else if (pd.Name == "Bypass All")
            {
                checkBypassAll.Checked = eq.Bypass_All;
            }
        }

        /// <summary>
        /// Points the property grid at band i and loads that band's values into it.
        /// </summary>
        private void SwitchPropertyBand(int i)
        {
            eq.BandIndex = i;

            Module.SetPropertyValue("Band", eq.Band[i]);
            Module.SetPropertyValue("Center Frequence (Hz)", eq.Center_Frequence_HZ[i]);
            Module.SetPropertyValue("Bandwidth (octaves)", eq.Bandwidth_octaves[i]);
            Module.SetPropertyValue("Filter Gain (dB)", eq.Filter_Gain_dB[i]);
            Module.SetPropertyValue("Bypass Band", eq.Bypass_Band[i] ? "YES" : "NO");

            Module.propertyGrid.Refresh();
        }

        #endregion

        #region UI Handle

        private void comboBand_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int i = comboBand.SelectedIndex;

            // The form is switched before the grid is pushed. SwitchBand does its own FireByCode
            // guarding, so updating the fields does not republish each value.
            SwitchBand(i);
            SwitchPropertyBand(i);
        }

        private void SwitchBand(int i)
        {
            FireByCode = true;

            eq.BandIndex = i;
            comboBand.SelectedIndex = i;
            UtilUI.SetFreqValue(spinFreq, eq.Center_Frequence_HZ[i]);
            spinGain.Value = eq.Filter_Gain_dB[i];
            spinBandwidth.Value = eq.Bandwidth_octaves[i];
            checkBypass.Checked = eq.Bypass_Band[i];

            graphControl.ActiveBandIndex = i;

            FireByCode = false;
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int bandIndex = eq.BandIndex;
            // Stored to 2 decimals: 1234.5678 Hz becomes 1234.57. Decimal Math.Round rounds
            // midpoints to even, so 100.125 becomes 100.12.
            decimal freq = Math.Round(spinFreq.Value, 2);
            eq.Center_Frequence_HZ[bandIndex] = freq;
            // Writes the rounded value back, so the field shows exactly what is stored.
            UtilUI.SetFreqValue(spinFreq, eq.Center_Frequence_HZ[bandIndex]);

            Module.SetPropertyValueImmediately("Center Frequence (Hz)", freq);
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void spinGain_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int bandIndex = eq.BandIndex;
            // Stored to 1 decimal: 3.26 dB becomes 3.3, and 2.25 becomes 2.2 (midpoint to even).
            decimal gain = Math.Round(spinGain.Value, 1);
            eq.Filter_Gain_dB[bandIndex] = gain;
            spinGain.EditValue = gain;

            Module.SetPropertyValueImmediately("Filter Gain (dB)", gain);
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void spinBandwidth_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int bandIndex = eq.BandIndex;
            // Stored to 3 decimals: 0.12345 octaves becomes 0.123.
            decimal octave = Math.Round(spinBandwidth.Value, 3);
            eq.Bandwidth_octaves[bandIndex] = octave;
            spinBandwidth.EditValue = octave;

            Module.SetPropertyValueImmediately("Bandwidth (octaves)", octave);
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int bandIndex = eq.BandIndex;
            eq.Bypass_Band[bandIndex] = checkBypass.Checked;

            // The grid property is set as the text YES or NO, not as a bool.
            Module.SetPropertyValueImmediately("Bypass Band", eq.Bypass_Band[bandIndex] ? "YES" : "NO");
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void checkBypassAll_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            eq.Bypass_All = checkBypassAll.Checked;

            Module.SetPropertyValueImmediately("Bypass All", eq.Bypass_All ? "YES" : "NO");
            graphControl.BypassAll = eq.Bypass_All;
            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }
        #endregion

        #region GraphControl Changed 

        private void graphControl_EqPropertyChanged(object sender, ControlEq.EqEventArgs e)
        {
            // Graph events carry the band index themselves. A drag on a point may concern a band
            // other than the one shown.
            int bandIndex = e.ActiveBandIndex;
            if (e.Event == ControlEq.EqEvent.ActiveBandChanged)
            {
                // Skips the switch when the combo already shows this band, so a click on the
                // active point does nothing more.
                if (bandIndex != comboBand.SelectedIndex)
                {
                    SwitchBand(bandIndex);
                    SwitchPropertyBand(bandIndex);
                }
            }
            else if (e.Event == ControlEq.EqEvent.FreqGainChanged)
            {
                // During a drag only eq and the fields change. The spin handlers are held off, so
                // the module is not written for every mouse move.
                FireByCode = true;

                // Compares at stored precision, so mouse moves smaller than 0.01 Hz or 0.1 dB
                // leave the fields untouched.
                if (eq.Center_Frequence_HZ[bandIndex] != Math.Round((decimal)e.CenterFreq, 2))
                {
                    if (AppSettings.EnableVSPrint)
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Mouse Freq = " + Math.Round((decimal)e.CenterFreq, 2));
                   
                    eq.Center_Frequence_HZ[bandIndex] = Math.Round((decimal)e.CenterFreq, 2);
                    UtilUI.SetFreqValue(spinFreq, eq.Center_Frequence_HZ[bandIndex]);
                }

                if (eq.Filter_Gain_dB[bandIndex] != Math.Round((decimal)e.Gain, 1))
                {
                    if (AppSettings.EnableVSPrint)
                    System.Diagnostics.Debug.Print(Environment.TickCount + " Mouse Gain = " + Math.Round((decimal)e.Gain, 1));

                    eq.Filter_Gain_dB[bandIndex] = Math.Round((decimal)e.Gain, 1);
                    spinGain.Value = eq.Filter_Gain_dB[bandIndex];
                }

                FireByCode = false;
            }
            else if (e.Event == ControlEq.EqEvent.BandwidthChanged)
            {
                FireByCode = true;

                if (eq.Bandwidth_octaves[bandIndex] != Math.Round((decimal)e.Bandwidth, 3))
                {
                    eq.Bandwidth_octaves[bandIndex] = Math.Round((decimal)e.Bandwidth, 3);
                    spinBandwidth.Value = eq.Bandwidth_octaves[bandIndex];
                }

                FireByCode = false;
            }
            else if (e.Event == ControlEq.EqEvent.MovingEnded)
            {
                // The values gathered during the drag are published once, when the mouse is
                // released.
                Module.SetPropertyValue("Center Frequence (Hz)", eq.Center_Frequence_HZ[bandIndex]);
                Module.SetPropertyValue("Filter Gain (dB)", eq.Filter_Gain_dB[bandIndex]);
                Module.SetPropertyValueImmediately("Bandwidth (octaves)", eq.Bandwidth_octaves[bandIndex]);
            }

            
        }

        #endregion

        #region Util Practice

        private void btnFlattenBand_Click(object sender, EventArgs e)
        {
            int bandIndex = eq.BandIndex;
            // While FireByCode is false, changing the spin runs spinGain_EditValueChanged, which
            // stores and publishes the active band's gain.
            spinGain.Value = 0;
            eq.Filter_Gain_dB[bandIndex] = 0;

            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void btnFlattenAll_Click(object sender, EventArgs e)
        {
            spinGain.Value = 0;
            for (int i = 0; i < N; i++)
                eq.Filter_Gain_dB[i] = 0;

            graphControl.SetGraphPara(eq.Center_Frequence_HZ.ToDoubleArray(), eq.Filter_Gain_dB.ToDoubleArray(), eq.Bandwidth_octaves.ToDoubleArray(), eq.Bypass_Band.ToArray());
            graphControl.Invalidate();
        }

        private void checkDragPoints_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            eq.ShowDragPoints = checkDragPoints.Checked;
            graphControl.ShowDragPoints = checkDragPoints.Checked;
            graphControl.CreateCurvesAndPoints();
            graphControl.Invalidate();
        }

        private void checkBand_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            eq.ShowSingleBandCurve = checkBand.Checked;
            graphControl.ShowSingleBandCurve = checkBand.Checked;
            // Cleared first, so CreateCurvesAndPoints rebuilds the curve set for the new
            // single-band mode.
            graphControl.Curves = null;
            graphControl.CreateCurvesAndPoints();
            graphControl.Invalidate();

        }
        #endregion

        #region Util Function

        /// <summary>
        /// The display options (drag points, single-band curve) stay editable. Disabling the graph
        /// blocks dragging points.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            comboBand.ReadOnly = readOnly;
            spinFreq.ReadOnly = readOnly;
            spinGain.ReadOnly = readOnly;
            spinBandwidth.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            checkBypassAll.ReadOnly = readOnly;
            btnFlattenBand.Enabled = !readOnly;
            btnFlattenAll.Enabled = !readOnly;
            graphControl.Enabled = !readOnly;

        }

        #endregion

        #region Windows Form Designer generated code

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
            this.btnFlattenBand = new DevExpress.XtraEditors.SimpleButton();
            this.checkBypass = new ControlCheckEdit();
            this.checkBypassAll = new ControlCheckEdit();
            this.spinFreq = new ControlSpinEdit();
            this.spinGain = new ControlSpinEdit();
            this.spinBandwidth = new ControlSpinEdit();
            this.btnFlattenAll = new DevExpress.XtraEditors.SimpleButton();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.checkDragPoints = new DevExpress.XtraEditors.CheckEdit();
            this.checkBand = new DevExpress.XtraEditors.CheckEdit();
            this.graphControl = new ControlEq();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGain.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).BeginInit();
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
            this.barDockControlTop.Size = new System.Drawing.Size(676, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 296);
            this.barDockControlBottom.Size = new System.Drawing.Size(676, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 296);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(676, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 296);
            // 
            // comboBand
            // 
            this.comboBand.EditValue = "";
            this.comboBand.Location = new System.Drawing.Point(12, 26);
            this.comboBand.Name = "comboBand";
            this.comboBand.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBand.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBand.Size = new System.Drawing.Size(101, 20);
            this.comboBand.TabIndex = 0;
            this.comboBand.SelectedIndexChanged += new System.EventHandler(this.comboBand_SelectedIndexChanged);
            // 
            // btnFlattenBand
            // 
            this.btnFlattenBand.Location = new System.Drawing.Point(12, 230);
            this.btnFlattenBand.Name = "btnFlattenBand";
            this.btnFlattenBand.Size = new System.Drawing.Size(101, 23);
            this.btnFlattenBand.TabIndex = 4;
            this.btnFlattenBand.Text = "Flatten Band";
            this.btnFlattenBand.Click += new System.EventHandler(this.btnFlattenBand_Click);
            // 
            // checkBypass
            // 
            this.checkBypass.Location = new System.Drawing.Point(187, 268);
            this.checkBypass.Name = "checkBypass";
            this.checkBypass.Properties.Appearance.Options.UseFont = true;
            this.checkBypass.Properties.Caption = "Bypass Band";
            this.checkBypass.Size = new System.Drawing.Size(101, 19);
            this.checkBypass.TabIndex = 6;
            this.checkBypass.CheckedChanged += new System.EventHandler(this.checkBypass_CheckedChanged);
            // 
            // checkBypassAll
            // 
            this.checkBypassAll.Location = new System.Drawing.Point(310, 268);
            this.checkBypassAll.Name = "checkBypassAll";
            this.checkBypassAll.Properties.Appearance.Options.UseFont = true;
            this.checkBypassAll.Properties.Caption = "Bypass All";
            this.checkBypassAll.Size = new System.Drawing.Size(89, 19);
            this.checkBypassAll.TabIndex = 7;
            this.checkBypassAll.CheckedChanged += new System.EventHandler(this.checkBypassAll_CheckedChanged);
            // 
            // spinFreq
            // 
            this.spinFreq.EditValue = 20m;
            this.spinFreq.Location = new System.Drawing.Point(12, 79);
            this.spinFreq.Name = "spinFreq";
            this.spinFreq.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinFreq.Properties.MaxValue = 20000m;
            this.spinFreq.Properties.MinValue = 20m;
            this.spinFreq.Size = new System.Drawing.Size(101, 20);
            this.spinFreq.TabIndex = 1;
            this.spinFreq.EditValueChanged += new System.EventHandler(this.spinFreq_EditValueChanged);
            // 
            // spinGain
            // 
            this.spinGain.EditValue = 1m;
            this.spinGain.Location = new System.Drawing.Point(12, 129);
            this.spinGain.Name = "spinGain";
            this.spinGain.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinGain.Properties.Increment = 0.1m;
            this.spinGain.Properties.MaxValue = 15m;
            this.spinGain.Properties.MinValue = -30m;
            this.spinGain.Size = new System.Drawing.Size(101, 20);
            this.spinGain.TabIndex = 2;
            this.spinGain.EditValueChanged += new System.EventHandler(this.spinGain_EditValueChanged);
            // 
            // spinBandwidth
            // 
            this.spinBandwidth.EditValue = 0.01m;
            this.spinBandwidth.Location = new System.Drawing.Point(12, 179);
            this.spinBandwidth.Name = "spinBandwidth";
            this.spinBandwidth.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinBandwidth.Properties.Increment = 0.01m;
            this.spinBandwidth.Properties.MaxValue = 4m;
            this.spinBandwidth.Properties.MinValue = 0.01m;
            this.spinBandwidth.Size = new System.Drawing.Size(101, 20);
            this.spinBandwidth.TabIndex = 3;
            this.spinBandwidth.EditValueChanged += new System.EventHandler(this.spinBandwidth_EditValueChanged);
            // 
            // btnFlattenAll
            // 
            this.btnFlattenAll.Location = new System.Drawing.Point(12, 262);
            this.btnFlattenAll.Name = "btnFlattenAll";
            this.btnFlattenAll.Size = new System.Drawing.Size(101, 23);
            this.btnFlattenAll.TabIndex = 5;
            this.btnFlattenAll.Text = "Flatten All";
            this.btnFlattenAll.Click += new System.EventHandler(this.btnFlattenAll_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(92, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Center Freq. (Hz)";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 13);
            this.label1.TabIndex = 25;
            this.label1.Text = "Active Band";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 108);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 13);
            this.label2.TabIndex = 25;
            this.label2.Text = "Gain (dB)";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 158);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(85, 13);
            this.label3.TabIndex = 25;
            this.label3.Text = "Bandwidth (Oct)";
            // 
            // checkDragPoints
            // 
            this.checkDragPoints.Location = new System.Drawing.Point(417, 268);
            this.checkDragPoints.Name = "checkDragPoints";
            this.checkDragPoints.Properties.Appearance.Options.UseFont = true;
            this.checkDragPoints.Properties.Caption = "Drag Points";
            this.checkDragPoints.Size = new System.Drawing.Size(89, 19);
            this.checkDragPoints.TabIndex = 8;
            this.checkDragPoints.CheckedChanged += new System.EventHandler(this.checkDragPoints_CheckedChanged);
            // 
            // checkBand
            // 
            this.checkBand.Location = new System.Drawing.Point(536, 268);
            this.checkBand.Name = "checkBand";
            this.checkBand.Properties.Appearance.Options.UseFont = true;
            this.checkBand.Properties.Caption = "Band";
            this.checkBand.Size = new System.Drawing.Size(58, 19);
            this.checkBand.TabIndex = 9;
            this.checkBand.CheckedChanged += new System.EventHandler(this.checkBand_CheckedChanged);
            // 
            // graphControl
            // 
            this.graphControl.ActiveBandIndex = 0;
            this.graphControl.BackColor = System.Drawing.Color.White;
            this.graphControl.COL_STEPS = 10;
            this.graphControl.Location = new System.Drawing.Point(131, 5);
            this.graphControl.Name = "graphControl";
            this.graphControl.Size = new System.Drawing.Size(540, 255);
            this.graphControl.TabIndex = 30;
            this.graphControl.TabStop = false;
            this.graphControl.EqPropertyChanged += new ControlEq.PropertyChangeHandle(this.graphControl_EqPropertyChanged);
            // 
            // FormEq
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(676, 296);
            this.Controls.Add(this.graphControl);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.checkBand);
            this.Controls.Add(this.checkDragPoints);
            this.Controls.Add(this.checkBypassAll);
            this.Controls.Add(this.checkBypass);
            this.Controls.Add(this.btnFlattenAll);
            this.Controls.Add(this.btnFlattenBand);
            this.Controls.Add(this.spinBandwidth);
            this.Controls.Add(this.spinGain);
            this.Controls.Add(this.spinFreq);
            this.Controls.Add(this.comboBand);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormEq";
            this.ShowInTaskbar = false;
            this.Text = "";
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBand.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBypassAll.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinFreq.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinGain.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinBandwidth.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkDragPoints.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkBand.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
