using System.IO;

namespace Node
{
    /// <summary>
    /// The kind of stream a Read/Write works on. The parts spell each kind in their own ways; the
    /// spellings of one kind are aliases of one value. All: the full stream of a design file, with
    /// the labels and identifiers. RWObject: the values only (copies, device streams, images).
    /// RWUserDefined: the data alone, without the header (CImageInfo's CRC).
    /// </summary>
    public enum lbeRWType
    {
        All, rwUsr = All, Uploaded = All, loadV1 = All, DeviceFile = All, rwDSP = All, RW_dsp = All, ForFileLink = All,
        file = All, File = All, Estimate = All, FILE = All, Full = All, Expert = All, OnSoft = All, Pst = All, UI = All,
        Formal = All, Read = All, RW = All, rRead = All, PJX = All, CreateCode = All, Multi = All,
        RWObject, RWFileStream = RWObject, Device = RWObject, lbeRWType_Device = RWObject, BackUp = RWObject, bit32_little = RWObject,
        RWUserDefined
    }

    public interface IReadWrite
    {
        bool Read(BinaryReader rd, CReadArgs e);
        bool Write(BinaryWriter wt, CWriteArgs e);
    }

    public interface IReadWriteDSP
    {
        bool ReadDSP(BinaryReader rd, CReadArgs e);
        bool WriteDSP(BinaryWriter wt, CWriteArgs e);
    }

    public class CReadArgs
    {
        private BinaryReader m_rd = null;
        public BinaryReader BinReader
        {
            get
            {
                return m_rd;
            }
        }
        public lbeRWType RWType
        {
            get
            {
                return m_RWType;
            }
        }
        private lbeRWType m_RWType = lbeRWType.RWObject;
        public CView View;
        public CReadArgs(BinaryReader oBinReader, lbeRWType eRWType, CView oView = null)
        {
            View = oView;
            m_rd = oBinReader;
            m_RWType = eRWType;
        }
    }
    public class CWriteArgs
    {
        private BinaryWriter m_wt = null;
        public BinaryWriter BinWriter
        {
            get
            {
                return m_wt;
            }
        }
        public lbeRWType RWType
        {
            get
            {
                return m_RWType;
            }
        }
        private lbeRWType m_RWType = lbeRWType.RWObject;

        public CView View;
        public CWriteArgs(BinaryWriter oBinWriter, lbeRWType eRWType, CView oView = null)
        {
            View = oView;
            m_wt = oBinWriter;
            m_RWType = eRWType;
        }
    }
}
