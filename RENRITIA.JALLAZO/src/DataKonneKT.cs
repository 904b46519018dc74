/*
 * Holds seven scalar values on top of TDataBaseExtend: an ID, a name, an IP address, a MAC, a
 * firmware version, and Identify and Refresh flags. It moves them between the property editor,
 * packed attribute buffers and incoming attribute data. Each setter whose value changes passes its
 * attribute number to FireCmd unless __NoFire is set, and sets PresetValueChanged unless
 * __NoPresetValueChanged is set. UnpackAttr and RaiseNotifyPropertyChanged write through those
 * same setters, so values arriving from data or from the editor also fire commands while __NoFire
 * is clear. The editor entries are found by plain display-name strings, which CreateProperties,
 * SetPropsEditor and RaiseNotifyPropertyChanged must spell alike.
 */
using System;
using System.IO;

using log4net;
using Node;


using WFModule = System.Windows.Forms.Control;
using UChannel = System.UInt16;
using UModule = System.UInt16;
using UAddress = System.UInt16;
using UAttrData = System.UInt16;
using USys = System.UInt16;
using UCount = System.UInt16;
using UAttrID = System.UInt16;
using UAttrVariable = System.UInt32;
using UAttrLeft = System.UInt64;
using UAttrRight = System.UInt64;
using UFlags = System.Byte;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    class DataKonneKT : Extends.TDataBaseExtend
    {
        string _ID;
        string _Name;
        int _IpAddress;
        string _MacAddress;
        string _FirmwareVersion;
        bool _Identify;
        bool _Refresh;

        /// <summary>
        /// These four channel collections are never assigned in this class and stay null here;
        /// DataKonneKT_4XWP creates them in its constructor.
        /// </summary>
        public Strings ChannelName;
        public Decimals Gain;
        public Bools Phantom;
        public Strings ChannelStatus;

        /// <summary>
        /// Attribute 12150; the equality check means reassigning the current value sends no command
        /// and leaves PresetValueChanged untouched, and the other setters follow the same pattern
        /// with their own numbers.
        /// </summary>
        public string ID
        {
            get
            {
                return _ID;
            }
            set
            {
                if (_ID != value)
                {
                    _ID = value;
                    if (!__NoFire) FireCmd(12150, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                if (_Name != value)
                {
                    _Name = value;
                    if (!__NoFire) FireCmd(12151, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Kept as an int and sent as DT._int under 12152, the same number PackAttrs uses for it.
        /// </summary>
        public int IpAddress
        {
            get
            {
                return _IpAddress;
            }
            set
            {
                if (_IpAddress != value)
                {
                    _IpAddress = value;
                    if (!__NoFire) FireCmd(12152, DT._int, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public string MacAddress
        {
            get
            {
                return _MacAddress;
            }
            set
            {
                if (_MacAddress != value)
                {
                    _MacAddress = value;
                    if (!__NoFire) FireCmd(12153, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public string FirmwareVersion
        {
            get
            {
                return _FirmwareVersion;
            }
            set
            {
                if (_FirmwareVersion != value)
                {
                    _FirmwareVersion = value;
                    if (!__NoFire) FireCmd(12154, DT._string, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        public bool Identify
        {
            get
            {
                return _Identify;
            }
            set
            {
                if (_Identify != value)
                {
                    _Identify = value;
                    if (!__NoFire) FireCmd(12155, DT._bool, value);
                    if (!__NoPresetValueChanged) PresetValueChanged = true;
                }
            }
        }

        /// <summary>
        /// Unlike the other setters there is no equality check, so every assignment fires 12156 and
        /// sets PresetValueChanged; writing true twice sends two commands.
        /// </summary>
        public bool Refresh
        {
            get
            {
                return _Refresh;
            }
            set
            {
                _Refresh = value;
                if (!__NoFire) FireCmd(12156, DT._bool, value);
                if (!__NoPresetValueChanged) PresetValueChanged = true;
            }
        }

        public DataKonneKT(CModule module)
            : base(module)
        {
            /// 预设初值 - 这些默认值不发送
            __NoFire = true;

			// These go to the backing fields, so no setter runs and nothing is sent or flagged for
			// the defaults.
			_ID = String.Empty;
			_Name = String.Empty;
			_IpAddress = 0;
			_MacAddress = String.Empty;
			_FirmwareVersion = String.Empty;
			_Identify = false;
			_Refresh = false;

            __NoFire = false;
        }

        /// <summary>
        /// Reads nothing beyond the base data; false comes back only when the base read fails.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
			if (!base.ReadDSP(rd, e)) return false;
            return true;
        }

        /// <summary>
        /// The base result is discarded, so this always reports success.
        /// </summary>
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            return true;
        }

        /// <summary>
        /// Every input index, and through GetOutputIdentifier every output index, yields an empty
        /// string.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
            return String.Empty;
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return GetInputIdentifier(nIndex);
        }

        /// <summary>
        /// Outside preset mode, appends three attributes to mapData via FillAttr, each advancing
        /// offsetAttr and attrsDataLen and adding one to attrsCount, so a count of 0 comes back as
        /// 3. ID, name, MAC and firmware version are never packed here. isFull, dataPv and the Pv
        /// counters are left untouched, and the result is always 0.
        /// </summary>
        public override int PackAttrs(bool isFull, ref Byte[] mapData, ref Byte[] dataPv, ref Int16 attrsCount, ref Int16 attrsCountPv, ref int offsetAttr, ref int offsetAttrPv, ref Int16 attrsDataLen, ref Int16 attrsDataLenPv)
        {
            if (!IsPreset)
            {
                FillAttr(12152, DT._int, IpAddress, ref mapData, ref offsetAttr, ref attrsDataLen); // IP Address
                attrsCount++;

                FillAttr(12155, DT._bool, Identify, ref mapData, ref offsetAttr, ref attrsDataLen); // Identify
                attrsCount++;

                FillAttr(12156, DT._bool, Refresh, ref mapData, ref offsetAttr, ref attrsDataLen); // Refresh
                attrsCount++;
            }

            return 0;
        }

        public override int UnpackAttr(Byte[] data, int attrInfoOffset, bool isPrivate)
        {
            // The attribute type is the Int16 found two bytes past attrInfoOffset.
            EnumAttrType val = (EnumAttrType)BitConverter.ToInt16(data, attrInfoOffset + 2);

            // Private attributes are skipped completely, tick count included.
            if (!isPrivate)
            {
                if (val == EnumAttrType.KonneKT_ID)
                {
                    ID = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (val == EnumAttrType.KonneKT_Name)
				{ 
                    Name = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (val == EnumAttrType.KonneKT_IP)
                {
                    IpAddress = GetAttrIntValue(data, attrInfoOffset);
                }
                else if (val == EnumAttrType.KonneKT_Mac)
                {
                    MacAddress = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (val == EnumAttrType.KonneKT_FirmwareVersion)
                {
                    FirmwareVersion = GetAttrStringValue(data, attrInfoOffset);
                }
                else if (val == EnumAttrType.KonneKT_Identify)
				{
                    Identify = GetAttrBoolValue(data, attrInfoOffset);
                }

				// Runs for every non-private attribute, even one matching none of the six
				// branches; Refresh has no branch.
				IncreaseTickCount();
			}

			return 0;
        }

        /// <summary>
        /// Common properties come first; Identify and Refresh get no editor entry.
        /// </summary>
        public override void CreateProperties()
        {
            CModule m = Module;
            m.CreatePropertiesCommon();

            m.AddProperty("ID", ID);
            m.AddProperty("Name", Name);
            m.AddProperty("IP Address", IpAddress);
            m.AddProperty("Mac Address", MacAddress);
            m.AddProperty("Firmware Version", FirmwareVersion);
		}

		/// <summary>
		/// Copies the current values into the editor and then disables all five entries; with no
		/// module attached nothing happens.
		/// </summary>
		public override void SetPropsEditor()
		{
            if (!HasModule) return;

            CModule m = Module;
            m.SetPropertyValue("ID", ID);
            m.SetPropertyValue("Name", Name);
            m.SetPropertyValue("IP Address", IpAddress);
            m.SetPropertyValue("Mac Address", MacAddress);
            m.SetPropertyValue("Firmware Version", FirmwareVersion);

			m.EnableProperty("ID", false);
			m.EnableProperty("Name", false);
			m.EnableProperty("IP Address", false);
			m.EnableProperty("Mac Address", false);
			m.EnableProperty("Firmware Version", false);
		}

        /// <summary>
        /// Names are compared exactly, so a subclass name such as "Channel Name 1" never matches
        /// here. The casts unbox, so pd.Value must hold a string and a boxed int respectively, or
        /// an InvalidCastException is thrown.
        /// </summary>
        public override void RaiseNotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
            if (pd.Name == "Name")
            {
                Name = (string)pd.Value;
            }
            if (pd.Name == "IP Address")
            {
                IpAddress = (int)pd.Value;
            }
        }

    }
}
