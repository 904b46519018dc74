using System;
using System.IO;
using Node;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Data of the room combiner: up to 32 rooms (the module's outputs) separated by up to 64
    /// movable walls (its parameter count), rooms joined into groups when the walls between them
    /// open. Each room has an input, an output and a chosen source (one of four) with mute, level
    /// and level range. The room/wall layout is a 16x16 cell map. Output-side values are sent to
    /// the device by SendAllChangedData, which compares them with the values last sent or
    /// reported (BackupData).
    /// </summary>
    [Serializable()]
    public class DataRoomCombiner : CDataBase
    {
        public const int MaxRooms = 32;
        public const int MaxWalls = 64;
        public const int Cells = 256;

        private bool _WallLogic;
        private bool _SourceLogic;
        private bool _LMH_Enabled;
        private bool _OML_Enabled;
        private int _OML_Max_Open_Mics = 1;

        public int RoomCount;
        public int WallCount;
        public int RoomIndex;
        public int GroupUsed;
        public int WallState1;
        public int WallState2;

        public string[] RoomName = new string[MaxRooms];
        public int[] RoomGroup = new int[MaxRooms];
        public bool[] MuteIn = new bool[MaxRooms];
        public decimal[] LevelIn = new decimal[MaxRooms];
        public decimal[] LevelInMin = new decimal[MaxRooms];
        public decimal[] LevelInMax = new decimal[MaxRooms];
        public string[] Input_Identifier = new string[MaxRooms];
        public bool[] MuteOut = new bool[MaxRooms];
        public decimal[] LevelOut = new decimal[MaxRooms];
        public decimal[] LevelOutMin = new decimal[MaxRooms];
        public decimal[] LevelOutMax = new decimal[MaxRooms];
        public string[] Output_Identifier = new string[MaxRooms];
        /// <summary>0 is no source; 1 to 4 pick a source input.</summary>
        public int[] Source = new int[MaxRooms];
        public bool[] MuteSource = new bool[MaxRooms];
        public decimal[] LevelSource = new decimal[MaxRooms];
        public decimal[] LevelSourceMin = new decimal[MaxRooms];
        public decimal[] LevelSourceMax = new decimal[MaxRooms];
        public string[] Source_Identifier = new string[4];
        /// <summary>The two rooms each wall separates (low byte and high byte).</summary>
        public int[] WallRoomIDs = new int[MaxWalls];

        /// <summary>Room of each cell of the 16x16 map (0 = none).</summary>
        public byte[] CellRoomID = new byte[Cells];
        /// <summary>Wall on each side of each cell (0 = none, else the wall number from 1).</summary>
        public byte[,] CellWallID = new byte[Cells, 4];
        public bool[,] CellWallIsActive = new bool[Cells, 4];
        public byte[,] CellWallType = new byte[Cells, 4];

        [NonSerialized]
        private DataRoomCombiner m_Sent;

        public DataRoomCombiner(CModule module)
            : base(module)
        {
            __NoFire = true;
            RoomCount = module.ModuleProto.nOut;
            WallCount = module.ModuleProto.nPara;
            for (int i = 0; i < MaxRooms; i++)
            {
                RoomName[i] = "Room" + (i + 1);
                Input_Identifier[i] = (i + 1).ToString();
                Output_Identifier[i] = (i + 1).ToString();
                LevelInMin[i] = LevelOutMin[i] = LevelSourceMin[i] = -100;
                LevelInMax[i] = LevelOutMax[i] = LevelSourceMax[i] = 12;
            }
            for (int i = 0; i < Source_Identifier.Length; i++)
                Source_Identifier[i] = "S" + (i + 1);
            __NoFire = false;
            BackupData();
        }

        public bool WallLogic
        {
            get { return _WallLogic; }
            set { if (_WallLogic != value) { _WallLogic = value; if (!__NoFire) FireCmd((int)EnumAttrType.RC_WallLogic, DT._bool, value); } }
        }

        public bool SourceLogic
        {
            get { return _SourceLogic; }
            set { if (_SourceLogic != value) { _SourceLogic = value; if (!__NoFire) FireCmd((int)EnumAttrType.RC_SourceLogic, DT._bool, value); } }
        }

        public bool LMH_Enabled
        {
            get { return _LMH_Enabled; }
            set { if (_LMH_Enabled != value) { _LMH_Enabled = value; if (!__NoFire) FireCmd((int)EnumAttrType.LMH_Enabled, DT._bool, value); } }
        }

        public bool OML_Enabled
        {
            get { return _OML_Enabled; }
            set { if (_OML_Enabled != value) { _OML_Enabled = value; if (!__NoFire) FireCmd((int)EnumAttrType.OML_Enabled, DT._bool, value); } }
        }

        public int OML_Max_Open_Mics
        {
            get { return _OML_Max_Open_Mics; }
            set { if (_OML_Max_Open_Mics != value) { _OML_Max_Open_Mics = value; if (!__NoFire) FireCmd((int)EnumAttrType.OML_Max_Open_Mics, DT._sbyte, (sbyte)value); } }
        }

        public override void ResizeCoreData()
        {
            RoomCount = Math.Min(Module.ModuleProto.nOut, MaxRooms);
            WallCount = Math.Min(Module.ModuleProto.nPara, MaxWalls);
            if (RoomIndex >= RoomCount)
                RoomIndex = 0;
        }

        /// <summary>
        /// Rooms in the same group (group 0 is none) take this room's output and source settings.
        /// With withLevels false only the choices (mutes, source) follow, not the levels.
        /// </summary>
        public void SyncGroupByRoom(int roomIndex, bool withLevels)
        {
            int group = RoomGroup[roomIndex];
            if (group == 0)
                return;
            for (int i = 0; i < RoomCount; i++)
            {
                if (i == roomIndex || RoomGroup[i] != group)
                    continue;
                MuteOut[i] = MuteOut[roomIndex];
                Source[i] = Source[roomIndex];
                MuteSource[i] = MuteSource[roomIndex];
                if (withLevels)
                {
                    LevelOut[i] = LevelOut[roomIndex];
                    LevelOutMin[i] = LevelOutMin[roomIndex];
                    LevelOutMax[i] = LevelOutMax[roomIndex];
                    LevelSource[i] = LevelSource[roomIndex];
                    LevelSourceMin[i] = LevelSourceMin[roomIndex];
                    LevelSourceMax[i] = LevelSourceMax[roomIndex];
                }
            }
        }

        /// <summary>Sends every output-side value that differs from the last one sent or reported.</summary>
        public void SendAllChangedData()
        {
            if (!__NoFire && m_Sent != null)
            {
                if (Flags(MuteOut) != Flags(m_Sent.MuteOut))
                    FireCmd((int)EnumAttrType.RC_MuteOut, DT._int, Flags(MuteOut), true);
                if (Flags(MuteSource) != Flags(m_Sent.MuteSource))
                    FireCmd((int)EnumAttrType.RC_MuteSource, DT._int, Flags(MuteSource), true);
                for (int i = 0; i < RoomCount; i++)
                {
                    SendIfChanged(EnumAttrType.RC_LevelOut, i, LevelOut, m_Sent.LevelOut);
                    SendIfChanged(EnumAttrType.RC_LevelOutMin, i, LevelOutMin, m_Sent.LevelOutMin);
                    SendIfChanged(EnumAttrType.RC_LevelOutMax, i, LevelOutMax, m_Sent.LevelOutMax);
                    SendIfChanged(EnumAttrType.RC_LevelSource, i, LevelSource, m_Sent.LevelSource);
                    SendIfChanged(EnumAttrType.RC_LevelSourceMin, i, LevelSourceMin, m_Sent.LevelSourceMin);
                    SendIfChanged(EnumAttrType.RC_LevelSourceMax, i, LevelSourceMax, m_Sent.LevelSourceMax);
                    if (Source[i] != m_Sent.Source[i])
                        FireCmd((int)EnumAttrType.RC_Source + i, DT._sbyte, (sbyte)Source[i], true);
                    if (RoomGroup[i] != m_Sent.RoomGroup[i])
                        FireCmd((int)EnumAttrType.RC_RoomGroup + i, DT._sbyte, (sbyte)RoomGroup[i], true);
                }
            }
            BackupData();
        }

        private void SendIfChanged(EnumAttrType attr, int i, decimal[] now, decimal[] sent)
        {
            if (now[i] != sent[i])
                FireCmd((int)attr + i, DT._float, now[i], true);
        }

        private static int Flags(bool[] bits)
        {
            int flags = 0;
            for (int i = 0; i < bits.Length && i < 32; i++)
                if (bits[i]) flags |= 1 << i;
            return flags;
        }

        /// <summary>Keeps the current values as the ones the device has.</summary>
        public void BackupData()
        {
            m_Sent = (DataRoomCombiner)MemberwiseClone();
            m_Sent.m_Sent = null;
            m_Sent.MuteOut = (bool[])MuteOut.Clone();
            m_Sent.MuteSource = (bool[])MuteSource.Clone();
            m_Sent.Source = (int[])Source.Clone();
            m_Sent.RoomGroup = (int[])RoomGroup.Clone();
            m_Sent.LevelOut = (decimal[])LevelOut.Clone();
            m_Sent.LevelOutMin = (decimal[])LevelOutMin.Clone();
            m_Sent.LevelOutMax = (decimal[])LevelOutMax.Clone();
            m_Sent.LevelSource = (decimal[])LevelSource.Clone();
            m_Sent.LevelSourceMin = (decimal[])LevelSourceMin.Clone();
            m_Sent.LevelSourceMax = (decimal[])LevelSourceMax.Clone();
        }

        /// <summary>Wall w (from 0) is closed when its bit in WallState1/WallState2 is set.</summary>
        public bool IsWallActive(int wall)
        {
            return wall < 32 ? ((WallState1 >> wall) & 1) != 0 : ((WallState2 >> (wall - 32)) & 1) != 0;
        }

        /// <summary>Marks each cell side closed or open from the reported wall states.</summary>
        public void UpdateCellsDataDirectly()
        {
            for (int cell = 0; cell < Cells; cell++)
                for (int side = 0; side < 4; side++)
                    if (CellWallID[cell, side] > 0)
                        CellWallIsActive[cell, side] = IsWallActive(CellWallID[cell, side] - 1);
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;
            RoomCount = rd.ReadInt32();
            WallCount = rd.ReadInt32();
            _WallLogic = rd.ReadBoolean();
            _SourceLogic = rd.ReadBoolean();
            _LMH_Enabled = rd.ReadBoolean();
            _OML_Enabled = rd.ReadBoolean();
            _OML_Max_Open_Mics = rd.ReadInt32();
            GroupUsed = rd.ReadInt32();
            WallState1 = rd.ReadInt32();
            WallState2 = rd.ReadInt32();
            RoomGroup = ReadWriteHelper.ReadInt32Array(rd);
            MuteIn = ReadWriteHelper.ReadBoolArray(rd);
            LevelIn = ReadWriteHelper.ReadDecimalArray(rd);
            LevelInMin = ReadWriteHelper.ReadDecimalArray(rd);
            LevelInMax = ReadWriteHelper.ReadDecimalArray(rd);
            MuteOut = ReadWriteHelper.ReadBoolArray(rd);
            LevelOut = ReadWriteHelper.ReadDecimalArray(rd);
            LevelOutMin = ReadWriteHelper.ReadDecimalArray(rd);
            LevelOutMax = ReadWriteHelper.ReadDecimalArray(rd);
            Source = ReadWriteHelper.ReadInt32Array(rd);
            MuteSource = ReadWriteHelper.ReadBoolArray(rd);
            LevelSource = ReadWriteHelper.ReadDecimalArray(rd);
            LevelSourceMin = ReadWriteHelper.ReadDecimalArray(rd);
            LevelSourceMax = ReadWriteHelper.ReadDecimalArray(rd);
            WallRoomIDs = ReadWriteHelper.ReadInt32Array(rd);
            CellRoomID = rd.ReadBytes(Cells);
            for (int cell = 0; cell < Cells; cell++)
                for (int side = 0; side < 4; side++)
                {
                    CellWallID[cell, side] = rd.ReadByte();
                    CellWallIsActive[cell, side] = rd.ReadBoolean();
                    CellWallType[cell, side] = rd.ReadByte();
                }
            if (e.RWType == lbeRWType.All)
            {
                RoomIndex = rd.ReadInt32();
                RoomName = ReadWriteHelper.ReadStringArray(rd);
                Input_Identifier = ReadWriteHelper.ReadStringArray(rd);
                Output_Identifier = ReadWriteHelper.ReadStringArray(rd);
                Source_Identifier = ReadWriteHelper.ReadStringArray(rd);
            }
            BackupData();
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            wt.Write(RoomCount);
            wt.Write(WallCount);
            wt.Write(_WallLogic);
            wt.Write(_SourceLogic);
            wt.Write(_LMH_Enabled);
            wt.Write(_OML_Enabled);
            wt.Write(_OML_Max_Open_Mics);
            wt.Write(GroupUsed);
            wt.Write(WallState1);
            wt.Write(WallState2);
            ReadWriteHelper.WriteInt32Array(wt, RoomGroup);
            ReadWriteHelper.WriteBoolArray(wt, MuteIn);
            ReadWriteHelper.WriteDecimalArray(wt, LevelIn);
            ReadWriteHelper.WriteDecimalArray(wt, LevelInMin);
            ReadWriteHelper.WriteDecimalArray(wt, LevelInMax);
            ReadWriteHelper.WriteBoolArray(wt, MuteOut);
            ReadWriteHelper.WriteDecimalArray(wt, LevelOut);
            ReadWriteHelper.WriteDecimalArray(wt, LevelOutMin);
            ReadWriteHelper.WriteDecimalArray(wt, LevelOutMax);
            ReadWriteHelper.WriteInt32Array(wt, Source);
            ReadWriteHelper.WriteBoolArray(wt, MuteSource);
            ReadWriteHelper.WriteDecimalArray(wt, LevelSource);
            ReadWriteHelper.WriteDecimalArray(wt, LevelSourceMin);
            ReadWriteHelper.WriteDecimalArray(wt, LevelSourceMax);
            ReadWriteHelper.WriteInt32Array(wt, WallRoomIDs);
            wt.Write(CellRoomID);
            for (int cell = 0; cell < Cells; cell++)
                for (int side = 0; side < 4; side++)
                {
                    wt.Write(CellWallID[cell, side]);
                    wt.Write(CellWallIsActive[cell, side]);
                    wt.Write(CellWallType[cell, side]);
                }
            if (e.RWType == lbeRWType.All)
            {
                wt.Write(RoomIndex);
                ReadWriteHelper.WriteStringArray(wt, RoomName);
                ReadWriteHelper.WriteStringArray(wt, Input_Identifier);
                ReadWriteHelper.WriteStringArray(wt, Output_Identifier);
                ReadWriteHelper.WriteStringArray(wt, Source_Identifier);
            }
            return true;
        }
    }
}
