using System;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The shape and names of one module: its type, port counts (in, out, top, bottom), the
    /// parameter count, and the name formats. FormatName fills the formats' placeholders from the
    /// counts: {I} in, {O} out, {P} parameters, {T} top, {B} bottom, {IxO} "in x out" and {OxP}
    /// "out x parameters".
    /// </summary>
    [Serializable]
    public class CModuleProto
    {
        public EnumModuleType ModuleType;
        public int nIn;
        public int nOut;
        public int nTop;
        public int nBottom;
        public int nPara;

        /// <summary>Text on the node; also the full name when no full-name format is given.</summary>
        public string NodeText;
        public string FullName;
        /// <summary>Palette and dialog title; the node text when no short name is given.</summary>
        public string ShortName;

        private readonly string m_NodeTextFormat;
        private readonly string m_FullNameFormat;
        private readonly string m_ShortNameFormat;

        public CModuleProto(EnumModuleType moduleType, string nodeTextFormat, string fullNameFormat, string shortName,
            int nIn, int nOut, int nTop, int nBottom)
            : this(moduleType, nodeTextFormat, fullNameFormat, shortName, nIn, nOut, nTop, nBottom, 0)
        {
        }

        public CModuleProto(EnumModuleType moduleType, string nodeTextFormat, string fullNameFormat, string shortName,
            int nIn, int nOut, int nTop, int nBottom, int nPara)
        {
            ModuleType = moduleType;
            m_NodeTextFormat = nodeTextFormat;
            m_FullNameFormat = fullNameFormat ?? nodeTextFormat;
            m_ShortNameFormat = shortName ?? nodeTextFormat;
            this.nIn = nIn;
            this.nOut = nOut;
            this.nTop = nTop;
            this.nBottom = nBottom;
            this.nPara = nPara;
            FormatName();
        }

        public CModuleProto Clone()
        {
            return (CModuleProto)MemberwiseClone();
        }

        /// <summary>
        /// Builds NodeText, FullName and ShortName from the formats and the current counts.
        /// </summary>
        public void FormatName()
        {
            NodeText = Format(m_NodeTextFormat);
            FullName = Format(m_FullNameFormat);
            ShortName = Format(m_ShortNameFormat);
        }

        private string Format(string format)
        {
            if (format == null)
                return null;
            return format.Replace("{IxO}", nIn + "x" + nOut)
                .Replace("{OxP}", nOut + "x" + nPara)
                .Replace("{I}", nIn.ToString())
                .Replace("{O}", nOut.ToString())
                .Replace("{P}", nPara.ToString())
                .Replace("{T}", nTop.ToString())
                .Replace("{B}", nBottom.ToString());
        }
    }
}
