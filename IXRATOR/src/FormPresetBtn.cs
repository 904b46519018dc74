using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RENRITIA.DrawLib;
using RENRITIA.Utils;
using Node;
using DevExpress.XtraBars.Ribbon;

#if JALLAZO
namespace RENRITIA.JALLAZO {
#else
namespace IXRATOR {
#endif
    public partial class FormPresetBtn : FormBaseScroll, IEmbedForm {
        private DataPresetBtn presetBtn;
        private int N;
        private CControlStateManager m_ControlStateManager = new CControlStateManager();
        private LabelControl[] labelNo;
        private ComboBoxEdit[] comboPresets;
        private SimpleButton[] btnRecalls;

        public FormPresetBtn(CModule module)
            : base(module) {
            presetBtn = (DataPresetBtn)Module.CoreData;
            N = presetBtn.N;
            InitializeComponent();
            InitUI();
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }

        #region UI
        private void InitUI() {
            FireByCode = true;

            string[] presetNamesCombined = UtilPreset.GetCombinePresetNames(Module.View.ListPreset);

            labelNo = new LabelControl[N];
            comboPresets = new ControlComboBoxEdit[N];
            btnRecalls = new SimpleButton[N];

            #region Form UI
            SuspendLayout();

            labelNoHead = new LabelControl() {
                AutoSize = true,
                Location = new System.Drawing.Point(8, 10),
                Text = "No."
            };

            labelComboHead = new LabelControl() {
                AutoSizeMode = LabelAutoSizeMode.Horizontal,
                Size = new System.Drawing.Size(150, 20),
                Location = new System.Drawing.Point(35, 10)
            };
            labelComboHead.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            labelComboHead.Text = "Preset ID / Preset Name";

            scrollControl.Controls.Add(this.labelNoHead);
            scrollControl.Controls.Add(this.labelComboHead);

            int ctrlHeight = 27;
            for (int i = 0; i < N; ++i) {
                labelNo[i] = new LabelControl();
                comboPresets[i] = new ControlComboBoxEdit();
                btnRecalls[i] = new SimpleButton();

                ((System.ComponentModel.ISupportInitialize)(this.comboPresets[i].Properties)).BeginInit();

                labelNo[i].AutoSize = true;
                // The label, combo and button are offset 38, 35 and 32 so they line up by row; at
                // i = 2 these are 92, 89 and 86.
                labelNo[i].Location = new System.Drawing.Point(10, 38 + ctrlHeight * i);
                labelNo[i].Text = (i + 1).ToString();

                comboPresets[i].Properties.Buttons.AddRange(new EditorButton[] {new EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
                comboPresets[i].Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
                comboPresets[i].Properties.DropDownRows = 20;
                comboPresets[i].Size = new System.Drawing.Size(150, 22);
                comboPresets[i].Location = new System.Drawing.Point(35, 35 + ctrlHeight * i);
                // Tab order alternates combo and button: row 0 uses 0 and 1, row 1 uses 2 and 3.
                comboPresets[i].TabIndex = 2 * i;
                comboPresets[i].SelectedIndexChanged += new System.EventHandler(this.comboPreset_SelectedIndexChanged);

                btnRecalls[i].Text = "Recall";
                btnRecalls[i].TabIndex = 2 * i + 1;
                btnRecalls[i].Size = new System.Drawing.Size(50, ctrlHeight - 2);
                btnRecalls[i].Location = new System.Drawing.Point(190, 32 + ctrlHeight * i);
                btnRecalls[i].Click += new System.EventHandler(this.btnRecall_Click);

                scrollControl.Controls.Add(labelNo[i]);
                scrollControl.Controls.Add(comboPresets[i]);
                scrollControl.Controls.Add(btnRecalls[i]);
                ((System.ComponentModel.ISupportInitialize)(this.comboPresets[i].Properties)).EndInit();
            }

            ResumeLayout(false);
            // Sized from the last row, so N must be at least 1.
            ClientSize = new System.Drawing.Size(btnRecalls[N - 1].Right + 5, btnRecalls[N - 1].Bottom + 5);
            Text = "Preset Button " + N.ToString();

            ResumeLayout(false);

            // Captured after final sizing; NormalizeForm returns to this size.
            m_ControlStateManager.OldFormSize = Size;

            #endregion

            FireByCode = false;
        }

        public override void UpdateUIFromCoreData() {
            // The previous flag is restored rather than cleared, so a caller that already
            // suppresses events stays suppressed.
            bool fireByCodeRemember = FireByCode;
            FireByCode = true;


            string[] presetNamesCombined = UtilPreset.GetCombinePresetNames(Module.View.ListPreset);
            for (int i = 0; i < N; i++) {
                // The item list is rebuilt before Text is set, so newly added or renamed presets
                // can be selected.
                comboPresets[i].Properties.Items.Clear();
                comboPresets[i].Properties.Items.AddRange(presetNamesCombined);
                comboPresets[i].Text = presetBtn.GetCombinePresetName(i);
                // Recall is enabled only for rows that have an assigned preset, and not while read-only.
                btnRecalls[i].Enabled = (presetBtn.Presets[i] != null) && !comboPresets[i].ReadOnly;
            }

            Module.RebuildProperties();

            FireByCode = fireByCodeRemember;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args) {
            // Setting Text would otherwise run comboPreset_SelectedIndexChanged, which writes the
            // same value back to the property.
            FireByCode = true;

            ModulePropertyDescriptor pd = (ModulePropertyDescriptor)sender;
            // Property names take the form "Preset Button 3", which maps to index 2. int.Parse
            // throws if the suffix is not an integer.
            if (pd.Name.StartsWith("Preset Button ")) {
                string str = pd.Name.Substring("Preset Button ".Length);
                int buttonIdx = int.Parse(str) - 1;
                comboPresets[buttonIdx].Text = presetBtn.GetCombinePresetName(buttonIdx);
            }

            FireByCode = false;
        }

        private void comboPreset_SelectedIndexChanged(object sender, EventArgs e) {
            if (FireByCode) return;

            // All combos share this handler, so the row is found by reference.
            int idx = Array.IndexOf<ComboBoxEdit>(comboPresets, (ComboBoxEdit)sender);
            if (idx < 0) return;

            string newPresetName = comboPresets[idx].Text;
            // "None" means no preset is assigned, so there is nothing to recall.
            btnRecalls[idx].Enabled = (newPresetName != "None");

            presetBtn.SetPresetBtn(idx, UtilPreset.FindPresetByCombinedPresetName(presetBtn, newPresetName));

            // The 1-based name matches the parsing in ModulePropertyChangedOutside.
            Module.SetPropertyValueImmediately("Preset Button " + (idx + 1).ToString(), newPresetName);
        }

        private void btnRecall_Click(object sender, EventArgs e) {
            int idx = Array.IndexOf<SimpleButton>(btnRecalls, (SimpleButton)sender);
            if (idx < 0) return;

            if (presetBtn.Presets[idx] != null) {
                CPresetRec presetRec = presetBtn.Presets[idx];
                // Any preset being edited in the preset manager form is discarded before the
                // recall runs.
                if (presetRec.View.PresetManagerForm != null)
                    presetRec.View.PresetManagerForm.DiscardEditingPreset();

                UtilPreset.RecallPresetCore(presetRec);
            }
        }

        #region IEmbedForm Members

        public void MinimizeForm() {
            // Control positions are recorded before anything moves, so NormalizeForm can restore
            // them.
            m_ControlStateManager.AddFormChildren(this);

            labelNoHead.Visible = false;
            labelComboHead.Visible = false;

            int deltaX = 0;
            int deltaY = 0;

            Size sizeNew = m_ControlStateManager.MinRect.Size;
            int colGroup = N;
            for (int i = 0; i < colGroup; ++i) {
                if (i == 0) {
                    deltaX = -4;
                    deltaY = -labelNoHead.Bottom - 7;
                }
                else {
                    // The shift grows by 5 per row, so row spacing shrinks from 27 to 22. Row 2,
                    // for example, moves up by header bottom + 7 + 10.
                    deltaY -= 5;
                }
                m_ControlStateManager.MoveControls(deltaX, deltaY, labelNo[i], comboPresets[i], btnRecalls[i]);
                // Each row overwrites these values, so the final size comes from the last row's
                // Recall button.
                sizeNew.Width = btnRecalls[i].Right + 1;
                sizeNew.Height = btnRecalls[i].Bottom + 1;

                btnRecalls[i].Enabled = (comboPresets[i].Text != "None") && !comboPresets[i].ReadOnly;
            }

            Size = new Size(sizeNew.Width, sizeNew.Height);
        }

        public void NormalizeForm() {
            Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();

            int colCounter;
            int colGroup = N;
            for (colCounter = 0; colCounter < colGroup; ++colCounter) {
                btnRecalls[colCounter].Enabled = (comboPresets[colCounter].Text != "None") && !comboPresets[colCounter].ReadOnly;
            }
        }

        #endregion

        /// <summary>
        /// Read-only locks every combo and disables every Recall button.
        /// </summary>
        public override void UpdateUIForPrivilegeImpl(bool readOnly) {
            foreach (ComboBoxEdit cb in comboPresets)
                cb.ReadOnly = readOnly;
            foreach (SimpleButton btn in btnRecalls)
                btn.Enabled = !readOnly;
        }
        #endregion
    }
}
