#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    using DevExpress.LookAndFeel;
    using DevExpress.Skins;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraNavBar;
    using DevExpress.XtraVerticalGrid;
    using RENRITIA.DrawLib;
    using Node;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Panel with one row per input: its 1-based number, a send button captioned with the command
    /// ID, the command string, and an edit button.
    /// </summary>
    public class FormCommand : FormBaseScroll, Node.IEmbedForm
    {
        private System.ComponentModel.IContainer components = null;
        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private CControlStateManager m_ControlStateManager = new CControlStateManager();

        private Label[] lblInputs;
        private SimpleButton[] btnSends;
        private Label[] lblCommandStrings;
        private SimpleButton[] btnEdits;
        private TableLayoutPanel tlpTop;
        private Label lblInput;
        private Label labelCommandString;
        private Label labelCommandId;
        private DataCommand m_DataCommand;
        private int N;
        private FormTableLayout m_FormTableLayout;
        private bool NoPrivilege;

        public FormCommand(CModule module) : base(module)
        {
            m_DataCommand = (DataCommand)Module.CoreData;
            // N is read once, and every control array is sized from it, so later loops assume the
            // core data's N never exceeds this count.
            N = m_DataCommand.N;

            // InitializeComponent must run first because it creates tlpTop and the header labels
            // that InitUI lays out.
            InitializeComponent();
            InitUI();
            UpdateUIForPrivilege();
            UpdateUIForMode();
        }

        private void InitUI()
        {
            // Layout stays suspended while the rows are built, and the finally block resumes it
            // even if building throws.
            scrollControl.SuspendLayout();
            this.SuspendLayout();

            try
            {
                InitUICore();
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                scrollControl.ResumeLayout(false);
                scrollControl.PerformLayout();
                this.ResumeLayout(false);
            }
        }

        private void InitUICore()
        {
            m_FormTableLayout = new FormTableLayout(tlpTop, -1, 30, 25);

            lblInputs = new Label[N];
            btnSends = new SimpleButton[N];
            lblCommandStrings = new Label[N];
            btnEdits = new SimpleButton[N];

            for (int i = 0; i < N; i++)
            {
                lblInputs[i] = new Label();
                btnSends[i] = new SimpleButton();
                lblCommandStrings[i] = new Label();
                btnEdits[i] = new SimpleButton();
            }

            // Each row takes four tab stops, and its controls use 4i+5 to 4i+7. For example, row 2
            // gets 13, 14 and 15.
            int tabInterval = 4;

            for (int i = 0; i < N; i++)
            {
                // lblInput
                lblInputs[i].Text = (i + 1).ToString();
                m_FormTableLayout.PlaceControl(lblInputs[i], i, 0);

                // btnSend
                btnSends[i].Text = m_DataCommand.Command_ID[i];
                btnSends[i].Visible = true;
                btnSends[i].Margin = new Padding(0);
                btnSends[i].Click += new System.EventHandler(this.btnSends_Click);

                m_FormTableLayout.PlaceControl(btnSends[i], i, 1);
                btnSends[i].TabIndex = tabInterval * i + 5;
                // NoPrivilege is still false here, so only an empty command string disables the
                // button until UpdateUIForPrivilege runs.
                UpdateBtnSendState(i);

                // lblCommandString
                lblCommandStrings[i].Text = m_DataCommand.Command_String[i];
                lblCommandStrings[i].AutoSize = false;
                lblCommandStrings[i].BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                m_FormTableLayout.PlaceControl(lblCommandStrings[i], i, 2);
                lblCommandStrings[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                lblCommandStrings[i].TabIndex = tabInterval * i + 6;

                // btnEdit
                btnEdits[i].Text = "Edit";
                btnEdits[i].Visible = true;
                btnEdits[i].Click += new System.EventHandler(this.btnEdits_Click);

                m_FormTableLayout.PlaceControl(btnEdits[i], i, 3);
                btnEdits[i].TabIndex = tabInterval * i + 7;

                // Controls to the form
                this.scrollControl.Controls.Add(lblInputs[i]);
                this.scrollControl.Controls.Add(btnSends[i]);
                this.scrollControl.Controls.Add(lblCommandStrings[i]);
                this.scrollControl.Controls.Add(btnEdits[i]);
            }

            // Resize the form
            ClientSize = new Size(Width, btnEdits[N - 1].Bottom + 5);
            // Captured after the resize, so NormalizeForm returns to this fitted size rather than
            // the designer size.
            m_ControlStateManager.OldFormSize = Size; // After resizing
            Text = "Command String " + N.ToString();
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode is set only for these programmatic updates and is cleared at the end.
            FireByCode = true;

            for (int i = 0; i < m_DataCommand.N; i++)
            {
                btnSends[i].Text = m_DataCommand.Command_ID[i];
                lblCommandStrings[i].Text = m_DataCommand.Command_String[i];
                UpdateBtnSendState(i);
            }

            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor mpd = (ModulePropertyDescriptor)sender;
            // Only the row for the current InputIndex is refreshed, and other property names are
            // ignored.
            int i = m_DataCommand.InputIndex;
            if (mpd.Name == "Command Id")
            {
                btnSends[i].Text = m_DataCommand.Command_ID[i];
            }
            else if (mpd.Name == "Command String")
            {
                lblCommandStrings[i].Text = m_DataCommand.Command_String[i];
                // Only the command string affects whether the send button is enabled, so the ID
                // branch needs no state update.
                UpdateBtnSendState(i);
            }
            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            // InputIndex is set before the properties, so it names the row they describe. "Input"
            // is 1-based, so i = 0 gives "Input 1".
            m_DataCommand.InputIndex = i;
            Module.SetPropertyValue("Input", "Input " + (i + 1).ToString());
            Module.SetPropertyValue("Command Id", m_DataCommand.Command_ID[i]);
            Module.SetPropertyValue("Command String", m_DataCommand.Command_String[i]);
            Module.SetPropertyValue("Input Identifier", m_DataCommand.Input_Identifier[i]);
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void btnSends_Click(object sender, System.EventArgs e)
        {
            int i = Array.IndexOf<SimpleButton>(btnSends, (SimpleButton)sender);
            // IndexOf returns -1 when the sender is not one of this form's buttons.
            if (i < 0) return;

            m_DataCommand.SendCommandTrigger(i);
        }

        private void btnEdits_Click(object sender, System.EventArgs e)
        {
            int i = Array.IndexOf<SimpleButton>(btnEdits, (SimpleButton)sender);
            if (i < 0) return;

            FormCommandEdit frm = new FormCommandEdit(Module, i);
            // Cancel leaves the row and the module properties untouched.
            if (frm.ShowDialog() == DialogResult.OK)
            {
                btnSends[i].Text = m_DataCommand.Command_ID[i];
                lblCommandStrings[i].Text = m_DataCommand.Command_String[i];
                ChangeChannel(i);
                UpdateBtnSendState(i);
            }
        }

        private void UpdateBtnSendState(int i)
        {
            // The send button is enabled only with rights and a non-empty command string.
            btnSends[i].Enabled = (!NoPrivilege && !string.IsNullOrEmpty(m_DataCommand.Command_String[i]));
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            // Stored so later refreshes, including NormalizeForm, keep the read-only state.
            NoPrivilege = readOnly;
            for (int i = 0; i < btnSends.Length; i++)
                UpdateBtnSendState(i);
        }

        #region IEmbedForm 成员
        public void MinimizeForm()
        {
            // Children are registered before they are hidden or moved, so Restore in NormalizeForm
            // has them.
            m_ControlStateManager.AddFormChildren(this);
            this.tlpTop.Visible = false;
            
            Size s = m_ControlStateManager.MinRect.Size;

            for (int i = 0; i < N; i++)
            {
                this.lblInputs[i].Visible = false;
                this.lblCommandStrings[i].Visible = false;
                this.btnEdits[i].Visible = false;
                // Send buttons are stacked 20 px apart from (1, 1). For example, row 3 lands at y
                // = 61.
                m_ControlStateManager.MoveControlTo(new Point(1, 1 + i * 20), btnSends[i]);

                // The size ends up as the last button's right and bottom edges plus 2. The MinRect
                // size survives only when N is 0.
                s.Width = btnSends[i].Right + 2;
                s.Height = btnSends[i].Bottom + 2;
            }

            this.Size = new System.Drawing.Size(s.Width, s.Height);
        }

        public void NormalizeForm()
        {
            this.Size = m_ControlStateManager.OldFormSize;
            m_ControlStateManager.Restore();            

            // Send states are recomputed after Restore, so rights and empty strings still decide
            // Enabled.
            for (int i = 0; i < N; i++)
                UpdateBtnSendState(i);
        }
        #endregion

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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tlpTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblInput = new System.Windows.Forms.Label();
            this.labelCommandString = new System.Windows.Forms.Label();
            this.labelCommandId = new System.Windows.Forms.Label();
            this.scrollControl.SuspendLayout();
            this.tlpTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.Controls.Add(this.tlpTop);
            this.scrollControl.Size = new System.Drawing.Size(499, 271);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 4;
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 300F));
            this.tlpTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 50F));
            this.tlpTop.Controls.Add(this.lblInput, 0, 0);
            this.tlpTop.Controls.Add(this.labelCommandString, 2, 0);
            this.tlpTop.Controls.Add(this.labelCommandId, 1, 0);
            this.tlpTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpTop.Location = new System.Drawing.Point(0, 0);
            this.tlpTop.Margin = new System.Windows.Forms.Padding(3, 1, 3, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpTop.Size = new System.Drawing.Size(499, 30);
            this.tlpTop.TabIndex = 21;
            // 
            // lblInput
            // 
            this.lblInput.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblInput.Location = new System.Drawing.Point(3, 0);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new System.Drawing.Size(44, 30);
            this.lblInput.TabIndex = 6;
            this.lblInput.Text = "Input";
            this.lblInput.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCommandString
            // 
            this.labelCommandString.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCommandString.Location = new System.Drawing.Point(163, 0);
            this.labelCommandString.Name = "labelCommandString";
            this.labelCommandString.Size = new System.Drawing.Size(294, 30);
            this.labelCommandString.TabIndex = 8;
            this.labelCommandString.Text = "Command String";
            this.labelCommandString.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelCommandId
            // 
            this.labelCommandId.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCommandId.Location = new System.Drawing.Point(53, 0);
            this.labelCommandId.Name = "labelCommandId";
            this.labelCommandId.Size = new System.Drawing.Size(104, 30);
            this.labelCommandId.TabIndex = 7;
            this.labelCommandId.Text = "Command Id";
            this.labelCommandId.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // FormCommand
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(499, 271);
            this.MinimizeBox = true;
            this.Name = "FormCommand";
            this.ShowInTaskbar = false;
            this.Text = "Edit Command String 1";
            this.scrollControl.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
