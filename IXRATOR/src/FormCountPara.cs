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
    /// Parameters dialog of a module with one count (channels, bands, inputs, ...): the count is
    /// picked from the usual values or typed as Custom, options are check boxes, and OK hands the
    /// choice to ApplyPara, which reshapes the module. The *Para dialogs of the simple module types
    /// are built on it.
    /// </summary>
    public abstract class FormCountPara : FormBasePara
    {
        private const string sCustom = "Custom";
        private readonly List<int> m_Counts;
        private readonly int m_Original;
        private readonly List<CheckEdit> m_Options = new List<CheckEdit>();
        private readonly List<bool> m_OptionsOrg = new List<bool>();
        private readonly ComboBoxEdit comboCount = new ComboBoxEdit();
        private readonly SpinEdit spinCount = new SpinEdit();
        private readonly SimpleButton btnOK = new SimpleButton();
        private readonly SimpleButton btnCancel = new SimpleButton();
        private int m_Top = 44;

        /// <param name="unit">Item text, e.g. "Channel" ("s" is added for counts above one), or a
        /// format such as "GPIO-{0}".</param>
        protected FormCountPara(CModule module, bool inserting, string caption, string unit, int[] counts, int min, int max, int current)
            : base(module, inserting)
        {
            m_Counts = new List<int>(counts);
            m_Original = current;
            N = current;

            SuspendLayout();
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            comboCount.Location = new Point(12, 12);
            comboCount.Size = new Size(110, 20);
            comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            foreach (int n in counts)
                comboCount.Properties.Items.Add(unit.Contains("{0}") ? string.Format(unit, n) : n + " " + unit + (n > 1 ? "s" : ""));
            comboCount.Properties.Items.Add(sCustom);
            comboCount.SelectedIndexChanged += comboCount_SelectedIndexChanged;

            spinCount.Location = new Point(132, 12);
            spinCount.Size = new Size(60, 20);
            spinCount.Properties.IsFloatValue = false;
            spinCount.Properties.MinValue = min;
            spinCount.Properties.MaxValue = max;
            spinCount.EditValueChanged += spinCount_EditValueChanged;

            btnOK.Text = "OK";
            btnOK.DialogResult = DialogResult.OK;
            btnOK.Size = new Size(66, 23);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Size = new Size(66, 23);

            Controls.AddRange(new Control[] { comboCount, spinCount, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            PlaceButtons();
            ResumeLayout(false);

            FireByCode = true;
            if (m_Counts.Contains(N))
            {
                comboCount.SelectedIndex = m_Counts.IndexOf(N);
                spinCount.Enabled = false;
            }
            else
            {
                comboCount.SelectedIndex = m_Counts.Count;
                spinCount.Enabled = true;
            }
            spinCount.Value = Math.Max(min, Math.Min(max, N));
            FireByCode = false;
            EnableOK();
        }

        /// <summary>Adds an option check box under the count.</summary>
        protected CheckEdit AddOption(string caption, bool value)
        {
            CheckEdit check = new CheckEdit();
            check.Properties.Caption = caption;
            check.Checked = value;
            check.Location = new Point(12, m_Top);
            check.Size = new Size(180, 19);
            check.CheckedChanged += delegate { EnableOK(); };
            m_Top += 24;
            m_Options.Add(check);
            m_OptionsOrg.Add(value);
            Controls.Add(check);
            PlaceButtons();
            return check;
        }

        /// <summary>Reshapes the module with the chosen count N and the options.</summary>
        protected abstract void ApplyPara();

        private void PlaceButtons()
        {
            btnOK.Location = new Point(30, m_Top + 8);
            btnCancel.Location = new Point(110, m_Top + 8);
            ClientSize = new Size(206, m_Top + 40);
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            if (comboCount.SelectedIndex >= m_Counts.Count || comboCount.SelectedIndex < 0)
                spinCount.Enabled = true;
            else
            {
                N = m_Counts[comboCount.SelectedIndex];
                spinCount.Enabled = false;
                FireByCode = true;
                spinCount.Value = N;
                FireByCode = false;
            }
            EnableOK();
        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            N = Decimal.ToInt32(spinCount.Value);
            EnableOK();
        }

        /// <summary>A new module can always be confirmed; an existing one once something changed.</summary>
        private void EnableOK()
        {
            bool changed = N != m_Original;
            for (int i = 0; i < m_Options.Count; i++)
                changed |= m_Options[i].Checked != m_OptionsOrg[i];
            btnOK.Enabled = IsInserting || changed;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            ApplyPara();
            Close();
        }
    }
}
