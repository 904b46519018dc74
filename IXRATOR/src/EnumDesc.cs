using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class EnumDesc
    {
        public EnumDesc()
        { 
        }
        /// <summary>
        /// Both lists start with the same two names. From index 2 on they differ, so an index in
        /// one list doesn't match the other.
        /// </summary>
        public static string[] EnumDescPass24FilterType =
        { 
            "L-R 12",
            "L-R 24",
            "BW 6",
            "BW 12",
            "BW 18",
            "BW 24",
        };
        public static string[] EnumDescPass48FilterType = 
        { 
            "L-R 12",
            "L-R 24",
            "L-R 36",
            "L-R 48",
            "BW 6",
            "BW 12",
            "BW 18",
            "BW 24",
            "BW 30",
            "BW 36",
            "BW 42",
            "BW 48",
        };
    }
}
