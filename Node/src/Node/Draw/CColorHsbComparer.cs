/*
 * Orders CColor values by HSB hue, then brightness, then saturation, which suits sorting such as
 * GetSortedColors.
 */
using System.Collections.Generic;

namespace Node.Draw
{
    /**************************************************************************
     * Compares two colors based on HSB value
     **************************************************************************/
    sealed class CColorHsbComparer : IComparer<CColor>
    {
        public int Compare(CColor lhsColor, CColor rhsColor)
        {
            if (lhsColor.HsbHue < rhsColor.HsbHue)
            {
                return -1;
            }
            else if (lhsColor.HsbHue > rhsColor.HsbHue)
            {
                return 1;
            }
            else if (lhsColor.HsbBrightness < rhsColor.HsbBrightness)
            {
                return -1;
            }
            else if (lhsColor.HsbBrightness > rhsColor.HsbBrightness)
            {
                return 1;
            }
            else if (lhsColor.HsbSaturation < rhsColor.HsbSaturation)
            {
                return -1;
            }
            else if (lhsColor.HsbSaturation > rhsColor.HsbSaturation)
            {
                return 1;
            }
            // Returns zero only when all three components are equal; anything else, such as alpha,
            // has no effect on the order.
            return 0;
        }
    }
}
