/*
 * Keeps a calendar module's scheduled triggers in seven parallel per-trigger arrays sized by the
 * module prototype's nPara, along with a module-wide logic output state and an output identifier.
 * UpdateData and UpdateItemData copy between these arrays and TCalendarTrigger objects. They
 * convert each trigger time to and from an 8-byte buffer through DateTimeToBuffer and
 * BufferToDateTime. ReadDSP and WriteDSP stream the same fields in one fixed order. PackAttrs and
 * UnpackAttr exchange them as numbered attributes whose ID is a block base plus the trigger index.
 * ResizeCoreData must run after any change to nPara so the arrays match the count.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using RENRITIA.JALLAZO.Extends;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using RENRITIA.Interfaces;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using RENRITIA.DrawLib;
using RENRITIA.JALLAZO.Properties;
using DevExpress.XtraEditors.Controls;
using DMModuleLib;
using DMModuleLib.DataAccess;
using DMModuleLib.DataAccess.DesignFiles;
using log4net;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataCalendar : TDataBaseExtend
    {
        /// <summary>
        /// Attribute IDs. Each per-trigger base is the ID of trigger 0, and trigger i uses base +
        /// i, so TriggerEnabled of trigger 3 is 15026. The per-trigger bases sit 32 apart, so their
        /// ID ranges stay disjoint only while TriggerCount is at most 32.
        /// </summary>
        protected const int C_TriggerCount = 10483;
        protected const int C_LogicOutState = 10484;
        protected const int C_TriggerTime = 15087;
        protected const int C_TriggerEnabled = 15023;
        protected const int C_TriggerType = 15055;
        protected const int C_WeekdayRepeatOption = 15119;
        protected const int C_TriggerInterval = 15183;
        protected const int C_TriggerIntervalType = 15151;
        protected const int C_TriggerLogicOutState = 15215;

        /// <summary>
        /// Seven parallel arrays with one slot per trigger. Index i in every array describes the
        /// same trigger, and ResizeCoreData resizes all seven together.
        /// </summary>
        public Buffers TriggerTime;
        public Bools TriggerEnabled;
        public Sbytes TriggerType;
        public Sbytes WeekdayRepeatOption;
        public Decimals TriggerInterval;
        public Sbytes TriggerIntervalType;
        public Sbytes TriggerLogicOutState;

        private byte _LogicOutState = 0;    //布防状态(0 关闭，1 开放)

        /// <summary>
        /// Returned as both the control input and output identifier for any index, and packed only
        /// as a private attribute.
        /// </summary>
        private string _Output_Identifier = "1";
        /// <summary>
        /// Mirrors the array length. It is read from nPara at construction and on resize, and
        /// ReadDSP overwrites it from the stream.
        /// </summary>
        private int _TriggerCount = 0;
        public DataCalendar(CModule module) : base(module)
        {
            // The arrays are built and the default values below are assigned while __NoFire is
            // true; it is cleared only after all of them are in place.
            __NoFire = true;

            _TriggerCount = module.ModuleProto.nPara;
            // Template for each TriggerTime slot: eight bytes, the size that DateTimeToBuffer
            // produces.
            var buffer = new TBuffer(8, (byte)0);
            TriggerTime = new Buffers(_TriggerCount, this, C_TriggerTime, buffer);
            TriggerEnabled = new Bools(_TriggerCount, this, C_TriggerEnabled, DT._bool);
            TriggerType = new Sbytes(_TriggerCount, this, C_TriggerType, DT._sbyte);
            WeekdayRepeatOption = new Sbytes(_TriggerCount, this, C_WeekdayRepeatOption, DT._sbyte);
            TriggerInterval = new Decimals(_TriggerCount, this, C_TriggerInterval, DT._int);
            TriggerIntervalType = new Sbytes(_TriggerCount, this, C_TriggerIntervalType, DT._sbyte);
            TriggerLogicOutState = new Sbytes(_TriggerCount, this, C_TriggerLogicOutState, DT._sbyte);

            // Defaults for a new trigger are enabled, interval 1, interval type 2 and logic output
            // state 1. ResizeCoreData writes the same four values into added slots, so change both
            // places together.
            for (int i = 0; i < _TriggerCount; i++)
            {
                this.TriggerEnabled[i] = true;
                this.TriggerInterval[i] = 1;
                this.TriggerIntervalType[i] = 2;
                this.TriggerLogicOutState[i] = 1;
            }

            Copyable = true;
            CopyDSPable = false;

            __NoFire = false;
        }

        public override void ResizeCoreData()
        {
            // The base data is resized first, then the count is read back from nPara, which
            // callers such as UpdateData set beforehand.
            base.ResizeCoreData();

            int newCount = Module.ModuleProto.nPara;
            int oldCount = _TriggerCount;
            _TriggerCount = newCount;
            // The arrays are touched only when the count changed. When shrinking, only ResizeTo
            // runs and no defaults are written.
            if (newCount != oldCount)
            {
                TriggerTime.ResizeTo(newCount);
                TriggerEnabled.ResizeTo(newCount);
                TriggerType.ResizeTo(newCount);
                WeekdayRepeatOption.ResizeTo(newCount);
                TriggerInterval.ResizeTo(newCount);
                TriggerIntervalType.ResizeTo(newCount);
                TriggerLogicOutState.ResizeTo(newCount);
                if (newCount > oldCount)
                {
                    // Only the newly added slots oldCount through newCount-1 get defaults, so
                    // existing triggers keep their values. For example, growing from 3 to 5 fills
                    // indexes 3 and 4.
                    for (int i = oldCount; i < newCount; i++)
                    {
                        this.TriggerEnabled[i] = true;
                        this.TriggerInterval[i] = 1;
                        this.TriggerIntervalType[i] = 2;
                        this.TriggerLogicOutState[i] = 1;
                    }
                }
            }
        }

        /// <summary>
        /// When bListToCoreData is true, the list is copied into the arrays. When it is false, the
        /// list is rebuilt from the arrays.
        /// </summary>
        public void UpdateData(TCalendarTriggerList oCalendarTrggerList, bool bListToCoreData)
        {
            if (bListToCoreData)
            {
                int count = oCalendarTrggerList.Count;
                // The list length becomes nPara, and ResizeCoreData fits every array to it before
                // the loop writes slots 0 through count-1. An empty list therefore leaves zero
                // triggers.
                base.Module.ModuleProto.nPara = count;
                ResizeCoreData();
                for (int i = 0; i < count; i++)
                {
                    TCalendarTrigger item = oCalendarTrggerList[i];
                    // Enum and byte fields are stored as sbyte through unchecked casts. A value of
                    // 200 is stored as -56, and the (byte) cast on the way back restores 200.
                    this.TriggerTime[i] = DateTimeToBuffer(item.TriggerTime);
                    this.TriggerEnabled[i] = item.TriggerEnabled;
                    this.TriggerType[i] = (sbyte)item.TriggerType;
                    this.WeekdayRepeatOption[i] = (sbyte)item.WeekdayRepeatOptionBits.ByteValue;
                    this.TriggerInterval[i] = Convert.ToDecimal(item.TriggerInterval);
                    this.TriggerIntervalType[i] = (sbyte)item.TriggerIntervalType;
                    this.TriggerLogicOutState[i] = (sbyte)item.TriggerLogicOutState;
                }
            }
            else
            {
                // The caller's list is emptied first, so any items it held are discarded. Then one
                // new TCalendarTrigger per slot is appended in index order.
                oCalendarTrggerList.Clear();
                for (int i = 0; i < this.TriggerCount; i++)
                {
                    TCalendarTrigger item = new TCalendarTrigger();
                    item.TriggerTime = BufferToDateTime(this.TriggerTime[i]);
                    item.TriggerEnabled = this.TriggerEnabled[i];
                    item.TriggerType = (MyCalendarTriggerType)(byte)this.TriggerType[i];
                    item.WeekdayRepeatOptionBits.ByteValue = (byte)this.WeekdayRepeatOption[i];
                    // Convert.ToInt32 rounds a fractional decimal to the nearest integer with ties
                    // to even, so 2.5 becomes 2.
                    item.TriggerInterval = Convert.ToInt32(this.TriggerInterval[i]);
                    item.TriggerIntervalType = (MyCalendarTriggerIntervalType)(byte)this.TriggerIntervalType[i];
                    item.TriggerLogicOutState = (byte)this.TriggerLogicOutState[i];
                    oCalendarTrggerList.Add(item);
                }
            }
        }

        /// <summary>
        /// Copies a single trigger slot in the direction chosen by bItemToCoreData, using the same
        /// conversions as UpdateData.
        /// </summary>
        public void UpdateItemData(TCalendarTrigger oItem, int nTriggerIndex, bool bItemToCoreData)
        {
            int i = nTriggerIndex;
            // An index outside 0 through TriggerCount-1 is ignored in both directions: nothing is
            // written and oItem stays unchanged.
            if (i < 0 || i >= this.TriggerCount)
            {
                return;
            }
            if (bItemToCoreData)
            {
                this.TriggerTime[i] = DateTimeToBuffer(oItem.TriggerTime);
                this.TriggerEnabled[i] = oItem.TriggerEnabled;
                this.TriggerType[i] = (sbyte)oItem.TriggerType;
                this.WeekdayRepeatOption[i] = (sbyte)oItem.WeekdayRepeatOptionBits.ByteValue;
                this.TriggerInterval[i] = Convert.ToDecimal(oItem.TriggerInterval);
                this.TriggerIntervalType[i] = (sbyte)oItem.TriggerIntervalType;
                this.TriggerLogicOutState[i] = (sbyte)oItem.TriggerLogicOutState;
                return;
            }
            else
            {
                oItem.TriggerTime = BufferToDateTime(this.TriggerTime[i]);
                oItem.TriggerEnabled = this.TriggerEnabled[i];
                oItem.TriggerType = (MyCalendarTriggerType)(byte)this.TriggerType[i];
                oItem.WeekdayRepeatOptionBits.ByteValue = (byte)this.WeekdayRepeatOption[i];
                oItem.TriggerInterval = Convert.ToInt32(this.TriggerInterval[i]);
                oItem.TriggerIntervalType = (MyCalendarTriggerIntervalType)(byte)this.TriggerIntervalType[i];
                oItem.TriggerLogicOutState = (byte)this.TriggerLogicOutState[i];
            }
        }

        public byte LogicOutState
        {
            get { return this._LogicOutState; }
            // OnInnerFireCmd fires only when the value differs. The assignment inside the argument
            // list stores the new value before the call runs.
            set { if (this._LogicOutState != value) OnInnerFireCmd(C_LogicOutState, DT._sbyte, _LogicOutState = value, false); }
        }

        public string Output_Identifier
        {
            get { return this._Output_Identifier; }
            // Stores the value without raising any command or event, unlike LogicOutState.
            set
            {
                if (_Output_Identifier != value)
                {
                    _Output_Identifier = value;
                }
            }
        }

        public int TriggerCount
        {
            get { return _TriggerCount; }
        }

        #region IDataBase 成员

        /// <summary>
        /// Reads in exactly the order WriteDSP writes: base data, count, logic state, the seven
        /// arrays, and then the identifier only for rRead. Reordering either side breaks the other.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // The count comes from the stream rather than nPara, and each array then reads its own
            // contents.
            _TriggerCount = rd.ReadInt32();
            _LogicOutState = rd.ReadByte();

            TriggerTime.ReadDSP(rd, e);
            TriggerEnabled.ReadDSP(rd, e);
            TriggerType.ReadDSP(rd, e);
            WeekdayRepeatOption.ReadDSP(rd, e);
            TriggerInterval.ReadDSP(rd, e);
            TriggerIntervalType.ReadDSP(rd, e);
            TriggerLogicOutState.ReadDSP(rd, e);

            if (e.RWType == Node.lbeRWType.rRead)    //只在此存取
            {
                _Output_Identifier = rd.ReadString();
            }
            return true;
        }

        public override bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            // The count is written as an Int32 and LogicOutState as one byte, matching ReadInt32
            // and ReadByte in ReadDSP.
            wt.Write(TriggerCount);
            wt.Write(LogicOutState);

            TriggerTime.WriteDSP(wt, e);
            TriggerEnabled.WriteDSP(wt, e);
            TriggerType.WriteDSP(wt, e);
            WeekdayRepeatOption.WriteDSP(wt, e);
            TriggerInterval.WriteDSP(wt, e);
            TriggerIntervalType.WriteDSP(wt, e);
            TriggerLogicOutState.WriteDSP(wt, e);

            if (e.RWType == Node.lbeRWType.rRead)    //写到界面文件或更新到数据库使用编辑器的值
            {
                wt.Write(_Output_Identifier);
            }
            return true;
        }


        /// <summary>
        /// The same identifier is returned for every index in both directions.
        /// </summary>
        public override string GetCtrlInIdentifier(int nIndex)
        {
            return _Output_Identifier;
        }

        public override string GetCtrlOutIdentifier(int nIndex)
        {
            return _Output_Identifier;
        }

        #endregion

        #region Core Data Maps

        /// <summary>
        /// Appends this module's attributes to mapData, and private ones to dataPv, advancing
        /// offsets, byte lengths and counts through the ref parameters. A preset adds nothing.
        /// Otherwise the count and logic state are packed, followed by seven attributes per trigger
        /// in index order. For example, 4 triggers give 2 + 4 × 7 = 30 public attributes.
        /// </summary>
        public override int PackAttrs(bool isFull, ref byte[] mapData, ref byte[] dataPv
            , ref short attrsCount, ref short attrsCountPv, ref int offsetAttr, ref int offsetAttrPv
            , ref short attrsDataLen, ref short attrsDataLenPv)
        {
            bool isPreset = IsPreset;
            if (!isPreset)
            {
                FillAttr(C_TriggerCount, DT._int, TriggerCount, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;

                FillAttr(C_LogicOutState, DT._sbyte, LogicOutState, ref mapData, ref offsetAttr, ref attrsDataLen);
                attrsCount++;
            }

            for (int i = 0; i < TriggerCount; i++)
            {
                if (!isPreset)
                {
                    // Trigger i's ID is its block base plus i, which is the same mapping that
                    // UnpackAttr subtracts.
                    FillAttr(C_TriggerTime + i, DT._Bytes, TriggerTime[i].GetBuffer(), ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_TriggerEnabled + i, DT._bool, TriggerEnabled[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_TriggerType + i, DT._sbyte, TriggerType[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_WeekdayRepeatOption + i, DT._sbyte, WeekdayRepeatOption[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_TriggerInterval + i, DT._int, TriggerInterval[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_TriggerIntervalType + i, DT._sbyte, TriggerIntervalType[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
                if (!isPreset)
                {
                    FillAttr(C_TriggerLogicOutState + i, DT._sbyte, TriggerLogicOutState[i], ref mapData, ref offsetAttr, ref attrsDataLen);
                    attrsCount++;
                }
            }
            // The output identifier goes to the private buffer, and attrsCountPv counts it, only
            // for a full, non-preset pack.
            if (isFull && !isPreset)
            {
                //private
                FillAttr(3249, DT._string, _Output_Identifier, ref dataPv, ref offsetAttrPv, ref attrsDataLenPv);
                attrsCountPv++;
            }
            return 0;
        }

        /// <summary>
        /// Decodes one attribute at attrInfoOffset, stores it, and raises a change event for the
        /// recognised trigger and logic-state values.
        /// </summary>
        public override int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate)
        {
            TModuleAttrChangedArgsJALLAZO e = null;

            int len = TriggerCount;
            // The attribute type is the Int16 located two bytes into the attribute header.
            EnumAttrType attrType = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);
            int nAttrType = (int)attrType;

            // Per-trigger ranges are matched only for public attributes, and the first range
            // containing the ID wins. An ID at or past base + TriggerCount matches no block and
            // changes nothing here.
            if (!isPrivate)
            {
                int index;
                if (nAttrType >= C_TriggerTime && nAttrType < C_TriggerTime + len)
                {
                    // For example, ID 15090 falls in the TriggerTime range when len is above 3,
                    // giving index 3.
                    index = nAttrType - C_TriggerTime;
                    this.TriggerTime[index].CopyFrom(GetAttrBufferValue(data, attrInfoOffset));
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerTime[index], index, -1);
                }
                else if (nAttrType >= C_TriggerEnabled && nAttrType < C_TriggerEnabled + len)
                {
                    index = nAttrType - C_TriggerEnabled;
                    this.TriggerEnabled[index] = GetAttrBoolValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerEnabled[index], index, -1);
                }
                else if (nAttrType >= C_TriggerType && nAttrType < C_TriggerType + len)
                {
                    index = nAttrType - C_TriggerType;
                    this.TriggerType[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerType[index], index, -1);
                }
                else if (nAttrType >= C_WeekdayRepeatOption && nAttrType < C_WeekdayRepeatOption + len)
                {
                    index = nAttrType - C_WeekdayRepeatOption;
                    this.WeekdayRepeatOption[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.WeekdayRepeatOption[index], index, -1);
                }
                else if (nAttrType >= C_TriggerInterval && nAttrType < C_TriggerInterval + len)
                {
                    index = nAttrType - C_TriggerInterval;
                    this.TriggerInterval[index] = GetAttrIntValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerInterval[index], index, -1);
                }
                else if (nAttrType >= C_TriggerIntervalType && nAttrType < C_TriggerIntervalType + len)
                {
                    index = nAttrType - C_TriggerIntervalType;
                    this.TriggerIntervalType[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerIntervalType[index], index, -1);
                }
                else if (nAttrType >= C_TriggerLogicOutState && nAttrType < C_TriggerLogicOutState + len)
                {
                    index = nAttrType - C_TriggerLogicOutState;
                    this.TriggerLogicOutState[index] = (sbyte)GetAttrByteValue(data, attrInfoOffset);
                    //Editor赋值
                    e = new TModuleAttrChangedArgsJALLAZO(this, nAttrType, attrType.ToString(), this.TriggerLogicOutState[index], index, -1);
                }
            }

            // This check runs for private and public attributes alike. A match replaces any event
            // built above.
            if (attrType == EnumAttrType.Calendar_LogicOutState)
            {
                LogicOutState = GetAttrByteValue(data, attrInfoOffset);
                //Editor赋值
                e = new TModuleAttrChangedArgsJALLAZO(this, (int)attrType, attrType.ToString(), LogicOutState, -1, -1);
            }
            else if (attrType == EnumAttrType.Output_Identifier)
            {
                // No event is raised for an identifier change.
                Output_Identifier = GetAttrStringValue(data, attrInfoOffset);
            }

            // Only the per-trigger and logic-state attributes raise ModuleAttrChanged, marked as
            // unpacked and coming from the network.
            if (e != null)
            {
                e.SenderType = MySenderTypeJALLAZO.SenderType_UnpackAttr;
                e.Direction = MyMessageDirectionJALLAZO.FromNetwork;
                App.EventManager.RaiseModuleAttrChanged(this, e);
            }
            // The tick count advances on every call, including calls with unrecognised attributes.
            IncreaseTickCount();
            return 0;
        }

        #endregion

        #region Editor
        /// <summary>
        /// Adds the common properties and then the identifier, whose edits come back through
        /// RaiseNotifyPropertyChanged.
        /// </summary>
        public override void CreateProperties()
        {
            CModule module = Module;
            module.CreatePropertiesCommon();

            module.AddProperty("Output Identifier", _Output_Identifier);
        }

        public override void SetPropsEditor()
        {
        }

        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
            if (pd.Name == "Output Identifier")
            {
                // Writes the field directly, bypassing the Output_Identifier setter, and then
                // refreshes the grid.
                _Output_Identifier = (string)pd.Value;
                RefreshPropertyGrid();
            }
        }
        #endregion

        /// <summary>
        /// Encodes a time as eight bytes in UTC: second, minute, hour, day and month at offsets 0
        /// to 4, the year as a UInt16 at 5 and 6, and a constant 1 at 7. Each write returns its
        /// byte count, which advances len to the next offset. For example, local 14:30:15 at UTC+8
        /// becomes 06:30:15 UTC, so the first three bytes are 15, 30 and 6.
        /// </summary>
        public TBuffer DateTimeToBuffer(DateTime tNow)
        {
            DateTime dt;
            try
            {
                dt = tNow.ToUniversalTime();
            }
            catch (Exception)
            {
                // If the UTC conversion throws, the time is encoded unconverted.
                dt = tNow;
            }
            TBufferWriter writer = new TBufferWriter(8);
            int len = 0;
            len += writer.WriteByte(len, (byte)dt.Second);
            len += writer.WriteByte(len, (byte)dt.Minute);
            len += writer.WriteByte(len, (byte)dt.Hour);
            len += writer.WriteByte(len, (byte)dt.Day);
            len += writer.WriteByte(len, (byte)dt.Month);
            len += writer.WriteUInt16(len, (ushort)dt.Year);
            len += writer.WriteByte(len, (byte)1);
            TBuffer buffer = new TBuffer(writer.GetBuffer());
            return buffer;
        }

        /// <summary>
        /// Decodes the layout that DateTimeToBuffer writes and converts it back to local time.
        /// </summary>
        public DateTime BufferToDateTime(TBuffer oBuffer)
        {
            TBufferReaderExtend reader = new TBufferReaderExtend(oBuffer);
            int offset = 0;
            int sec = reader.ReadByte(ref offset);
            int min = reader.ReadByte(ref offset);
            int hour = reader.ReadByte(ref offset);
            int day = reader.ReadByte(ref offset);
            int month = reader.ReadByte(ref offset);
            int year = reader.ReadUInt16(ref offset);
            byte DayOfWeek = reader.ReadByte(ref offset);

            // Years below 1970 are raised to 1970. Month, day and time fields get no such
            // correction.
            if (year < 1970)
                year = 1970;

            DateTime dt;
            try
            {
                // The new DateTime has Unspecified kind, which ToLocalTime treats as UTC, so this
                // reverses the encoder's conversion to UTC.
                dt = new DateTime(year, month, day, hour, min, sec);
                return dt.ToLocalTime();
            }
            catch (Exception)
            {
                // Invalid fields, such as month 0 or day 31 in April, make the constructor throw,
                // and the current local time is returned instead.
                dt = DateTime.Now;
            }
            return dt;
        }
    }
}
