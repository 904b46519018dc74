/*
 * Holds one column-like value together with a snapshot of an earlier value, display names, and
 * editor, visibility and read-only settings for forms and property grids. The value moves in
 * through Value or UpdateValue. F_RecordOldValue copies it into OldValue, and ValueIsChanged
 * compares the two. ReadAll and WriteAll move the value to and from a binary stream in a layout
 * chosen by DataCategory and, for numbers, NumericDataType, so a reader needs the same category
 * settings the writer had. The combined setters EditorType and ReadOnly fan out to their form,
 * grid, design-time and run-time counterparts, never the other way.
 */
using System;
using System.IO;

namespace Node.Comm
{
	/// <summary>
	/// class TField is a value container with these supplement things:
	///		name and display text for field
	///		old value, helping to save & restore data.
	///		editor settings for forms and property grids.
	/// </summary>
	public class TFieldBase
	{
		/// <summary>
		/// There is no public setter; only the constructors and CopyFrom assign the name.
		/// </summary>
		protected string m_Name = "";
		protected string m_Text = "";//显示给用户的名称
		protected MyDataCategory m_DataCategory=MyDataCategory.TString;
		protected MyNumericDataType m_NumericDataType = MyNumericDataType.TNone;		
		protected bool m_IsPrimaryKey = false;
		public bool IsAllowNull = true;
		public bool IsPrimaryKey = false;

		/// <summary>
		/// DefaultValue reads and writes this wrapper's Value, and HasDefault reports its TurnOn
		/// flag. GiveDefaultToField in the field list checks that flag before copying the default
		/// into Value.
		/// </summary>
		protected TSwitchVariant m_DefaultValue = new TSwitchVariant((object)null);
		protected object m_Value;
		protected object m_OldValue;

		protected bool m_Visible = true;
		public bool ShowInGrid = true;
		private bool m_UserShowInGrid = true;

		public bool IsDynamicField = false;

		protected lbeHAlignment m_HAlignment = lbeHAlignment.Unknown;		

		protected MyEditorType m_EditorType = MyEditorType.TNone;
		protected MyEditorType m_EditorTypeOnForm = MyEditorType.TNone;
		protected MyEditorType m_EditorTypeOnPropertyGrid = MyEditorType.TNone;

		public bool EditorEnabled = true;		

		private bool m_ReadOnly = false;
		private bool m_ReadOnlyOnDesignTime = false;
		private bool m_ReadOnlyOnRunTime = false;
		/// <summary>
		/// The setter always pushes the new value into both ReadOnlyOnDesignTime and
		/// ReadOnlyOnRunTime, even when m_ReadOnly is unchanged, so it overwrites any separate
		/// settings. Setting those two directly does not update this flag, so ReadOnly can read
		/// false while both of them are true.
		/// </summary>
		public bool ReadOnly
		{
			get { return m_ReadOnly; }
			set
			{
				if (m_ReadOnly != value)
				{
					m_ReadOnly = value;
				}
				ReadOnlyOnDesignTime = value;
				ReadOnlyOnRunTime = value;
			}
		}
		public bool ReadOnlyOnDesignTime
		{
			get { return m_ReadOnlyOnDesignTime; }
			set
			{
				if (m_ReadOnlyOnDesignTime != value)
					m_ReadOnlyOnDesignTime = value;
			}
		}
		public bool ReadOnlyOnRunTime
		{
			get { return m_ReadOnlyOnRunTime; }
			set
			{
				if (m_ReadOnlyOnRunTime != value)
					m_ReadOnlyOnRunTime = value;
			}
		}
		/// <summary>
		/// As with ReadOnly, setting this always overwrites EditorTypeOnForm and
		/// EditorTypeOnPropertyGrid. Setting either of those alone, or calling SetEditorType,
		/// leaves EditorType at its old value.
		/// </summary>
		public MyEditorType EditorType
		{
			get
			{
				return m_EditorType;
			}
			set
			{
				if (m_EditorType != value)
				{
					m_EditorType = value;
				}
				this.EditorTypeOnPropertyGrid = value;
				this.EditorTypeOnForm = value;
			}
		}
		public MyEditorType EditorTypeOnForm
		{
			get
			{
				return m_EditorTypeOnForm;
			}
			set
			{
				if (m_EditorTypeOnForm != value)
				{
					m_EditorTypeOnForm = value;
				}
			}
		}
		public MyEditorType EditorTypeOnPropertyGrid
		{
			get
			{
				return m_EditorTypeOnPropertyGrid;
			}
			set
			{
				if (m_EditorTypeOnPropertyGrid != value)
				{
					m_EditorTypeOnPropertyGrid = value;
				}
			}
		}

		public int DecimalDigits = 0;
		/// <summary>
		/// Equals 1.0: the decimal constructor takes the low 32 bits (10) and a scale of 1, giving
		/// 10 / 10^1.
		/// </summary>
		public decimal EditorIncrement = new decimal(10, 0, 0, false, 1);
		public byte DecimalCount = 0;
		public bool ReadonlyWhenRunning = false;

