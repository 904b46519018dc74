/*
 * Shows a small popup with a number box and a vertical track bar, edits one number with them, and
 * writes the result back to a CheckEdit's Tag, a SpinEdit or a grid cell. A Popup overload picks
 * the target and loads its value into the spin box and track bar, then Popup(Point) shapes and
 * opens the drop-down of the hidden popBtn. Edits in either control are mirrored into the other,
 * with FireByCode stopping the two change handlers from re-entering each other. OnOK clamps the
 * spin value to its range and writes it to the target; it runs on close-up, on track mouse-up and
 * on spin changes that don't come from typing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using RENRITIA.DrawLib;

namespace RENRITIA.JALLAZO
{
    public class ControlPopSpinTrack : UserControl
    {
        /// <summary>
        /// While true, both EditValueChanged handlers return at once, so values set by code are
        /// neither mirrored nor committed.
        /// </summary>
        protected bool FireByCode = false;
        /// <summary>
        /// When true, the track bar works in tenths: track value = spin value × 10.
        /// </summary>
        private bool IsTrackFloat = false;
        /// <summary>
        /// Full height of the popup form and of the container; it is also the bottom edge of the
        /// popup's outline polygon.
        /// </summary>
        private const int C_PopupFormHeight = 135;
        private const int C_SpinEditHeight = 20;///<属性输入框的高度

        /// <summary>
        /// Grid cell targeted by the grid Popup overload; OnOK reads and writes it through these
        /// indexes.
        /// </summary>
        private int m_RowIndex = 0;//临时变量，记录行索引
        private int m_ColumnIndex = 0;//临时变量，记录列索引

        /// <summary>
        /// Each Popup overload sets just one of linkedCheck, linkedSpin and m_GridView and clears
        /// the other two; OnOK checks them in that order.
        /// </summary>
        private CheckEdit linkedCheck;
        private SpinEdit linkedSpin;
        /// <summary>
        /// Set when the user changes either control, and cleared when the popup opens and on track
        /// mouse-up, so mouse-up commits only a real change.
        /// </summary>
        private bool m_ValueChangedByUser = false;

        #region 属性
        private int m_SpinEditHeight = C_SpinEditHeight;///<属性输入框的高度
        /// <summary>
        /// 属性输入框的高度
        /// </summary>
        public int SpinEditHeight
        {
            get { return m_SpinEditHeight; }
            set 
            {
                // Runs only on a change of value, so the row height and spin height stay as they
                // are when the value is unchanged.
                if (m_SpinEditHeight != value)
                {
                    m_SpinEditHeight = value;
                    // Heights below 16 are raised to 16; for example, a value of 10 gives 16, and
                    // popSpin then gets 15.
                    if (m_SpinEditHeight < 16) m_SpinEditHeight = 16;
                    if (tlpMian.RowStyles.Count > 0)
                    {
                        tlpMian.RowStyles[0].Height = m_SpinEditHeight;
                    }
                    // One pixel less than the row, so the box fits inside the table's first row.
                    popSpin.Height = m_SpinEditHeight - 1;
                } 
            }
        }

        /// <summary>
        /// 菜单管理者
        /// </summary>
        public DevExpress.Utils.Menu.IDXMenuManager MenuManager
        {
            get
            {
                return popBtn.MenuManager;
            }
            set
            {
                popBtn.MenuManager = value;
            }
        }
        #endregion

        #region 构造函数和析构函数
        /// <summary>
        /// 控件弹出选择列表框
        /// </summary>
        public ControlPopSpinTrack()
        {
            InitializeComponent();
        }

        #endregion

        #region 成员方法
        private DevExpress.XtraGrid.Views.Grid.GridView m_GridView = null;///<临时变量
        private RENRITIA.JALLAZO.DevGridOp.CDevGridOpCheckEditWithLabel m_DevGridOpWithLabel = null;

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="isTrackFloat"></param>
        public void SetMaxMin(decimal max, decimal min,bool isTrackFloat)
        {
            IsTrackFloat = isTrackFloat;
            popSpin.Properties.MaxValue = max;
            popSpin.Properties.MinValue = min;

            if (IsTrackFloat)
            {
                // Floor of max and ceiling of min keep the track inside the spin range. For
                // example, max 2.55 and min 0.31 give a track range of 4..25.
                popTrack.Properties.Maximum = decimal.ToInt32(decimal.Floor(max * 10));
                popTrack.Properties.Minimum = decimal.ToInt32(decimal.Ceiling(min*10));
                // The track spans (max − min) × 10 units, so a tick every (max − min) units gives
                // about ten ticks; the non-float branch gets the same with (max − min) / 10. For
                // example, max 5 and min 0 give a 0..50 track with ticks every 5. decimal.ToInt32
                // truncates, so a range under 1 gives 0.
                popTrack.Properties.TickFrequency = decimal.ToInt32(max - min);
            }
            else
            {
                popTrack.Properties.Maximum = decimal.ToInt32(decimal.Floor(max));
                popTrack.Properties.Minimum = decimal.ToInt32(decimal.Ceiling(min ));
                popTrack.Properties.TickFrequency = decimal.ToInt32((max - min) / 10);
            }
            popTrack.IsPanTrackBar = false;
        }

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="isTrackFloat"></param>
        public void SetMaxMin(int max, int min, bool isTrackFloat)
        {
            // Same as SetMaxMinExtend with panning off.
            SetMaxMinExtend(max, min, isTrackFloat, false);
        }

        /// <summary>
        /// 设置范围
        /// </summary>
        /// <param name="max"></param>
        /// <param name="min"></param>
        /// <param name="isTrackFloat"></param>
        /// <param name="isPan"></param>
        public void SetMaxMinExtend(int max, int min, bool isTrackFloat,bool isPan)
        {
            IsTrackFloat = isTrackFloat;
            popSpin.Properties.MaxValue = max;
            popSpin.Properties.MinValue = min;

            if (IsTrackFloat)
            {
                // Integer limits need no rounding; in float mode they are scaled by 10, so max 10
                // and min 0 give a 0..100 track.
                popTrack.Properties.Maximum = max*10;
                popTrack.Properties.Minimum = min*10;
                popTrack.Properties.TickFrequency = max - min;
            }
            else
            {
                popTrack.Properties.Maximum = max;
                popTrack.Properties.Minimum = min;
                popTrack.Properties.TickFrequency = (max - min) / 10;
            }
            popTrack.IsPanTrackBar = isPan;
        }

        /// <summary>
        /// 滚动条转数值输入框的值
        /// </summary>
        private decimal popSpinEditValue
        {
            get
            {
                // A null EditValue reads as 0; any other value is unboxed as decimal.
                if (popSpin.EditValue == null)
                    return 0;
                else
                    return (decimal)popSpin.EditValue;
            }
        }

        /// <summary>
        /// 弹出下拉列表
        /// </summary>
        public void Popup(CheckEdit check)
        {
            // Stays true until the popup is open, so loading values below raises no mirroring and
            // no commit.
            FireByCode = true;

            // Matches the spin row to the height of the linked check box, plus 2.
            SpinEditHeight = check.Height + 2;

            linkedCheck = check;
            linkedSpin = null;
            m_GridView = null;
            m_DevGridOpWithLabel = null;

            //当前点击位置为要修改的值 
            popSpin.EditValue = check.Tag;

            //设置值到TrackBar上
            if (IsTrackFloat)
                popTrack.EditValue = popSpinEditValue * 10;
            else
                popTrack.EditValue = popSpinEditValue;

            // Opens the popup at the check box's location.
            Popup(check.Location);
            FireByCode = false;
        }

        /// <summary>
        /// 弹出下拉列表
        /// </summary>
        /// <param name="spin"></param>
        public void Popup(SpinEdit spin)
        {
            FireByCode = true;

            SpinEditHeight = spin.Height + 2;

            linkedCheck = null;
            linkedSpin = spin;
            m_GridView = null;
            m_DevGridOpWithLabel = null;

            //当前点击位置为要修改的值 
            popSpin.EditValue = spin.EditValue;

            //设置值到TrackBar上
            if (IsTrackFloat)
                popTrack.EditValue = popSpinEditValue * 10;
            else
                popTrack.EditValue = popSpinEditValue;

            Popup(spin.Location);
            // Moves focus to the track bar, so arrow keys and Enter go to it first.
            popTrack.Focus();

            FireByCode = false;
        }

        /// <summary>
        /// 弹出下拉列表
        /// </summary>
        /// <param name="oGridView"></param>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        public void Popup(DevExpress.XtraGrid.Views.Grid.GridView oGridView, int nRowIndex,int nColumnIndex, RENRITIA.JALLAZO.DevGridOp.CDevGridOpCheckEditWithLabel oDevGridOpWithLabel = null)
        {
            FireByCode = true;

            linkedCheck = null;
            linkedSpin = null;
            m_GridView = oGridView;
            m_DevGridOpWithLabel = oDevGridOpWithLabel;
            m_RowIndex = nRowIndex;
            m_ColumnIndex = nColumnIndex;

            //当前点击位置为要修改的值 
            if (m_DevGridOpWithLabel != null)
            {
                // With a label helper, the edited value comes from the helper's label for the
                // cell, not from the cell's own value.
                popSpin.EditValue = m_DevGridOpWithLabel.GetRowCellLabel(nRowIndex, nColumnIndex);
            }
            else
            {
                popSpin.EditValue = m_GridView.GetRowCellValue(nRowIndex, m_GridView.Columns[nColumnIndex]);
            }       

            //设置值到TrackBar上
            if (IsTrackFloat)
                popTrack.EditValue = popSpinEditValue * 10;
            else
                popTrack.EditValue = popSpinEditValue;

            // The cell's value rectangle, from the grid's view info, relative to the grid control.
            Rectangle rc = GetCellRectangle(nRowIndex, nColumnIndex);


            // Converts the grid's origin to screen coordinates, then to the client area of its
            // form when there is one, so the offset can be added to the cell rectangle.
            System.Drawing.Point ptScreen = m_GridView.GridControl.PointToScreen(new Point(0, 0));
            System.Drawing.Point ptInForm = ptScreen;

            Form frm = m_GridView.GridControl.FindForm();
            if (frm != null)
            {
                ptInForm = frm.PointToClient(ptScreen);
            }
            // Places the popup 2 pixels up and left of the cell's value area, so it covers the
            // cell.
            Popup(new Point(ptInForm.X + rc.Left - 2, ptInForm.Y + rc.Top - 2));
            FireByCode = false;
        }

        /// <summary>
        /// 得到属性设置框在屏幕上的位置
        /// </summary>
        /// <param name="nRowIndex"></param>
        /// <param name="nColumnIndex"></param>
        /// <returns></returns>
        private Rectangle GetCellRectangle(int nRowIndex, int nColumnIndex)
        {
            // The view info cast and the column lookup assume a GridViewInfo and a valid column
            // index; nColumnIndex indexes m_GridView.Columns.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo oView = m_GridView.GetViewInfo() as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridViewInfo;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo oCellInfo = oView.GetGridCellInfo(nRowIndex, m_GridView.Columns[nColumnIndex]);
            Rectangle rc = oCellInfo.CellValueRect;
            return rc;
        }


        /// <summary>
        /// Outline of the popup, reused and reset by each Popup(Point) call.
        /// </summary>
        GraphicsPath path = new GraphicsPath();

        /// <summary>
        /// 弹出下拉列表
        /// </summary>
        /// <param name="p"></param>
        public void Popup(Point p)
        {
            this.Location = p;

            // Bottom edge of the top strip, one pixel below the spin row; for example, a spin
            // height of 22 gives 23.
            int set = m_SpinEditHeight + 1;
            int poph = C_PopupFormHeight;

            path.Reset();
            // An L shape: a full-width strip over the spin box, then a 34-pixel-wide column on the
            // left down to 135, around the track bar.
            path.AddPolygon(new Point[] { new Point(0, 0), new Point(Width - 1, 0),
            new Point(Width - 1, set),new Point(34, set), new Point(34,poph),new Point(0,poph) });

            popSpin.Width = Width - 4;

            // The container is made 0 × 0 before ShowDropDown and only resized after the region is
            // assigned.
            popContainer.Height = 0;
            popContainer.Width = 0;

            popBtn.ShowDropDown();
            // The container's grandparent is taken to be the popup form that ShowDropDown creates;
            // the cast throws if it isn't a Form.
            Form frmPop = (Form)popContainer.Parent.Parent;

            // Clips the popup form to the L-shaped outline, so only the spin strip and track
            // column show.
            frmPop.Region = new Region(path);
            popContainer.Width = Width;
            popContainer.Height = C_PopupFormHeight;
            tlpMian.Size = popContainer.Size;
            frmPop.Width = Width;
            frmPop.Height = C_PopupFormHeight;

            // The container has CloseOnLostFocus and CloseOnOuterMouseClick turned off, so this
            // handler closes the popup when its form loses activation.
            frmPop.Deactivate += new EventHandler(frmPop_Deactivate);
            m_ValueChangedByUser = false;
        }

        void frmPop_Deactivate(object sender, EventArgs e)
        {
            // Closing the drop-down raises CloseUp, which commits the value through OnOK.
            popBtn.HideDropDown();
        }




        #endregion

        #region 事件处理函数
        /// <summary>
        /// 属性变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popSpin_EditValueChanged(object sender, EventArgs e)
        {
            // Values set by Popup or OnOK stop here.
            if (FireByCode)
                return;

            // The guard above has returned when the flag is true, so false is saved here and
            // restored in finally.
            bool bForceFiredByCode = FireByCode;
            FireByCode = true;
            try
            {
                //设置值到TrackBar上
                if (IsTrackFloat)
                    popTrack.EditValue = popSpinEditValue * 10;
                else
                    popTrack.EditValue = popSpinEditValue;               
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when the track update throws, so the flag is always reset.
                m_ValueChangedByUser = true;
                FireByCode = bForceFiredByCode;
            }

            // A typed change only clears the key flag, and the commit waits for Enter (KeyUp, then
            // close-up). A change from the spin buttons or similar commits at once.
            if (m_IsKeyPress)
            {
                m_IsKeyPress = false;
            }
            else
            {
                OnOK();
            }
        }

        /// <summary>
        /// Set by each key press in the spin box and cleared by the next spin value change.
        /// </summary>
        private bool m_IsKeyPress = false;
        private void popSpin_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_IsKeyPress = true;
        }

        /// <summary>
        /// 滚动条变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popTrack_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode)
                return;

            bool bForceFiredByCode = FireByCode;
            FireByCode = true;
            try
            {
                // The track value is unboxed as int; in float mode it is divided by 10, so 25
                // becomes 2.5. The spin handler sees FireByCode and does not echo the value back.
                if (IsTrackFloat)
                    popSpin.EditValue = ((decimal)((int)popTrack.EditValue)) / 10;
                else
                    popSpin.EditValue = (decimal)((int)popTrack.EditValue);
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Nothing is committed here; popTrack_MouseUp or close-up commits the dragged
                // value.
                m_ValueChangedByUser = true;
                FireByCode = bForceFiredByCode;
            }
        }

        private void popContainer_CloseUp(object sender, EventArgs e)
        {
            // Each way of closing the popup ends here, so the edited value is always written to
            // the target.
            OnOK();
        }
        private void OnOK()
        {
            // Clamps to the spin's range; for example, with range 0..100, 120 becomes 100 and −5
            // becomes 0.
            decimal decSpinValue = popSpinEditValue;

            if (decSpinValue > popSpin.Properties.MaxValue)
                decSpinValue = popSpin.Properties.MaxValue;
            if (decSpinValue < popSpin.Properties.MinValue)
                decSpinValue = popSpin.Properties.MinValue;
            // Writes the clamped value back while both handlers are guarded, so no mirroring or
            // recursion follows.
            FireByCode = true;
            popSpin.EditValue = decSpinValue;
            FireByCode = false;


            // A check target keeps the number in Tag as a decimal and shows it as its text.
            if (linkedCheck != null)
            {
                linkedCheck.Tag = popSpinEditValue;
                linkedCheck.Text = linkedCheck.Tag.ToString();
            }
            else if (linkedSpin != null)
            {
                linkedSpin.EditValue = popSpinEditValue;
            }
            else if (m_GridView != null)
            {
                if (m_DevGridOpWithLabel != null)
                {
                    m_DevGridOpWithLabel.SetRowCellLabel(m_RowIndex, m_ColumnIndex, popSpinEditValue, true);
                    m_GridView.RefreshRowCell(m_RowIndex, m_GridView.Columns[m_ColumnIndex]);

                    // The label helper path also tells the helper to close its popup form after
                    // the label and cell are updated.
                    m_DevGridOpWithLabel.ClosePopSpinTrackForm();
                }
                else
                {
                    m_GridView.SetRowCellValue(m_RowIndex, m_GridView.Columns[m_ColumnIndex], popSpinEditValue);
                    m_GridView.RefreshRowCell(m_RowIndex, m_GridView.Columns[m_ColumnIndex]);
                }
            }
        }
        
        
        private void popSpin_KeyUp(object sender, KeyEventArgs e)
        {
            // Enter closes the drop-down; the commit then comes from the CloseUp handler.
            if (e.KeyCode == Keys.Return)
            {
                popBtn.HideDropDown();
            }
        }

        private void popTrack_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                popBtn.HideDropDown();
            }
        }

        /// <summary>
        /// 鼠标按键抬起处理函数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popTrack_MouseUp(object sender, MouseEventArgs e)
        {
            // A click on the track without any change writes nothing.
            if (m_ValueChangedByUser)
            {
                OnOK();
            }
            m_ValueChangedByUser = false;
        }

        private void ControlPopSpinTrack_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                popBtn.HideDropDown();
            }
        }
        #endregion

        #region 组件设计器生成的代码
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraBars.PopupControlContainer popContainer;
        private ControlTrackBarPan popTrack;
        /// <summary>
        /// Hidden button that exists only to own the drop-down; Popup(Point) opens and closes the
        /// popup through it.
        /// </summary>
        public DevExpress.XtraEditors.DropDownButton popBtn;
        private ControlSpinEdit popSpin;
        private System.Windows.Forms.TableLayoutPanel tlpMian;

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// popBtn is invisible and sits above the control's top edge. The track's starting range of
        /// −1000..0 and the 22-pixel spin row stay until SetMaxMin and SpinEditHeight change them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popBtn = new DevExpress.XtraEditors.DropDownButton();
            this.popContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.tlpMian = new System.Windows.Forms.TableLayoutPanel();
            this.popSpin = new ControlSpinEdit();
            this.popTrack = new ControlTrackBarPan();
            ((System.ComponentModel.ISupportInitialize)(this.popContainer)).BeginInit();
            this.popContainer.SuspendLayout();
            this.tlpMian.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popSpin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popBtn
            // 
            this.popBtn.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
            this.popBtn.DropDownControl = this.popContainer;
            this.popBtn.Location = new System.Drawing.Point(0, -27);
            this.popBtn.Margin = new System.Windows.Forms.Padding(0);
            this.popBtn.Name = "popBtn";
            this.popBtn.Size = new System.Drawing.Size(86, 27);
            this.popBtn.TabIndex = 4;
            this.popBtn.Visible = false;
            // 
            // popContainer
            // 
            this.popContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.popContainer.Appearance.Options.UseBackColor = true;
            this.popContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.popContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popContainer.CloseOnLostFocus = false;
            this.popContainer.CloseOnOuterMouseClick = false;
            this.popContainer.Controls.Add(this.tlpMian);
            this.popContainer.FormMinimumSize = new System.Drawing.Size(0, 0);
            this.popContainer.Location = new System.Drawing.Point(0, 0);
            this.popContainer.Margin = new System.Windows.Forms.Padding(0);
            this.popContainer.Name = "popContainer";
            this.popContainer.Size = new System.Drawing.Size(59, 146);
            this.popContainer.TabIndex = 3;
            this.popContainer.Visible = false;
            this.popContainer.CloseUp += new System.EventHandler(this.popContainer_CloseUp);
            // 
            // tlpMian
            // 
            this.tlpMian.ColumnCount = 1;
            this.tlpMian.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMian.Controls.Add(this.popSpin, 0, 0);
            this.tlpMian.Controls.Add(this.popTrack, 0, 1);
            this.tlpMian.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tlpMian.Location = new System.Drawing.Point(0, 0);
            this.tlpMian.Margin = new System.Windows.Forms.Padding(0, 0, 1, 0);
            this.tlpMian.Name = "tlpMian";
            this.tlpMian.RowCount = 2;
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tlpMian.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpMian.Size = new System.Drawing.Size(59, 146);
            this.tlpMian.TabIndex = 24;
            // 
            // popSpin
            // 
            this.popSpin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popSpin.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.popSpin.Location = new System.Drawing.Point(0, 0);
            this.popSpin.Margin = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.popSpin.Name = "popSpin";
            this.popSpin.Properties.AutoHeight = false;
            this.popSpin.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popSpin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.popSpin.Properties.ValidateOnEnterKey = true;
            this.popSpin.Size = new System.Drawing.Size(57, 22);
            this.popSpin.TabIndex = 23;
            this.popSpin.EditValueChanged += new System.EventHandler(this.popSpin_EditValueChanged);
            this.popSpin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.popSpin_KeyPress);
            this.popSpin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.popSpin_KeyUp);
            // 
            // popTrack
            // 
            this.popTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popTrack.EditValue = -100;
            this.popTrack.IsPanTrackBar = false;
            this.popTrack.Location = new System.Drawing.Point(1, 23);
            this.popTrack.Margin = new System.Windows.Forms.Padding(1);
            this.popTrack.Name = "popTrack";
            this.popTrack.Properties.Appearance.ForeColor = System.Drawing.Color.Silver;
            this.popTrack.Properties.Appearance.Options.UseForeColor = true;
            this.popTrack.Properties.AutoSize = false;
            this.popTrack.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.popTrack.Properties.Maximum = 0;
            this.popTrack.Properties.Minimum = -1000;
            this.popTrack.Properties.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.popTrack.Properties.TickFrequency = 100;
            this.popTrack.ShowToolTips = false;
            this.popTrack.Size = new System.Drawing.Size(57, 122);
            this.popTrack.TabIndex = 0;
            this.popTrack.Value = -100;
            this.popTrack.EditValueChanged += new System.EventHandler(this.popTrack_EditValueChanged);
            this.popTrack.KeyUp += new System.Windows.Forms.KeyEventHandler(this.popTrack_KeyUp);
            this.popTrack.MouseUp += new System.Windows.Forms.MouseEventHandler(this.popTrack_MouseUp);
            // 
            // ControlPopSpinTrack
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.popContainer);
            this.Controls.Add(this.popBtn);
            this.Name = "ControlPopSpinTrack";
            this.Size = new System.Drawing.Size(62, 154);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ControlPopSpinTrack_KeyUp);
            ((System.ComponentModel.ISupportInitialize)(this.popContainer)).EndInit();
            this.popContainer.ResumeLayout(false);
            this.tlpMian.ResumeLayout(false);
            this.tlpMian.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popSpin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
