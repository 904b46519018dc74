/*
 * A vertical DevExpress track bar with two looks, chosen by IsPanTrackBar. The constructor applies
 * the plain look, which has ticks and no value tooltip. Setting IsPanTrackBar to true switches to
 * the pan look: ticks are hidden, the fore colour turns silver, the value tooltip reads as left or
 * right, and the background paints R, C and L letters beside the track.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// A kind of TrackBar for Pan control
    /// </summary>
    public class ControlTrackBarPan : TrackBarControl
    {
        /// <summary>
        /// False at construction, so the ManageProperties call in the constructor always applies
        /// the plain look first.
        /// </summary>
        private bool m_IsPanTrackBar = false;

        public ControlTrackBarPan()
        {
            ManageProperties();

            BeforeShowValueToolTip += new TrackBarValueToolTipEventHandler(ControlTrackBarPan_BeforeShowValueToolTip);
        }

        private void ControlTrackBarPan_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e)
        {
            // Only the pan look rewrites the tooltip. Zero counts as right, so 0 shows "Right 0"
            // and -30 shows "Left 30".
            if (m_IsPanTrackBar && Properties.ShowValueToolTip)
            {
                if (Value >= 0)
                    e.ShowArgs.ToolTip = string.Format("Right {0}", Value);
                else
                    e.ShowArgs.ToolTip = string.Format("Left {0}", Math.Abs(Value));
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // A new delegate over the same method and instance compares equal, so this
                    // removes the handler added in the constructor. base.Dispose still runs if
                    // this throws.
                    BeforeShowValueToolTip -= new TrackBarValueToolTipEventHandler(ControlTrackBarPan_BeforeShowValueToolTip);
                }
            }
            catch (Exception)
            {
            }

            base.Dispose(disposing);
        }

        private void ManageProperties()
        {
            if (m_IsPanTrackBar)
            {
                Properties.ShowLabels = false;
                Properties.ShowValueToolTip = true;
                Properties.TickStyle = TickStyle.None;
                Properties.Orientation = Orientation.Vertical;

                if (Properties.Appearance.ForeColor != Color.Silver)
                {
                    Properties.Appearance.ForeColor = Color.Silver;
                }
            }
            else
            {
                Properties.ShowLabels = false;
                Properties.ShowValueToolTip = false;
                Properties.TickStyle = TickStyle.BottomRight;
                Properties.Orientation = Orientation.Vertical;
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            if (m_IsPanTrackBar)
            {
                // Horizontal offset of all three letters from the control's left edge.
                int nTicksWidth = 21;

                Font font = Properties.Appearance.Font;
                Color c = Properties.Appearance.GetForeColor();
                Brush brush = new SolidBrush(c);
                Rectangle rect = new Rectangle(0, 0, Width, Height);
                // The height of "L" is used to place all three letters. For a control 100 high and
                // text 14 high, C lands at y 45 and L at y 84.
                SizeF sizeF = e.Graphics.MeasureString("L", font);
                Point pnt = new Point();

                pnt = new Point(rect.Left + nTicksWidth, rect.Top + 5);
                e.Graphics.DrawString("R", font, brush, pnt);

                pnt = new Point(rect.Left + nTicksWidth, (int)(rect.Top + (rect.Height - sizeF.Height) / 2.0f + 2));
                e.Graphics.DrawString("C", font, brush, pnt);

                pnt = new Point(rect.Left + nTicksWidth, (int)(rect.Bottom - sizeF.Height - 2));
                e.Graphics.DrawString("L", font, brush, pnt);

                brush.Dispose();
                brush = null;
            }
        }

        public bool IsPanTrackBar
        {
            get
            {
                return m_IsPanTrackBar;
            }
            set
            {
                // Only a real change reapplies the properties and repaints, so the letters appear
                // or vanish at once.
                if (m_IsPanTrackBar != value)
                {
                    m_IsPanTrackBar = value;
                    ManageProperties();
                    Invalidate();
                }
            }
        }

    }
}
