/*
 * Track bar that holds back value-change handling while a mouse button is down and runs it once
 * when the button is released, so a drag is reported a single time. The flag set in OnMouseDown
 * and cleared in OnMouseUp is the only state the overrides share.
 */
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    public class ControlMusicTrackBar : DevExpress.XtraEditors.TrackBarControl
    {
        bool m_bMouseDown = false;

        public ControlMusicTrackBar()
        {
            this.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.Properties.TickStyle = TickStyle.None;
        }

        protected override void OnEditValueChanged()
        {
            if (m_bMouseDown)
                return;

            base.OnEditValueChanged();
        }

        protected override void OnEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            base.OnEditValueChanging(e);
        }
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            m_bMouseDown = true;
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_bMouseDown = false;

            base.OnMouseUp(e);

            // Runs on every release, so a change is reported even if the value never moved.
            this.OnEditValueChanged();
        }
    }
}
