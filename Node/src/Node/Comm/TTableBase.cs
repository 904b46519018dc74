using System;

namespace Node.Comm
{
    /// <summary>A table of field descriptions: its name and its fields; subclasses make its records and copies.</summary>
    public abstract class TTableBase
    {
        private readonly string m_TableName;
        private readonly TFieldList m_Fields;

        protected TTableBase(string sTableName)
        {
            m_TableName = sTableName;
            m_Fields = new TFieldList(this);
        }
        public string TableName { get { return m_TableName; } }
        public TFieldList Fields { get { return m_Fields; } }
        protected abstract TRecordBase OnNewRecord();
        public abstract TTableBase NewTable();
    }

    public class TRecordBase
    {
        private readonly TTableBase m_Table;
        public TRecordBase(TTableBase oTable) { m_Table = oTable; }
        public TTableBase Table { get { return m_Table; } }
    }

    /// <summary>An optional value: it is on once a value is set, off while it is null.</summary>
    public class TSwitchVariant
    {
        public object Value;
        public TSwitchVariant() { }
        public TSwitchVariant(object oValue) { Value = oValue; }
        public bool TurnOn { get { return Value != null; } }
        /// <summary>The value as a number; 0 while it is off.</summary>
        public decimal NumericValue { get { return Value == null ? 0 : Convert.ToDecimal(Value); } }
    }

    /// <summary>A keyed collection whose keys are compared upper-cased, so "Gain" and "GAIN" are one key.</summary>
    public class MyCollectionUcaseKey<T> : RENRITIA.DrawLib.GraphControls.MyCollection<T>
    {
        private static string U(string sKey) { return (sKey ?? "").ToUpperInvariant(); }
        public new void Add(string sKey, T oObject) { base.Add(U(sKey), oObject); }
        public new void Remove(string sKey) { base.Remove(U(sKey)); }
        public new bool ContainsKey(string sKey) { return base.ContainsKey(U(sKey)); }
        public int IndexOfKey(string sKey) { return base.IndexOf(U(sKey)); }
        public new T this[object vKeyOrIndex] { get { return base[vKeyOrIndex is string ? U((string)vKeyOrIndex) : vKeyOrIndex]; } }
        /// <summary>Puts the object at the index (the end when the index is past it); a key already there is left as it is.</summary>
        public void Insert(string sKey, T oObject, int nIndex)
        {
            if (ContainsKey(sKey)) return;
            m_KeyList.Add(U(sKey), oObject);
            m_ObjectList.Insert(Math.Max(0, Math.Min(nIndex, m_ObjectList.Count)), oObject);
        }
    }

    // The parts spell some members their own ways; those spellings are aliases of one value.
    public enum MyDataCategory { TNumeric, TString, TDateTime, TImage, TBinary, Data = TNumeric, ADT = TNumeric, Property = TNumeric }
    public enum MyNumericDataType
    {
        TNone, TBool,
        TByte, Byte = TByte, byt = TByte, Sbyte = TByte, UInt8 = TByte, _Byte = TByte, MyByte = TByte, my_byte = TByte, u8 = TByte,
        TInt16, Int16 = TInt16, i16 = TInt16, shr = TInt16,
        TInt32, Int32 = TInt32, _int = TInt32, Integer = TInt32, my_int = TInt32, tType32 = TInt32, u32 = TInt32, Unsigned32 = TInt32,
        NdtUnsigned = TInt32, MyUInt32 = TInt32,
        TInt64, lng = TInt64, ndt_Long = TInt64,
        TSingle, Single = TSingle, Float = TSingle, sng = TSingle, ndt_Single = TSingle, MyFloat = TSingle, my_float = TSingle, SINGLE = TSingle,
        tFloat = TSingle, _FLOAT = TSingle, eFloat = TSingle, eFloat32 = TSingle, DotFloat = TSingle, UFPT16 = TSingle, NdtFreq = TSingle, hz = TSingle,
        TDouble, Double = TDouble, eFloat64 = TDouble, dbl6_6 = TDouble, dbl8_6 = TDouble,
        TDecimal, Decimal = TDecimal, decimal32 = TDecimal, Dec = TDecimal, DECIMAL = TDecimal, ndt_Decimal = TDecimal, decimal1 = TDecimal
    }
    public enum MyEditorType
    {
        TNone, et1_Null = TNone, TTextBox, et2_Spin,
        et3_Combo, ComboBox = et3_Combo, Combo = et3_Combo, combo = et3_Combo, ComboBoxEdit = et3_Combo, ComboBoxListIndex = et3_Combo,
        et4_ButtonEdit, Seq = et4_ButtonEdit, et5_MaskEdit, et6_ColorEdit, et7_FontEdit, Spin_Four
    }
    public enum MyMaskType { None, RegEx }
    public enum MyAutoCompleteType { Default, Custom }
    public enum lbeHAlignment { Unknown, Left, Center, Right }
    public enum lbeControlOption { AllFields, EditControlFields, NonEditCtrlFields, HiddenFields, NonHiddenFields, PrimaryKeyFields, NonPrimaryKeyFields }
    public enum lbeControlAction { Enabled, Clear, Locked }

    public delegate void GenValueUserFunc(object sender, CUserFuncArgs e);
    public delegate void TButtonEditClickEventHandler(object sender, TField oField);
}
