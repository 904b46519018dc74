using System;
using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Control dialog of the high and low shelf filters: cutoff frequency, gain and bypass, and the
    /// curve whose point can be dragged. Built like FormHighLowPass.
    /// </summary>
    public class FormShelf : FormBaseCtrlDlg
    {
        private readonly DataShelf shelf;
        private readonly ControlSpinEdit spinFreq = new ControlSpinEdit();
        private readonly ControlSpinEdit spinGain = new ControlSpinEdit();
        private readonly ControlCheckEdit checkBypass = new ControlCheckEdit();
        private readonly ControlShelf graphControl = new ControlShelf();

        public FormShelf(CModule module)
            : base(module)
        {
            shelf = (DataShelf)Module.CoreData;
            InitializeComponent();
            UpdateUIFromCoreData();
            Text = shelf.IsHigh ? "High Shelf Filter" : "Low Shelf Filter";
            UpdateUIForPrivilege();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Label labelFreq = new Label { Text = "Cutoff Frequency (Hz)", Location = new Point(10, 20), AutoSize = true };
            Label labelGain = new Label { Text = "Gain (dB)", Location = new Point(10, 70), AutoSize = true };
            spinFreq.Location = new Point(10, 38);
            spinFreq.Size = new Size(101, 20);
            spinFreq.Properties.MinValue = 20;
            spinFreq.Properties.MaxValue = 20000;
            spinFreq.EditValueChanged += spinFreq_EditValueChanged;
            spinGain.Location = new Point(10, 88);
            spinGain.Size = new Size(101, 20);
            spinGain.Properties.MinValue = -27;
            spinGain.Properties.MaxValue = 9;
            spinGain.Properties.Increment = 0.1m;
            spinGain.EditValueChanged += spinGain_EditValueChanged;
            checkBypass.Location = new Point(10, 124);
            checkBypass.Properties.Caption = "Bypass";
            checkBypass.CheckedChanged += checkBypass_CheckedChanged;
            graphControl.Location = new Point(131, 5);
            graphControl.Size = new Size(540, 255);
            graphControl.IsHigh = shelf.IsHigh;
            graphControl.ShelfPropertyChanged += graphControl_ShelfPropertyChanged;
            Controls.AddRange(new Control[] { labelFreq, spinFreq, labelGain, spinGain, checkBypass, graphControl });
            ClientSize = new Size(676, 267);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ResumeLayout(false);
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            UtilUI.SetFreqValue(spinFreq, shelf.Cutoff_Frequency);
            spinGain.Value = shelf.Gain;
            checkBypass.Checked = shelf.Bypass;
            UpdateGraph();
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;
            if (pd.Name == "Cutoff Frequency" || pd.Name == "Filter Gain (dB)" || pd.Name == "Bypass")
                UpdateUIFromCoreData();
        }

        private void UpdateGraph()
        {
            graphControl.SetGraphPara(Decimal.ToDouble(shelf.Cutoff_Frequency), Decimal.ToDouble(shelf.Gain));
            graphControl.Bypass(shelf.Bypass);
            graphControl.Refresh();
        }

        private void spinFreq_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            decimal value = Math.Round(spinFreq.Value, 2);
            shelf.Cutoff_Frequency = value;
            Module.SetPropertyValueImmediately("Cutoff Frequency", value);
            UpdateGraph();
        }

        private void spinGain_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            decimal value = Math.Round(spinGain.Value, 1);
            shelf.Gain = value;
            Module.SetPropertyValueImmediately("Filter Gain (dB)", value);
            UpdateGraph();
        }

        private void checkBypass_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            shelf.Bypass = checkBypass.Checked;
            Module.SetPropertyValueImmediately("Bypass", shelf.Bypass ? "YES" : "NO");
            UpdateGraph();
        }

        /// <summary>While dragging only the editors follow; the module takes the values when the drag ends.</summary>
        private void graphControl_ShelfPropertyChanged(object sender, ControlShelf.ShelfEventArgs e)
        {
            if (e.Event == ControlShelf.ShelfEvent.FreqGainChanged)
            {
                FireByCode = true;
                shelf.Cutoff_Frequency = Math.Round((decimal)e.CutoffFreq, 2);
                shelf.Gain = Math.Round((decimal)e.Gain, 1);
                UtilUI.SetFreqValue(spinFreq, shelf.Cutoff_Frequency);
                spinGain.Value = shelf.Gain;
                FireByCode = false;
            }
            else if (e.Event == ControlShelf.ShelfEvent.MovingEnded)
            {
                Module.SetPropertyValueImmediately("Cutoff Frequency", shelf.Cutoff_Frequency);
                Module.SetPropertyValueImmediately("Filter Gain (dB)", shelf.Gain);
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            spinFreq.ReadOnly = readOnly;
            spinGain.ReadOnly = readOnly;
            checkBypass.ReadOnly = readOnly;
            graphControl.Enabled = !readOnly;
        }
    }
}
