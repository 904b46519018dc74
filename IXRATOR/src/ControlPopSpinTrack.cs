/*
 * Shows a small pop-up editor with a spin box above a vertical track bar, for a value taken from a
 * linked CheckEdit, SpinEdit or grid cell. A Popup overload records one link target, clears the
 * others and loads the value into both editors. It then calls Popup(Point), which shapes and opens
 * the dropdown. While it is open, each editor mirrors the other, with FireByCode stopping the
 * echo. OnOK clamps the value to the spin range and writes it back to the single linked target.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;

namespace IXRATOR
{
    public class ControlPopSpinTrack : UserControl
    {

        /// <summary>
        /// Region outline for the pop-up form: a full-width strip as tall as the spin editor, above
        /// a 34-pixel-wide column for the track bar.
        /// </summary>
        System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
        /// <summary>
        /// While true, both EditValueChanged handlers return at once, so values set from code
        /// neither bounce between the two editors nor commit.
        /// </summary>
        protected bool FireByCode;
        /// <summary>
        /// When true the track bar works in tenths, so track value = spin value × 10; for example
        /// spin 3.7 is track 37.
        /// </summary>
        bool IsTrackFloat;
        CheckEdit linkedCheck;
        SpinEdit linkedSpin;
        GridView m_GridView = null;
        int m_RowIndex = 0;
        int m_ColumnIndex = 0;
        int m_SpinEditHeight = 20;
        /// <summary>
        /// When set, a grid value is read and written as a label through this helper rather than as
        /// the cell value.
        /// </summary>
        IXRATOR.DevGridOp.CDevGridOpCheckEditWithLabel m_DevGridOpWithLabel = null;

        public ControlPopSpinTrack()
        {
            InitializeComponent();
        }
        public int SpinEditHeight
        {
            get { return m_SpinEditHeight; }
            set
            {
                if (m_SpinEditHeight != value)
                {
                    m_SpinEditHeight = value;
                    // The height never goes below C_SpinEditHeight - 4; for example, setting 10
                    // stores 16.
                    if (m_SpinEditHeight < C_SpinEditHeight - 4) m_SpinEditHeight = C_SpinEditHeight - 4;
                    if (tlpMian.RowStyles.Count > 0)
                    {
                        // Row 0 of the layout holds the spin editor, so its absolute height
                        // follows.
                        tlpMian.RowStyles[0].Height = m_SpinEditHeight;
                    }
                    popSpin.Height = m_SpinEditHeight - 1;
                }
            }
        }
        /// <summary>
        /// Total height of the pop-up form, also used as the bottom edge of the region polygon.
        /// </summary>
        const int C_PopupFormHeight = 135;
        const int C_SpinEditHeight = 20;
        public IDXMenuManager MenuManager
        {
            get { return popBtn.MenuManager; }
            set { popBtn.MenuManager = value; }
        }
        /// <summary>
        /// In tenths mode the range is scaled by 10, with max floored and min ceiled so the track
        /// stays inside the spin range; for example max 12.34 and min -3.21 give track limits 123
        /// and -32. In whole mode the tick spacing is a tenth of the range, such as 10 for 0..100.
        /// </summary>
        public void SetMaxMin(decimal max, decimal min, bool isTrackFloat)
        {
            IsTrackFloat = isTrackFloat;
            popSpin.Properties.MaxValue = max;
            popSpin.Properties.MinValue = min;
            if (IsTrackFloat)
            {
                popTrack.Properties.Maximum = decimal.ToInt32(decimal.Floor(max * 10));
                popTrack.Properties.Minimum = decimal.ToInt32(decimal.Ceiling(min * 10));
                popTrack.Properties.TickFrequency = decimal.ToInt32(max - min);
            }
            else
            {
                popTrack.Properties.Maximum = decimal.ToInt32(decimal.Floor(max));
                popTrack.Properties.Minimum = decimal.ToInt32(decimal.Ceiling(min));
                popTrack.Properties.TickFrequency = decimal.ToInt32((max - min) / 10);
            }
        }
        /// <summary>
        /// Same mapping as the decimal overload, but whole limits need no rounding.
        /// </summary>
        public void SetMaxMin(int max, int min, bool isTrackFloat)
        {
            IsTrackFloat = isTrackFloat;
            popSpin.Properties.MaxValue = max;
            popSpin.Properties.MinValue = min;
            if (IsTrackFloat)
            {
                popTrack.Properties.Maximum = max * 10;
                popTrack.Properties.Minimum = min * 10;
                popTrack.Properties.TickFrequency = (max - min);
            }
            else
            {
                popTrack.Properties.Maximum = max;
                popTrack.Properties.Minimum = min;
                popTrack.Properties.TickFrequency = (max - min) / 10;
            }
        }
        private decimal popSpinEditValue
        {
            get
            {
                // A null edit value reads as 0; any other value is unboxed as a decimal.
                if (popSpin.EditValue == null) return 0;
                else return (decimal)popSpin.EditValue;
            }
        }
        /// <summary>
        /// Set by either editor's change handler and cleared on each popup and on track mouse-up,
        /// so mouse-up commits only after a real drag.
        /// </summary>
        bool m_ValueChangedByUser = false;
        /// <summary>
        /// The check box keeps its number in Tag, and the pop-up opens at the check box's own
        /// location.
        /// </summary>
        public void Popup(CheckEdit check)
        {
            FireByCode = true;
            SpinEditHeight = check.Height + 2;
            linkedCheck = check;
            linkedSpin = null;
            m_GridView = null;
            m_DevGridOpWithLabel = null;
            popSpin.EditValue = check.Tag;
            if (IsTrackFloat) popTrack.EditValue = popSpinEditValue * 10;
            else popTrack.EditValue = popSpinEditValue;
            Popup(check.Location);
            FireByCode = false;
        }
        public void Popup(SpinEdit spin)
        {
            FireByCode = true;
            SpinEditHeight = spin.Height + 2;
            linkedCheck = null;
            linkedSpin = spin;
            m_GridView = null;
            m_DevGridOpWithLabel = null;
            popSpin.EditValue = spin.EditValue;
            if (IsTrackFloat) popTrack.EditValue = popSpinEditValue * 10;
            else popTrack.EditValue = popSpinEditValue;
            Popup(spin.Location);
            popTrack.Focus();
            FireByCode = false;
        }
        /// <summary>
        /// Unlike the other overloads this one leaves SpinEditHeight as it was.
        /// </summary>
        public void Popup(GridView oGridView, int nRowIndex, int nColumnIndex, IXRATOR.DevGridOp.CDevGridOpCheckEditWithLabel oDevGridOpWithLabel = null)
        {
            FireByCode = true;
            linkedCheck = null;
            linkedSpin = null;
            m_GridView = oGridView;
            m_DevGridOpWithLabel = oDevGridOpWithLabel;
            m_RowIndex = nRowIndex;
            m_ColumnIndex = nColumnIndex;
            if (m_DevGridOpWithLabel != null)
            {
                popSpin.EditValue = m_DevGridOpWithLabel.GetRowCellLabel(nRowIndex, nColumnIndex);
            }
            else
            {
                popSpin.EditValue = m_GridView.GetRowCellValue(nRowIndex, m_GridView.Columns[nColumnIndex]);
            }
            if (IsTrackFloat) popTrack.EditValue = popSpinEditValue * 10;
            else popTrack.EditValue = popSpinEditValue;
            Rectangle rect = GetCellRectangle(nRowIndex, nColumnIndex);
            // The grid control's origin goes to screen coordinates and then to the form's client
            // coordinates, because the pop-up's location is taken relative to the form. The cell
            // rectangle is added, and -2 lays the pop-up over the cell border.
            Point positionOnScreen = m_GridView.GridControl.PointToScreen(new Point(0, 0));
            Point positionOnForm = positionOnScreen;
            Form frm = m_GridView.GridControl.FindForm();
            if (frm != null)
            {
                positionOnForm = frm.PointToClient(positionOnScreen);
            }
            Popup(new Point(positionOnForm.X + rect.Left - 2, positionOnForm.Y + rect.Top - 2));
            FireByCode = false;
        }
        /// <summary>
        /// Reads the cell's value area from the view's current layout info, in grid control
        /// coordinates.
        /// </summary>
        Rectangle GetCellRectangle(int nRowIndex, int nColumnIndex)
        {
            GridViewInfo gridViewInfo = m_GridView.GetViewInfo() as GridViewInfo;
            GridCellInfo cellInfo = gridViewInfo.GetGridCellInfo(nRowIndex, m_GridView.Columns[nColumnIndex]);
            return cellInfo.CellValueRect;
        }
        /// <summary>
        /// The container is shrunk to zero before ShowDropDown, and only afterwards is the hosting
        /// form, popContainer.Parent.Parent, given its region and final size. That form is reached
        /// through the container's parents only after the dropdown is shown.
        /// </summary>
        public void Popup(Point p)
        {
            Location = p;
            // The extra pixel lets the region cover the spin editor's bottom edge.
            int pathHeight = m_SpinEditHeight + 1;
            int totalHeight = C_PopupFormHeight;
            path.Reset();
            path.AddPolygon(new Point[]{
             new Point (0,0),
             new Point (Width-1,0),
             new Point (Width-1,pathHeight),
             new Point (34,pathHeight),
             new Point (34,totalHeight),
             new Point (0,totalHeight)
            });
            popSpin.Width = Width - 4;
            popContainer.Height = 0;
            popContainer.Width = 0;
            popBtn.ShowDropDown();
            Form frm = (Form)popContainer.Parent.Parent;
            frm.Region = new Region(path);
            popContainer.Width = Width;
            popContainer.Height = C_PopupFormHeight;
            tlpMian.Size = popContainer.Size;
            frm.Width = this.Width;
            frm.Height = C_PopupFormHeight;
            frm.Deactivate += new EventHandler(frmPop_Deactivate);
            m_ValueChangedByUser = false;
        }

        void frmPop_Deactivate(object sender, EventArgs e)
        {
            popBtn.HideDropDown();
        }

        /// <summary>
        /// Copies the spin value to the track under FireByCode. The finally block restores the flag
        /// even if the assignment throws. A change that follows a key press only clears
        /// m_IsKeyPress, so typed values are not committed keystroke by keystroke. Other changes,
        /// such as the spin buttons, commit through OnOK at once.
        /// </summary>
        private void popSpin_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool oldFireByCode = FireByCode;
            FireByCode = true;
            try
            {
                if (IsTrackFloat) popTrack.EditValue = popSpinEditValue * 10;
                else popTrack.EditValue = popSpinEditValue;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                m_ValueChangedByUser = true;
                FireByCode = oldFireByCode;
            }
            if (m_IsKeyPress)
            {
                m_IsKeyPress = false;
            }
            else
            {
                OnOK();
            }
        }

        bool m_IsKeyPress = false;
        private void popSpin_KeyPress(object sender, KeyPressEventArgs e)
        {
            m_IsKeyPress = true;
        }

        /// <summary>
        /// Converts the track's int back to the spin value, dividing by 10 in tenths mode; for
        /// example 37 becomes 3.7. Nothing is committed here: mouse-up or close-up does that.
        /// </summary>
        private void popTrack_EditValueChanged(object sender, EventArgs e)
        {
            if (FireByCode) return;
            bool oldFireByCode = FireByCode;
            FireByCode = true;
            try
            {
                if (IsTrackFloat) popSpin.EditValue = (decimal)(int)popTrack.EditValue / 10;
                else popSpin.EditValue = (decimal)(int)popTrack.EditValue;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                m_ValueChangedByUser = true;
                FireByCode = oldFireByCode;
            }
        }

        /// <summary>
        /// Closing the dropdown in any way commits the current value.
        /// </summary>
        private void popContainer_CloseUp(object sender, EventArgs e)
        {
            OnOK();
        }
        /// <summary>
        /// The value is clamped and written back to the spin box with FireByCode set, so
        /// popSpin_EditValueChanged doesn't re-enter. It then goes to the first non-null target, in
        /// this order: check box (Tag and Text), spin editor, grid label (after which the helper's
        /// form is closed), grid cell.
        /// </summary>
        private void OnOK()
        {
            decimal d = popSpinEditValue;
            if (d > popSpin.Properties.MaxValue) d = popSpin.Properties.MaxValue;
            if (d < popSpin.Properties.MinValue) d = popSpin.Properties.MinValue;
            FireByCode = true;
            popSpin.EditValue = d;
            FireByCode = false;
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
                    m_DevGridOpWithLabel.ClosePopSpinTrackForm();
                }
                else
                {
                    m_GridView.SetRowCellValue(m_RowIndex, m_GridView.Columns[m_ColumnIndex], popSpinEditValue);
                    m_GridView.RefreshRowCell(m_RowIndex, m_GridView.Columns[m_ColumnIndex]);
                }
            }
        }

        /// <summary>
        /// Enter hides the dropdown, and the container's CloseUp handler then commits.
        /// </summary>
        private void popSpin_KeyUp(object sender, KeyEventArgs e)
        {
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
        /// Commits only when the track moved since the popup or the last mouse-up, so a plain click
        /// without a value change writes nothing.
        /// </summary>
        private void popTrack_MouseUp(object sender, MouseEventArgs e)
        {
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

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.popBtn = new DevExpress.XtraEditors.DropDownButton();
            this.popContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.tlpMian = new System.Windows.Forms.TableLayoutPanel();
            this.popTrack = new DevExpress.XtraEditors.TrackBarControl();
            this.popSpin = new ControlSpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.popContainer)).BeginInit();
            this.popContainer.SuspendLayout();
            this.tlpMian.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popSpin.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // popBtn
            // 
            this.popBtn.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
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
            // popTrack
            // 
            this.popTrack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popTrack.EditValue = -100;
            this.popTrack.Location = new System.Drawing.Point(1, 23);
            this.popTrack.Margin = new System.Windows.Forms.Padding(1);
            this.popTrack.Name = "popTrack";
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
            // popSpin
            // 
            this.popSpin.Dock = System.Windows.Forms.DockStyle.Fill;
            this.popSpin.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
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
            ((System.ComponentModel.ISupportInitialize)(this.popTrack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popTrack)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popSpin.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraBars.PopupControlContainer popContainer;
        private DevExpress.XtraEditors.TrackBarControl popTrack;
        /// <summary>
        /// Hidden button that owns the dropdown; the code uses it only to show and hide
        /// popContainer.
        /// </summary>
        public DevExpress.XtraEditors.DropDownButton popBtn;
        private ControlSpinEdit popSpin;
        private System.Windows.Forms.TableLayoutPanel tlpMian;
    }
}
