/*
 * Keeps objects in insertion order in a list while a dictionary maps each string key to its
 * object, so items can be fetched by key or by position. Add and Remove update both containers
 * together, which keeps their counts equal.
 */
using System;
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls
{
	public class MyCollection<TObject>
	{
		protected System.Collections.Generic.List<TObject> m_ObjectList = new System.Collections.Generic.List<TObject>();
		protected System.Collections.Generic.Dictionary<string, TObject> m_KeyList = new System.Collections.Generic.Dictionary<string, TObject>();
		/// <summary>
		/// Counts every Add call, including calls skipped for a duplicate key, and Clear does not
		/// reset it.
		/// </summary>
		private long m_AddedCount = 0L;
		public int Count
		{
			get
			{
				return this.m_ObjectList.Count;
			}
		}
		public void Add(string sKey, TObject vObject)
		{
			this.m_AddedCount += 1L;
			// A duplicate key is ignored, and the first object stored under it is kept.
			if (!this.m_KeyList.ContainsKey(sKey))
			{
				this.m_KeyList.Add(sKey, vObject);
				this.m_ObjectList.Add(vObject);
			}
		}
		public long AddedCount
		{
			get
			{
				return this.m_AddedCount;
			}
		}
		public void Clear()
		{
			this.m_KeyList.Clear();
			this.m_ObjectList.Clear();
		}
		public void Remove(string sKey)
		{
			if (this.m_KeyList.ContainsKey(sKey))
			{
				TObject item = this.m_KeyList[sKey];
				this.m_KeyList.Remove(sKey);
				// List.Remove drops the first equal element, so an object stored under two keys
				// loses its earlier position.
				this.m_ObjectList.Remove(item);
			}
		}
		public TObject this[object vObject]
		{
			get
			{
				// A string argument is a key lookup; any other argument is converted to an int
				// position.
				if (vObject is string)
				{
					string key = System.Convert.ToString(vObject);
					return this.m_KeyList[key];
				}
				int index = System.Convert.ToInt32(vObject);
				return this.m_ObjectList[index];
			}
		}
		public int LBound
		{
			get
			{
				return 0;
			}
		}
		public int UBound
		{
			get
			{
				return this.m_KeyList.Count - 1;
			}
		}
		public bool ContainsKey(string sKey)
		{
			return this.m_KeyList.ContainsKey(sKey);
		}
		public object Contains(TObject vObject)
		{
			return this.m_ObjectList.Contains(vObject);
		}
		~MyCollection()
		{
			this.Clear();
		}
		public int IndexOf(string sKey)
		{
			if (this.m_KeyList.ContainsKey(sKey))
			{
				TObject item = this.m_KeyList[sKey];
				return this.m_ObjectList.IndexOf(item);
			}
			return -1;
		}
	}
}
