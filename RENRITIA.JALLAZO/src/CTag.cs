/*
 * Hands out increasing integer tags from one shared static counter, restarting from 1 after
 * Int32.MaxValue.
 */
using System;

namespace RENRITIA.JALLAZO
{
    public class CTag
    {
        private static int TagID;

        public static int Next
        {
            get
            {
                if (TagID == Int32.MaxValue) TagID = 0;
                return System.Threading.Interlocked.Increment(ref TagID);
            }
        }
    }
}
