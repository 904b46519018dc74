/*
 * Holds a read-only snapshot of scroll bar settings: value, minimum, maximum, small and large
 * step, and visibility, all fixed by the constructor.
 */
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomScrollBarProperties
	{
		private int m_Value;
		private int m_Minimum = 0;
		private int m_Maximum = 0;
		private int m_SmallChange = 0;
		private int m_LargeChange = 0;
		private bool m_Visible = false;
		public int Minimum
		{
			get
			{
				return this.m_Minimum;
			}
		}
		public int Maximum
		{
			get
			{
				return this.m_Maximum;
			}
		}
		public int SmallChange
		{
			get
			{
				return this.m_SmallChange;
			}
		}
		public int LargeChange
		{
			get
			{
				return this.m_LargeChange;
			}
		}
		public bool Visible
		{
			get
			{
				return this.m_Visible;
			}
		}
		public int Value
		{
			get
			{
				return this.m_Value;
			}
		}
		public CRoomScrollBarProperties(int nMinimum, int nMaximum, int nSmallChange, int nLargeChange, bool bVisible, int nValue)
		{
			this.m_Minimum = nMinimum;
			this.m_Maximum = nMaximum;
			this.m_SmallChange = nSmallChange;
			this.m_LargeChange = nLargeChange;
			this.m_Visible = bVisible;
			// Values are stored as given: nothing clamps Value into Minimum..Maximum or checks
			// that Minimum does not exceed Maximum, so callers must supply consistent numbers.
			this.m_Value = nValue;
		}
	}
}
