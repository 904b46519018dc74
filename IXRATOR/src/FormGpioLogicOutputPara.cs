using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using Node;
using RENRITIA.DrawLib;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraVerticalGrid;
using System.Drawing.Imaging;
using DevExpress.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using IXRATOR;
using log4net;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Dialog that sets how many logic outputs the block has and maps each output to a distinct
    /// GPIO from the list the view reports as available.
    /// </summary>
    public class FormGpioLogicOutputPara : FormBasePara
    {
        DataGpioLogicOutput Output;

        int[] AvailableGpioIDs;
        int[] GpioIDs;
        List<int> countList = new List<int>();

        #region Windows Form Designer generated code
        private DevExpress.XtraEditors.LabelControl[] labelNo;
        private DevExpress.XtraEditors.ComboBoxEdit[] comboGpio;
        private ControlComboBoxEdit comboCount;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private DevExpress.XtraEditors.GroupControl groupCount;
        private DevExpress.XtraEditors.GroupControl group;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormGpioLogicOutputPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            // N is the working output count; it is compared against ModuleProto.nTop to tell
            // whether the count changed.
            N = Module.ModuleProto.nTop;

            Output = (DataGpioLogicOutput) Module.CoreData;

            AvailableGpioIDs = Module.View.GetAvailableGpioListExclude(Module);
            // At least six slots, grown to hold every available GPIO and the current count.
            GpioIDs = new int[Math.Max(Math.Max(6, N), AvailableGpioIDs.Length)];
            for (int i = 0; i < N; i++)
            {
                // When inserting, output i defaults to the i-th available GPIO, so N must not
                // exceed AvailableGpioIDs.Length.
                if (inserting)
                    GpioIDs[i] = AvailableGpioIDs[i];
                else
                    GpioIDs[i] = Output.GpioIDs[i];
            }

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            // Suppresses the combo change handlers while selections are set from code.
            FireByCode = true;

            // available gpio ids    
            List<string> gpioInts = new List<string>();
            // Counts run from 1 to the number of available GPIOs; countList maps a combo index to
            // its count, e.g. index 2 means 3 outputs.
            for (int i = 1; i <= AvailableGpioIDs.Length; i++)
            {
                countList.Add(i);
                gpioInts.Add(i.ToString());
            }
            comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(gpioInts);

            // If N is not in countList, IndexOf returns -1 and the combo shows no selection.
            comboCount.SelectedIndex = countList.IndexOf(N);
            // Runs before CreateUI, so it must not touch the per-output combos, which do not exist
            // yet.
            EnableOK();

            CreateUI();

            FireByCode = false;
        }

        /// <summary>
        /// Builds one label and combo per available GPIO up front; ShowGpioGroup only toggles
        /// visibility, so changing the count never rebuilds controls.
        /// </summary>
        private void CreateUI() 
        {
            List<object> gpioIDs = new List<object>();
            for (int i = 0; i < AvailableGpioIDs.Length; i++)
            {
                gpioIDs.Add("GPIO-" + AvailableGpioIDs[i].ToString());
            }
            
            labelNo = new DevExpress.XtraEditors.LabelControl[AvailableGpioIDs.Length];
            // Combo item order matches AvailableGpioIDs, so a combo's SelectedIndex indexes
            // straight into that array.
            comboGpio = new ControlComboBoxEdit[AvailableGpioIDs.Length];

            #region Create UI
            this.SuspendLayout();
            DevExpress.XtraEditors.LabelControl label = new LabelControl();
            label.AutoSize = true;
            label.Location = new Point(10, 25);
            label.Text = "Output";

            DevExpress.XtraEditors.LabelControl labelGpioID = new LabelControl();
            labelGpioID.AutoSizeMode = LabelAutoSizeMode.None;
            labelGpioID.Size = new Size(100, 20);
            labelGpioID.Location = new Point(55, 25);
            labelGpioID.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            labelGpioID.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            labelGpioID.Text = "GPIO ID";

            group.Controls.Add(label);
            group.Controls.Add(labelGpioID);

            for (int i = 0; i < AvailableGpioIDs.Length; i++)
            {
                labelNo[i] = new DevExpress.XtraEditors.LabelControl();
                comboGpio[i] = new ControlComboBoxEdit();
                ((System.ComponentModel.ISupportInitialize)(comboGpio[i].Properties)).BeginInit();

                labelNo[i].AutoSize = true;
                labelNo[i].Location = new Point(20, 45 + 23 * i);
                labelNo[i].Text = (i + 1).ToString();
                labelNo[i].Visible = false;

                comboGpio[i].Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
                comboGpio[i].Properties.Items.AddRange(gpioIDs);
                comboGpio[i].Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
                comboGpio[i].Properties.DropDownRows = 20;
                comboGpio[i].Size = new Size(100, 22);
                comboGpio[i].Location = new Point(55, labelNo[i].Top);
                comboGpio[i].TabIndex = i;
                comboGpio[i].SelectedIndexChanged += new EventHandler(comboGpio_SelectedIndexChanged);
                comboGpio[i].Visible = false;
                // Setting Text selects the matching "GPIO-n" item; rows beyond N start empty.
                if (i < N)
                    comboGpio[i].Text = "GPIO-" + GpioIDs[i].ToString();
                else
                    comboGpio[i].Text = "";

                group.Controls.Add(labelNo[i]);
                group.Controls.Add(comboGpio[i]);
                ((System.ComponentModel.ISupportInitialize)(comboGpio[i].Properties)).EndInit();
            }
            ShowGpioGroup();

            this.Text = "GPIO Logic Output Parameters";
            this.ResumeLayout(false);
            #endregion
        }

        /// <summary>
        /// Shows the first N rows and resizes the group, buttons and form to fit; each row is 23
        /// pixels, e.g. N = 3 gives a group height of 119.
        /// </summary>
        private void ShowGpioGroup()
        {
            // the selected N
            for (int i = 0; i < N; i++)
            {
                labelNo[i].Visible = true;
                comboGpio[i].Visible = true;
            }

            // the rest of available Gpio
            for (int i = N; i < AvailableGpioIDs.Length; i++)
            {
                labelNo[i].Visible = false;
                comboGpio[i].Visible = false;
            }

            group.Height = 50 + 23 * N;
            btnOK.Top = btnCancel.Top = group.Bottom + 10;
            ClientSize = new Size(ClientSize.Width, btnOK.Bottom + 5);
        }
        #region event handler

        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            FireByCode = true;

            // Not guarded against SelectedIndex being -1; the editor is read-only, so only list
            // items can be chosen.
            int newTag = countList[comboCount.SelectedIndex];

            // up: increase a defualt GpioIDs and update the UI which should be recalculate the rest unused GpioID
            if (newTag > N)
            {
                List<int> restIndex = new List<int>();
                for (int i = 0; i < AvailableGpioIDs.Length; i++)
                {
                    if (Array.IndexOf(GpioIDs, AvailableGpioIDs[i], 0, N) < 0)
                        restIndex.Add(i);
                }

                // restIndex has at least newTag - N entries because newTag is at most the number
                // of available GPIOs.
                for (int i = N; i < newTag; i++)
                {
                    GpioIDs[i] = AvailableGpioIDs[restIndex[i - N]]; // add a default GpioId
                    // FireByCode is set, so this selection does not run
                    // comboGpio_SelectedIndexChanged.
                    comboGpio[i].SelectedIndex = restIndex[i - N];
                }
            }

            // Must come after the fill loop, which uses the old N as its start and as the range
            // searched for used IDs; shrinking keeps the hidden rows' IDs but ignores them.
            N = newTag; // update N after calculating GpioIDs and comboGpio.Text

            ShowGpioGroup();

            EnableOK();

            FireByCode = false;
        }

        private void comboGpio_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            // Rebuilds all visible mappings from the combos rather than only the one that changed.
            for (int i = 0; i < N; i++) // update the changed
            {
                if (comboGpio[i].SelectedIndex >= 0)
                    GpioIDs[i] = AvailableGpioIDs[comboGpio[i].SelectedIndex];
                else
                    GpioIDs[i] = 0; // not found
            }

            if (!IsGpioUnique())
            {
                // Only warns; the OK button stays disabled through EnableOK until the mapping is
                // unique.
                CMsgBox.MsgBoxErr("Each GPIO can be used only once.");
            }

            EnableOK();
        }

        private bool IsGpioUnique()
        {
            List<int> gpioIDs = new List<int>();
            for (int i = 0; i < N; i++)
            {
                if (gpioIDs.Contains(GpioIDs[i]))
                {
                    return false;
                }
                gpioIDs.Add(GpioIDs[i]);
            }

            return true;
        }

        /// <summary>
        /// OK requires unique GPIOs; when editing it also needs a change in count or in one of the
        /// first N mappings.
        /// </summary>
        private void EnableOK()
        {
            if (IsGpioUnique())
            {
                if (IsInserting)
                    btnOK.Enabled = true;
                else
                {
                    if (N != Module.ModuleProto.nTop)
                        btnOK.Enabled = true;
                    else
                    {
                        bool enabled = false;
                        for (int i = 0; i < N; i++) // check the N first.
                        {
                            // Reached only when N equals the stored count, so indexing
                            // Output.GpioIDs up to N stays within the stored mappings.
                            if (GpioIDs[i] != Output.GpioIDs[i])
                            {
                                enabled = true;
                                break;
                            }
                        }

                        btnOK.Enabled = enabled;
                    }
                }
            }
            else
                btnOK.Enabled = false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The port count changes before the IDs are copied so ports and data stay consistent.
            if (N != Module.ModuleProto.nTop)
                Module.ChangeTopNum(N);

            for (int i = 0; i < N; i++)
                Output.GpioIDs[i] = GpioIDs[i];

            DialogResult = DialogResult.OK;
            // Runs after the data is written, labelling each top port with its GPIO number.
            ShowGpioIDLabel();
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ShowGpioIDLabel()
        {
            DataGpioLogicOutput data = (DataGpioLogicOutput) Module.CoreData;
            for (int i = 0; i < N; i++)
            {
                Module.Node.TopPorts[i].Name = "GPIO " + GpioIDs[i].ToString();
                Module.Node.TopPorts[i].Label.Text = GpioIDs[i].ToString();
                Module.Node.TopPorts[i].Label.Visible = true;
                Module.Node.TopPorts[i].Label.TextColor = Module.Node.Label.TextColor;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboCount = new ControlComboBoxEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupCount = new DevExpress.XtraEditors.GroupControl();
            this.group = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCount)).BeginInit();
            this.groupCount.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.group)).BeginInit();
            this.SuspendLayout();
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(24, 32);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 16;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(120, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(117, 170);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(10, 170);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupCount
            // 
            this.groupCount.Controls.Add(this.comboCount);
            this.groupCount.Location = new System.Drawing.Point(10, 10);
            this.groupCount.Name = "groupCount";
            this.groupCount.Size = new System.Drawing.Size(173, 67);
            this.groupCount.TabIndex = 30;
            this.groupCount.Text = "Outputs Count";
            // 
            // group
            // 
            this.group.Location = new System.Drawing.Point(10, 83);
            this.group.Name = "group";
            this.group.Size = new System.Drawing.Size(173, 67);
            this.group.TabIndex = 31;
            this.group.Text = "GPIO Mapping";
            // 
            // FormGpioLogicOutputPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(192, 205);
            this.Controls.Add(this.group);
            this.Controls.Add(this.groupCount);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGpioLogicOutputPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GPIO Logic Output Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCount)).EndInit();
            this.groupCount.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.group)).EndInit();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
