using System;
using System.IO;
using RENRITIA.JALLAZO.Extends;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The audio recorder block: its recording settings (the MusicPlr_ recorder attributes), the
    /// state the device reports (recorded time, disk sizes, current file) and the record/stop commands.
    /// Its recordings are handled on the device by FormAudioRecorderFileMgr.
    /// </summary>
    [Serializable]
    public class DataAudioRecorder : TDataBaseExtend
    {
        private sbyte m_FileFormat = 0;
        private int m_BitRate = 128;
        private int m_SampleRate = 48000;
        private int m_RecordTime = 0;
        private int m_TotalSizeLimit = 0;
        private int m_SequenceNumber = 1;
        private string m_Prefix = "REC";
        private bool m_IncludeDate = true;
        private bool m_IncludeTime = true;
        private bool m_IncludeSequence = false;

        public int State = (int)MyPlayingStatus.PLS_Unknown;
        public int RecordSeconds = 0;
        public int AvailableDiskSize = 0;
        public int TotalDiskSize = 0;
        public string FileName = "";

        public DataAudioRecorder(CModule module) : base(module)
        {
            Copyable = true;
            CopyDSPable = false;
        }

        public sbyte FileFormat { get { return m_FileFormat; } set { if (m_FileFormat != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_FileFormat, DT._sbyte, m_FileFormat = value); } }
        public int BitRate { get { return m_BitRate; } set { if (m_BitRate != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_BitRate, DT._int, m_BitRate = value); } }
        public int SampleRate { get { return m_SampleRate; } set { if (m_SampleRate != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_SampleRate, DT._int, m_SampleRate = value); } }
        public int TotalSizeLimit { get { return m_TotalSizeLimit; } set { if (m_TotalSizeLimit != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_TotalSizeLimit, DT._int, m_TotalSizeLimit = value); } }
        public int SequenceNumber { get { return m_SequenceNumber; } set { if (m_SequenceNumber != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_SequenceNumber, DT._int, m_SequenceNumber = value); } }
        public string Prefix { get { return m_Prefix; } set { if (m_Prefix != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_Prefix, DT._string, m_Prefix = value ?? ""); } }
        public bool IncludeDate { get { return m_IncludeDate; } set { if (m_IncludeDate != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_IncludeDate, DT._bool, m_IncludeDate = value); } }
        public bool IncludeTime { get { return m_IncludeTime; } set { if (m_IncludeTime != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_IncludeTime, DT._bool, m_IncludeTime = value); } }
        public bool IncludeSequence { get { return m_IncludeSequence; } set { if (m_IncludeSequence != value) OnInnerFireCmd((int)EnumAttrType.MusicPlr_IncludeSequence, DT._bool, m_IncludeSequence = value); } }

        public void do_cmd_record() { OnInnerFireCmd((int)EnumAttrType.MusicPlr_cmd_play, DT._string, "", true); }
        public void do_cmd_stop() { OnInnerFireCmd((int)EnumAttrType.MusicPlr_cmd_stop, DT._string, "", true); }

        #region Core Data Maps

        public override int PackAttrs(bool isFull, ref byte[] mapData, ref byte[] dataPv
            , ref short attrsCount, ref short attrsCountPv, ref int offsetAttr, ref int offsetAttrPv
            , ref short attrsDataLen, ref short attrsDataLenPv)
        {
            if (IsPreset) return 0;
            FillAttr((int)EnumAttrType.MusicPlr_FileFormat, DT._sbyte, m_FileFormat, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_BitRate, DT._int, m_BitRate, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_SampleRate, DT._int, m_SampleRate, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_RecordTime, DT._int, m_RecordTime, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_TotalSizeLimit, DT._int, m_TotalSizeLimit, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_SequenceNumber, DT._int, m_SequenceNumber, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_Prefix, DT._string, m_Prefix, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_IncludeDate, DT._bool, m_IncludeDate, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_IncludeTime, DT._bool, m_IncludeTime, ref mapData, ref offsetAttr, ref attrsDataLen);
            FillAttr((int)EnumAttrType.MusicPlr_IncludeSequence, DT._bool, m_IncludeSequence, ref mapData, ref offsetAttr, ref attrsDataLen);
            attrsCount += 10;
            return 0;
        }

        public override int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate)
        {
            EnumAttrType eAttrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + AttrOffset_AttrType);
            object value = null;
            switch (eAttrType)
            {
                case EnumAttrType.MusicPlr_FileFormat: value = m_FileFormat = (sbyte)GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_BitRate: value = m_BitRate = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_SampleRate: value = m_SampleRate = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_RecordTime: value = m_RecordTime = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_TotalSizeLimit: value = m_TotalSizeLimit = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_SequenceNumber: value = m_SequenceNumber = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_Prefix: value = m_Prefix = GetAttrStringValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_IncludeDate: value = m_IncludeDate = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_IncludeTime: value = m_IncludeTime = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_IncludeSequence: value = m_IncludeSequence = GetAttrBoolValue(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_State: value = State = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_RecordSeconds: value = RecordSeconds = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_AvailableDiskSize: value = AvailableDiskSize = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_TotalDiskSize: value = TotalDiskSize = GetAttrNumber(data, attrInfoOffset); break;
                case EnumAttrType.MusicPlr_FileName: value = FileName = GetAttrStringValue(data, attrInfoOffset); break;
            }
            return OnAttrUnpacked(eAttrType, value);
        }

        #endregion

        #region Binary Methods - ReadDSP, WriteDSP

        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            m_FileFormat = rd.ReadSByte();
            m_BitRate = rd.ReadInt32();
            m_SampleRate = rd.ReadInt32();
            m_RecordTime = rd.ReadInt32();
            m_TotalSizeLimit = rd.ReadInt32();
            m_SequenceNumber = rd.ReadInt32();
            m_Prefix = rd.ReadString();
            m_IncludeDate = rd.ReadBoolean();
            m_IncludeTime = rd.ReadBoolean();
            m_IncludeSequence = rd.ReadBoolean();
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(m_FileFormat);
            wt.Write(m_BitRate);
            wt.Write(m_SampleRate);
            wt.Write(m_RecordTime);
            wt.Write(m_TotalSizeLimit);
            wt.Write(m_SequenceNumber);
            wt.Write(m_Prefix);
            wt.Write(m_IncludeDate);
            wt.Write(m_IncludeTime);
            wt.Write(m_IncludeSequence);
            return true;
        }

        #endregion

        public override void CreateProperties()
        {
            Module.CreatePropertiesCommon();
        }
    }
}
