/*
 * A DevExpress combo box that centres text in its edit field and drop-down list; each
 * UseTextOptions flag is set so its alignment takes effect.
 */
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace IXRATOR
{
	public class ControlComboBoxEdit : ComboBoxEdit
	{
		public ControlComboBoxEdit()
		{
			Properties.Appearance.Options.UseTextOptions = true;
			Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;

			Properties.AppearanceDropDown.Options.UseTextOptions = true;
			Properties.AppearanceDropDown.TextOptions.HAlignment = HorzAlignment.Center;

		}
	}
}
