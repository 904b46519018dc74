using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RENRITIA.JALLAZO.Extends;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of the Audio Recorder block: record and stop, the recording settings, what the
    /// device reports (state, recorded time, disk space, current file) and its file manager.
    /// </summary>
    public class FormAudioRecorder : FormBaseCtrlDlg
    {
        private static readonly string[] C_FileFormats = new string[] { "WAV", "MP3" };

        private DataAudioRecorder dataAudioRecorder;
        private DelegateModuleAttrChanged m_ModuleAttrChangedPtr = null;

        private SimpleButton btnRecord;
        private SimpleButton btnStop;
        private SimpleButton btnFiles;
        private Label lblStatus;
        private GroupControl groupSettings;
        private ControlComboBoxEdit comboFileFormat;
        private ControlSpinEdit spinBitRate;
        private ControlSpinEdit spinSampleRate;
        private ControlTextEdit txtPrefix;
        private CheckEdit checkIncludeDate;
        private CheckEdit checkIncludeTime;
        private CheckEdit checkIncludeSequence;
        private ControlSpinEdit spinSequenceNumber;
        private ControlSpinEdit spinTotalSizeLimit;

        public FormAudioRecorder(CModule module) : base(module)
        {
            dataAudioRecorder = (DataAudioRecorder)Module.CoreData;
            InitializeComponent();
            Text = Module.InstanceTag;
            comboFileFormat.Properties.Items.AddRange(C_FileFormats);
            dataAudioRecorder.App.EventManager.ModuleDataChangedEvent += new DelegateModuleAttrChanged(OnModuleAttrChanged);
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }

        private void FormAudioRecorder_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The event manager outlives this form; a handler left attached would keep calling it.
            dataAudioRecorder.App.EventManager.ModuleDataChangedEvent -= new DelegateModuleAttrChanged(OnModuleAttrChanged);
        }

        private void OnModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            if (eArgs.SenderType == MySenderTypeJALLAZO.SenderType_ByUI || eArgs.CoreData != dataAudioRecorder)
                return;
            if (InvokeRequired)
            {
                if (m_ModuleAttrChangedPtr == null)
                    m_ModuleAttrChangedPtr = (s, a) => UpdateUIFromCoreData();
                BeginInvoke(m_ModuleAttrChangedPtr, sender, eArgs);
            }
            else
                UpdateUIFromCoreData();
        }

        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            DataAudioRecorder d = dataAudioRecorder;
            comboFileFormat.SelectedIndex = d.FileFormat >= 0 && d.FileFormat < C_FileFormats.Length ? d.FileFormat : -1;
            spinBitRate.Value = Math.Max(spinBitRate.Properties.MinValue, Math.Min(spinBitRate.Properties.MaxValue, d.BitRate));
            spinSampleRate.Value = Math.Max(spinSampleRate.Properties.MinValue, Math.Min(spinSampleRate.Properties.MaxValue, d.SampleRate));
            txtPrefix.Text = d.Prefix;
            checkIncludeDate.Checked = d.IncludeDate;
            checkIncludeTime.Checked = d.IncludeTime;
            checkIncludeSequence.Checked = d.IncludeSequence;
            spinSequenceNumber.Value = Math.Max(0, d.SequenceNumber);
            spinTotalSizeLimit.Value = Math.Max(0, d.TotalSizeLimit);
            bool bRecording = (MyPlayingStatus)d.State == MyPlayingStatus.PLS_Play;
            lblStatus.Text = (bRecording ? "Recording " : "Stopped ") + (d.RecordSeconds / 60) + ":" + (d.RecordSeconds % 60).ToString("00")
                + (string.IsNullOrEmpty(d.FileName) ? "" : "  " + d.FileName)
                + "\nDisk: " + d.AvailableDiskSize + " of " + d.TotalDiskSize + " MB free";
            btnRecord.Enabled = !bRecording;
            btnStop.Enabled = bRecording;
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            UpdateUIFromCoreData();
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            groupSettings.Enabled = !readOnly;
        }

        private void setting_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            DataAudioRecorder d = dataAudioRecorder;
            if (comboFileFormat.SelectedIndex >= 0) d.FileFormat = (sbyte)comboFileFormat.SelectedIndex;
            d.BitRate = Decimal.ToInt32(spinBitRate.Value);
            d.SampleRate = Decimal.ToInt32(spinSampleRate.Value);
            d.Prefix = txtPrefix.Text;
            d.IncludeDate = checkIncludeDate.Checked;
            d.IncludeTime = checkIncludeTime.Checked;
            d.IncludeSequence = checkIncludeSequence.Checked;
            d.SequenceNumber = Decimal.ToInt32(spinSequenceNumber.Value);
            d.TotalSizeLimit = Decimal.ToInt32(spinTotalSizeLimit.Value);
        }

        private void btnRecord_Click(object sender, EventArgs e)
        {
            dataAudioRecorder.do_cmd_record();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            dataAudioRecorder.do_cmd_stop();
        }

        private void btnFiles_Click(object sender, EventArgs e)
        {
            using (FormAudioRecorderFileMgr oForm = new FormAudioRecorderFileMgr(Module))
            {
                oForm.ShowDialog(this);
            }
        }

        private Label AddLabel(Control parent, string text, int x, int y)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(x, y + 3);
            label.Text = text;
            parent.Controls.Add(label);
            return label;
        }

        private ControlSpinEdit AddSpin(Control parent, int x, int y, int min, int max)
        {
            ControlSpinEdit spin = new ControlSpinEdit();
            spin.Location = new Point(x, y);
            spin.Size = new Size(80, 20);
            spin.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            spin.Properties.IsFloatValue = false;
            spin.Properties.MinValue = min;
            spin.Properties.MaxValue = max;
            spin.EditValueChanged += new EventHandler(this.setting_EditValueChanged);
            parent.Controls.Add(spin);
            return spin;
        }

        private CheckEdit AddCheck(Control parent, string caption, int x, int y)
        {
            CheckEdit check = new CheckEdit();
            check.Location = new Point(x, y);
            check.Size = new Size(120, 19);
            check.Properties.Caption = caption;
            check.CheckedChanged += new EventHandler(this.setting_EditValueChanged);
            parent.Controls.Add(check);
            return check;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.btnRecord = new SimpleButton();
            this.btnRecord.Location = new Point(12, 12);
            this.btnRecord.Size = new Size(75, 23);
            this.btnRecord.Text = "Record";
            this.btnRecord.Click += new EventHandler(this.btnRecord_Click);
            this.btnStop = new SimpleButton();
            this.btnStop.Location = new Point(93, 12);
            this.btnStop.Size = new Size(75, 23);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new EventHandler(this.btnStop_Click);
            this.btnFiles = new SimpleButton();
            this.btnFiles.Location = new Point(232, 12);
            this.btnFiles.Size = new Size(90, 23);
            this.btnFiles.Text = "Recordings...";
            this.btnFiles.Click += new EventHandler(this.btnFiles_Click);
            this.lblStatus = new Label();
            this.lblStatus.Location = new Point(12, 42);
            this.lblStatus.Size = new Size(310, 30);
            this.groupSettings = new GroupControl();
            this.groupSettings.Location = new Point(12, 78);
            this.groupSettings.Size = new Size(310, 230);
            this.groupSettings.Text = "Recording";
            AddLabel(groupSettings, "File Format", 10, 28);
            this.comboFileFormat = new ControlComboBoxEdit();
            this.comboFileFormat.Location = new Point(150, 28);
            this.comboFileFormat.Size = new Size(80, 20);
            this.comboFileFormat.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            this.comboFileFormat.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
            this.comboFileFormat.SelectedIndexChanged += new EventHandler(this.setting_EditValueChanged);
            this.groupSettings.Controls.Add(this.comboFileFormat);
            AddLabel(groupSettings, "Bit Rate (kbps)", 10, 54);
            this.spinBitRate = AddSpin(groupSettings, 150, 54, 8, 320);
            AddLabel(groupSettings, "Sample Rate (Hz)", 10, 80);
            this.spinSampleRate = AddSpin(groupSettings, 150, 80, 8000, 48000);
            AddLabel(groupSettings, "File Name Prefix", 10, 106);
            this.txtPrefix = new ControlTextEdit();
            this.txtPrefix.Location = new Point(150, 106);
            this.txtPrefix.Size = new Size(140, 20);
            this.txtPrefix.EditValueChanged += new EventHandler(this.setting_EditValueChanged);
            this.groupSettings.Controls.Add(this.txtPrefix);
            this.checkIncludeDate = AddCheck(groupSettings, "Include Date", 10, 132);
            this.checkIncludeTime = AddCheck(groupSettings, "Include Time", 150, 132);
            this.checkIncludeSequence = AddCheck(groupSettings, "Include Sequence", 10, 156);
            this.spinSequenceNumber = AddSpin(groupSettings, 150, 156, 0, 99999);
            AddLabel(groupSettings, "Total Size Limit (MB)", 10, 188);
            this.spinTotalSizeLimit = AddSpin(groupSettings, 150, 188, 0, 1000000);
            // 
            // FormAudioRecorder
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(334, 320);
            this.Controls.Add(this.btnRecord);
            this.Controls.Add(this.btnStop);
            this.Controls.Add(this.btnFiles);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.groupSettings);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "FormAudioRecorder";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += new FormClosedEventHandler(this.FormAudioRecorder_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
