using System;
using System.Drawing;
using System.Windows.Forms;

using Node;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraBars.Ribbon;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Window for displaying and dynamically updating the channel states and
    /// labels of a logic state or flip flop module.
    /// </summary>
    public class FormLogicState : FormBaseScroll, Node.IEmbedForm, IMode
    {
        private DataLogicGate logic;
        private int N;

        //------------ User Components--Start --------------------------------
        private System.Windows.Forms.Label labelSet;
        private System.Windows.Forms.Label labelLabel;
        private DevExpress.XtraEditors.CheckEdit[] checkStates;
        private DevExpress.XtraEditors.TextEdit[] textLabels;

        //------------ User Components--End ----------------------------------

        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private CControlStateManager m_ControlStateManager = new CControlStateManager();
        private bool m_PrivilegeReadOnly;

        //============================================================
        // <T>构造器。</T>
        //
        // @param module : Module inherits from DevExpress.XtraEditors.XtraForm.
        //============================================================
        public FormLogicState(CModule module)
            : base(module)
        {
            // Both arrays are sized from nBottom. Channel_State and Channel_Label must have at
            // least N entries, or the indexing below throws.
            N = module.ModuleProto.nBottom;
            logic = (DataLogicGate)Module.CoreData;

            InitializeComponent();

            this.scrollControl.AutoScroll = false;

            InitUI();

            // Privilege is applied before mode. Where both set ReadOnly on a control, the mode
            // setting is the one left in place.
            UpdateUIForPrivilege();
            UpdateUIForMode();
        }

        private void InitUI()
        {
            int controlLeftMargin = 10;
            int controlTopMargin = 10;

            int labelLeft = 100;
            int labelWidth = 80;
            int labelHeight = 13;

            int checkLeft = 10;
            int checkStartTop = controlTopMargin + 20;
            int checkWidth = 80;
            int checkHeight = 21;
            int checkGap = 25;

            int textLeft = 90;
            int opTextWidth = 80;
            int opHeight = checkHeight;

            int formClientWidth = textLeft + opTextWidth + controlLeftMargin;
            // Header row plus N rows of 25 px. For N = 4 this gives 30 + 100 + 5 = 135, and the
            // width is 90 + 80 + 10 = 180.
            int formClientHeight = checkStartTop + checkGap * N + 5;

            labelSet = new Label();
            labelLabel = new Label();
            checkStates = new DevExpress.XtraEditors.CheckEdit[N];
            textLabels = new DevExpress.XtraEditors.TextEdit[N];
            for (int i = 0; i < N; ++i)
            {
                checkStates[i] = new CheckEdit();
                textLabels[i] = new ControlTextEdit();
                checkStates[i].Properties.BeginInit();
                textLabels[i].Properties.BeginInit();
            }

            this.SuspendLayout();
            //
            // Set all controls' size and location
            //
            labelSet.Location = new System.Drawing.Point(controlLeftMargin, controlTopMargin);
            labelSet.Size = new System.Drawing.Size(labelWidth, labelHeight);
            labelSet.Text = "Set";

            labelLabel.Location = new System.Drawing.Point(labelLeft, controlTopMargin);
            labelLabel.Size = new System.Drawing.Size(labelWidth, labelHeight);
            labelLabel.Text = "Label";

            scrollControl.Controls.Add(labelSet);
            scrollControl.Controls.Add(labelLabel);

            for (int i = 0; i < N; ++i)
            {
                checkStates[i].Properties.Caption = "Set";
                checkStates[i].Location = new System.Drawing.Point(checkLeft, checkStartTop + checkGap * i);
                checkStates[i].Size = new System.Drawing.Size(checkWidth, checkHeight);
                // Tab order alternates check box then label in each row: row i uses 2i and 2i + 1.
                checkStates[i].TabIndex = i * 2;
                checkStates[i].EditValue = logic.Channel_State[i];
                checkStates[i].CheckedChanged += new EventHandler(checkState_CheckedChanged);

                textLabels[i].TabIndex = i * 2 + 1;
                textLabels[i].Location = new System.Drawing.Point(textLeft, checkStartTop + checkGap * i);
                textLabels[i].Size = new System.Drawing.Size(opTextWidth, opHeight);
                textLabels[i].Text = logic.Channel_Label[i];
                textLabels[i].EditValueChanged += new EventHandler(textLabel_EditValueChanged);

                scrollControl.Controls.Add(checkStates[i]);
                scrollControl.Controls.Add(textLabels[i]);
                checkStates[i].Properties.EndInit();
                textLabels[i].Properties.EndInit();
            }

            this.ClientSize = new System.Drawing.Size(formClientWidth, formClientHeight);

            m_ControlStateManager.MinRect = new System.Drawing.Rectangle(0, 0, formClientWidth, formClientHeight);
            // Any module type other than Control_Logic_State gets the flip-flop title.
            Text = logic.ModuleType == EnumModuleType.Control_Logic_State ? "Logic State" : "Flip Flop Gate";
            this.ResumeLayout(false);

            // Taken after ClientSize is set, so NormalizeForm returns to the full layout size.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode makes the change handlers return early, so writing core data back into
            // the controls does not push the same values back through SetPropertyValueImmediately.
            FireByCode = true;
            for (int i = 0; i < N; ++i)
            {
                checkStates[i].EditValue = logic.Channel_State[i];
            }

            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            // This is set for both branches so that updating a control from an outside property
            // change does not write the value straight back to the module.
            FireByCode = true;
            ModulePropertyDescriptor mod = (ModulePropertyDescriptor)sender;
            if (mod.Name.StartsWith("Channel ") && mod.Name.EndsWith(" State"))
            {
                string[] names = mod.Name.Split(' ');
                // Property names carry a 1-based channel number as the second space-separated
                // word, so "Channel 3 State" updates index 2. A number outside 1..N throws here.
                int index = int.Parse(names[1]) - 1;
                checkStates[index].Checked = logic.Channel_State[index];
            }
            else if (mod.Name.StartsWith("Channel ") && mod.Name.EndsWith(" Label"))
            {
                string[] names = mod.Name.Split(' ');
                int index = int.Parse(names[1]) - 1;
                textLabels[index].Text = logic.Channel_Label[index];
            }

            FireByCode = false;
        }

        private void checkState_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            // IndexOf returns -1 for a sender not in the array, and that case is ignored.
            int index = Array.IndexOf(checkStates, (CheckEdit)sender);
            if (index >= 0)
            {
                logic.Channel_State[index] = checkStates[index].Checked;
                // The name is built 1-based to match the format parsed in
                // ModulePropertyChangedOutside. The state is sent as the text "Set" or "Reset",
                // not as a bool.
                Module.SetPropertyValueImmediately("Channel " + (index + 1).ToString() + " State", logic.Channel_State[index] ? "Set" : "Reset");
            }
        }

        private void textLabel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            int index = Array.IndexOf(textLabels, (DevExpress.XtraEditors.TextEdit)sender);
            if (index >= 0)
            {
                logic.Channel_Label[index] = textLabels[index].Text;
                Module.SetPropertyValueImmediately("Channel " + (index + 1).ToString() + " Label", logic.Channel_Label[index]);
            }
        }

        //============================================================
        // <T>调整窗体尺寸。</T>
        //============================================================
        public void MinimizeForm()
        {
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();
            Size dClientSize = m_ControlStateManager.MinRect.Size;

            int N = this.N;

            int hideWidth = 10;

            int yStart = 20;

            // Each row moves 10 px left and 30 px up. For example, the first check box goes from
            // (10, 30) to (0, 0).
            int stepTop = -(yStart + hideWidth);

            int shrinkWidth = 15;

            m_ControlStateManager.MoveControls(0, 0, scrollControl);

            for (int i = 0; i < N; ++i)
            {
                m_ControlStateManager.MoveControls(-hideWidth, stepTop, checkStates[i], textLabels[i]);

                checkStates[i].Width = checkStates[i].Width - shrinkWidth;

                // Move text box
                m_ControlStateManager.MoveChanControlTo(textLabels[i], new Point(textLabels[i].Left - shrinkWidth, textLabels[i].Top), 0, 0);

                // Rows are laid out top to bottom, so after the loop the size comes from the last
                // row's text box. With N of zero it stays at MinRect.
                dClientSize.Width = textLabels[i].Right + 1;
                dClientSize.Height = textLabels[i].Bottom + 1;
            }

            this.Size = new Size(dClientSize.Width, dClientSize.Height);
        }

        //============================================================
        // <T>回复形式参数。</T>
        //============================================================
        public void NormalizeForm()
        {
            this.Size = m_ControlStateManager.OldFormSize;
            scrollControl.Dock = DockStyle.Fill;
            m_ControlStateManager.Restore();

            // Restore does not reapply read-only flags, so the run-mode state is set again here.
            UpdateUIForMode();
        }

        public override void UpdateUIForModeImpl()
        {
            foreach (var tbx in textLabels)
                tbx.ReadOnly = m_PrivilegeReadOnly || Module.View.RunMode;

            // Only flip-flop check boxes follow run mode. Logic-state check boxes keep whatever
            // the privilege update left.
            if (logic.ModuleType == EnumModuleType.Control_Flip_Flop)
            {
                foreach (var cbx in checkStates)
                    cbx.ReadOnly = m_PrivilegeReadOnly || Module.View.RunMode;
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            m_PrivilegeReadOnly = readOnly;
            foreach (var cbx in checkStates)
                cbx.ReadOnly = readOnly;

            foreach (var tbx in textLabels)
                tbx.ReadOnly = readOnly || Module.View.RunMode;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.Size = new System.Drawing.Size(167, 66);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // FormLogicState
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(167, 66);
            this.MinimizeBox = true;
            this.Name = "FormLogicState";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
    }
}
