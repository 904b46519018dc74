/*
 * Extends the base field with a length, a note, optional minimum and maximum limits, lookup lists
 * for combo boxes and editing, an editor wrapper and an optional bound control. Two constructors
 * copy an existing field. One builds the copy for a different table and also copies its combo
 * items. The other keeps the same table under a new name. The lookup lists and the editor wrapper
 * are created on first access. UpdateData moves the value between the field and its bound control
 * in either direction.
 */
using System;
using System.ComponentModel;

namespace Node.Comm
{
	public class TField : TFieldBase
	{
		protected string m_Note = null;
		//26, 255
		protected int m_DataLength = 0;
		// If the bocase of the field is a Datavew
		protected TControlBase m_BindedControl = null;
		//If this field is MyDataCategory.Interger
		protected TIntKeyValueList m_ComboBoxItems = null;
		/// <summary>
		/// Each field gets its own limit objects, which start switched off; GetPropertyDescription
		/// reports a range only when at least one of them is switched on.
		/// </summary>
		public TSwitchVariant MinLtd = new TSwitchVariant(null);
		public TSwitchVariant MaxLtd = new TSwitchVariant(null);
		public bool IsEditable = true;
		public bool ComboBoxEditable = false;
		public string TextFormat = "";
		public string LimitedChars = "";
		private TIntKeyValueList m_EditingFillItems = null;
		private TEditorProperties m_Editor = null;
		public TButtonEditClickEventHandler ButtonEditClickEvent = null;

		public TField(TTableBase oTable, string sName, string sText, MyDataCategory eDataType)
		: base(oTable, sName, sText, eDataType)
		{
		}

		// Copy Source field
		public TField(TTableBase oTable, TField oSourField) : base(oTable, oSourField.Name, oSourField.Text, oSourField.DataCategory)
		{
			// The table-copy constructor only accepts a different table; copying into the source's
			// own table is done with the name-taking constructor.
			if (oTable == oSourField.Table)
			{
				throw new Exception("oTable is same as oSourField.Table, it is not allow");
			}

			CopyFrom(oSourField);
			if (oSourField.HasComboBoxFillItems())
			{
				// Combo items are copied only when the source has at least one item, so an empty
				// source list is not created on the copy.
				this.ComboBoxFillItems.AddFrom(oSourField.ComboBoxFillItems, true);
			}
		}

		public TField(string sName, TField oSourField)
			: base(oSourField.Table, sName, oSourField.Text, oSourField.DataCategory)
		{
			CopyFrom(oSourField);
			// The name is assigned after CopyFrom, so the copy keeps sName whatever CopyFrom
			// copies. This constructor does not copy ComboBoxFillItems.
			this.m_Name = sName;
		}

		public string GetPropertyDescription()
		{
			// For example, MinLtd 0 and MaxLtd 100 with either limit on give "Value between 0 and
			// 100.". When neither limit is on, the readonly message is returned only if Text is
			// empty or equal to Name and the editor is disabled; otherwise Text is returned.
			if (MinLtd.TurnOn || MaxLtd.TurnOn)
			{
				return "Value between " + MinLtd.NumericValue.ToString() + " and " + MaxLtd.NumericValue.ToString() + ".";
			}
			else
			{
				if (string.IsNullOrEmpty(this.Text) || this.Text == this.Name)
				{
					if (!this.EditorEnabled)
						return "The value is readonly.";
					else
						return this.Text;
				}
				else
					return this.Text;
			}
		}

		//For DataEditInfo
		public TEditorProperties Editor
		{
			get
			{
				// The wrapper is created once and reused, so every caller gets the same
				// TEditorProperties for this field.
				if (this.m_Editor == null)
				{
					this.m_Editor = new TEditorProperties(this);
				}
				return this.m_Editor;
			}
		}

		public TControlBase BindedControl
		{
			get { return m_BindedControl; }
		}

		#region formatting of value

		public bool HasBindedControl()
		{
			return m_BindedControl != null;
		}

		//FormatedText
		public string FormatedText
		{
			get
			{
				object oValue = this.Value;
				// With lookup items, the value is converted to an int and used as a key, so a
				// Value of 2 with an item 2→"Two" yields "Two"; without items the raw value's
				// ToString is returned.
				if (this.HasComboBoxFillItems())
				{
					//need a dictionary to look up the formatted text
					return this.ComboBoxFillItems.GetValue(Convert.ToInt32(oValue));
				}
				else
				{
					return oValue.ToString();
				}
			}
		}

		public bool HasEditingFillItems()
		{
			// This counts an allocated list as present even when it is empty, while
			// HasComboBoxFillItems also needs at least one item.
			if (m_EditingFillItems != null)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public TIntKeyValueList EditingFillItems
		{
			get
			{
				if (this.m_EditingFillItems == null)
				{
					this.m_EditingFillItems = new TIntKeyValueList(TIntKeyValueList.SortByMode.ByKey);
				}
				return this.m_EditingFillItems;
			}
		}

		public TIntKeyValueList ComboBoxFillItems
		{
			get
			{
				if (this.m_ComboBoxItems == null)
				{
					this.m_ComboBoxItems = new TIntKeyValueList(TIntKeyValueList.SortByMode.ByKey);
				}
				return this.m_ComboBoxItems;
			}
		}

		public bool HasComboBoxFillItems()
		{
			// The backing field is checked directly because reading ComboBoxFillItems would
			// allocate the list.
			if (m_ComboBoxItems != null)
			{
				return this.m_ComboBoxItems.Count() > 0;
			}
			else
			{
				return false;
			}
		}
		#endregion
		
		#region Properties
		public int DataLength
		{
			get { return this.m_DataLength; }
			set { this.m_DataLength = value; }
		}

		public string Note
		{
			get { return this.m_Note; }
			set { this.m_Note = value; }
		}
		#endregion

		public override void CopyFrom(TFieldBase oSour)
		{
			string sFieldName = Name;
			
			base.CopyFrom(oSour);
			
			// The source must be a TField, or the cast throws InvalidCastException; the base
			// fields are copied first.
			TField oSoureField = (TField)oSour;
			this.m_DataLength = oSoureField.DataLength;
			this.m_Note = oSoureField.Note;
			this.m_Visible = oSoureField.Visible;
			this.m_DefaultValue.Value = oSoureField.DefaultValue;
			this.TextFormat = oSoureField.TextFormat;
			this.m_GenValueFuncPtr = oSoureField.GenValueFuncPtr;
		}

		public void UpdateData(bool bFieldToControl)
		{
			// true pushes the field value into the control, false pulls the control value into the
			// field; without a bound control nothing happens.
			if (this.m_BindedControl != null)
			{
				if (bFieldToControl)
				{
					m_BindedControl.Value = Value;
				}
				else
				{
					Value = m_BindedControl.Value;
				}
			}
			else
			{}
		}

		public void RaiseButtonEditClickEvent(object sender,TField oField)
		{
			if (this.ButtonEditClickEvent != null)
			{
				ButtonEditClickEvent(sender, oField);
			}
		}
	}
}
