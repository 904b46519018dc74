/*
 * Hands out increasing integer tags from one shared static counter, restarting at 1 after
 * int.MaxValue.
 */
namespace IXRATOR
{
    public class CTag
    {
       static int TagID = 0;

       public static int Next
       {
           get
           {   
                if (TagID == int.MaxValue)
                    TagID = 0;
                return System.Threading.Interlocked.Increment(ref TagID);
           }
       }
    }
}
