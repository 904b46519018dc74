using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Control dialog of the CPE8000 wall panel: the name the panel shows, its "selected" text and
    /// the list of items it offers. Each item has a name, the level (module and channel) its knob
    /// drives, and the logic output it raises. Built like FormCP8000, one row per item.
    /// </summary>
    public class FormCPE8000 : FormBaseCtrlDlg
    {
        private const int MaxItems = 32;
        private readonly DataCPE8000 cpe;
        private readonly TextEdit textDeviceName = new TextEdit();
        private readonly TextEdit textSelectText = new TextEdit();
        private readonly Panel panelItems = new Panel();
        private readonly SimpleButton btnAdd = new SimpleButton();
        private readonly SimpleButton btnRemove = new SimpleButton();
        private readonly List<TextEdit> textNames = new List<TextEdit>();
        private readonly List<ComboBoxEdit> comboModules = new List<ComboBoxEdit>();
        private readonly List<ComboBoxEdit> comboLevels = new List<ComboBoxEdit>();
        private readonly List<ComboBoxEdit> comboLogics = new List<ComboBoxEdit>();
        private CRecModuleIDText[] m_LevelModules;

        public FormCPE8000(CModule module)
            : base(module)
        {
            cpe = (DataCPE8000)module.CoreData;
            InitializeComponent();
            UpdateUIFromCoreData();
            UpdateUIForPrivilege();
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "CPE8000";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(560, 400);
            Controls.Add(new Label { Text = "Device Name", Location = new Point(10, 13), AutoSize = true });
            textDeviceName.Location = new Point(100, 10);
            textDeviceName.Size = new Size(160, 20);
            textDeviceName.EditValueChanged += delegate { if (!FireByCode) { cpe.DeviceName = textDeviceName.Text; Module.OnDocumentChanged(); } };
            Controls.Add(new Label { Text = "Select Text", Location = new Point(280, 13), AutoSize = true });
            textSelectText.Location = new Point(360, 10);
            textSelectText.Size = new Size(160, 20);
            textSelectText.EditValueChanged += delegate { if (!FireByCode) { cpe.SelectText = textSelectText.Text; Module.OnDocumentChanged(); } };
            Controls.Add(new Label { Text = "Item", Location = new Point(10, 45), AutoSize = true });
            Controls.Add(new Label { Text = "Level Module", Location = new Point(170, 45), AutoSize = true });
            Controls.Add(new Label { Text = "Level", Location = new Point(330, 45), AutoSize = true });
            Controls.Add(new Label { Text = "Logic Output", Location = new Point(450, 45), AutoSize = true });
            panelItems.Location = new Point(0, 62);
            panelItems.Size = new Size(560, 300);
            panelItems.AutoScroll = true;
            btnAdd.Text = "Add Item";
            btnAdd.Location = new Point(10, 370);
            btnAdd.Click += delegate { if (cpe.Items.Count < MaxItems) { cpe.GetItem(cpe.Items.Count).ItemName = "Item " + cpe.Items.Count; Module.OnDocumentChanged(); UpdateUIFromCoreData(); } };
            btnRemove.Text = "Remove Item";
            btnRemove.Location = new Point(100, 370);
            btnRemove.Click += delegate { if (cpe.Items.Count > 0) { cpe.Items.RemoveAt(cpe.Items.Count - 1); Module.OnDocumentChanged(); UpdateUIFromCoreData(); } };
            Controls.AddRange(new Control[] { textDeviceName, textSelectText, panelItems, btnAdd, btnRemove });
            ResumeLayout(false);
        }

        /// <summary>One row of editors per item, filled from the data.</summary>
        public override void UpdateUIFromCoreData()
        {
            FireByCode = true;
            textDeviceName.Text = cpe.DeviceName;
            textSelectText.Text = cpe.SelectText;
            m_LevelModules = Module.View.GetLevelModules(true);
            panelItems.Controls.Clear();
            textNames.Clear(); comboModules.Clear(); comboLevels.Clear(); comboLogics.Clear();
            for (int i = 0; i < cpe.Items.Count; i++)
                AddRow(i, cpe.Items[i]);
            FireByCode = false;
        }

        private void AddRow(int i, CPE8000Item item)
        {
            int y = i * 26;
            TextEdit name = new TextEdit { Location = new Point(10, y), Size = new Size(150, 20), Text = item.ItemName };
            ComboBoxEdit module = new ComboBoxEdit { Location = new Point(170, y), Size = new Size(150, 20) };
            module.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach (CRecModuleIDText rec in m_LevelModules)
                module.Properties.Items.Add(rec.ModuleText);
            module.SelectedIndex = Array.FindIndex(m_LevelModules, rec => rec.Module == item.Module);
            ComboBoxEdit level = new ComboBoxEdit { Location = new Point(330, y), Size = new Size(110, 20) };
            level.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            FillLevels(level, item.Module, item.AttrType);
            ComboBoxEdit logic = new ComboBoxEdit { Location = new Point(450, y), Size = new Size(90, 20) };
            logic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            logic.Properties.Items.Add("None");
            for (int b = 0; b < cpe.N; b++)
                logic.Properties.Items.Add("Logic " + (b + 1));
            logic.SelectedIndex = item.LogicIndex >= 0 && item.LogicIndex <= cpe.N ? item.LogicIndex : 0;

            name.EditValueChanged += delegate { if (!FireByCode) { item.ItemName = name.Text; Module.OnDocumentChanged(); } };
            module.SelectedIndexChanged += delegate
            {
                if (FireByCode) return;
                CModule m = module.SelectedIndex >= 0 ? m_LevelModules[module.SelectedIndex].Module : null;
                short[] types = m == null ? new short[0] : (short[])m.GetModuleLevels()[1];
                cpe.SetLevelModule(i, m, types.Length > 0 ? types[0] : (short)0);
                FireByCode = true;
                FillLevels(level, m, item.AttrType);
                FireByCode = false;
                Module.OnDocumentChanged();
            };
            level.SelectedIndexChanged += delegate
            {
                if (FireByCode || item.Module == null || level.SelectedIndex < 0) return;
                cpe.SetLevelAttrType(i, ((short[])item.Module.GetModuleLevels()[1])[level.SelectedIndex]);
                Module.OnDocumentChanged();
            };
            logic.SelectedIndexChanged += delegate { if (!FireByCode) { cpe.SetLogicIndex(i, logic.SelectedIndex); Module.OnDocumentChanged(); } };

            textNames.Add(name); comboModules.Add(module); comboLevels.Add(level); comboLogics.Add(logic);
            panelItems.Controls.AddRange(new Control[] { name, module, level, logic });
        }

        private static void FillLevels(ComboBoxEdit combo, CModule module, short attrType)
        {
            combo.Properties.Items.Clear();
            if (module == null)
                return;
            object[] levels = module.GetModuleLevels();
            foreach (string levelName in (string[])levels[0])
                combo.Properties.Items.Add(levelName);
            combo.SelectedIndex = Array.IndexOf((short[])levels[1], attrType);
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            textDeviceName.ReadOnly = readOnly;
            textSelectText.ReadOnly = readOnly;
            btnAdd.Enabled = btnRemove.Enabled = !readOnly;
            foreach (TextEdit t in textNames) t.ReadOnly = readOnly;
            foreach (ComboBoxEdit c in comboModules) c.ReadOnly = readOnly;
            foreach (ComboBoxEdit c in comboLevels) c.ReadOnly = readOnly;
            foreach (ComboBoxEdit c in comboLogics) c.ReadOnly = readOnly;
        }
    }
}
