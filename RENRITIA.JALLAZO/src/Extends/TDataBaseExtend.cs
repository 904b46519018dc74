/*
 * Base data object for a module: it writes attributes into a byte buffer, reads them back, and
 * forwards commands and changes. Each attribute record is a 16-bit total length, then a 16-bit id
 * stored low byte first, then the value bytes; the length counts the 4 header bytes, so an int
 * record is 8 long. The FillAttr methods append records and advance the caller's offset and
 * running length. The GetAttr readers compare the stored length with the size they expect and
 * return a default on a mismatch. Commands are held back while a BeginUpdate/EndUpdate batch is
 * open, and received values are reported through App.EventManager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Net.Sockets;

using System.Windows.Forms;


using DMModuleLib.DataAccess;
using RENRITIA.Utils;
using RENRITIA.DrawLib;

using RENRITIA.JALLAZO;

namespace RENRITIA.JALLAZO.Extends
{
    [Serializable]
    public class TDataBaseExtend : CDataBase
    {        
        /// <summary>Offset of the 16-bit attribute id within an attribute record.</summary>
        protected const int AttrOffset_AttrType = 2;
        private int m_TickCount = 0;
        /// <summary>
        /// Nesting depth of BeginUpdate calls; each EndUpdate lowers it, and commands are held back
        /// while it is above zero.
        /// </summary>
        private int m_UpdateCounter = 0;           //0--表示正常状态，当大于0表示正在处理中
        public TDataBaseExtend(CModule module)
            : base(module)
        {
        }

        public override bool IsExtendDatabase
        {
            get
            {
                return true;
            }
        }

        public void IncreaseTickCount()
        {
            m_TickCount++;
        }

        public int TickCount
        {
            get { return m_TickCount; }
            set
            {
                m_TickCount = value;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////////////////
        //触发命令，发送Switch开关量属性的命令
        public void ExecSwitchCmd(EnumAttrType eAttrType, bool vParam)
        {
            OnInnerFireCmd((int)eAttrType, DT._bool, vParam, true);
        }

        /// <summary>
        /// The two checks are independent: FireCmd is skipped when __NoFire is set or a batch is
        /// open, but PresetValueChanged is still set unless __NoPresetValueChanged is set. For
        /// example, ExecSwitchCmd called between BeginUpdate and EndUpdate sends nothing yet still
        /// marks the preset as changed.
        /// </summary>
        protected void OnInnerFireCmd(int attrType, DT dataType, object value, bool disableCache = false)
        {
            if (!__NoFire && !IsUpdating) FireCmd(attrType, dataType, value, disableCache);
            if (!__NoPresetValueChanged) PresetValueChanged = true;

            // A null value throws here, after any FireCmd call for it has already run; Debug.Print
            // output appears only in debug builds.
            string s = attrType.ToString() + "," + value.ToString();
            System.Diagnostics.Debug.Print(s);
        }

        ////////////////////////////////////////////////////////////////////////
        protected void FillAttr(int attrTypeId, DT dataType, object v, ref byte[] mapData, ref int offsetAttr, ref short attrsDataLen)
        {
            //填充属性数据段
            if (mapData.Length < offsetAttr + 100)
                Array.Resize(ref mapData, mapData.Length * 2);

            //在属性总长度后面，填出属性类型信息
            mapData[offsetAttr + 2] = (byte)(attrTypeId % 256);
            // Together with the line above, the id goes into bytes 2 and 3 low byte first; for
            // example, id 300 is written as 44 then 1. Before this, the buffer was doubled at most
            // once, and only when fewer than 100 bytes remained past offsetAttr.
            mapData[offsetAttr + 3] = (byte)(attrTypeId / 256);

            //转换属性值至字节数组
            byte[] attr_v = UtilUI.ConvertValue(v, dataType);
            Util.BytesCopy(attr_v, 0, ref mapData, offsetAttr + 4, attr_v.Length);

            //计算属性数据总长度，并填入属性值，递增偏移量
            short attr_len = (short)(4 + attr_v.Length);    //属性类型4字节 + 属性值长度4/8字节
            // The record length includes the 4 header bytes, so a 4-byte value gives 8, the length
            // the float, int and uint readers require. Because it is a short, BitConverter yields
            // exactly two bytes, in the machine's byte order.
            byte[] attr_len_bytes = BitConverter.GetBytes(attr_len);
            // The length is written last, at the record's start, because it is known only after
            // the value is converted.
            Util.BytesCopy(attr_len_bytes, 0, ref mapData, offsetAttr, attr_len_bytes.Length);

            //递增长度以及偏移量
            attrsDataLen += attr_len;
            // Both counters move by the whole record, so the next call appends directly after it;
            // two 4-byte values raise each counter by 16.
            offsetAttr += attr_len;
        }

        /// <summary>
        /// Uses the same record layout and buffer growth as FillAttr, but the value bytes are
        /// whatever the TBuffer holds after SetBuffer with the string and stringFixedLen, and the
        /// record length follows that buffer's size.
        /// </summary>
        protected void FillAttr_FixedString(int attrTypeId, DT dataType, string v, int stringFixedLen, ref byte[] mapData, ref int offsetAttr, ref short attrsDataLen)
        {
            //填充属性数据段
            if (mapData.Length < offsetAttr + 100)
                Array.Resize(ref mapData, mapData.Length * 2);

            //在属性总长度后面，填出属性类型信息
            mapData[offsetAttr + 2] = (byte)(attrTypeId % 256);
            mapData[offsetAttr + 3] = (byte)(attrTypeId / 256);

            //转换属性值至字节数组
            TBuffer buffer = new TBuffer();
            buffer.SetBuffer(v, stringFixedLen);
            byte[] attr_v = buffer.GetBuffer();

            Util.BytesCopy(attr_v, 0, ref mapData, offsetAttr + 4, attr_v.Length);

            //计算属性数据总长度，并填入属性值，递增偏移量
            short attr_len = (short)(4 + attr_v.Length);    //属性类型4字节 + 属性值长度4/8字节
            byte[] attr_len_bytes = BitConverter.GetBytes(attr_len);
            Util.BytesCopy(attr_len_bytes, 0, ref mapData, offsetAttr, attr_len_bytes.Length);

            //递增长度以及偏移量
            attrsDataLen += attr_len;
            offsetAttr += attr_len;
        }

        /// <summary>
        /// Accepts only a record of length 8 and reads the value at offset 4, past the length and
        /// id; any other length gives 0. The offset is not checked against data, so an offset too
        /// near the end makes BitConverter throw.
        /// </summary>
        protected float GetAttrFloatValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 4)
            {
                return BitConverter.ToSingle(data, attrInfoOffset + 4);
            }

            return 0;
        }

        protected int GetAttrIntValue(byte[] data,  int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 4)
            {
                return BitConverter.ToInt32(data, attrInfoOffset + 4);
            }
            return 0;
        }

        protected uint GetAttrUIntValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 4)
            {
                return BitConverter.ToUInt32(data, attrInfoOffset + 4);
            }
            return 0;
        }
        
        protected bool GetAttrBoolValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 1)
            {
                return BitConverter.ToBoolean(data, attrInfoOffset + 4);
            }
            return false;
        }

        protected byte GetAttrByteValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 1)
                return data[attrInfoOffset + 4];
            return 0;
        }

        protected sbyte GetAttrSbyteValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 1)
                return (sbyte)data[attrInfoOffset + 4];
            return 0;
        }

        protected short GetAttrShortValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 2)
            {
                return BitConverter.ToInt16(data, attrInfoOffset + 4);
            }
            return 0;
        }

        protected ushort GetAttrUShortValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 2)
            {
                return BitConverter.ToUInt16(data, attrInfoOffset + 4);
            }
            return 0;
        }

        /// <summary>
        /// Decodes the len - 4 value bytes as UTF-8 and cuts at the first NUL, so a record of
        /// length 10 holding "AB" and four zero bytes returns "AB". A length of 4 or less, or a
        /// record running past the end of data, gives an empty string.
        /// </summary>
        protected string GetAttrStringValue(byte[] data, int attrInfoOffset)
        {
            string s = "";
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len > 4 && AttrInBounds(data, attrInfoOffset, len))
            {
                s = Encoding.UTF8.GetString(data, attrInfoOffset + 4, len - 4);

                int p = s.IndexOf('\0');
                if (p > 0) s = s.Substring(0, p);
                else if (p == 0) s = "";
            }

            return s;
        }

        protected string GetAttrHeaderStringValue(byte[] data, int attrInfoOffset)
        {
            string s = "";
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            // Needs a length of at least 8 and skips the first four value bytes as well as the
            // header; unlike GetAttrStringValue, it keeps any NUL characters.
            if (len >= 4 + 4 && AttrInBounds(data, attrInfoOffset, len))
            {
                //跳过{EF BB BF FF}
                s = Encoding.UTF8.GetString(data, attrInfoOffset + 4 + 4, len - 4 - 4);
            }

            return s;
        }

        /// <summary>
        /// Returns a copy of the value bytes, or an empty array for a record of length exactly 4 or
        /// one that does not fit in data.
        /// </summary>
        protected byte[] GetAttrBytesValue(byte[] data, int attrInfoOffset)
        {
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (!AttrInBounds(data, attrInfoOffset, len))
                return new byte[0];
            byte[] result = new byte[len - 4];
            Array.Copy(data, attrInfoOffset + 4, result, 0, len - 4);
            return result;
        }

        private static bool AttrInBounds(byte[] data, int attrInfoOffset, int len)
        {
            // True when the whole record lies inside data. With 20 bytes and offset 12, length 8
            // passes (12 <= 12) and length 9 fails.
            return len >= 4 && attrInfoOffset >= 0 && attrInfoOffset <= data.Length - len;
        }

        protected TBuffer GetAttrBufferValue(byte[] data, int attrInfoOffset)
        {
            byte[] bytes = GetAttrBytesValue(data, attrInfoOffset);
            TBuffer result = new TBuffer(bytes);
            return result;
        }

        /// <summary>
        /// A number the device sends as a byte, short or int record.
        /// </summary>
        protected int GetAttrNumber(byte[] data, int attrInfoOffset)
        {
            // Chooses the reader by record length. Length 5 reads an unsigned byte, so 0xFF
            // becomes 255; length 6 reads a signed short, so 0xFFFF becomes -1; any other length
            // goes to GetAttrIntValue, which returns 0 unless the length is 8.
            short len = BitConverter.ToInt16(data, attrInfoOffset);
            if (len == 4 + 1) return GetAttrByteValue(data, attrInfoOffset);
            if (len == 4 + 2) return GetAttrShortValue(data, attrInfoOffset);
            return GetAttrIntValue(data, attrInfoOffset);
        }

        /// <summary>
        /// Ends UnpackAttr: an attribute that gave a value is raised as changed from the network,
        /// and every attribute counts a tick.
        /// </summary>
        protected int OnAttrUnpacked(EnumAttrType eAttrType, object value)
        {
            // A null value raises nothing but still counts a tick, and the method returns 0 in
            // every case. Handlers run synchronously, before the tick count rises.
            if (value != null)
            {
                TModuleAttrChangedArgsJALLAZO e = new TModuleAttrChangedArgsJALLAZO(this, (int)eAttrType, eAttrType.ToString(), value, -1, -1);
                e.SenderType = MySenderTypeJALLAZO.SenderType_UnpackAttr;
                e.Direction = MyMessageDirectionJALLAZO.FromNetwork;
                App.EventManager.RaiseModuleAttrChanged(this, e);
            }
            IncreaseTickCount();
            return 0;
        }

        ////////////////////////////////////////////////////////////////////////
        //同时开始批量接收
        public void BeginUpdate()
        {
            // Calls nest and must be paired with EndUpdate: after two BeginUpdate calls, both
            // EndUpdate calls are needed before commands flow again.
            m_UpdateCounter++;
        }

        //批量接收完成
        public void EndUpdate()
        {
            // The counter is not clamped: an unpaired EndUpdate leaves it at -1, so the next
            // BeginUpdate only brings it to 0 and IsUpdating stays false.
            m_UpdateCounter--;
        }

        //是否正处于批量接收中
        public bool IsUpdating
        {
            get { return m_UpdateCounter > 0; }
        }

        protected void RefreshPropertyGrid()
        {
            if (Module != null)
            {
                Module.propertyGrid.Refresh();
            }
        }

        protected void SetPropertyValue(string name, object value)
        {
            // Unlike RefreshPropertyGrid, this does not check Module, so check HasModule first
            // wherever no module may be attached.
            Module.SetPropertyValue(name, value);
        }

        /// <summary>
        /// 立即设置属性值，用在模块刚拖出进行设置initValue时。也可以用在当前用户修改数据时。
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        protected void SetPropertyValueImmediately(string name, object value)
        {
            Module.SetPropertyValueImmediately(name, value);
        }

        protected bool HasModule
        {
            get
            {
                return Module != null;
            }
        }

        public CClient CurrentClient
        {
            get
            {
                if (Module != null)
                {
                    // Returns null without a module; with a module, Module.View must be set or
                    // this throws.
                    CClient client = Module.View.ConnetedClient;
                    return client;
                }

                return null;
            }
        }

        public ControlDesignView DesignView
        {
            get
            {
                if (Module != null)
                {
                    return Module.View;
                }
                return null;
            }
        }

        //是否为运行状态 not in design mode
        public bool RunMode
        {
            get
            {
                ControlDesignView designView = DesignView;
                if (designView != null) return designView.RunMode;

                return false;
            }
        }

        /// <summary>
        /// Returns exactly len bytes: the UTF-8 bytes of s, truncated or zero-padded. A negative
        /// len gives an empty array, and a null s throws. Truncation is by byte, so "中A" with len 2
        /// keeps only the first two of the three bytes of its first character.
        /// </summary>
        protected byte[] FixedStrToUTF8Bytes(string s, int len)
        {
            if (len < 0) len = 0;

            byte[] result = new byte[len];

            byte[] oldBytes = Encoding.UTF8.GetBytes(s);
            int count = Math.Min(len, oldBytes.Length);
            if (count > 0)
            {
                Array.Copy(oldBytes, 0, result, 0, count);
            }

            return result;
        }

        public override int PackAttrs(bool isFull, ref byte[] mapData, ref byte[] dataPv, 
            ref short attrsCount, ref short attrsCountPv, ref int offsetAttr, ref int offsetAttrPv, 
            ref short attrsDataLen, ref short attrsDataLenPv)
        {
            // Packs nothing: returns 0 and leaves every ref argument as passed.
            return 0;
        }

        public override int UnpackAttr(byte[] data, int attrInfoOffset, bool isPrivate)
        {
            return 0;
        }

        public override void CreateProperties()
        {
        }

        public override void SetPropsEditor()
        {
        }

        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
        }

//////////////////////////////////////////////////////////////////////
//项目E10相关共用函数
////////////////////////////////////////////////////////////////////////
        public virtual void FillModuleLevels(List<string> items, List<short> attrTypes)
        {
        }
        
    }
}
