using System;
using System.Collections.Generic;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Option list for one attribute. Contains1_N marks lists that end in a "{1~N}" range entry.
    /// </summary>
    public class CAttrOptions
    {
        public string Name;
        public string[] Optiions;
        public int N;
        public bool Contains1_N;

        public CAttrOptions()
        {
        }
    }

    public class CAttrOptionsLib
    {
        #region Member
        private static Dictionary<string, CAttrOptions> dictAttrOptions;
        #endregion

        #region Property
        public static Dictionary<string, CAttrOptions> DictAttrOptions
        {
            get
            {
                return dictAttrOptions;
            }
        }
        #endregion

        public static bool ContainsKey(string name)
        {
            return DictAttrOptions.ContainsKey(name);
        }

        /// <summary>
        /// Each entry has the form "name:opt1,opt2,..." and is keyed by its lowercase name.
        /// Repeated names throw an exception, and entries without a ':' fail on s[1].
        /// </summary>
        public static void Init()
        {
            string[] strArr = {
                "Password Level:Designer,Technician",
                "Mic Logic:None,Last Mic Hold,Channel {1~N}"
            };

            dictAttrOptions = new Dictionary<string, CAttrOptions>();
            foreach (string str in strArr)
            {
                CAttrOptions attrOptions = new CAttrOptions();
                string[] s = str.Split(':');
                string[] m = s[1].Split(',');

                // The "{1~N}" text stays in the options array. The flag only marks that it is
                // there.
                attrOptions.Contains1_N = str.Contains("{1~N}");
                attrOptions.Name = s[0].ToLower();
                attrOptions.Optiions = m;
                DictAttrOptions.Add(attrOptions.Name, attrOptions);
            }
        }
    }
}