		private TMaskProperties m_Mask = null;
		/// <summary>
		/// Created on first read with this field passed as its owner, so the getter never returns
		/// null and later reads return the same object.
		/// </summary>
		public TMaskProperties Mask
		{
			get
			{
				if (m_Mask == null)
				{
					m_Mask = new TMaskProperties(this);
				}
				return m_Mask;
			}
		}

		public void SetEditorType(MyEditorType eEditorTypeOfDialog, MyEditorType eEditorTypeOfPropertyForm)
		{
			this.EditorTypeOnForm = eEditorTypeOfDialog;
			this.EditorTypeOnPropertyGrid = eEditorTypeOfPropertyForm;
		}

		public bool UserShowInGrid
		{
			get { return m_UserShowInGrid; }
			set { m_UserShowInGrid = value; }
		}

		public lbeHAlignment HAlignment
		{
			get { return m_HAlignment; }
			set { m_HAlignment = value; }
		}
		public MyDataCategory DataCategory
		{
			get
			{
				return m_DataCategory;
			}
			set
			{
				if (m_DataCategory != value)
				{
					m_DataCategory = value;
				}
			}
		}
		public MyNumericDataType NumericDataType
		{
			get
			{
				return m_NumericDataType;
			}
			set
			{
				m_NumericDataType = value;
			}
		}
		
		public string Name
		{
			get { return m_Name; }
		}
		public string Text
		{
			get { return m_Text; }
			set { m_Text = value; }
		}
		/// <summary>
		/// Falls back to Name when Text is null or empty; for Name "Qty" and Text "" it returns
		/// "Qty".
		/// </summary>
		public string PropertyName
		{
			get
			{
				if (String.IsNullOrEmpty(m_Text)) return m_Name; else return m_Text; 
			}
		}

		public bool IsAppearanceProperty = false;
		public void SetDynamicField(bool bCopyNameToText = true)
		{
			this.IsDynamicField = true;
			if (bCopyNameToText) this.Text = this.Name;
		}

		private TTableBase m_Table;
		public TTableBase Table
		{
			get
			{
				return m_Table;
			}
		}
		public virtual bool Visible
		{
			get
			{
				return m_Visible;
			}
			set
			{
				m_Visible = value;
			}
		}

		protected GenValueUserFunc m_GenValueFuncPtr;

		public GenValueUserFunc GenValueFuncPtr
		{
			get
			{
				return m_GenValueFuncPtr;
			}
			set
			{
				m_GenValueFuncPtr = value;
			}
		}

		public object Tag = null;

		public object DefaultValue
		{
			get { return m_DefaultValue.Value; }
			set { m_DefaultValue.Value = value; }
		}

		public bool HasDefault()
		{
			return m_DefaultValue.TurnOn;
		}

		public object Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}
		public object OldValue
		{
			get { return m_OldValue; }
		}
		/// <summary>
		/// Snapshots the current value reference; ValueIsChanged measures differences from the last
		/// call.
		/// </summary>
		internal void F_RecordOldValue()
		{
			m_OldValue = m_Value;			
		}
		/// <summary>
		/// Uses reference equality on object, so only the same instance or two nulls count as
		/// unchanged; assigning a freshly boxed 5 over a boxed 5 still reports a change.
		/// </summary>
		public bool ValueIsChanged()
		{
			return !(m_Value == m_OldValue);
		}
		public virtual void UpdateValue(object oValue)
		{			
			Value = oValue;
		}

