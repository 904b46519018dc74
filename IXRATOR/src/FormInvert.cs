using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.Utils;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormInvert : FormBaseScroll, Node.IEmbedForm, IMode
    {
        private DataInvert invert;
        private int N;

        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();

        public FormInvert(CModule module)
            : base(module)
        {
            // Invert and Invert_Label need at least N entries.
            N = module.ModuleProto.nIn;
            invert = (DataInvert)(this.Module.CoreData);

            InitializeComponent();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // InitializeComponent turns AutoScroll on, so it must be switched off after that call;
            // InitUI sizes the form to fit every row.
            this.AutoScroll = false;
            this.scrollControl.AutoScroll = false;

            InitUI();
            UpdateUIForPrivilege();
            UpdateUIForMode();
            // This must run after InitUI, because InitUI sets the final size; NormalizeForm
            // restores to this size.
            m_ControlStateManager.OldFormSize = this.Size;
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            e.Graphics.Clear(this.BackColor);
        }

        Label labelInvert, labelLabel;
        private CheckEdit[] checkInverts;
        private TextEdit[] textLabels;


        private void InitUI()
        {
            // When ganged, one row edits index 0 only; every loop over the control arrays must use
            // this same count.
            int n = (invert.GangEnabled ? 1 : N);

            int padx = 10;
            int pady = 10;
            int x0 = 100;
            int w0 = 80;
            int h0 = 13;
            int x1 = pady;
            int y1 = pady + 20;
            int w10 = 70;
            int h10 = 21;
            int x11 = 90;
            int w11 = 70;
            int h11 = 21;
            int hStep1 = 25;
            int FormW = x11 + w11 + 10;
            // With n = 4, the form is 170 wide and 10 + 20 + 25*4 + 5 = 135 high.
            int FormH = y1 + hStep1 * n + 5;


            labelInvert = new Label();
            labelLabel = new Label();

            checkInverts = new CheckEdit[n];
            textLabels = new TextEdit[n];

            for (int i = 0; i < n; ++i)
            {
                checkInverts[i] = new ControlCheckEdit();
                textLabels[i] = new ControlTextEdit();

                checkInverts[i].Properties.BeginInit();
                textLabels[i].Properties.BeginInit();
            }


            this.SuspendLayout();


            labelInvert.Location = new System.Drawing.Point(padx, pady);
            labelInvert.Size = new System.Drawing.Size(w0, h0);
            labelInvert.Text = "Invert";

            labelLabel.Location = new System.Drawing.Point(x0, pady);
            labelLabel.Size = new System.Drawing.Size(w0, h0);
            labelLabel.Text = "Label";

            this.scrollControl.Controls.Add(this.labelInvert);
            this.scrollControl.Controls.Add(this.labelLabel);

            for (int i = 0; i < n; i++)
            {
                checkInverts[i].Properties.Caption = "Invert";
                checkInverts[i].Location = new System.Drawing.Point(x1, y1 + hStep1 * i);
                checkInverts[i].Size = new System.Drawing.Size(w10, h10);
                // Tab order runs checkbox then label for each row: 0, 1, 5, 6 and so on.
                checkInverts[i].TabIndex = 5 * i;
                checkInverts[i].EditValue = invert.Invert[i];
                checkInverts[i].CheckedChanged += new EventHandler(checkInvert_CheckedChanged);

                textLabels[i].TabIndex = 5 * i + 1;
                textLabels[i].Location = new System.Drawing.Point(x11, y1 + hStep1 * i);
                textLabels[i].Size = new System.Drawing.Size(w11, h11);
                textLabels[i].Text = invert.Invert_Label[i];
                textLabels[i].EditValueChanged += new EventHandler(textLabel_EditValueChanged);

                this.scrollControl.Controls.Add(checkInverts[i]);
                this.scrollControl.Controls.Add(textLabels[i]);

                checkInverts[i].Properties.EndInit();
                textLabels[i].Properties.EndInit();
            }

            this.ClientSize = new System.Drawing.Size(FormW, FormH);
            // MinimizeForm starts from this full-layout rectangle.
            m_ControlStateManager.MinRect = new Rectangle(0, 0, FormW, FormH);

            this.Text = this.N.ToString() + " Channels Invert Control";
            ((Node.CView)(Module.View)).ViewFunctions.
                PlaceNodePropertyForm(this, (Node.UnitNode)(Module.Node), this.Size);

            this.ResumeLayout(false);
        }

        public override void UpdateUIFromCoreData()
        {
            // FireByCode keeps the edit handlers from writing these code-driven changes back to
            // the module.
            FireByCode = true;
            int n = invert.GangEnabled ? 1 : N;
            for (int i = 0; i < n; ++i)
            {
                checkInverts[i].EditValue = invert.Invert[i];
            }
            FireByCode = false;
        }

        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            FireByCode = true;
            ModulePropertyDescriptor param = (ModulePropertyDescriptor)sender;
            if (param.Name == "Invert")
            {
                // ChannelIndex must be below the number of rows built; when ganged there is only
                // one row, so only index 0 is valid here.
                checkInverts[invert.ChannelIndex].Checked = invert.Invert[invert.ChannelIndex];
            }
            else if (param.Name == "Invert Label")
            {
                textLabels[invert.ChannelIndex].Text = invert.Invert_Label[invert.ChannelIndex];
            }
            FireByCode = false;
        }

        private void ChangeChannel(int i)
        {
            // The channel index is set before any property is pushed, so the pushed values belong
            // to the new channel.
            invert.ChannelIndex = i;
            this.Module.SetPropertyValue("Channel", "Channel " + (i + 1).ToString());
            this.Module.SetPropertyValue("Invert", invert.Invert[i] ? "YES" : "NO");
            this.Module.SetPropertyValue("Invert Label", invert.Invert_Label[i]);
            this.Module.SetPropertyValueImmediately("Channel Identifier", invert.Channel_Identifier[i]);
        }

        private void checkInvert_CheckedChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            // The row number is the sender's position in the control array; a sender not in the
            // array gives -1 and is ignored.
            int i = Array.IndexOf(checkInverts, (CheckEdit)sender);
            if (i >= 0)
            {
                // The stored value changes before ChangeChannel runs, so the "Invert" value it
                // pushes already reflects the new state.
                invert.Invert[i] = checkInverts[i].Checked;
                // Editing another channel's row selects that channel and pushes all of its
                // properties; editing the current channel's row pushes only the changed property.
                if (i != invert.ChannelIndex)
                    ChangeChannel(i);
                else
                    this.Module.SetPropertyValueImmediately("Invert", invert.Invert[i] ? "YES" : "NO");
            }
        }

        private void textLabel_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            int i = Array.IndexOf(textLabels, (TextEdit)sender);
            if (i >= 0)
            {
                invert.Invert_Label[i] = textLabels[i].Text;
                if (i != invert.ChannelIndex)
                    ChangeChannel(i);
                else
                    this.Module.SetPropertyValueImmediately("Invert Label", invert.Invert_Label[i]);
            }
        }

        #region IForm
        public void MinimizeForm()
        {
            // Children are recorded before hiding, so that Restore in NormalizeForm can bring them
            // back.
            m_ControlStateManager.AddFormChildren(this);
            m_ControlStateManager.HiddenAllControls();

            Size MinSize = m_ControlStateManager.MinRect.Size;

            int n = (this.invert.GangEnabled ? 1 : this.N);

            int padx = 10;
            int pady = 10;
            int inflate = pady + 20;

            // The vertical compact view shifts each row left by 10 and up by 30, which drops the
            // header area; the first checkbox moves from (10,30) to (0,0).
            int deltaDX = -padx;
            int deltaDY = -inflate;

            // The horizontal view places rows side by side, starting at y = 5.
            Point P = new Point(0, 5);
            int W = 0;
            int H = 0;

            m_ControlStateManager.MoveControls(0, 0, this.scrollControl);
            for (int i = 0; i < n; ++i)
            {
                if (!invert.AlignHorizontal)
                {
                    m_ControlStateManager.MoveControls(deltaDX, deltaDY, checkInverts[i], textLabels[i]);
                    m_ControlStateManager.MoveChanControlTo(textLabels[i], new Point(textLabels[i].Left, textLabels[i].Top), 0, 0);

                    if (invert.HideLabel)
                    {
                        this.textLabels[i].Visible = false;
                        // With the label hidden, the width stops at the label's left edge, just
                        // past the checkbox.
                        MinSize.Width = this.textLabels[i].Left + 1;
                        MinSize.Height = this.textLabels[i].Bottom + 1;
                    }
                    else
                    {
                        // MinSize is overwritten on each pass, so the last row sets the compact
                        // size.
                        MinSize.Width = this.textLabels[i].Right + 1;
                        MinSize.Height = this.textLabels[i].Bottom + 1;
                    }
                }
                else
                {
                    if (i == 0)
                    {
                        // Every column takes the first checkbox's size; InitUI gives all
                        // checkboxes 70x21.
                        W = this.checkInverts[i].Width;
                        H = this.checkInverts[i].Height;
                    }
                    m_ControlStateManager.MoveControlTo(P, checkInverts[i]);
                    // Each label sits 4 pixels below its checkbox.
                    m_ControlStateManager.MoveChanControlTo(this.textLabels[i], new Point(P.X, P.Y + H + 4), W + 1, 0);

                    textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    textLabels[i].Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;

                    if (invert.HideLabel)
                    {
                        textLabels[i].Visible = false;
                        MinSize.Width = P.X + W + 1;
                        MinSize.Height = textLabels[i].Top + 2;
                    }
                    else
                    {
                        MinSize.Width = P.X + W + 1;
                        MinSize.Height = textLabels[i].Bottom + 1;
                    }

                    // With W = 70, the columns start at x = 0, 70 and 140.
                    P.X += W;
                }
            }

            // For three horizontal channels the width is 140 + 70 + 1 = 211, minus 11 gives 200.
            int deltaW = invert.AlignHorizontal ? 11 : 0;

            this.Size = new Size(MinSize.Width - deltaW, MinSize.Height);
        }

        public void NormalizeForm()
        {
            // Restore
            int n = (this.invert.GangEnabled ? 1 : this.N);
            for (int i = 0; i < n; ++i)
            {
                textLabels[i].BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
                textLabels[i].Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
                if (!textLabels[i].Visible)
                {
                    textLabels[i].Visible = false;
                }
            }

            // This is the size captured at the end of the constructor.
            this.Size = m_ControlStateManager.OldFormSize;
            this.scrollControl.Dock = DockStyle.Fill;

            m_ControlStateManager.Restore();
            UpdateUIForMode();
        }

        #endregion

        #region IMode

        public override void UpdateUIForModeImpl()
        {
            // In run mode only the labels lock; the checkboxes lock only through privilege.
            foreach (TextEdit textLabel in this.textLabels)
                textLabel.ReadOnly = this.Module.View.RunMode;
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            foreach (CheckEdit checkInvert in this.checkInverts)
                checkInvert.ReadOnly = readOnly;
            foreach (TextEdit textLabel in this.textLabels)
                textLabel.ReadOnly = readOnly || this.Module.View.RunMode;
        }
        #endregion

        #region 窗口设计器生成的代码

        ///<summary>
        ///必需的设计器变量。
        ///</summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;

        ///<summary>
        ///清理所有正在使用的资源。
        ///</summary>
        ///<param name="disposing">如果应释放受管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        ///<summary>
        ///设计器支持所需的方法 - 不要
        ///使用代码编辑器修改此方法的内容。
        ///</summary>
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
            // FormInvert
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(167, 66);
            this.MinimizeBox = true;
            this.Name = "FormInvert";
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
