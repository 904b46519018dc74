/*
 * A DevExpress check box that replaces its standard glyph with two image resources, one for
 * checked and one for unchecked.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace IXRATOR
{
	using IXRATOR.Properties;
	public class ControlCheckEdit : CheckEdit
	{
		public ControlCheckEdit()
		{
			Properties.CheckStyle = CheckStyles.Style14;
			Properties.PictureChecked = Resources.check_peak;			
			Properties.PictureUnchecked = Resources.check_off;
		}
	}
}
