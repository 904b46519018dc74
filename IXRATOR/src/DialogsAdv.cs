/*
 * Holds small record classes for modules, compile results, design command states, devices and list
 * items, plus three array wrappers that report each change. Decimals, Ints and Sbytes keep a
 * private array bound to a CDataBase. When the indexer sets an element to a different value, the
 * wrapper sends a command through that database, using code AttrType plus the element index. It
 * also marks the preset as changed, unless the database's __NoFire or __NoPresetValueChanged flags
 * stop this. ReadDSP loads a stored array through the same indexer, so loading raises the same
 * commands and change flag as an edit, while WriteDSP writes the raw array.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using log4net;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraNavBar;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using RENRITIA.Utils;

namespace IXRATOR
{
    /// <summary>
    /// Pairs a module with the ID and text shown for it, so that a null module can still be listed.
    /// </summary>
    public class CRecModuleIDText
    {
        private CModule _Module = null;
        public CModule Module { get { return _Module; } }
        /// <summary>
        /// A null module gives ID 0 and the text "None" below, so a "no module" entry can sit in
        /// the same list as real modules.
        /// </summary>
        public int InstanceID { get { return Module != null ? Module.ID : 0; } }
        public string ModuleText { get { return Module != null ? Module.Node.Text : "None"; } }
        public CRecModuleIDText(CModule module)
        {
            this._Module = module;
        }
    }

    /// <summary>
    /// 编译结果
    /// </summary>
    public class CCompileResult
    {
        /// <summary>
        /// The design result and preset data start null and the counts start at 0, so a reader has
        /// to handle a result that carries no data.
        /// </summary>
        public CompileState State;
        public string Description;
        public byte[] DesignData = null;
        public System.Collections.Generic.List<byte[]> ListPresetData = null;
        public int ModulesCount = 0;
        public int LinksCount = 0;
        public CCompileResult()
        {
        }
    }

    /// <summary>
    /// Holds one enable flag per design command, from undo and redo through alignment, spacing,
    /// z-order, font and colour. None has an initializer, so a new instance has every command
    /// disabled until each flag is set.
    /// </summary>
    public class DesignSettings
    {
        public bool Undo_Enabled;
        public bool Redo_Enabled;
        public bool Copy_Enabled;
        public bool Cut_Enabled;
        public bool CopyDSP_Enabled;
        public bool PasteDSP_Enabled;
        public bool Duplicate_Enabled;
        public bool Delete_Enabled;
        public bool EditText_Enabled;
        public bool Parameters_Enabled;
        public bool ControlDialog_Enabled;
        public bool SignalPath_Enabled;
        public bool PersistentSignalPath_Enabled;
        public bool PackLeft_Enabled;
        public bool PackRight_Enabled;
        public bool PackTop_Enabled;
        public bool PackBottom_Enabled;
        public bool AlignLeft_Enabled;
        public bool AlignRight_Enabled;
        public bool AlignTop_Enabled;
        public bool AlignBottom_Enabled;
        public bool HorzCenter_Enabled;
        public bool VertMiddle_Enabled;
        public bool SpaceAcross_Enabled;
        public bool SpaceDown_Enabled;
        public bool SpaceHorizontal_Enabled;
        public bool SpaceVertical_Enabled;
        public bool CenterBoth_Enabled;
        public bool CenterVertical_Enabled;
        public bool CenterHorizontal_Enabled;
        public bool SameBoth_Enabled;
        public bool SameWidth_Enabled;
        public bool SameHeight_Enabled;
        public bool BringFront_Enabled;
        public bool SendBack_Enabled;
        public bool BringForward_Enabled;
        public bool SendBackward_Enabled;
        public bool Font_Enabled;
        public bool FontSize_Enabled;
        public bool Bold_Enabled;
        public bool Italic_Enabled;
        public bool Underline_Enabled;
        public bool Left_Enabled;
        public bool Center_Enabled;
        public bool Right_Enabled;
        public bool BackgroundColor_Enabled;
        public bool ForeColor_Enabled;
        public bool TextColor_Enabled;
        public bool BorderColor_Enabled;
        public DesignSettings()
        {

        }
    }

    /// <summary>
    /// Holds one row of a device list; Stage and Caption are computed from the other members, so
    /// they follow any change to them.
    /// </summary>
    public class CDeviceRec
    {
        public string DeviceID { get; set; }
        public string DeviceName { get; set; }
        public string IP { get; set; }
        public string Status { get; set; }
        public bool IsBoot = false;
        public bool IsReadyOrConnected = false;
        /// <summary>
        /// Only two stages exist, chosen by IsBoot alone.
        /// </summary>
        public string Stage { get { return IsBoot ? "Booting" : "Running"; } }
        public string Protection { get; set; }
        public string User { get; set; }
        public string Privilege { get; set; }
        /// <summary>
        /// Falls back to the ID when the name is null or empty; for example, DeviceName "" with
        /// DeviceID "A1" gives "A1".
        /// </summary>
        public string Caption { get { return String.IsNullOrEmpty(DeviceName) ? DeviceID : DeviceName; } }

        /// <summary>
        /// DeviceName, Protection, User and Privilege are left null here, and IsReadyOrConnected
        /// keeps false.
        /// </summary>
        public CDeviceRec()
        {         
            DeviceID = "";
            IP = "";
            Status = "";
            IsBoot = false;
        }
        public CDeviceRec(string deviceID, string deviceName, string ip, bool isBoot, string status)
        {
            DeviceID = deviceID;
            DeviceName = deviceName;
            IP = ip;
            Status = status;
            IsBoot = isBoot;
        }
        /// <summary>
        /// Copies every stored member of rec, so this record then gives the same Stage and Caption;
        /// rec must not be null.
        /// </summary>
        public void CopyFrom(CDeviceRec rec)
        {
            this.DeviceID = rec.DeviceID;
            this.DeviceName = rec.DeviceName;
            this.IP = rec.IP;
            this.Status = rec.Status;
            this.Protection = rec.Protection;
            this.User = rec.User;
            this.Privilege = rec.Privilege;
            this.IsBoot = rec.IsBoot;
            this.IsReadyOrConnected = rec.IsReadyOrConnected;
        }
    };

    public class ListItem
    {
        public string Text { get; set; }
        public string Description { get; set; }
        public System.Drawing.Image Image { get; set; }
        public bool Check { get; set; }
        public string Group { get; set; }
        /// <summary>
        /// Neither constructor sets Tag, so it stays null until a caller assigns it.
        /// </summary>
        public CModuleProto Tag;
        public ListItem()
        {
            Text = String.Empty;
            Description = String.Empty;
            Image = null;
            Check = false;
            Group = String.Empty;
        }
        public ListItem(string text, string desc, Image image)
        {
            Text = text;
            Description = desc;
            Image = image;
            Check = false;
            Group = String.Empty;
        }
    }

    /// <summary>
    /// 模块组合，用于复制粘贴
    /// </summary>
    [Serializable]
    public class ModuleGroup
    {
        /// <summary>
        /// Null after construction; serializing the group also serializes each module it
        /// references, so CModule must be serializable too.
        /// </summary>
        public CModule[] Modules;
        public ModuleGroup()
        {
        }
    }

    [Serializable]
    public class Decimals : ArrayBase, Node.IReadWriteDSP
    {
        private decimal[] V;
        /// <summary>
        /// Only this wrapper passes a send interval to FireCmd; Ints and Sbytes call it without
        /// one.
        /// </summary>
        public int SendInterval = AppSettings.VALUE_SEND_INTERVAL;
        /// <summary>
        /// A write that equals the current value does nothing, so repeated writes of the same value
        /// send no commands. For example, with AttrType 100, setting element 3 to a new value fires
        /// command code 103.
        /// </summary>
        public decimal this[int i]
        {
            get { return V[i]; } 
            set
            {
                if (V[i] != value)
                {
                    V[i] = value;
                    // __NoFire lets callers update the database without sending commands, while
                    // the preset can still be marked as changed.
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i], false, SendInterval);
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }
        /// <summary>
        /// Leaves AttrType and DataType as the base class sets them, which the indexer then uses
        /// for its commands.
        /// </summary>
        public Decimals(int n, CDataBase dataBase):base(dataBase)
        {
            V = new decimal[n];
        }
        public Decimals(int n, CDataBase dataBase, int attrType, DT dataType):base(dataBase, attrType, dataType)
        {
            V = new decimal[n];
        }
        /// <summary>
        /// Keeps the caller's array itself rather than a copy, so later writes to that array change
        /// these values without any command.
        /// </summary>
        public Decimals(decimal[] v, CDataBase dataBase, int attrType, DT dataType) : base(dataBase, attrType, dataType)
        {
            V = v;
        }
        /// <summary>
        /// Returns the internal array, not a copy; writing into it skips FireCmd and the preset
        /// change flag.
        /// </summary>
        public decimal[] ToArray()
        {
            return V;
        }
        /// <summary>
        /// Builds a new array, so changes to the result do not affect this object; each decimal is
        /// converted on its own.
        /// </summary>
        public double[] ToDoubleArray()
        {
            double[] ds = new double[V.Length];
            for (int i = 0; i < V.Length; i++ )
            {
                ds[i] = Decimal.ToDouble(V[i]);
            }
            return ds;
        }

        /// <summary>
        /// Changes the value without sending a command and without marking the preset as changed.
        /// </summary>
        public void SetValueWithoutEvent(int i, decimal value)
        {
            if (V[i] != value)
            {
                V[i] = value;
            }
        }
        /// <summary>
        /// Copies the values into a new array, bound to the given database with the same attribute
        /// code and data type, so the clone's writes never touch this array.
        /// </summary>
        public Decimals Clone(CDataBase dataBase)
        {
            return new Decimals((decimal[])(V.Clone()), dataBase, AttrType, DataType);
        }
        /// <summary>
        /// Any elements that are added start at 0.
        /// </summary>
        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, (decimal)0);
        }
        public void ResizeTo(int newSize, decimal defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }

        /// <summary>
        /// Does nothing at all unless newSize equals the length of defaultValue.
        /// </summary>
        public void ResizeTo(int newSize, decimal[] defaultValue)
        {
            if (newSize == defaultValue.Length)
                Util.ResizeTo(ref V, newSize, defaultValue);
        }
        /// <summary>
        /// The array is always read, so the stream moves past it. If its length differs from the
        /// current one, the values are dropped and true is still returned; for example, 4 stored
        /// values against 8 elements leave all 8 unchanged. A matching array goes through the
        /// indexer, one element at a time.
        /// </summary>
        public bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            decimal[] v = Node.ReadWriteHelper.ReadDecimalArray(rd);
            if (v.Length == V.Length)
            {
                for (int i = 0; i < V.Length; ++i)
                    this[i] = v[i];
            }
            return true;
        }
        public bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            // Writes the whole array in the same layout that ReadDSP reads back.
            Node.ReadWriteHelper.WriteDecimalArray(wt, V);
            return true;
        }
    }

    /// <summary>
    /// 设备信息
    /// </summary>
    public class CDeviceInfo
    {
        /// <summary>
        /// Holds the state read for one device: raw byte buffers, the text fields derived from
        /// them, and version strings.
        /// </summary>
        public CClient Client;
        public byte[] DeviceTypeBytes;
        public byte[] DeviceIdBytes;
        public byte[] DeviceNameBytes;
        public EnumDeviceType DeviceType;
        public string DeviceSN;
        public string DeviceMAC;
        public string DeviceID;
        public string DeviceName;
        public string DeviceDesc;
        public byte[] InternalIPBytes;
        public byte[] MaskBytes;
        public byte[] GatewayBytes;
        public bool IsAutoIP;
        public string Password;
        public string FirmwareVersion;
        public string PPVersion;
        public string AECVersion;
        public string FPGAVersion;
        public string MCUVersion;
        public string FirmwareDesc;
        public string PPDesc;
        public string AECDesc;
        public string FPGADesc;
        public string MCUDesc;
        public string FirmwareReleaseTime;
        public string PPReleaseTime;
        public string AECReleaseTime;
        public string FPGAReleaseTime;
        public string MCUReleaseTime;
        public string IP;
        /// <summary>
        /// An all-zero buffer is shown as an empty string rather than as an address; any other
        /// value is formatted from offset 0.
        /// </summary>
        public string InternalIP
        {
            get
            {
                if (Util.BytesIsAllZero(InternalIPBytes))
                    return "";
                return Util.IPToStr(InternalIPBytes, 0);
            }
        }
        public string Mask
        {
            get
            {
                if (Util.BytesIsAllZero(MaskBytes))
                    return "";
                return Util.IPToStr(MaskBytes, 0);
            }
        }
        public string Gateway
        {
            get
            {
                if (Util.BytesIsAllZero(GatewayBytes))
                    return "";
                return Util.IPToStr(GatewayBytes, 0);
            }
        }
        /// <summary>
        /// Checks UltraNet first, then Dante, then an invalid card, so only the first flag that is
        /// set gives the text. The result is empty when there is no client or none of the flags is
        /// set.
        /// </summary>
        public string ExpansionCard
        {
            get
            {
                string text = "";
                if (Client != null)
                {
                    if (Client.IsUltraNet)
                        text = "ULTRANET";
                    else if (Client.IsDante)
                        text = "DANTE";
                    else if (Client.InvalidCard)
                        text = "Invalid";
                }
                return text;
            }
        }
        public CDeviceInfo(CClient client)
        {
            this.Client = client;
            // Allocates the byte buffers at fixed sizes; the text fields and Client are left for
            // the caller to fill.
            DeviceTypeBytes = new byte[4];
            DeviceIdBytes = new byte[20];
            DeviceNameBytes = new byte[120];
            InternalIPBytes = new byte[4];
            MaskBytes = new byte[4];
            GatewayBytes = new byte[4];
        }
    }
    [Serializable]
    public class Ints : ArrayBase, Node.IReadWriteDSP
    {
        private int[] V;
        /// <summary>
        /// Sets only when the value differs, then fires code AttrType plus the index and marks the
        /// preset as changed, unless the database flags stop either step.
        /// </summary>
        public int this[int i] 
        {
            get { return V[i]; }
            set
            {
                if (V[i] != value)
                {
                    V[i] = value;
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i]);
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }
        public Ints(int n, CDataBase dataBase):base(dataBase)
        {
            V = new int[n];
        }
        public Ints(int n, CDataBase dataBase, int attrType, DT dataType):base(dataBase, attrType, dataType)
        {
            V = new int[n];
        }
        /// <summary>
        /// Keeps the caller's array rather than a copy.
        /// </summary>
        public Ints(int[] v, CDataBase dataBase, int attrType, DT dataType) : base(dataBase, attrType, dataType)
        {
            V = v;
        }
        /// <summary>
        /// Returns the internal array; writes through it send no commands.
        /// </summary>
        public int[] ToArray()
        {
            return V;
        }
        public Ints Clone(CDataBase dataBase)
        {
            return new Ints((int[])(V.Clone()), dataBase, AttrType, DataType);
        }
        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, 0);
        }
        public void ResizeTo(int newSize, int defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }
        /// <summary>
        /// The array is always read; a length mismatch drops the stored values and still returns
        /// true.
        /// </summary>
        public bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            int[] v = Node.ReadWriteHelper.ReadInt32Array(rd);
            if (v.Length == V.Length)
            {
                for (int i = 0; i < V.Length; ++i)
                    this[i] = v[i];
            }
            return true;
        }
        public bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            Node.ReadWriteHelper.WriteInt32Array(wt, V);
            return true;
        }
    }
    [Serializable]
    public class Sbytes : ArrayBase, Node.IReadWriteDSP
    {
        private sbyte[] V;
        public sbyte this[int i]
        {
            get { return V[i]; }
            set
            {
                if (V[i] != value)
                {
                    V[i] = value;
                    if (!DataBase.__NoFire)
                        DataBase.FireCmd(AttrType + i, DataType, V[i]);
                    if (!DataBase.__NoPresetValueChanged)
                        DataBase.PresetValueChanged = true;
                }
            }
        }
        public Sbytes(int n, CDataBase dataBase):base(dataBase)
        {
            V = new sbyte[n];
        }
        public Sbytes(int n, CDataBase dataBase, int attrType, DT dataType):base(dataBase, attrType, dataType)
        {
            V = new sbyte[n];
        }
        /// <summary>
        /// Keeps the caller's array rather than a copy.
        /// </summary>
        public Sbytes(sbyte[] v, CDataBase dataBase, int attrType, DT dataType) : base(dataBase, attrType, dataType)
        {
            V = v;
        }
        public sbyte[] ToArray()
        {
            return V;
        }
        /// <summary>
        /// Changes the value with no command and no preset change flag.
        /// </summary>
        public void SetValueWithoutEvent(int i, sbyte value)
        {
            if (V[i] != value)
            {
                V[i] = value;
            }
        }
        public Sbytes Clone(CDataBase dataBase)
        {
            return new Sbytes((sbyte[])(V.Clone()), dataBase, AttrType, DataType);
        }
        public void ResizeTo(int newSize)
        {
            ResizeTo(newSize, (sbyte)0);
        }
        public void ResizeTo(int newSize, sbyte defaultValue)
        {
            Util.ResizeTo(ref V, newSize, defaultValue);
        }
        /// <summary>
        /// The array is always read; only a matching length pushes values through the indexer, and
        /// the result is true either way.
        /// </summary>
        public bool ReadDSP(BinaryReader rd, Node.CReadArgs e)
        {
            sbyte[] v = Node.ReadWriteHelper.ReadSByteArray(rd);
            if (v.Length == V.Length)
            {
                for (int i = 0; i < V.Length; ++i)
                    this[i] = v[i];
            }
            return true;
        }
        public bool WriteDSP(BinaryWriter wt, Node.CWriteArgs e)
        {
            Node.ReadWriteHelper.WriteSByteArray(wt, V);
            return true;
        }
    }
    /// <summary>
    /// Pairs one float value with the time it belongs to.
    /// </summary>
    public class CTimeValue
    {
        public DateTime Time;
        public float Value;
        public CTimeValue(DateTime time, float value)
        {
            Time = time;
            Value = value;
        }
    }
}