		public string ToText()
		{
			return ToString();
		}
		/// <summary>
		/// A null value prints the field name; ValueIsEmpty treats a null value as empty on its own.
		/// </summary>
		public override string ToString()
		{
			if (Value == null)
			{
				return Name;
			}
			else
			{
				return Convert.ToString(Value);
			}
		}
		/// <summary>
		/// Only null counts as empty here, unlike ValueIsEmpty, so an old value of "" is not empty.
		/// </summary>
		public bool OldValueIsEmpty()
		{
			if (m_OldValue == null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// A non-null value whose string form is empty, such as "", also counts as empty; a value
		/// of 0 does not, since it prints "0".
		/// </summary>
		public bool ValueIsEmpty()
		{
			return Value == null || String.IsNullOrEmpty(this.ToString());			
		}

		/// <summary>
		/// constructor
		/// </summary>
		/// <param name="sName">field name</param>		
		/// <param name="oTable">dataset which this field belongs to</param>
		/// <param name="eDataType">system will create data acording eDataType</param>
		public TFieldBase(TTableBase oTable, string sName, string sText, MyDataCategory eDataType)
		{
			m_Table = oTable;
			m_Name = sName;
			m_Text = sText;
			m_DataCategory = eDataType;			
		}
		public TFieldBase(string sName, TFieldBase oSourField)
		{
			// Table is taken from the source, then CopyFrom copies the source's Name among the
			// other settings, and only afterwards is the name replaced by sName. Swapping the last
			// two steps would leave the source's name in place.
			m_Table = oSourField.Table;			
			this.CopyFrom(oSourField);
			m_Name = sName;
		}

		/// <summary>
		/// Copies descriptive settings only; value, old value, table, default, editor types,
		/// read-only flags and UserShowInGrid stay as they were. Visible goes through the virtual
		/// property, so an override in a derived class runs.
		/// </summary>
		public virtual void CopyFrom(TFieldBase oField)
		{
			m_Name = oField.Name;
			m_Text = oField.Text;
			m_DataCategory = oField.DataCategory;
			m_NumericDataType = oField.NumericDataType;
			IsPrimaryKey = oField.IsPrimaryKey;
			IsAllowNull = oField.IsAllowNull;
			ShowInGrid = oField.ShowInGrid;
			Visible = oField.Visible;
		}
		/// <summary>
		/// read one field
		/// </summary>
		/// <param name="oRd"></param>
		public virtual void ReadAll(BinaryReader oRd)
		{
			// Must consume exactly the bytes WriteAll produced under the same category settings;
			// any mismatch shifts every later field in the stream.
			if (DataCategory == MyDataCategory.TDateTime)
			{
				DateTime dValue;
				// The current value is cast only when it holds a DateTime, and the result is not
				// used.
				dValue = this.Value is DateTime ? (DateTime)this.Value : DateTime.MinValue;
				int nDate = oRd.ReadInt32();
				// The time integer holds the time of day as HHmmss.
				int nTime = oRd.ReadInt32();
				// For nTime 143005 the span is 14 hours, 30 minutes, 5 seconds, added to the date
				// decoded from nDate.
				this.Value = UtilStrings.IntToDate(nDate).Add(new TimeSpan(nTime / 10000, nTime / 100 % 100, nTime % 100));
			}
			else if (DataCategory == MyDataCategory.TNumeric)
			{
				// Reads one value whose width follows NumericDataType, matching the casts in
				// WriteAll; TNone reads nothing and leaves Value unchanged.
				switch (NumericDataType)
				{
					case MyNumericDataType.TByte:
						Value = oRd.ReadByte();
						break;
					case MyNumericDataType.TDouble:
						Value = oRd.ReadDouble();
						break;
					case MyNumericDataType.TInt16:
						Value = oRd.ReadInt16();
						break;
					case MyNumericDataType.TInt32:
						Value = oRd.ReadInt32();
						break;
					case MyNumericDataType.TInt64:
						Value = oRd.ReadInt64();
						break;
					case MyNumericDataType.TSingle:
						Value = oRd.ReadSingle();
						break;
					case MyNumericDataType.TDecimal:
						Value = oRd.ReadDecimal();
						break;
					case MyNumericDataType.TBool:
						Value = oRd.ReadBoolean();
						break;
					case MyNumericDataType.TNone:
						break;
				}
			}
			else
			{
				// Every other category, image and binary included, is read as a length-prefixed
				// string by BinaryReader.ReadString.
				Value = oRd.ReadString();
			}
		}
		/// <summary>
		/// write one field
		/// </summary>
		/// <param name="oWt"></param>
		public virtual void WriteAll(BinaryWriter oWt)
		{
			// The casts here are unboxing casts, so Value must hold exactly the matching type. A
			// null throws NullReferenceException, and an int stored in a TInt64 field throws
			// InvalidCastException.
			if (DataCategory == MyDataCategory.TDateTime)
			{
				DateTime dValue = (DateTime)Value;
				int nDate = UtilStrings.DateToInt(dValue);
				// Only whole seconds are kept: 14:30:05.750 becomes 143005, and ReadAll restores
				// 14:30:05.
				int nTime = dValue.Hour * 10000 + dValue.Minute * 100 + dValue.Second;
				oWt.Write(nDate);
				oWt.Write(nTime);
			}
			else if (DataCategory == MyDataCategory.TNumeric)
			{
				switch (NumericDataType)
				{
					case MyNumericDataType.TByte:
						oWt.Write((byte)Value);
						break;
					case MyNumericDataType.TDouble:
						oWt.Write((double)Value);
						break;
					case MyNumericDataType.TInt16:
						oWt.Write((short)Value);
						break;
					case MyNumericDataType.TInt32:
						oWt.Write((int)Value);
						break;
					case MyNumericDataType.TInt64:
						oWt.Write((long)Value);
						break;
					case MyNumericDataType.TSingle:
						oWt.Write((float)Value);
						break;
					case MyNumericDataType.TDecimal:
						oWt.Write((decimal)Value);
						break;
					case MyNumericDataType.TBool:
						oWt.Write((bool)Value);
						break;
					case MyNumericDataType.TNone:
						break;
				}
			}
			else
			{
				// Value must not be null here, since ToString is called on it directly.
				string sValue = Value.ToString();
				oWt.Write(sValue);
			}
		}
	}

}
