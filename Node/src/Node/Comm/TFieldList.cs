/*
 * Keeps a table's fields in order, reachable by name or position, and builds new fields into it.
 * The Add* factories return the existing field untouched when the name is already present.
 * InsertAfter and InsertBefore instead remove that field and insert a fresh one at the chosen
 * place. Bulk operations walk positions 0 through UBound: DoAction enables or clears bound
 * controls for a chosen subset, UpdateData moves values between fields and controls, and ReadAll
 * and WriteAll stream every field in list order. A stream can therefore be read back only by a
 * list with the same fields in the same order. TFieldRange is another list built from fields
 * looked up in a source list by name, position or primary-key flag.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Node.Comm
{
	/// <summary>
	/// class TFieldList is a collection, it's container is TField.
	/// TFieldList is that use Collection designer class to implement a collection.		
	/// </summary>
	public class TFieldList : MyCollectionUcaseKey<TField>
	{
		private TTableBase m_Table; //== TTable
		
		public TTableBase Table
		{
			get
			{
				return m_Table;
			}
		}		

		/// <summary>
		/// Fields created by the Add* and Insert* methods are bound to this table, not to the table
		/// a source field came from.
		/// </summary>
		public TFieldList(TTableBase oTable)
		{
			m_Table = oTable;
		}

		/// <summary>
		/// InsertAfter to insert a field
		/// </summary>
		/// <param name="vInsertAfterField">Key of TField, the new field will insert after this field</param>
		/// <param name="oSourTable">the source of new field, you can find the field in correspond table.</param>
		/// <param name="sFieldName">the corresponed field name of souce</param>
		/// <returns>new field reference</returns>
		public TFieldBase InsertAfter(string vInsertAfterField
			, TTableBase oSourTable, string sFieldName, MyDataCategory eDataCategory)
		{

			// The old entry is removed before the anchor is looked up, so the index reflects the
			// shortened list. With A, B, C, inserting B after A removes B, finds A at 0 and
			// inserts at 1, giving A, B, C again.
			if (this.ContainsKey(sFieldName))
			{
				this.Remove(sFieldName);
			}

			int nIndex = this.IndexOfKey(vInsertAfterField);

			TField oSourceField = oSourTable.Fields[sFieldName];
			// The new field copies the source field's settings but belongs to this list's table,
			// and its category is then replaced by eDataCategory.
			TField oTempField = new TField(Table,oSourceField);			
			oTempField.DataCategory = eDataCategory;
			this.Insert(sFieldName, oTempField, nIndex + 1);

			return oTempField;
		}
		public TFieldBase InsertAfter(string vInsertAfterField
			, string  sName, string sText, MyDataCategory eDataType, MyDataCategory eDataCategory)
		{

			if (this.ContainsKey(sName))
			{
				this.Remove(sName);
			}

			int nIndex = this.IndexOfKey(vInsertAfterField);

			TField oTempField = new TField(Table,sName, sText, eDataType);
			// eDataType went to the constructor but is overwritten here, so eDataCategory decides
			// the field's category.
			oTempField.DataCategory = eDataCategory;
			this.Insert(sName, oTempField, nIndex+1);
		
			return oTempField;
		}
		public TFieldBase InsertBefore(string vInsertAfterField
			, string sName, string sText,MyDataCategory eDataType, MyDataCategory eDataCategory)
		{

			if (this.ContainsKey(sName))
			{
				this.Remove(sName);
			}

			int nIndex = this.IndexOfKey(vInsertAfterField);

			TField oTempField = new TField(Table,sName, sText, eDataType);
			oTempField.DataCategory = eDataCategory;
			// Inserting at the anchor's own index puts the new field before it and shifts the
			// anchor down one place.
			this.Insert(sName, oTempField, nIndex);

			return oTempField;
		}

		/// <summary>
		/// add a datetime field
		/// </summary>
		/// <param name="sName"></param>
		/// <param name="sText"></param>
		/// <param name="bVisible"></param>
		/// <returns></returns>
		public TField AddDateTimeField(string sName, string sText, bool bVisible=true)
		{			
			// A name already present returns the existing field as it is, and the other arguments,
			// visibility included, are ignored. The numeric, text, image and binary adders behave
			// the same way.
			if (this.ContainsKey(sName))
			{
				return this[sName];
			}

			TField oField;					

			oField = new TField(Table, sName, sText, MyDataCategory.TDateTime);
			oField.DataLength = 20;
			oField.Visible = bVisible;

			this.Add(sName, oField);

			return oField;

		}
		/// <summary>
		/// add a numeric field, sName is used as text when sText is empty
		/// </summary>
		/// <param name="sName"></param>
		/// <returns></returns>
		public TField AddNumericField(string sName, string sText, MyNumericDataType eNumericDataType, float nMinLtd=0, float nMaxLtd=0)
		{
			if (this.ContainsKey(sName))
			{
				return this[sName];
			}

			string sWorkText = sText;
			// An empty or null sText falls back to the name, so Text is empty only when sName is.
			if (String.IsNullOrEmpty(sText)) sWorkText = sName;		

			TField oField;
			oField = new TField(Table,sName, sWorkText, MyDataCategory.TNumeric);

			oField.NumericDataType = eNumericDataType;
			// Zero means no limit was given, so a limit of exactly 0 cannot be set through this
			// method; MinLtd and MaxLtd then keep whatever TField gives them.
			if (nMinLtd != 0)
			{
				oField.MinLtd.Value = nMinLtd;
			}
			if (nMaxLtd != 0)
			{
				oField.MaxLtd.Value = nMaxLtd;
			}
			
			oField.DataLength = 18;

			this.Add(sName, oField);

			return oField;

		}
		public TField AddNumericField(string sName, string sText)
		{
			if (this.ContainsKey(sName))
			{
				return this[sName];	
			}

			TField oField;
			// This overload sets no NumericDataType; while it stays TNone, ReadAll and WriteAll
			// neither read nor write this field.
			oField = new TField(Table, sName, sText, MyDataCategory.TNumeric);
			
			oField.DataLength = 18;
			
			this.Add(sName, oField);

			return oField;
		}
		public TField AddTextField(string sName, string sText, int nDataLength)
		{
			if (this.ContainsKey(sName))
			{
				return this[sName];
			}

			TField oField;
			oField = new TField(Table, sName, sText, MyDataCategory.TString);
			oField.DataLength = nDataLength;
			// Only the form and grid editor types are set, so EditorType itself keeps its previous
			// value.
			oField.EditorTypeOnForm = MyEditorType.TTextBox;
			oField.EditorTypeOnPropertyGrid = MyEditorType.TTextBox;

			this.Add(sName, oField);

			return oField;
		}

		public TField AddImageField(string sName, string sText)
		{
			if (this.ContainsKey(sName))
			{
				return this[sName];
			}

			TField oField;
			oField = new TField(Table, sName, sText, MyDataCategory.TImage);

			this.Add(sName, oField);

			return oField;
		}

		public TField AddBinaryField(string sName, string sText)
		{
			if (this.ContainsKey(sName))
			{
				return this[sName];
			}

			TField oField;
			oField = new TField(Table, sName, sText, MyDataCategory.TBinary);

			this.Add(sName, oField);

			return oField;
		}

		public void SetEnabled(bool bEnabled, lbeControlOption eControlOption = lbeControlOption.AllFields)
		{			
			DoAction(lbeControlAction.Enabled, eControlOption, bEnabled);
		}

		public void EmptyValues(lbeControlOption eControlOption = lbeControlOption.AllFields)
		{			
			DoAction(lbeControlAction.Clear, eControlOption, null);
		}

		/// <summary>
		/// Visits every field and acts on those the option selects. For Enabled, Value is cast to
		/// bool, so it must be a boxed bool. Clear ignores Value and sets each selected field to
		/// null, writing that null to its control when one is bound. Locked does nothing under
		/// AllFields, HiddenFields and NonHiddenFields, and NonEditCtrlFields does nothing for any
		/// action.
		/// </summary>
		public void DoAction(lbeControlAction eControlAction, lbeControlOption eControlOption, object Value)
		{
			int i = 0;
			TField oTempField = null;
								
			
			for (i = 0; i <= UBound; i++)
			{								
				oTempField =this[i];

				switch (eControlOption)
				{
					case lbeControlOption.AllFields:
						// Enabled touches only visible fields with a bound control, whereas Clear
						// below resets every field, hidden or unbound.
						if (eControlAction == lbeControlAction.Enabled)
						{
							if (oTempField.HasBindedControl() == true && oTempField.Visible == true)
							{
								oTempField.BindedControl.Enabled = (bool)Value;
							}
						}
						else if (eControlAction == lbeControlAction.Locked)
						{
							
						}
						else if (eControlAction == lbeControlAction.Clear)
						{
							oTempField.Value = null;
							if (oTempField.HasBindedControl() == true)
							{
								oTempField.BindedControl.Value = oTempField.Value;
							}
						}
						break;
					// This option clears for Clear and sets Enabled for any other action.
					case lbeControlOption.EditControlFields:
						if (oTempField.HasBindedControl() == true && oTempField.Visible == true)
						{
							if (eControlAction == lbeControlAction.Clear)
							{
								oTempField.Value = null;
								oTempField.BindedControl.Value = oTempField.Value;
							}
							else
							{
								oTempField.BindedControl.Enabled = (bool)Value;
							}
						}							
						break;
					case lbeControlOption.NonEditCtrlFields:
						break;
					// Only Clear acts on hidden fields, and it clears the field even when no
					// control is bound.
					case lbeControlOption.HiddenFields:
						if (oTempField.Visible == false)
						{
							if (eControlAction == lbeControlAction.Enabled)
							{
								
							}
							else if (eControlAction == lbeControlAction.Locked)
							{
								
							}
							else if (eControlAction == lbeControlAction.Clear)
							{
								oTempField.Value = null;
								if (oTempField.HasBindedControl() == true)
								{
									oTempField.BindedControl.Value = oTempField.Value;
								}
							}
						}							
						break;
					case lbeControlOption.NonHiddenFields:
						if (oTempField.Visible == true)
						{
							if (eControlAction == lbeControlAction.Enabled)
							{
								if (oTempField.HasBindedControl() == true && oTempField.Visible == true)
								{
									oTempField.BindedControl.Enabled = (bool)Value;
								}
							}
							else if (eControlAction == lbeControlAction.Locked)
							{
								
							}
							else if (eControlAction == lbeControlAction.Clear)
							{
								oTempField.Value = null;
								if (oTempField.HasBindedControl() == true)
								{
									oTempField.BindedControl.Value = oTempField.Value;
								}
							}
						}							
						break;
					case lbeControlOption.PrimaryKeyFields:
						// & binds tighter than &&, so this reads: has a bound control, and is both
						// visible and a primary key.
						if (oTempField.HasBindedControl() == true && oTempField.Visible == true & oTempField.IsPrimaryKey)
						{
							if (eControlAction == lbeControlAction.Clear)
							{
								oTempField.Value = null;
								oTempField.BindedControl.Value = oTempField.Value;
							}
							else
							{
								oTempField.BindedControl.Enabled = (bool)Value;
							}
						}							
						break;
					case lbeControlOption.NonPrimaryKeyFields:
						if (oTempField.HasBindedControl() == true && oTempField.Visible == true & oTempField.IsPrimaryKey == false)
						{
							if (eControlAction == lbeControlAction.Clear)
							{
								oTempField.Value = null;
								oTempField.BindedControl.Value = oTempField.Value;
							}
							else
							{
								oTempField.BindedControl.Enabled = (bool)Value;
							}
						}							
						break;
				}
			}
		}

		/// <summary>
		/// Fields without a default keep their current value; nothing is cleared.
		/// </summary>
		public void GiveDefaultToField()
		{
			TField oTempField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oTempField = this[i];
				if (oTempField.HasDefault())
				{
					oTempField.Value = oTempField.DefaultValue;
				}				
			}
		}


		/// <summary>
		/// get the value by index/key of field.
		/// </summary>
		public object GetFieldValue(object vIndexOrKey)
		{
			return this[vIndexOrKey].Value;
		}

		/// <summary>
		/// set the value to a field by index/key of field.
		/// </summary>
		public object SetFieldValue(object vIndexOrKey, object value)
		{
			// Returns the assigned value, since an assignment expression yields what was stored.
			return this[vIndexOrKey].Value = value;
		}


		public TFieldRange CreateFieldsRange(string sFieldList)
		{
			return new TFieldRange(this, sFieldList);
		}
		public TFieldRange CreateFieldsRange(params string[] arrFields)
		{
			return new TFieldRange(this, arrFields);
		}
		public TFieldRange CreateFieldsRange(System.Collections.Generic.List<string> oListOfField)
		{
			return new TFieldRange(this, oListOfField);
		}

		public TFieldRange CreateRangeWithPrimvaryFds(string sFieldList)
		{
			// Primary-key fields are added first, in list order, then the requested ones. AddRange
			// skips names already present, so with key ID and sFieldList "Name,ID" the range is
			// ID, Name.
			TFieldRange oRange = new TFieldRange(this, new string[0]);
			TField oField = null;
			for (int i=0; i<=UBound; i++)
			{
				oField = this[i];
				if (oField.IsPrimaryKey==true)
				{
					oRange.Add(oField.Name, oField);
				}
			}
			oRange.AddRange(this, sFieldList);
			return oRange;			
		}
		public TFieldRange CreateRangeWithPrimvaryFds(params string[] arrFields)
		{
			TFieldRange oRange = new TFieldRange(this, new string[0]);
			TField oField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oField = this[i];
				if (oField.IsPrimaryKey == true)
				{
					oRange.Add(oField.Name, oField);
				}
			}
			oRange.AddRange(this, arrFields);
			return oRange;			
		}
		public TFieldRange CreateRangeWithPrimvaryFds(System.Collections.Generic.List<string> oListOfField)
		{
			TFieldRange oRange = new TFieldRange(this, new string[0]);
			TField oField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oField = this[i];
				if (oField.IsPrimaryKey == true)
				{
					oRange.Add(oField.Name, oField);
				}
			}
			oRange.AddRange(this, oListOfField);
			return oRange;
		}

		public TFieldRange GetPrimaryKeyFields()
		{			
			TField oTempField = null;
			// An empty list returns an empty range.
			TFieldRange rRange = new TFieldRange(this, new string[0]);
			for (int i = 0; i <= UBound; i++)				
			{
				oTempField = this[i];
				if (oTempField.IsPrimaryKey == true)
				{
					rRange.Add(oTempField.Name, oTempField);
				}					
			}
			//如果没有，就假设第1个是
			if (rRange.Count < 1 && Count > 0)
			{
				oTempField = this[0];
				rRange.Add(oTempField.Name, oTempField);
			}
			return rRange;			
		}

		/// <summary>
		/// Fields are read in position order, so the stream must come from WriteAll on a list with
		/// the same fields, order and category settings.
		/// </summary>
		public virtual void ReadAll(BinaryReader oRd)
		{
			TFieldBase oTempField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oTempField = this[i];
				oTempField.ReadAll(oRd);
			}
		}

		public virtual void WriteAll(BinaryWriter oWt)
		{
			TFieldBase oField = null;
			for (int i=0; i<=UBound; i++)
			{
				oField = this[i];
				oField.WriteAll(oWt);
			}			
		}

		/// <summary>
		/// updating value between TField and Control
		/// </summary>
		/// <param name="bFieldToControl">True:From TField to Control, False:From Control to TField</param>
		public void UpdateData(bool bFieldToControl)
		{
			TField oField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oField = this[i];
				// Each TField moves its own value, and every field in one call moves in the same
				// direction.
				oField.UpdateData(bFieldToControl);
			}

		}

		/// <summary>
		/// using UpdateData method to update values from Controls to TFields.
		/// </summary>
		public void GetValuesFromControls()
		{			
			UpdateData(false);
		}
		/// <summary>
		/// using UpdateData method to update values from TFields to Controls.
		/// </summary>
		public void SetValuesToControls()
		{			
			UpdateData(true);
		}

		/// <summary>
		/// Writes FormatedText rather than Value into bound controls; the field values themselves
		/// are unchanged.
		/// </summary>
		public void SetFormatedTextToControls()
		{			
			TField oField = null;
			for (int i = 0; i <= UBound; i++)
			{
				oField = this[i];
				if (oField.HasBindedControl() == true)
				{
					oField.BindedControl.Value = oField.FormatedText;
				}
			}
		}
		/// <summary>
		/// Compares this list with the field names held in a grid's list. New items are fields with
		/// ShowInGrid set whose name is missing there, keyed by their 1-based position here.
		/// Overdue items are grid names that are unknown here or whose field has ShowInGrid off,
		/// keyed by their 1-based grid position. Both out lists are always replaced with new ones.
		/// </summary>
		public void PickOutOverdueAndNewFields(TIntKeyValueList oGridControlFieldItems
			, ref TIntKeyValueList rtOverdueFieldItems, ref TIntKeyValueList rtNewFieldItems)
		{
			TFieldBase oField = null;			
			rtOverdueFieldItems = new TIntKeyValueList(TIntKeyValueList.SortByMode.ByKey);
			rtNewFieldItems = new TIntKeyValueList(TIntKeyValueList.SortByMode.ByKey);

			for (int i = 0; i <= UBound; i++)
			{
				oField = this[i];
				// GetKey returns 0 for a missing name, so an entry stored under key 0 or below
				// also counts as missing.
				if (oField.ShowInGrid && oGridControlFieldItems.GetKey(oField.Name) <= 0)
				{
					rtNewFieldItems.Add(i + 1, oField.Name, "");
				}
			}

			string sName = "";			
			// Example: with fields A and B shown and C hidden, and a grid holding A, C, X in that
			// order, B becomes new under key 2, while C and X become overdue under keys 2 and 3.
			for (int j = 0; j <= oGridControlFieldItems.UBound(); j++)				
			{
				sName = oGridControlFieldItems[j].Value;
				if (this.ContainsKey(sName))
				{					
					oField = this[sName];
					if (oField.ShowInGrid == false)
					{
						rtOverdueFieldItems.Add(j + 1, sName);
					}
				}
				else
				{
					rtOverdueFieldItems.Add(j + 1, sName);
				}
			}

		}

		public bool SafeRemove(string sFieldName)
		{
			if (this.ContainsKey(sFieldName))
			{
				this.Remove(sFieldName);
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Matching fields are collected first and removed afterwards, so removals cannot shift
		/// positions while the scan is still running.
		/// </summary>
		public void ClearDynamicFields()
		{
			List<TFieldBase> FieldList = new List<TFieldBase>();
			TFieldBase oField;
			for (int i=0; i<this.Count; i++)
			{
				oField = this[i];
				if (oField.IsDynamicField == true)
				{
					FieldList.Add(oField);
				}
			}
			for (int i = FieldList.Count - 1; i >= 0; i--)
			{
				oField = FieldList[i];
				this.SafeRemove(oField.Name);
			}
		}

	}//class TFieldList

	public class TFieldRange : TFieldList
	{		
		public TFieldRange(TFieldList oFields, bool bCopyFields)
			: base(oFields.Table)
		{			
			// With bCopyFields false the range starts empty.
			if (bCopyFields)
			{				
				this.AddRange(oFields);
			}
		}
		public TFieldRange(TFieldList oFields, string sFieldList)
			: base(oFields.Table)
		{			
			this.AddRange(oFields, sFieldList);
		}
		public TFieldRange(TFieldList oFields, params string[] arrFields)
			: base(oFields.Table)
		{			
			this.AddRange(oFields, arrFields);
		}

		public TFieldRange(TFieldList oFields, System.Collections.Generic.List<string> oListOfField)
			: base(oFields.Table)
		{
			this.AddRange(oFields, oListOfField);
		}
		
		public void AddRange(TFieldList oFields)
		{
			TField oField = null;
			for (int i=0; i<=oFields.UBound; i++)
			{
				oField = oFields[i];
				if (!this.ContainsKey(oField.Name))
				{
					Add(oField.Name, oField);
				}
			}
		}

		public void AddRange(TFieldList oFields, string sFieldList)
		{
			// Items are comma-separated and trimmed. An item that UtilStrings.IsNumeric accepts is
			// taken as a position, any other as a name. For " 0, Name" the range gets the field at
			// position 0 and the field called Name, each once.
			string[] arrFields = UtilStrings.Split(sFieldList, ",");
			string sKeyOrIndex = null;
			TField oField = null;
					
			for (int i=0; i<=(arrFields.GetUpperBound(0)); i++)
			{	
				sKeyOrIndex = UtilStrings.Trim(arrFields[i]);
				if (UtilStrings.IsNumeric(sKeyOrIndex))
				{					
					oField = oFields[Convert.ToInt32(sKeyOrIndex)];
				}
				else
				{					
					oField = oFields[sKeyOrIndex];
				}
				if (!this.ContainsKey(oField.Name))				
				{
					Add(oField.Name, oField);
				}
			}//for
		}
		public void AddRange(TFieldList oFields, params string[] arrFields)
		{			
			string sKeyOrIndex = null;
			TField oField = null;

			for (int i=0; i<=(arrFields.GetUpperBound(0)); i++)
			{
				// Unlike the comma-list version, items are not trimmed here, so " Name" is looked
				// up with its space.
				sKeyOrIndex = arrFields[i];
				if (UtilStrings.IsNumeric(sKeyOrIndex))
				{
					oField = oFields[Convert.ToInt32(sKeyOrIndex)];
				}
				else
				{
					oField = oFields[sKeyOrIndex];
				}
				// Names already in the range are skipped, so a field repeated, or listed both by
				// position and by name, is added once.
				if (!this.ContainsKey(oField.Name))
				{
					Add(oField.Name, oField);
				}
			}//for
		}
		public void AddRange(TFieldList oFields, System.Collections.Generic.List<string> oListOfField)
		{
			string sKeyOrIndex = null;
			TField oField = null;

			for (int i=0; i <= (oListOfField.Count - 1) ; i++)
			{
				sKeyOrIndex = oListOfField[i];
				if (UtilStrings.IsNumeric(sKeyOrIndex))
				{
					oField = oFields[Convert.ToInt32(sKeyOrIndex)];
				}
				else
				{
					oField = oFields[sKeyOrIndex];
				}
				if (!this.ContainsKey(oField.Name))
				{
					Add(oField.Name, oField);
				}
			}//for
		}

	}//class TFieldRange
	
}//namespace
