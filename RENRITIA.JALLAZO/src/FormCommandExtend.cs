/*
 * Shows a window for one command module with N rows, each holding an input number, a send button
 * captioned with the command id, the command string and an edit button, all built at run time from
 * the module's DataCommandExtend. For any destination other than Serial, a lower panel binds a
 * grid to the command's list of expected responses and shows a connection log and a status line.
 * Adding, deleting or moving a response changes the shared BindingList, renumbers the IDs and
 * hands the whole list back to the command. Log lines come from the application's
 * ModuleDataChangedEvent, which is subscribed at the end of InitUICore and unsubscribed on close.
 * MinimizeForm packs the send buttons into rows of four, and NormalizeForm restores the layout
 * that the control state manager recorded.
 */
namespace RENRITIA.JALLAZO
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using RENRITIA.JALLAZO.Extends;
    using RENRITIA.JALLAZO.Properties;

    public class FormCommandExtend : FormBaseScroll, Node.IEmbedForm
    {
        private RENRITIA.JALLAZO.FormTableLayout m_FormTableLayout;
        private DataCommandExtend command;
        /// <summary>
        /// Row count copied from the command at construction; it sizes every per-row control array.
        /// </summary>
        private int N;
        private Label[] lblInputs;
        private SimpleButton[] btnSends;
        private Label[] lblCommandStrings;
        private SimpleButton[] btnEdits;
        private DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator backstageViewItemSeparator1;
        private TableLayoutPanel tlpTop;
        private Label lblInput;
        private Label labelCommandString;
        private Label labelCommandId;
        private DevExpress.XtraGrid.GridControl gridControlMain;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewMain;
        private GridColumn gridColumnExpectedResponseId;
        private GridColumn gridColumnExpectedResponseStr;
        private TableLayoutPanel tlpBottom;
        private MemoEdit txtConnectLog;
        /// <summary>
        /// Stays null for the Serial destination, where tlpBottom, which holds the grid and the add
        /// and move buttons, is hidden; otherwise it is the same list object the grid displays.
        /// </summary>
        private BindingList<DataCommandExtend.TExpectedResponse> m_ResponseList = null;

        /// <summary>
        /// Holds the form size and child positions that MinimizeForm records, so NormalizeForm can
        /// put them back.
        /// </summary>
        private Node.CControlStateManager m_ControlStateManager = new Node.CControlStateManager();
        private TableLayoutPanel tableLayoutPanel2;
        private SimpleButton btnMoveDown;
        private SimpleButton btnMoveUp;
        private SimpleButton btnAdd;
        private GridColumn gridColumnExpectedCmdId;
        private GridColumn gridColumnExpectedLogicOutPortString;
        private GridColumn gridColumnEdit;
        private GridColumn gridColumnDelete;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonDelete;
        private Label label1;
        private TableLayoutPanel tableLayoutPanel1;
        private PictureBox picConnectStatus;
        private Label lblConnectStatus;
        /// <summary>
        /// Height of tlpBottom saved by MinimizeForm and reapplied by NormalizeForm; the default
        /// matches the designer height of 300.
        /// </summary>
        private int m_OldTlpBottomHeight = 300;
        /// <summary>
        /// Set by UpdateUIForPrivilegeImpl and read by UpdateBtnSendState whenever a send button's
        /// enabled state is computed.
        /// </summary>
        private bool NoPrivilege = false;
        private IContainer components = null;

        public FormCommandExtend(CModule module)
            : base(module)
        {
            // command and N must be set before InitUI, which sizes its arrays from N; the
            // privilege and mode updates come last because the send buttons they act on are
            // created in InitUI.
            this.command = (DataCommandExtend)this.Module.CoreData;
            this.N = this.command.N;
            this.InitializeComponent();
            this.InitUI();
            this.UpdateUIForPrivilege();
            this.UpdateUIForMode();
        }

        private void ChangeButtonEditBackColors()
        {
            repositoryItemButtonEdit.ButtonsStyle = BorderStyles.Flat;
            repositoryItemButtonEdit.Buttons[0].Appearance.Options.UseBackColor = true;
            repositoryItemButtonEdit.Buttons[0].Appearance.BackColor = Color.DarkGray;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (command != null)
            {
                // Detaches from the application-wide event so later module changes no longer reach
                // this closed form.
                this.command.App.EventManager.ModuleDataChangedEvent -= this.OnModuleAttrChanged;
            }
            base.OnFormClosed(e);
        }

        private void InitUI()
        {
            // Layout is suspended while dozens of controls are added; the finally block resumes it
            // even when InitUICore throws, and the exception is rethrown unchanged.
            this.scrollControl.SuspendLayout();
            this.SuspendLayout();
            try
            {
                this.InitUICore();
            }
            catch (Exception ex)
            {
                throw;
            }
            finally
            {
                this.scrollControl.ResumeLayout(false);
                this.scrollControl.PerformLayout();
                this.ResumeLayout(false);
            }
        }

        private void InitUICore()
        {
            // Controls are placed with PlaceControl(control, j, column); columns 0 to 2 line up
            // with the Input, Command Id and Command String headers in tlpTop.
            this.m_FormTableLayout = new FormTableLayout(this.tlpTop, -1, 0x1c, 0x18);
            this.lblInputs = new Label[this.N];
            this.btnSends = new SimpleButton[this.N];
            this.lblCommandStrings = new Label[this.N];
            this.btnEdits = new SimpleButton[this.N];
            for (int i = 0; i < this.N; i++)
            {
                this.lblInputs[i] = new Label();
                this.btnSends[i] = new SimpleButton();
                this.lblCommandStrings[i] = new Label();
                this.btnEdits[i] = new SimpleButton();
            }
            // Each row holds four controls, so the tab indices for row j are 4j+5, 4j+6 and 4j+7;
            // row 2, for example, gets 13, 14 and 15.
            int tabStride = 4;
            for (int j = 0; j < this.N; j++)
            {
                this.lblInputs[j].Text = (j + 1).ToString();
                this.m_FormTableLayout.PlaceControl(this.lblInputs[j], j, 0);
                this.btnSends[j].Text = this.command.Command_ID[j];
                this.btnSends[j].Visible = true;
                this.btnSends[j].Margin = new Padding(0);
                // Every send and edit button shares one handler, which finds its row with
                // Array.IndexOf on the button arrays.
                this.btnSends[j].Click += new EventHandler(this.btnSends_Click);
                this.m_FormTableLayout.PlaceControl(this.btnSends[j], j, 1);
                this.btnSends[j].TabIndex = (tabStride * j) + 5;
                this.UpdateBtnSendState(j);
                this.lblCommandStrings[j].Text = this.command.Command_String[j];
                this.lblCommandStrings[j].AutoSize = false;
                this.lblCommandStrings[j].BorderStyle = BorderStyle.FixedSingle;
                this.m_FormTableLayout.PlaceControl(this.lblCommandStrings[j], j, 2);
                this.lblCommandStrings[j].TextAlign = ContentAlignment.MiddleLeft;
                this.lblCommandStrings[j].TabIndex = (tabStride * j) + 6;
                this.btnEdits[j].Text = "Edit";
                this.btnEdits[j].Visible = true;
                this.btnEdits[j].Click += new EventHandler(this.btnEdits_Click);
                this.m_FormTableLayout.PlaceControl(this.btnEdits[j], j, 3);
                this.btnEdits[j].TabIndex = (tabStride * j) + 7;
                // The row controls go straight into scrollControl, not into tlpTop; only their
                // positions come from m_FormTableLayout.
                this.scrollControl.Controls.Add(this.lblInputs[j]);
                this.scrollControl.Controls.Add(this.btnSends[j]);
                this.scrollControl.Controls.Add(this.lblCommandStrings[j]);
                this.scrollControl.Controls.Add(this.btnEdits[j]);
            }
            this.picConnectStatus.Image = this.command.GetConnectStatusImage();
            this.lblConnectStatus.Text = this.command.GetConnectStatusMsg();
            int oldTlpBottomHeight = this.tlpBottom.Height;
            // Rows end 5 pixels below the last edit button. N must be at least 1 here, because
            // with N = 0 the index is -1 and the lookup throws.
            int bottom = this.btnEdits[this.N - 1].Bottom + 5;
            int width = base.ClientSize.Width;
            int oldWidth = width;
            if (this.command.Destination == DataCommandExtend.EnumDestination.Serial)
            {
                // Serial destination: the client area shrinks to the command rows alone, and the
                // response list is never loaded.
                int clientHeight = bottom;
                base.ClientSize = new Size(width, clientHeight);
                this.tlpBottom.Visible = false;
            }
            else
            {
                // Other destinations need the rows plus tlpBottom. When that exceeds the maximum
                // form bounds, the height is capped and the width grows by 20; for example, a
                // 605-wide form needing 700 against a limit of 600 becomes 625 by 600, and the
                // rest scrolls.
                int clientHeight = bottom + this.tlpBottom.Height;
                Rectangle maxFormBounds = base.GetMaxFormBounds();
                if (clientHeight > maxFormBounds.Height)
                {
                    clientHeight = maxFormBounds.Height;
                    width += 20;
                }
                // The designer docks tlpBottom to the bottom, so docking is turned off first;
                // otherwise the explicit bounds placing it just under the rows at its saved height
                // would be overridden.
                tlpBottom.Dock = DockStyle.None;
                base.ClientSize = new Size(width, clientHeight);
                tlpBottom.Bounds = new Rectangle(0, bottom, oldWidth - 2, oldTlpBottomHeight);

                m_ResponseList = this.command.GetExpectedResponses();
                this.gridControlMain.DataSource = m_ResponseList;
            }

            // Captured only after the final sizing, so NormalizeForm returns to this size.
            m_ControlStateManager.OldFormSize = base.Size;
            this.Text = "Command String " + N.ToString();

            this.command.App.EventManager.ModuleDataChangedEvent += this.OnModuleAttrChanged;
        }

        private void RefreshGridForce()
        {
            // Clearing and rebinding the data source makes the grid rebuild its rows, while
            // RefreshGrid only re-reads the rows of the existing binding.
            this.gridControlMain.DataSource = null;
            this.gridControlMain.DataSource = m_ResponseList;
        }

        private void RefreshGrid()
        {
            this.gridControlMain.RefreshDataSource();
        }

        private void OnModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            // Every module's data changes arrive on this event, so those for any other core data
            // object are dropped.
            if (eArgs.CoreData != this.command)
            {
                return;
            }
            // The event may be raised off the UI thread; BeginInvoke queues the update onto the
            // form's thread without waiting for it.
            if (this.InvokeRequired)
            {
                DelegateModuleAttrChanged method = new DelegateModuleAttrChanged(this.DoModuleAttrChanged);
                this.BeginInvoke(method, new object[] { sender, eArgs });
            }
            else
            {
                this.DoModuleAttrChanged(sender, eArgs);
            }
        }

        private void DoModuleAttrChanged(object sender, TModuleAttrChangedArgsJALLAZO eArgs)
        {
            // Only one attribute type code is handled; its NewValue is added as a log line. The
            // first line goes in without a leading newline, and only appends scroll to the end.
            if (eArgs.AttrType == 0x12bb)
            {
                if (string.IsNullOrEmpty(this.txtConnectLog.Text))
                {
                    this.txtConnectLog.Text = eArgs.NewValue.ToString();
                }
                else
                {
                    txtConnectLog.Text += Environment.NewLine + eArgs.NewValue.ToString();
                    this.ScrollToEnd(this.txtConnectLog);
                }
            }
        }

        private void ScrollToEnd(MemoEdit oMemoEdit)
        {
            // The caret is moved to the end of the text and scrolled into view; any exception from
            // the memo is swallowed.
            try
            {
                oMemoEdit.Select(oMemoEdit.Text.Length, 0);
                oMemoEdit.ScrollToCaret();
            }
            catch (Exception e)
            { 
            }
        }

        public override void UpdateUIFromCoreData()
        {
            this.FireByCode = true;
            // Re-reads the text and the send-enabled state of every row, then the connection image
            // and message, from the command.
            for (int i = 0; i < this.command.N; i++)
            {
                this.btnSends[i].Text = this.command.Command_ID[i];
                this.lblCommandStrings[i].Text = this.command.Command_String[i];
                this.UpdateBtnSendState(i);
            }
            picConnectStatus.Image = this.command.GetConnectStatusImage();
            this.lblConnectStatus.Text = this.command.GetConnectStatusMsg();
            FireByCode = false;
        }
        public override void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
            this.FireByCode = true;
            // sender must be a ModulePropertyDescriptor, or the cast throws. Only the row at
            // command.InputIndex is refreshed, chosen by the property's display name.
            ModulePropertyDescriptor descriptor = (ModulePropertyDescriptor)sender;
            int inputIndex = this.command.InputIndex;
            if (descriptor.Name == "Command Id")
            {
                this.btnSends[inputIndex].Text = this.command.Command_ID[inputIndex];
            }
            else if (descriptor.Name == "Command String")
            {
                this.lblCommandStrings[inputIndex].Text = this.command.Command_String[inputIndex];
                this.UpdateBtnSendState(inputIndex);
            }
            this.FireByCode = false;
        }

        /// <summary>
        /// Makes row i the current input and pushes its values into the module properties. The
        /// input label is 1-based, so i = 2 gives "Input 3"; the main property grid is then redrawn
        /// to show the new values.
        /// </summary>
        private void ChangeChannel(int i)
        {
            this.command.InputIndex = i;
            this.Module.SetPropertyValue("Input", "Input " + ((i + 1)).ToString());
            this.Module.SetPropertyValue("Command Id", this.command.Command_ID[i]);
            this.Module.SetPropertyValue("Command String", this.command.Command_String[i]);
            this.Module.SetPropertyValue("Input Identifier", this.command.Input_Identifier[i]);
            FormMain.Instance.propertyGrid.Refresh();
        }

        private void btnSends_Click(object sender, EventArgs e)
        {
            // An index of -1, meaning a sender not in the array, is ignored.
            int index = Array.IndexOf<SimpleButton>(this.btnSends, (SimpleButton)sender);
            if (index >= 0)
            {
                this.command.SendCommandTrigger(index);
            }
        }

        private void btnEdits_Click(object sender, EventArgs e)
        {
            int index = Array.IndexOf<SimpleButton>(this.btnEdits, (SimpleButton)sender);
            if (index >= 0)
            {
                // Modal editor for row index. On OK, the row's caption and string are re-read from
                // the command, the row becomes the current channel and the response grid is
                // refreshed.
                FormCommandExEdit edit = new FormCommandExEdit(this.Module, index);
                if (edit.ShowDialog() == DialogResult.OK)
                {
                    this.btnSends[index].Text = this.command.Command_ID[index];
                    this.lblCommandStrings[index].Text = this.command.Command_String[index];
                    this.ChangeChannel(index);
                    this.UpdateBtnSendState(index);
                    this.RefreshGrid();
                }
            }
        }

        /// <summary>
        /// A send button is enabled only when the user has privilege and the row's command string
        /// is non-empty; for example, a row with "" stays disabled even with full privilege. The
        /// first assignment is always overwritten by the branch below.
        /// </summary>
        private void UpdateBtnSendState(int i)
        {
            this.btnSends[i].Enabled = !this.NoPrivilege;
            if (!string.IsNullOrEmpty(this.command.Command_String[i]))
            {
                this.btnSends[i].Enabled = !this.NoPrivilege;
            }
            else
            {
                this.btnSends[i].Enabled = false;
            }
        }

        public override void UpdateUIForPrivilegeImpl(bool readOnly)
        {
            // The flag is stored first because UpdateBtnSendState reads it for each button.
            NoPrivilege = readOnly;

            for (int i = 0; i < this.btnSends.Length; i++)
            {
                UpdateBtnSendState(i);
            }
        }

        public void MinimizeForm()
        {
            // The current state is recorded before anything is hidden or moved, so NormalizeForm
            // can restore it.
            m_ControlStateManager.AddFormChildren(this);
            tlpTop.Visible = false;
            Size size = this.m_ControlStateManager.MinRect.Size;
            int x;
            int y;
            int row;
            int column;
            // The placeholder 30 is replaced at i = 0 by the first send button's width plus 5, and
            // that value is used as the column pitch.
            int oldWidth = 30;
            int originalFormWidth = this.Width;
            for (int i = 0; i < this.N; i++)
            {
                this.lblInputs[i].Visible = false;
                this.lblCommandStrings[i].Visible = false;
                this.btnEdits[i].Visible = false;
                if (i == 0)
                {
                    oldWidth = this.btnSends[i].Width + 5;
                }
                // Buttons are laid out four per row with a 20-pixel row pitch. With a pitch of 80,
                // i = 5 gives column 1, row 1, x = 81 and y = 21.
                column = i % 4;
                row = (i - column) / 4;
                x = 1 + (oldWidth * column);
                y = 1 + (row * 20);
                this.m_ControlStateManager.MoveControlTo(new Point(x, y), this.btnSends[i]);
                if (column == 0)
                {
                    // The height follows the first button of each row and the width follows the
                    // widest right edge, each with a 2-pixel margin, starting from the manager's
                    // MinRect size.
                    size.Height = this.btnSends[i].Bottom + 2;
                }
                if (size.Width < (this.btnSends[i].Right + 2))
                {
                    size.Width = this.btnSends[i].Right + 2;
                }
            }
            if (this.command.Destination == DataCommandExtend.EnumDestination.Network)
            {
                // For Network the form keeps its full width, and only the log caption, the log and
                // the status remain in tlpBottom.
                size.Width = originalFormWidth;

                if (this.tlpBottom.RowStyles.Count >= 5)
                {
                    m_OldTlpBottomHeight = this.tlpBottom.Height;
                    // Zeroing rows 0 and 1 hides the grid and the add and move buttons; the new
                    // height is the sum of rows 2 to 4, which is 25 + 95 + 25 = 145 with the
                    // designer values. The panel then sits directly under the buttons.
                    this.tlpBottom.RowStyles[0].Height = 0;
                    this.tlpBottom.RowStyles[1].Height = 0;
                    this.tlpBottom.Height = (int)(tlpBottom.RowStyles[2].Height + tlpBottom.RowStyles[3].Height + tlpBottom.RowStyles[4].Height);

                    this.m_ControlStateManager.MoveControlTo(new Point(0, size.Height), this.tlpBottom);
                    size.Height += tlpBottom.Height;
                }
                this.gridControlMain.Visible = (false);
            }
            base.Size = new Size(size.Width, size.Height);
        }

        public void NormalizeForm()
        {
            base.SuspendLayout();
            try
            {
                // The size is restored before the controls; rows 0 and 1 get back their designer
                // heights of 120 and 35.
                base.Size = this.m_ControlStateManager.OldFormSize;
                this.m_ControlStateManager.Restore();

                if (this.command.Destination == DataCommandExtend.EnumDestination.Network)
                {
                    if (this.tlpBottom.RowStyles.Count >= 5)
                    {
                        this.tlpBottom.Height = m_OldTlpBottomHeight;
                        this.tlpBottom.RowStyles[0].Height = 120;
                        this.tlpBottom.RowStyles[1].Height = 35;
                    }
                    this.gridControlMain.Visible = (true);
                }
                // Send states are recomputed from the current privilege and command strings. Any
                // exception here is swallowed, and layout always resumes in finally.
                for (int i = 0; i < this.N; i++)
                    this.UpdateBtnSendState(i);
            }
            catch (Exception exception)
            {
            }
            finally
            {
                base.ResumeLayout();
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The list is capped at 16 entries.
            if (this.m_ResponseList.Count >= 16)
            {
                CMsgBox.MsgBoxErr("Can't exceed " + 16.ToString() + " Expected Reponse Items!");
            }
            else
            {
                DataCommandExtend.TExpectedResponse item = new DataCommandExtend.TExpectedResponse(command);
                // The new entry's ID is one past the count, so with 3 entries it gets 4; IDs stay
                // 1-based and sequential.
                item.ExpectedResponseId = (sbyte)(this.m_ResponseList.Count + 1);
                item.ExpectedResponseString = "Expected Response";
                this.m_ResponseList.Add(item);
                this.gridControlMain.RefreshDataSource();
                // The whole updated list, not just the new item, is handed back to the command.
                this.command.SetExpectedResponses(this.m_ResponseList, true);
            }
        }

        private void repositoryItemButtonEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The focused row handle is used as the list index and is range-checked before use.
            int rowIndex = this.gridViewMain.FocusedRowHandle;
            if (rowIndex >= 0 && rowIndex < m_ResponseList.Count)
            {
                DataCommandExtend.TExpectedResponse preResponse = this.m_ResponseList[rowIndex];
                FormCommandExReponseEdit formEdit = new FormCommandExReponseEdit(this.Module, rowIndex);
                if (formEdit.ShowDialog() == DialogResult.OK)
                {
                    // The command is told which entry was edited, by the object taken before the
                    // dialog and by its index, and the grid then redraws.
                    this.command.RefreshExpectedResonse(preResponse, rowIndex);

                    this.gridControlMain.RefreshDataSource();
                }

                formEdit.Dispose();
                ActiveControl = this.gridControlMain;
            }

            // Focus goes back to the grid, and a Tab keystroke is sent to it in every case, even
            // when no row was in range.
            SendKeysTab();
        }

        private void repositoryItemButtonDelete_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // If the delete is declined, an Esc keystroke is sent to the grid and nothing is
            // removed.
            if (CMsgBox.ConfirmBox("Are you sure you want to delete the response?", "Delete Response") != DialogResult.Yes)
            {
                ActiveControl = this.gridControlMain;
                SendKeysEsc();
                return;
            }

            int rowIndex = this.gridViewMain.FocusedRowHandle;
            if (rowIndex >= 0 && rowIndex < m_ResponseList.Count)
            {
                m_ResponseList.RemoveAt(rowIndex);
                // IDs are renumbered after removal; deleting the 2nd of 4 turns IDs 1, 3, 4 into
                // 1, 2, 3.
                ResetResponseID();

                this.gridControlMain.RefreshDataSource();

                this.command.SetExpectedResponses(this.m_ResponseList, true);
            }

            ActiveControl = this.gridControlMain;
            SendKeysEsc();
        }

        private void SendKeysEsc()
        {
            System.Windows.Forms.SendKeys.SendWait("{Esc}");
        }

        private void SendKeysTab()
        {
            System.Windows.Forms.SendKeys.SendWait("{Tab}");
        }

        private void gridViewMain_ShowingEditor(object sender, CancelEventArgs e)
        {
            var viewCol = gridViewMain.FocusedColumn.VisibleIndex;
            // Blocks in-cell editing in visible columns 0 to 3 (Id, Expected Response, Command Id,
            // Logic Output), so only the Edit and Delete button columns open editors.
            if (viewCol < 4)
                e.Cancel = true;
        }

        private void ResetResponseID()
        {
            for (int i = 0; i < m_ResponseList.Count; i++)
            {
                m_ResponseList[i].ExpectedResponseId = (sbyte)(i + 1);
            }
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            int rowIndex = this.gridViewMain.FocusedRowHandle;
            // The focused handle is clamped into 0..Count-1, and the last row cannot move down.
            // With 3 items and focus on 1, the item moves to index 2, IDs are renumbered and focus
            // follows it to row 2.
            if (rowIndex > m_ResponseList.Count - 1) rowIndex = m_ResponseList.Count - 1;
            if (rowIndex < 0) rowIndex = 0;

            if (rowIndex < m_ResponseList.Count - 1 && m_ResponseList.Count > 1)
            {
                int newRowIndex = rowIndex + 1;
                DataCommandExtend.TExpectedResponse item = m_ResponseList[rowIndex];
                m_ResponseList.RemoveAt(rowIndex);
                m_ResponseList.Insert(newRowIndex, item);
                ResetResponseID();

                this.gridControlMain.RefreshDataSource();
                gridViewMain.FocusedRowHandle = newRowIndex;

                this.command.SetExpectedResponses(this.m_ResponseList, true);
            }
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            int rowIndex = this.gridViewMain.FocusedRowHandle;
            // Only the upper bound is clamped; a negative handle, or row 0, fails the rowIndex > 0
            // test, so nothing moves.
            if (rowIndex > m_ResponseList.Count - 1) rowIndex = m_ResponseList.Count - 1;

            if (rowIndex > 0 && m_ResponseList.Count > 1)
            {
                int newRowIndex = rowIndex - 1;
                DataCommandExtend.TExpectedResponse item = m_ResponseList[rowIndex];
                m_ResponseList.RemoveAt(rowIndex);
                m_ResponseList.Insert(newRowIndex, item);
                ResetResponseID();

                this.gridControlMain.RefreshDataSource();
                gridViewMain.FocusedRowHandle = newRowIndex;

                this.command.SetExpectedResponses(this.m_ResponseList, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: tlpTop is the header with four fixed columns. tlpBottom has five fixed
        /// rows of 120, 35, 25, 95 and 25 pixels (300 in total) holding the grid, the move and add
        /// buttons, the log caption, the log and the status line, in the row order MinimizeForm and
        /// NormalizeForm index into.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.backstageViewItemSeparator1 = new DevExpress.XtraBars.Ribbon.BackstageViewItemSeparator();
            this.tlpTop = new TableLayoutPanel();
            this.lblInput = new Label();
            this.labelCommandString = new Label();
            this.labelCommandId = new Label();
            this.gridControlMain = new DevExpress.XtraGrid.GridControl();
            this.gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumnExpectedResponseId = new GridColumn();
            this.gridColumnExpectedResponseStr = new GridColumn();
            this.gridColumnExpectedCmdId = new GridColumn();
            this.gridColumnExpectedLogicOutPortString = new GridColumn();
            this.gridColumnEdit = new GridColumn();
            this.repositoryItemButtonEdit = new RepositoryItemButtonEdit();
            this.gridColumnDelete = new GridColumn();
            this.repositoryItemButtonDelete = new RepositoryItemButtonEdit();
            this.tlpBottom = new TableLayoutPanel();
            this.txtConnectLog = new MemoEdit();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.btnMoveDown = new SimpleButton();
            this.btnMoveUp = new SimpleButton();
            this.btnAdd = new SimpleButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.picConnectStatus = new PictureBox();
            this.lblConnectStatus = new Label();
            this.label1 = new Label();
            this.scrollControl.SuspendLayout();
            this.tlpTop.SuspendLayout();
            ((ISupportInitialize)(this.gridControlMain)).BeginInit();
            ((ISupportInitialize)(this.gridViewMain)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit)).BeginInit();
            ((ISupportInitialize)(this.repositoryItemButtonDelete)).BeginInit();
            this.tlpBottom.SuspendLayout();
            ((ISupportInitialize)(this.txtConnectLog.Properties)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.picConnectStatus)).BeginInit();
            this.SuspendLayout();
            // 
            // scrollControl
            // 
            this.scrollControl.Controls.Add(this.tlpBottom);
            this.scrollControl.Controls.Add(this.tlpTop);
            this.scrollControl.Size = new Size(605, 332);
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // tlpTop
            // 
            this.tlpTop.ColumnCount = 4;
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 50F));
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 370F));
            this.tlpTop.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tlpTop.Controls.Add(this.lblInput, 0, 0);
            this.tlpTop.Controls.Add(this.labelCommandString, 2, 0);
            this.tlpTop.Controls.Add(this.labelCommandId, 1, 0);
            this.tlpTop.Dock = DockStyle.Top;
            this.tlpTop.Location = new Point(0, 0);
            this.tlpTop.Margin = new Padding(3, 1, 3, 0);
            this.tlpTop.Name = "tlpTop";
            this.tlpTop.RowCount = 1;
            this.tlpTop.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tlpTop.Size = new Size(605, 30);
            this.tlpTop.TabIndex = 21;
            // 
            // lblInput
            // 
            this.lblInput.Dock = DockStyle.Fill;
            this.lblInput.Location = new Point(3, 0);
            this.lblInput.Name = "lblInput";
            this.lblInput.Size = new Size(44, 30);
            this.lblInput.TabIndex = 6;
            this.lblInput.Text = "Input";
            this.lblInput.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCommandString
            // 
            this.labelCommandString.Dock = DockStyle.Fill;
            this.labelCommandString.Location = new Point(163, 0);
            this.labelCommandString.Name = "labelCommandString";
            this.labelCommandString.Size = new Size(364, 30);
            this.labelCommandString.TabIndex = 8;
            this.labelCommandString.Text = "Command String";
            this.labelCommandString.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // labelCommandId
            // 
            this.labelCommandId.Dock = DockStyle.Fill;
            this.labelCommandId.Location = new Point(53, 0);
            this.labelCommandId.Name = "labelCommandId";
            this.labelCommandId.Size = new Size(104, 30);
            this.labelCommandId.TabIndex = 7;
            this.labelCommandId.Text = "Command Id";
            this.labelCommandId.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // gridControlMain
            // 
            this.gridControlMain.Dock = DockStyle.Fill;
            this.gridControlMain.Location = new Point(3, 3);
            this.gridControlMain.MainView = this.gridViewMain;
            this.gridControlMain.Name = "gridControlMain";
            this.gridControlMain.RepositoryItems.AddRange(new RepositoryItem[] {
            this.repositoryItemButtonEdit,
            this.repositoryItemButtonDelete});
            this.gridControlMain.Size = new Size(599, 114);
            this.gridControlMain.TabIndex = 31;
            this.gridControlMain.TabStop = false;
            this.gridControlMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewMain});
            // 
            // gridViewMain
            // 
            this.gridViewMain.Columns.AddRange(new GridColumn[] {
            this.gridColumnExpectedResponseId,
            this.gridColumnExpectedResponseStr,
            this.gridColumnExpectedCmdId,
            this.gridColumnExpectedLogicOutPortString,
            this.gridColumnEdit,
            this.gridColumnDelete});
            this.gridViewMain.GridControl = this.gridControlMain;
            this.gridViewMain.Name = "gridViewMain";
            this.gridViewMain.OptionsView.ShowGroupPanel = false;
            this.gridViewMain.ShowingEditor += new CancelEventHandler(this.gridViewMain_ShowingEditor);
            // 
            // gridColumnExpectedResponseId
            // 
            this.gridColumnExpectedResponseId.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnExpectedResponseId.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumnExpectedResponseId.Caption = "Id";
            this.gridColumnExpectedResponseId.FieldName = "ExpectedResponseId";
            this.gridColumnExpectedResponseId.Name = "gridColumnExpectedResponseId";
            this.gridColumnExpectedResponseId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnExpectedResponseId.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExpectedResponseId.OptionsFilter.AllowFilter = false;
            this.gridColumnExpectedResponseId.Visible = true;
            this.gridColumnExpectedResponseId.VisibleIndex = 0;
            this.gridColumnExpectedResponseId.Width = 50;
            // 
            // gridColumnExpectedResponseStr
            // 
            this.gridColumnExpectedResponseStr.Caption = "Expected Response";
            this.gridColumnExpectedResponseStr.FieldName = "ExpectedResponseString";
            this.gridColumnExpectedResponseStr.Name = "gridColumnExpectedResponseStr";
            this.gridColumnExpectedResponseStr.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnExpectedResponseStr.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExpectedResponseStr.OptionsFilter.AllowFilter = false;
            this.gridColumnExpectedResponseStr.Visible = true;
            this.gridColumnExpectedResponseStr.VisibleIndex = 1;
            this.gridColumnExpectedResponseStr.Width = 203;
            // 
            // gridColumnExpectedCmdId
            // 
            this.gridColumnExpectedCmdId.Caption = "Command Id";
            this.gridColumnExpectedCmdId.FieldName = "ExpectedCmdIdString";
            this.gridColumnExpectedCmdId.Name = "gridColumnExpectedCmdId";
            this.gridColumnExpectedCmdId.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnExpectedCmdId.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExpectedCmdId.OptionsFilter.AllowFilter = false;
            this.gridColumnExpectedCmdId.Visible = true;
            this.gridColumnExpectedCmdId.VisibleIndex = 2;
            this.gridColumnExpectedCmdId.Width = 100;
            // 
            // gridColumnExpectedLogicOutPortString
            // 
            this.gridColumnExpectedLogicOutPortString.Caption = "Logic Output";
            this.gridColumnExpectedLogicOutPortString.FieldName = "ExpectedLogicOutPortString";
            this.gridColumnExpectedLogicOutPortString.Name = "gridColumnExpectedLogicOutPortString";
            this.gridColumnExpectedLogicOutPortString.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnExpectedLogicOutPortString.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnExpectedLogicOutPortString.OptionsFilter.AllowFilter = false;
            this.gridColumnExpectedLogicOutPortString.Visible = true;
            this.gridColumnExpectedLogicOutPortString.VisibleIndex = 3;
            this.gridColumnExpectedLogicOutPortString.Width = 96;
            // 
            // gridColumnEdit
            // 
            this.gridColumnEdit.Caption = "Edit";
            this.gridColumnEdit.ColumnEdit = this.repositoryItemButtonEdit;
            this.gridColumnEdit.FieldName = "Edit";
            this.gridColumnEdit.Name = "gridColumnEdit";
            this.gridColumnEdit.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnEdit.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnEdit.OptionsFilter.AllowFilter = false;
            this.gridColumnEdit.Visible = true;
            this.gridColumnEdit.VisibleIndex = 4;
            this.gridColumnEdit.Width = 66;
            // 
            // repositoryItemButtonEdit
            // 
            this.repositoryItemButtonEdit.AllowFocused = false;
            this.repositoryItemButtonEdit.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Glyph, "Edit", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.repositoryItemButtonEdit.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            this.repositoryItemButtonEdit.Name = "repositoryItemButtonEdit";
            this.repositoryItemButtonEdit.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonEdit_ButtonClick);
            // 
            // gridColumnDelete
            // 
            this.gridColumnDelete.Caption = "Delete";
            this.gridColumnDelete.ColumnEdit = this.repositoryItemButtonDelete;
            this.gridColumnDelete.FieldName = "Delete";
            this.gridColumnDelete.Name = "gridColumnDelete";
            this.gridColumnDelete.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.gridColumnDelete.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnDelete.OptionsFilter.AllowFilter = false;
            this.gridColumnDelete.Visible = true;
            this.gridColumnDelete.VisibleIndex = 5;
            this.gridColumnDelete.Width = 66;
            // 
            // repositoryItemButtonDelete
            // 
            this.repositoryItemButtonDelete.AllowFocused = false;
            this.repositoryItemButtonDelete.Buttons.AddRange(new EditorButton[] {
            new EditorButton(ButtonPredefines.Delete, "Delete", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleLeft, null, new DevExpress.Utils.KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.repositoryItemButtonDelete.Name = "repositoryItemButtonDelete";
            this.repositoryItemButtonDelete.TextEditStyle = TextEditStyles.HideTextEditor;
            this.repositoryItemButtonDelete.ButtonClick += new ButtonPressedEventHandler(this.repositoryItemButtonDelete_ButtonClick);
            // 
            // tlpBottom
            // 
            this.tlpBottom.ColumnCount = 1;
            this.tlpBottom.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tlpBottom.Controls.Add(this.gridControlMain, 0, 0);
            this.tlpBottom.Controls.Add(this.txtConnectLog, 0, 3);
            this.tlpBottom.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tlpBottom.Controls.Add(this.tableLayoutPanel1, 0, 4);
            this.tlpBottom.Controls.Add(this.label1, 0, 2);
            this.tlpBottom.Dock = DockStyle.Bottom;
            this.tlpBottom.Location = new Point(0, 32);
            this.tlpBottom.Name = "tlpBottom";
            this.tlpBottom.RowCount = 5;
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 120F));
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 35F));
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 95F));
            this.tlpBottom.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tlpBottom.Size = new Size(605, 300);
            this.tlpBottom.TabIndex = 33;
            // 
            // txtConnectLog
            // 
            this.txtConnectLog.Dock = DockStyle.Fill;
            this.txtConnectLog.Location = new Point(3, 183);
            this.txtConnectLog.Name = "txtConnectLog";
            this.txtConnectLog.Size = new Size(599, 89);
            this.txtConnectLog.TabIndex = 32;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 80F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 158F));
            this.tableLayoutPanel2.Controls.Add(this.btnMoveDown, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnMoveUp, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 3, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new Point(3, 123);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new Size(599, 29);
            this.tableLayoutPanel2.TabIndex = 33;
            // 
            // btnMoveDown
            // 
            this.btnMoveDown.Dock = DockStyle.Fill;
            this.btnMoveDown.Location = new Point(83, 3);
            this.btnMoveDown.Name = "btnMoveDown";
            this.btnMoveDown.Size = new Size(74, 23);
            this.btnMoveDown.TabIndex = 33;
            this.btnMoveDown.Text = "Move Down";
            this.btnMoveDown.Click += new EventHandler(this.btnMoveDown_Click);
            // 
            // btnMoveUp
            // 
            this.btnMoveUp.Dock = DockStyle.Fill;
            this.btnMoveUp.Location = new Point(3, 3);
            this.btnMoveUp.Name = "btnMoveUp";
            this.btnMoveUp.Size = new Size(74, 23);
            this.btnMoveUp.TabIndex = 32;
            this.btnMoveUp.Text = "Move Up";
            this.btnMoveUp.Click += new EventHandler(this.btnMoveUp_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Dock = DockStyle.Fill;
            this.btnAdd.Location = new Point(444, 3);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new Size(152, 23);
            this.btnAdd.TabIndex = 34;
            this.btnAdd.Text = "Add Expected Response";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 24F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(this.picConnectStatus, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblConnectStatus, 1, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 275);
            this.tableLayoutPanel1.Margin = new Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new Size(605, 25);
            this.tableLayoutPanel1.TabIndex = 36;
            // 
            // picConnectStatus
            // 
            this.picConnectStatus.Dock = DockStyle.Fill;
            this.picConnectStatus.Image = Resources.check_off;
            this.picConnectStatus.Location = new Point(0, 0);
            this.picConnectStatus.Margin = new Padding(0);
            this.picConnectStatus.Name = "picConnectStatus";
            this.picConnectStatus.Size = new Size(24, 25);
            this.picConnectStatus.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picConnectStatus.TabIndex = 35;
            this.picConnectStatus.TabStop = false;
            // 
            // lblConnectStatus
            // 
            this.lblConnectStatus.Dock = DockStyle.Fill;
            this.lblConnectStatus.Location = new Point(25, 0);
            this.lblConnectStatus.Margin = new Padding(1, 0, 1, 0);
            this.lblConnectStatus.Name = "lblConnectStatus";
            this.lblConnectStatus.Size = new Size(579, 25);
            this.lblConnectStatus.TabIndex = 36;
            this.lblConnectStatus.Text = "Connected";
            this.lblConnectStatus.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Dock = DockStyle.Fill;
            this.label1.Location = new Point(3, 156);
            this.label1.Margin = new Padding(3, 1, 3, 2);
            this.label1.Name = "label1";
            this.label1.Size = new Size(599, 22);
            this.label1.TabIndex = 35;
            this.label1.Text = "Connection Log";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // FormCommandExtend
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(605, 332);
            this.MinimizeBox = true;
            this.Name = "FormCommandExtend";
            this.ShowInTaskbar = false;
            this.Text = "Edit Command String 1";
            this.scrollControl.ResumeLayout(false);
            this.tlpTop.ResumeLayout(false);
            ((ISupportInitialize)(this.gridControlMain)).EndInit();
            ((ISupportInitialize)(this.gridViewMain)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonEdit)).EndInit();
            ((ISupportInitialize)(this.repositoryItemButtonDelete)).EndInit();
            this.tlpBottom.ResumeLayout(false);
            ((ISupportInitialize)(this.txtConnectLog.Properties)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.picConnectStatus)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
