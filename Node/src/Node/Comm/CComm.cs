/*
 * Holds the settings and event-argument types used around table fields and records.
 * TMaskProperties keeps its input-mask settings in its own public fields. TEditorProperties keeps
 * only the IsFloat and HasMinMax flags itself and reads and writes everything else on the TField
 * it wraps. CRecordArgs and its subclasses carry a record to handlers. CUserFuncArgs carries a
 * field, the two generate-value flags, the two candidate values and a Cancel flag between the
 * caller and a value-generating handler.
 */
using System.Windows.Forms;

namespace Node.Comm
{
	public class TMaskProperties
	{
		private TFieldBase m_Field = null;
		public MyAutoCompleteType AutoComplete = MyAutoCompleteType.Default;
		public string EditMask = "";
		public bool ShowPlaceHolders = false;
		public MyMaskType MaskType = MyMaskType.None;

		public TMaskProperties(TFieldBase oField)
		{
			m_Field = oField;
		}

		/// <summary>
		/// All four settings are replaced on every call, so any argument left out resets that
		/// setting to its default (no mask type, empty mask, no placeholders).
		/// </summary>
		public void SetProperties(MyAutoCompleteType eAutoCompleteType, string sEditMask = "", MyMaskType eMaskType = MyMaskType.None, bool bShowPlaceHolders = false)
		{
			AutoComplete = eAutoCompleteType;
			EditMask = sEditMask;
			MaskType = eMaskType;
			ShowPlaceHolders = bShowPlaceHolders;
		}
	}

	public class TEditorProperties 
	{
		private TField m_Field = null;
		public bool IsFloat = false;
		public bool HasMinMax = false;

		public TEditorProperties(TField oField)
		{
			m_Field = oField;
		}

		/// <summary>
		/// The limits and step are not stored on this object: fMin and fMax go into the field's
		/// MinLtd and MaxLtd, and the step and digit count go onto the field. Only IsFloat and
		/// HasMinMax stay here.
		/// </summary>
		public void SetSpinEditProperties(bool bIsFloat, bool bHasMinMax, decimal fMin, decimal fMax, decimal fIncrement, int nDecimalDigits)
		{
			IsFloat = bIsFloat;
			HasMinMax = bHasMinMax;
			m_Field.MinLtd.Value = fMin;
			m_Field.MaxLtd.Value = fMax;
			m_Field.EditorIncrement = fIncrement;
			m_Field.DecimalDigits = nDecimalDigits;
		}

		/// <summary>
		/// These properties hold no state of their own, so a change made through one wrapper is
		/// seen at once on the TField and through any other wrapper of the same field.
		/// </summary>
		public bool EditorEnabled
		{
			get { return m_Field.EditorEnabled; }
			set { m_Field.EditorEnabled = value; }
		}

		public decimal EditorIncrement
		{
			get { return m_Field.EditorIncrement; }
			set { m_Field.EditorIncrement = value; }
		}

		public int DecimalDigits
		{
			get { return m_Field.DecimalDigits; }
			set { m_Field.DecimalDigits = value; }
		}

		public MyEditorType EditorType
		{
			get { return m_Field.EditorType; }
			set { m_Field.EditorType = value; }
		}

		public MyEditorType EditorTypeOnPropertyGrid
		{
			get { return m_Field.EditorTypeOnPropertyGrid; }
			set { m_Field.EditorTypeOnPropertyGrid = value; }
		}

		public MyEditorType EditorTypeOnForm
		{
			get { return m_Field.EditorTypeOnForm; }
			set { m_Field.EditorTypeOnForm = value; }
		}

		public bool ReadOnly
		{
			get { return m_Field.ReadOnly; }
			set { m_Field.ReadOnly = value; }
		}

		public bool ReadOnlyOnDesignTime
		{
			get { return m_Field.ReadOnlyOnDesignTime; }
			set { m_Field.ReadOnlyOnDesignTime = value; }
		}

		public bool ReadOnlyOnRunTime
		{
			get { return m_Field.ReadOnlyOnRunTime; }
			set { m_Field.ReadOnlyOnRunTime = value; }
		}

		public bool ComboBoxEditable
		{
			get { return m_Field.ComboBoxEditable; }
			set { m_Field.ComboBoxEditable = value; }
		}
	}

	public class CRecordArgs
	{
		protected TRecordBase m_Record = null;
		public CRecordArgs(TRecordBase oRecord)
		{
			m_Record = oRecord;
		}
		/// <summary>
		/// Table is read from the record on each access, so it follows the record if the record's
		/// table changes.
		/// </summary>
		public TRecordBase Record
		{
			get { return m_Record; }
		}

		public TTableBase Table
		{
			get { return m_Record.Table; }
		}
	}

	public class CRecordUpdateArgs : CRecordArgs
	{
		public CRecordUpdateArgs(TRecordBase oRecord)
			: base(oRecord)
		{
		}
	}

	public class CRecordSubmittedArgs : CRecordArgs
	{
		protected TTableBase m_Table = null;
		public CRecordSubmittedArgs(TRecordBase oRecord)
			: base(oRecord)
		{
			m_Table = oRecord.Table;
		}
		/// <summary>
		/// Unlike the base Table, this returns the table captured in the constructor, and it is the
		/// member used when the reference's static type is CRecordSubmittedArgs.
		/// </summary>
		public TTableBase Table
		{
			get { return m_Table; }
		}
	}

	public class CUserFuncArgs
	{
		protected TFieldBase m_Field = null;
		protected bool m_bGenValueForAddNew = true;
		protected bool m_bGenValueForModify = false;

		/// <summary>
		/// Each instance gets its own pair of values, so a handler can fill the add-new and modify
		/// values separately before the caller reads them back.
		/// </summary>
		public TSwitchVariant ValueForAddNew = new TSwitchVariant();
		public TSwitchVariant ValueForModify = new TSwitchVariant();
		// return false if we could not get a auto-increase value from database 
		// or other request quit.
		public bool Cancel = false;

		/// <summary>
		/// The flags are fixed at construction and exposed read-only, so a handler can see which
		/// values it is asked to generate but cannot change that request.
		/// </summary>
		public CUserFuncArgs(TFieldBase oField, bool bGenValueForAddNew, bool bGenValueForModify)
		{
			m_bGenValueForAddNew = bGenValueForAddNew;
			m_bGenValueForModify = bGenValueForModify;
			m_Field = oField;
		}

		public TFieldBase Field
		{
			get { return m_Field; }
		}

		public bool GenValueForAddNew
		{
			get { return m_bGenValueForAddNew; }
		}

		public bool GenValueForModify
		{
			get { return m_bGenValueForModify; }
		}
	}
}
