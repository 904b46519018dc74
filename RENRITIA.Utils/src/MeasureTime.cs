/*
 * Start must run first; each Print then reports the milliseconds since that shared static
 * Environment.TickCount mark.
 */
using System;
using System.Diagnostics;
using System.Timers;

namespace RENRITIA.Utils
{
    // 计算代码执行时间
    public class MeasureTime
    {
        static int T0;

        public static void Start()
        {
            T0 = Environment.TickCount;
        }

        public static void Print(string title)
        {
            Debug.Print(title + " " + (Environment.TickCount - T0));
        }
    }
}
