using System;
using System.Collections.Generic;
using System.Windows.Forms;
using RENRITIA.DrawLib;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public partial class FormInvertPara : FormBasePara
    {
        DataInvert invert;
        private List<Int32> countList;
        /// <summary>
        /// Each label array is the matching count list plus a trailing "Custom" entry, so a combo
        /// index below the list length maps straight to a count.
        /// </summary>
        private List<Int32> countListNoGang = new List<Int32>() { 1, 2, 3, 4, 5, 6, 7, 8, 10, 12, 16 };
        private string[] itemsNoGang = new string[] { "1 Channel", "2 Channels", "3 Channels", "4 Channels", "5 Channels", "6 Channels", "7 Channels", "8 Channels", "10 Channels", "12 Channels", "16 Channels", "Custom" };
        private List<Int32> countListGang = new List<Int32>() { 2, 3, 4, 5, 6, 7, 8, 10, 12, 16, 32 };
        private string[] itemsGang = new string[] { "2 Channels", "3 Channels", "4 Channels", "5 Channels", "6 Channels", "7 Channels", "8 Channels", "10 Channels", "12 Channels", "16 Channels", "32 Channels", "Custom" };
        private string[] items;


        public FormInvertPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            invert = (DataInvert)Module.CoreData;
            // The starting channel count comes from the module's input count.
            N = Module.ModuleProto.nIn;
            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Setting the controls here raises their change events, and the flag makes those
            // handlers return early during setup.
            FireByCode = true;
            this.checkGang.Checked = invert.GangEnabled;
            this.checkAlignHorizontal.Checked = invert.AlignHorizontal;
            this.checkHideLabel.Checked = invert.HideLabel;
            FillCombo();
            // A count not in the current preset list is shown as "Custom", with the spinner
            // enabled for free entry.
            if (countList.Contains(N))
            {
                this.comboCount.SelectedIndex = countList.IndexOf(N);
                spinCount.Enabled = false;
            }
            else
            {
                this.comboCount.Text = "Custom";
                spinCount.Enabled = true;
            }
            this.spinCount.Value = N;
            EnableOK();
            FireByCode = false;
        }

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            // "Custom" is the last item and has no entry in countList, so it must be handled
            // before countList is indexed.
            if (this.comboCount.Text == "Custom")
            {
                spinCount.Enabled = true;
            }
            else
            {
                N = countList[comboCount.SelectedIndex];
                spinCount.Enabled = false;
                spinCount.Value = N;
            }
            EnableOK();

        }

        private void spinCount_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            N = Decimal.ToInt32(this.spinCount.Value);
            EnableOK();
        }

        private void FillCombo()
        {
            // Ganged mode allows 2 to 32 channels and ungrouped mode allows 1 to 16. The spinner
            // limits must match the list chosen here.
            if (checkGang.Checked)
            {
                countList = countListGang;
                items = itemsGang;
                spinCount.Properties.MaxValue = 32;
                spinCount.Properties.MinValue = 2;
            }
            else
            {
                countList = countListNoGang;
                items = itemsNoGang;
                spinCount.Properties.MaxValue = 16;
                spinCount.Properties.MinValue = 1;
            }
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            if (this.comboCount.Properties.Items.Count > 0)
                this.comboCount.Properties.Items.Clear();
            this.comboCount.Properties.Items.AddRange(items);
        }

        private void checkGang_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            // The flag stays set while the combo and spinner are refilled, so their change
            // handlers do not overwrite N midway. It is cleared before EnableOK so that call sees
            // the final N.
            FireByCode = true;
            FillCombo();
            // Clamp N into the new mode's range before writing it to the spinner. Going from
            // ganged 32 to ungrouped gives 16, and going from ungrouped 1 to ganged gives 2.
            if (N < spinCount.Properties.MinValue)
                N = Decimal.ToInt32(spinCount.Properties.MinValue);
            else if (N > spinCount.Properties.MaxValue)
                N = Decimal.ToInt32(spinCount.Properties.MaxValue);
            spinCount.Value = N;
            if (countList.Contains(N))
            {
                this.comboCount.SelectedIndex = countList.IndexOf(N);
                spinCount.Enabled = false;
            }
            else
            {
                this.comboCount.Text = "Custom";
                spinCount.Enabled = true;
            }
            FireByCode = false;
            EnableOK();
        }

        private void checkInput_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            EnableOK();
        }
        
        private void checkAlignHorizontal_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            EnableOK();
        }

        private void checkHideLabel_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;
            EnableOK();
        }

        /// <summary>
        /// A new block can always be confirmed. An existing block is only confirmable once the
        /// count or an option differs from its stored state.
        /// </summary>
        private void EnableOK()
        {
            if (IsInserting)
                btnOK.Enabled = true;
            else
                btnOK.Enabled =
                    N != Module.ModuleProto.nIn ||
                    checkGang.Checked != invert.GangEnabled ||
                    checkAlignHorizontal.Checked != invert.AlignHorizontal ||
                    checkHideLabel.Checked != invert.HideLabel
                ;
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            EnumModuleType newType = checkGang.Checked ? EnumModuleType.Control_Invert_ganged : EnumModuleType.Control_Invert;
            // Packs the three options as bit flags: gang = 1, horizontal = 2, hide labels = 4. For
            // example, gang plus hide labels gives 1 + 4 = 5.
            int UserData = (checkGang.Checked ? 1 : 0) + (checkAlignHorizontal.Checked ? 2 : 0) + (checkHideLabel.Checked ? 4 : 0);
            // Inputs and outputs are both set to N, so the rebuilt block keeps one output per
            // inverted input.
            Module.ChangeTypeAndNum(newType, N, N, 0, 0, UserData);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void spinCount_Spin(object sender, DevExpress.XtraEditors.Controls.SpinEventArgs e)
        {
            UtilUI.SpinMaxMinCycle(sender as DevExpress.XtraEditors.SpinEdit, e.IsSpinUp);
        }


    }
}
