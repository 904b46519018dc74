/*
 * Times code sections by storing Environment.TickCount in Start and printing elapsed milliseconds
 * to debug output in Print.
 */
using System;
using System.Diagnostics;

namespace IXRATOR {
    public class MeasureTime {
        private static int T0;

        public static void Start() {
            T0 = Environment.TickCount;
        }
        public static void Print(string title){
            Debug.Print(title + " " + (Environment.TickCount - T0).ToString());
        }
    }
}
