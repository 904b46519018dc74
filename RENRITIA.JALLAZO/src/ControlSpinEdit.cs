using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Numeric spinner with centred text that validates once spinning stops rather than on every
    /// step.
    /// </summary>
    public class ControlSpinEdit : SpinEdit
    {
        public ControlSpinEdit()
        {
            this.Properties.Appearance.Options.UseTextOptions = true;
            this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;

            this.Properties.ValidateOnEnterKey = true;
            // The maximal delay keeps buffered value-change events from firing on a timer; they
            // are raised when the value is validated instead.
            this.Properties.EditValueChangedDelay = int.MaxValue;
            this.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
        }

        protected override void StopSpinTimer()
        {
            base.StopSpinTimer();
            // Validates after the base timer stops, so the final spun value is committed once.
            this.DoValidate();
        }
    }
}
