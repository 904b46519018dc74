/*
 * Stores integer keys paired with text in two sorted lists, one ordered by key and one by text,
 * both holding the same entry objects. Each key and each text can therefore appear only once.
 * SortBy picks which list drives the indexer, Count and the combo-box fillers, and
 * GetComboBoxListIndex maps a key or text to the position it gets in a combo box filled that way.
 * Add either creates an entry or, for a known key, renames it while keeping both lists in step.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

namespace Node.Comm
{
	public class TKeyValue<TKey>
	{
		protected TKey m_Key;
		/// <summary>
		/// Changing Value on an entry already in a TIntKeyValueList leaves it filed under its old
		/// text; TIntKeyValueList.Add with the entry's key re-files it.
		/// </summary>
		protected string m_Value;
		/// <summary>
		/// Extra text that is not indexed, so it may repeat across entries.
		/// </summary>
		protected string m_Value2 = "";

		public TKeyValue(TKey vKey, string vvalue)
		{
			m_Key = vKey;
			m_Value = vvalue;
		}

		public TKey Key
		{
			get { return m_Key; }
		}
		public string Value
		{
			get { return m_Value; }
			set { m_Value = value; }
		}

		public string Value2
		{
			get { return m_Value2; }
			set { m_Value2 = value; }
		}
	}
	public class TIntKeyValue : TKeyValue<int>
	{
		public TIntKeyValue(int vKey, string vvalue)
			: base(vKey, vvalue)
		{

		}
	}

	public class TIntKeyValueList
	{
		public enum SortByMode : byte
		{
			ByKey=0,
			ByValue=1
		}

		SortedList<int, TIntKeyValue> m_KeyList = new SortedList<int, TIntKeyValue>();
		SortedList<string, TIntKeyValue> m_ValueList = new SortedList<string, TIntKeyValue>();
		SortByMode m_SortBy = SortByMode.ByKey;

		public TIntKeyValueList(SortByMode eSortByMode=SortByMode.ByKey)
		{
			m_SortBy = eSortByMode;
		}

		/// <summary>
		/// 排序模式
		///		ByKey=按关键字排序(按Key从小到大列表);
		///		ByValue=按文本排序(按Value从小到大列表);
		/// </summary>
		public SortByMode SortBy
		{
			get { return m_SortBy; }
		}

		public void Add(TIntKeyValue oIntKeyValue)
		{			
			// An entry is dropped silently when its key or its text is already taken: with 1 → "A"
			// stored, adding 2 → "A" does nothing.
			if (!m_KeyList.ContainsKey(oIntKeyValue.Key))
			{
				if (!m_ValueList.ContainsKey(oIntKeyValue.Value))
				{
					m_KeyList.Add(oIntKeyValue.Key, oIntKeyValue);
					m_ValueList.Add(oIntKeyValue.Value, oIntKeyValue);
				}
			}
		}

		/// <summary>
		/// For an existing key only the texts are replaced; a new text already used by another key
		/// is not taken over.
		/// </summary>
		public void Add(int nKey, string sValue, string sValue2="")
		{			
			if (m_KeyList.ContainsKey(nKey))
			{
				TIntKeyValue OldtemKeyValue = m_KeyList[nKey];
				if (!m_ValueList.ContainsKey(sValue))
				{
					// The old text is removed before the entry is renamed and re-added, so the
					// text list's keys stay equal to the entries' Value.
					m_ValueList.Remove(OldtemKeyValue.Value);
					OldtemKeyValue.Value = sValue;
					m_ValueList.Add(sValue, OldtemKeyValue);
				}
				// Value2 is replaced even when the new text was refused.
				OldtemKeyValue.Value2 = sValue2;
			}
			else
			{
				TIntKeyValue temKeyValue = new TIntKeyValue(nKey, sValue);
				temKeyValue.Value2 = sValue2;
				this.Add(temKeyValue);
			}			
		}

		public void AddFrom(TIntKeyValueList oIntKeyValues, bool bClearExisted = true)
		{
			if (oIntKeyValues == null)
			{
				return;
			}
			if (bClearExisted)
			{
				Clear();
			}
			// The source's sort mode is taken even when existing entries are kept. Each source
			// entry object is stored itself rather than copied, so both lists share it.
			m_SortBy = oIntKeyValues.SortBy;			
			for (int i=0; i <= (oIntKeyValues.Count()-1); i++)
			{
				Add(oIntKeyValues[i]);
			}
		}

		public void Clear()
		{
			m_KeyList.Clear();
			m_ValueList.Clear();
		}

		/// <summary>
		/// Indexes by position in the current sort order, not by key: with keys 5 and 2 in ByKey
		/// mode, this[0] has key 2.
		/// </summary>
		public TIntKeyValue this[int nIndex]
		{
			get
			{
				if (m_SortBy == SortByMode.ByKey)
				{
					return m_KeyList.Values[nIndex];						
				}
				else
				{
					return m_ValueList.Values[nIndex];
				}
			}			
		}

		public int Count()
		{
			if (m_SortBy == SortByMode.ByKey)
			{
				return m_KeyList.Count;
			}
			else
			{
				return m_ValueList.Count;
			}
		}

		public int UBound()
		{
			// Uses the key list, which always has the same count as the text list, so the result
			// equals Count() - 1.
			return m_KeyList.Count - 1;
		}

		/// <summary>
		/// 如果找不到就返回0
		/// </summary>
		public int GetKey(string sValue)
		{
			if (m_ValueList.ContainsKey(sValue))
			{
				return m_ValueList[sValue].Key;
			}
			else
			{
				return 0;
			}
		}


		/// <summary>
		/// 如果找不到就返回空字符串
		/// </summary>
		public string GetValue(int nKey)
		{
			if (m_KeyList.ContainsKey(nKey))
			{
				return m_KeyList[nKey].Value;
			}
			else
			{
				return "";
			}
		}

		public string GetValue2(int nKey)
		{
			if (m_KeyList.ContainsKey(nKey))
			{
				return m_KeyList[nKey].Value2;
			}
			else
			{
				return "";
			}
		}

		public bool ContainsKey(int nKey)
		{
			return m_KeyList.ContainsKey(nKey);
		}

		public bool ContainsValue(string sValue)
		{
			return m_ValueList.ContainsKey(sValue);
		}

		/// <summary>
		/// Items are added in the same order the indexer uses, so combo position i matches this[i]
		/// and GetComboBoxListIndex.
		/// </summary>
		public void FillComboBox(ComboBox oComboBox)
		{
			oComboBox.Items.Clear();
			if (m_SortBy == SortByMode.ByKey)
			{
				for (int i=0; i <= (m_KeyList.Count-1); i++)
				{
					oComboBox.Items.Add(m_KeyList.Values[i].Value);
				}
			}
			else
			{
				for (int i=0; i <= (m_ValueList.Count-1); i++)
				{
					oComboBox.Items.Add(m_ValueList.Values[i].Value);					
				}
			}
		}

		public void FillToolStripComboBox(ToolStripComboBox oToolStripComboBox)
		{
			oToolStripComboBox.Items.Clear();
			if (m_SortBy == SortByMode.ByKey)
			{
				for (int i=0; i <= (m_KeyList.Count-1); i++)
				{
					oToolStripComboBox.Items.Add(m_KeyList.Values[i].Value);
				}
			}
			else
			{
				for (int i=0; i <= (m_ValueList.Count-1); i++)
				{
					oToolStripComboBox.Items.Add(m_ValueList.Values[i].Value);					
				}
			}
		}


		public int GetComboBoxListIndex(int nKey)
		{
			if (m_KeyList.ContainsKey(nKey))
			{
				if (m_SortBy == SortByMode.ByKey)
				{
					return m_KeyList.IndexOfKey(nKey);					
				}
				else
				{
					string sValue = m_KeyList[nKey].Value;
					return m_ValueList.IndexOfKey(sValue);					
				}
			}
			else
			{
				// -1 matches the ComboBox convention for no selection.
				return -1;
			}
		}

		public int GetComboBoxListIndex(string sValue)
		{
			if (m_ValueList.ContainsKey(sValue))
			{
				if (m_SortBy == SortByMode.ByKey)
				{
					TIntKeyValue OldIntKeyValue = m_ValueList[sValue];
					return m_KeyList.IndexOfKey(OldIntKeyValue.Key);					
				}
				else
				{
					return m_ValueList.IndexOfKey(sValue);					
				}
			}
			else
			{
				return -1;
			}
		}

		/// <summary>
		/// Joins keys in the current sort order with commas: keys 3 and 7 give "3,7", and an empty
		/// list gives "".
		/// </summary>
		public string GetWhereKeyList()
		{
			string sKeyList = "";
			for (int i=0; i <= (Count()-1); i++)
			{
				if (i == 0)
				{
					sKeyList = this[i].Key.ToString();
				}
				else
				{
					sKeyList = sKeyList + "," + this[i].Key.ToString();
				}
			}
			return sKeyList;
		}

		public void Remove(int nKey)
		{
			// Throws KeyNotFoundException when the key is absent; SafeRemove checks first.
			string sValue = m_KeyList[nKey].Value;
			m_KeyList.Remove(nKey);
			m_ValueList.Remove(sValue);
		}

		public void SafeRemove(int nKey)
		{
			if (this.ContainsKey(nKey))
			{
				this.Remove(nKey);
			}
		}
	}//TIntKeyValueList
}
