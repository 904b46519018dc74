/*
 * Splits text at a separator matched without regard to case: LeftString keeps what comes before
 * the first match and RightString what follows the last, and empty or null text gives an empty
 * string.
 */
using System;

namespace RENRITIA.JALLAZO.Extends
{
    public class TStringHelper
    {
        public static string LeftString(string sText, string SepChars)
        {
            if (string.IsNullOrEmpty(sText))
            {
                return "";
            }
            else
            {
                int p = sText.IndexOf(SepChars, StringComparison.OrdinalIgnoreCase);
                // A match at position 0 counts as no match, so LeftString("=b", "=") returns "=b"
                // whole, while "a=b" gives "a".
                if (p > 0)
                {
                    return sText.Substring(0, p);
                }
                else
                {
                    return sText;
                }
            }
        }

        public static string RightString(string sText, string SepChars)
        {
            if (string.IsNullOrEmpty(sText))
            {
                return "";
            }
            else
            {
                int nLength = sText.Length;
                int p = sText.LastIndexOf(SepChars, StringComparison.OrdinalIgnoreCase);
                // RightString("a=b=c", "=") finds the last "=" at 3 and returns "c"; a separator
                // found only at the start leaves the text unchanged.
                if (p > 0)
                {
                    int nSepCharsLen = SepChars.Length;
                    return sText.Substring(p + nSepCharsLen, nLength - p - nSepCharsLen);
                }
                else
                {
                    return sText;
                }
            }
        }
    }
}
