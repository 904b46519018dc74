using System;
using System.Globalization;

namespace Node.Comm
{
    /// <summary>Text helpers of the field metadata: numbers, dates as yyyyMMdd integers, lists.</summary>
    public static class UtilStrings
    {
        /// <summary>The number in the text, read in the invariant culture; 0 when it is none.</summary>
        public static double TxtToNum(object oText)
        {
            double d;
            return double.TryParse(Convert.ToString(oText, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out d) ? d : 0;
        }
        public static bool IsNumeric(object oText)
        {
            double d;
            return double.TryParse(Convert.ToString(oText, CultureInfo.InvariantCulture), NumberStyles.Any, NumberFormatInfo.InvariantInfo, out d);
        }
        /// <summary>20120131 gives 31 Jan 2012; a value that is no date throws.</summary>
        public static DateTime IntToDate(int nDate)
        {
            return new DateTime(nDate / 10000, nDate / 100 % 100, nDate % 100);
        }
        public static int DateToInt(DateTime dDate)
        {
            return dDate.Year * 10000 + dDate.Month * 100 + dDate.Day;
        }
        public static string[] Split(string sText, string sSeparator)
        {
            return (sText ?? "").Split(new string[] { sSeparator }, StringSplitOptions.None);
        }
        public static string Trim(string sText)
        {
            return (sText ?? "").Trim();
        }
    }
}
