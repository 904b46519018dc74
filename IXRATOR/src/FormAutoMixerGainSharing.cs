using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
#if JALLAZO
using RENRITIA.JALLAZO.DevGridOp;
#else
using IXRATOR.DevGridOp;
#endif

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Control dialog of the gain-sharing auto mixer: the matrix dialog over its inputs and mix
    /// (input mutes and levels, mix mute and level, the inputs taking part), with buttons for the
    /// direct outputs and for the live gain meter.
    /// </summary>
    public class FormAutoMixerGainSharing : FormMatrix
    {
        private readonly DataAutoGainSharing auto;
        private FormAutoMixerGainSharingDirectOutput m_FormDirectOutput;

        /// <summary>The open gain meter, or null.</summary>
        public FormAutoMixerGainSharingMeter FormMeter;

        public FormAutoMixerGainSharing(CModule module)
            : base(module)
        {
            auto = (DataAutoGainSharing)module.CoreData;
            SimpleButton btnDirect = new SimpleButton { Text = "Direct Outputs", Width = 100, Enabled = auto.EnableDirectOutputs };
            btnDirect.Click += delegate
            {
                if (m_FormDirectOutput == null || m_FormDirectOutput.IsDisposed)
                    m_FormDirectOutput = new FormAutoMixerGainSharingDirectOutput(this, module);
                m_FormDirectOutput.Show(this);
            };
            SimpleButton btnMeter = new SimpleButton { Text = "Gain Meter", Width = 100 };
            btnMeter.Click += delegate
            {
                if (FormMeter == null || FormMeter.IsDisposed)
                    FormMeter = new FormAutoMixerGainSharingMeter(module);
                FormMeter.Show(this);
            };
            panelButtons.Controls.Add(btnDirect);
            panelButtons.Controls.Add(btnMeter);
        }

        protected override bool HasCrosspointLevels
        {
            get { return false; }
        }

        /// <summary>After a batch of grid edits the property grid is rebuilt once.</summary>
        public void UpdateBatchForPropertyGrid(CDevGridMatrixFormFuncs.EnumBatchDataType type)
        {
            Module.RebuildProperties();
            Module.RaiseModulePropertyChanged();
        }

        /// <summary>
        /// A single cell edit rebuilds the property grid too: its rows are "Input N Muted" and
        /// "State N", not the matrix rows the shared edit handler writes.
        /// </summary>
        protected override void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
        {
            base.m_GridOpManager_GridEditValueChanged(sender, e);
            if (!FireByCode)
                UpdateBatchForPropertyGrid(e.GridPosition == DevGridPosition.Main
                    ? CDevGridMatrixFormFuncs.EnumBatchDataType.State : CDevGridMatrixFormFuncs.EnumBatchDataType.Input);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (m_FormDirectOutput != null && !m_FormDirectOutput.IsDisposed)
                m_FormDirectOutput.Close();
            if (FormMeter != null && !FormMeter.IsDisposed)
                FormMeter.Close();
            base.OnFormClosed(e);
        }
    }

    /// <summary>
    /// The direct outputs of the gain-sharing auto mixer: one per input, each with mute and level.
    /// </summary>
    public class FormAutoMixerGainSharingDirectOutput : XtraForm
    {
        public readonly FormAutoMixerGainSharing ParentFormAuto;
        private readonly DataAutoGainSharing auto;
        private readonly CModule m_Module;

        public FormAutoMixerGainSharingDirectOutput(FormAutoMixerGainSharing parent, CModule module)
        {
            ParentFormAuto = parent;
            m_Module = module;
            auto = (DataAutoGainSharing)module.CoreData;
            Text = "Direct Outputs";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 12 + auto.N * 26);
            for (int i = 0; i < auto.N; i++)
            {
                int ch = i;
                CheckEdit mute = new CheckEdit { Location = new Point(12, 10 + i * 26), Width = 160, Checked = auto.DirectOutput_Muted[i] };
                mute.Properties.Caption = (auto.DirectOutput_Identifier[i] ?? (i + 1).ToString()) + " Muted";
                SpinEdit level = new SpinEdit { Location = new Point(180, 10 + i * 26), Width = 120 };
                level.Properties.MinValue = auto.DirectOutput_LevelMin[i];
                level.Properties.MaxValue = auto.DirectOutput_LevelMax[i];
                level.Value = auto.DirectOutput_Level[i];
                mute.CheckedChanged += delegate { auto.DirectOutput_Muted[ch] = mute.Checked; Edited(); };
                level.EditValueChanged += delegate { auto.DirectOutput_Level[ch] = level.Value; Edited(); };
                Controls.Add(mute);
                Controls.Add(level);
            }
        }

        /// <summary>An edit marks the design changed and rebuilds the property grid's "Direct Output N" rows.</summary>
        private void Edited()
        {
            m_Module.OnDocumentChanged();
            ParentFormAuto.UpdateBatchForPropertyGrid(CDevGridMatrixFormFuncs.EnumBatchDataType.DirectOutput);
        }
    }

    /// <summary>
    /// The live gain each input of the gain-sharing auto mixer gets, as the device reports it
    /// (DataAutoGainSharing.Status, dB).
    /// </summary>
    public class FormAutoMixerGainSharingMeter : FormStatusCtrlDlg
    {
        private readonly DataAutoGainSharing auto;
        private readonly ProgressBarControl[] bars;

        public FormAutoMixerGainSharingMeter(CModule module)
            : base(module)
        {
            auto = (DataAutoGainSharing)module.CoreData;
            Text = "Gain Meter";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 12 + auto.N * 24);
            bars = new ProgressBarControl[auto.N];
            for (int i = 0; i < auto.N; i++)
            {
                Controls.Add(new Label { Text = (i + 1).ToString(), Location = new Point(8, 12 + i * 24), Width = 24 });
                bars[i] = new ProgressBarControl { Location = new Point(36, 10 + i * 24), Size = new Size(210, 18) };
                bars[i].Properties.Minimum = -100;
                bars[i].Properties.Maximum = 0;
                Controls.Add(bars[i]);
            }
            StatusAttrType = EnumAttrType.GSAutoM_Status;
            OpenStatus(StatusAttrType);
        }

        /// <summary>Shows the reported gains; called off the UI thread by the status handler.</summary>
        public void UpdateStatus()
        {
            if (StopStatusUpdate || IsDisposed)
                return;
            if (InvokeRequired)
            {
                IsInvoking = true;
                BeginInvoke(new MethodInvoker(UpdateStatus));
                IsInvoking = false;
                return;
            }
            for (int i = 0; i < bars.Length && i < auto.Status.Length; i++)
                bars[i].Position = (int)Math.Max(-100, Math.Min(0, auto.Status[i]));
        }
    }
}
