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
    /// Dialog that picks one GPIO and its wiring mode for a selector block and relabels the block.
    /// </summary>
    public class FormGpioSelectPara : FormBasePara
    {
        int GpioID;
        int GpioIDNew;
        bool GpioMode;
        bool GpioModeNew;

        List<int> countList = new List<int>();

        #region Windows Form Designer generated code
        private ControlComboBoxEdit comboCount;
        private SimpleButton btnCancel;
        private SimpleButton btnOK;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private ControlComboBoxEdit comboMode;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        #endregion

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormGpioSelectPara(CModule module, bool inserting)
            : base(module, inserting)
        {
            // When inserting, both values keep their defaults until Init selects the first
            // available GPIO.
            if (!inserting)
            {
                GpioIDNew = GpioID = ((DataGpioSelect)module.CoreData).GpioID;
                GpioModeNew = GpioMode = ((DataGpioSelect)module.CoreData).GpioMode;
            }

            InitializeComponent();
            Init();
        }

        private void Init()
        {
            FireByCode = true;

            // available gpio ids
            int[] availableGpioIDs = Module.View.GetAvailableGpioListExclude(Module);
                    
            List<string> gpioInts = new List<string>();
            for (int i = 0; i < availableGpioIDs.Length; i++)
            {
                // countList holds actual GPIO numbers, not counts, so combo index i maps to
                // availableGpioIDs[i].
                countList.Add(availableGpioIDs[i]);
                gpioInts.Add("GPIO-" + availableGpioIDs[i].ToString());
            }
            comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboCount.Properties.Items.AddRange(gpioInts);
            
            // set
            if (IsInserting)
            {
                // With no GPIO available nothing is selected and OK stays disabled.
                if (countList.Count > 0)
                {
                    comboCount.SelectedIndex = 0;
                    GpioIDNew = countList[comboCount.SelectedIndex];
                }
            }
            else
                comboCount.SelectedIndex = countList.IndexOf(GpioID);

            // Index 1 is "2-wire mode" (true) and index 0 is "3-wire mode" (false), matching the
            // item order in InitializeComponent.
            comboMode.SelectedIndex = GpioMode ? 1 : 0;

            EnableOK();

            FireByCode = false;
        }

        #region
        private void comboCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            GpioIDNew = countList[comboCount.SelectedIndex];
            
            EnableOK();
        }

        private void comboMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;

            GpioModeNew = comboMode.SelectedIndex == 1;
            
            EnableOK();
        }

        private void EnableOK()
        {
            // Inserting allows OK when a GPIO is available; editing allows it only when the GPIO or the mode differs
            // from the stored values.
            if (IsInserting)
                btnOK.Enabled = countList.Count > 0;
            else
                btnOK.Enabled = (GpioIDNew != GpioID || GpioModeNew != GpioMode) ;
        }
        
        private void btnOK_Click(object sender, EventArgs e)
        {
            ((DataGpioSelect)Module.CoreData).GpioID = (byte)GpioIDNew;
            ((DataGpioSelect)Module.CoreData).GpioMode = GpioModeNew;

            // The mode also sets the block's parameter count: 1 for 2-wire mode, 0 for 3-wire
            // mode.
            int tag = GpioModeNew ? 1 : 0;
            Module.ChangeParaNum(tag);

            Module.Node.Label.Text = "GPIO-" + GpioIDNew.ToString() + " Select";
            
            // DialogResult comes from the button's DialogResult property set in
            // InitializeComponent, not from this handler.
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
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
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.comboMode = new ControlComboBoxEdit();
            this.comboCount = new ControlComboBoxEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            ((System.ComponentModel.ISupportInitialize)(this.comboMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 59);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "GPIO Mode";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 13);
            this.label1.TabIndex = 32;
            this.label1.Text = "GPIO Number";
            // 
            // comboMode
            // 
            this.comboMode.Location = new System.Drawing.Point(89, 56);
            this.comboMode.Name = "comboMode";
            this.comboMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboMode.Properties.DropDownRows = 16;
            this.comboMode.Properties.Items.AddRange(new object[] {
            "3-wire mode",
            "2-wire mode"});
            this.comboMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboMode.Size = new System.Drawing.Size(110, 20);
            this.comboMode.TabIndex = 31;
            this.comboMode.SelectedIndexChanged += new System.EventHandler(this.comboMode_SelectedIndexChanged);
            // 
            // comboCount
            // 
            this.comboCount.Location = new System.Drawing.Point(89, 26);
            this.comboCount.Name = "comboCount";
            this.comboCount.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboCount.Properties.DropDownRows = 16;
            this.comboCount.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboCount.Size = new System.Drawing.Size(110, 20);
            this.comboCount.TabIndex = 29;
            this.comboCount.SelectedIndexChanged += new System.EventHandler(this.comboCount_SelectedIndexChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(139, 116);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 23);
            this.btnCancel.TabIndex = 29;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(23, 116);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 23);
            this.btnOK.TabIndex = 28;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.comboCount);
            this.groupControl1.Controls.Add(this.comboMode);
            this.groupControl1.Location = new System.Drawing.Point(10, 12);
            this.groupControl1.Name = "groupControl1";
            this.groupControl1.Size = new System.Drawing.Size(210, 84);
            this.groupControl1.TabIndex = 32;
            this.groupControl1.Text = "GPIO";
            // 
            // FormGpioSelectPara
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(231, 151);
            this.Controls.Add(this.groupControl1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGpioSelectPara";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GPIO Select Parameters";
            ((System.ComponentModel.ISupportInitialize)(this.comboMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboCount.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
