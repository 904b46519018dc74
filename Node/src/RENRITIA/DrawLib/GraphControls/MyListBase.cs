/*
 * Wraps a generic list as an ordered collection with bounds helpers and first/last accessors that
 * return the default value instead of throwing when empty. Clear, Remove, RemoveAt and AddObject
 * are virtual so subclasses can hook changes.
 */
using System;
using System.Runtime.CompilerServices;
namespace RENRITIA.DrawLib.GraphControls
{
	public class MyListBase<TObject>
	{
		protected System.Collections.Generic.List<TObject> m_ObjectList = new System.Collections.Generic.List<TObject>();
		public int Count
		{
			get
			{
				return this.m_ObjectList.Count;
			}
		}
		public int UBound
		{
			get
			{
				// Gives -1 for an empty list, so a loop from LBound to UBound runs zero times.
				return this.m_ObjectList.Count - 1;
			}
		}
		public int LBound
		{
			get
			{
				return 0;
			}
		}
		public virtual void AddObject(TObject vObject, int nInsertAt = -1)
		{
			// Only an index inside 0..Count-1 inserts; -1, Count or anything larger appends. For
			// example, with Count 3, nInsertAt 5 adds at position 3.
			if (nInsertAt >= 0 && nInsertAt < this.Count)
			{
				this.m_ObjectList.Insert(nInsertAt, vObject);
				return;
			}
			this.m_ObjectList.Add(vObject);
		}
		public void Insert(int nInsertAt, TObject vObject)
		{
			// Unlike AddObject, there is no range check here, so List.Insert rejects indices
			// outside 0..Count.
			this.m_ObjectList.Insert(nInsertAt, vObject);
		}
		public virtual void Clear()
		{
			this.m_ObjectList.Clear();
		}
		public virtual void Remove(TObject vObject)
		{
			this.m_ObjectList.Remove(vObject);
		}
		public virtual void RemoveAt(int nIndex)
		{
			this.m_ObjectList.RemoveAt(nIndex);
		}
		public int IndexOf(TObject vObject)
		{
			return this.m_ObjectList.IndexOf(vObject);
		}
		public bool IndexIsvalid(int nIndex)
		{
			return nIndex >= 0 && nIndex < this.Count;
		}
		public TObject this[int nIndex]
		{
			get
			{
				return this.m_ObjectList[nIndex];
			}
		}
		public object Contains(TObject vObject)
		{
			return this.m_ObjectList.Contains(vObject);
		}
		~MyListBase()
		{
			this.Clear();
		}
		public bool IsEmpty
		{
			get
			{
				return this.m_ObjectList.Count == 0;
			}
		}
		public virtual TObject First
		{
			get
			{
				if (this.IsEmpty)
				{
					return default(TObject);
				}
				return this.m_ObjectList[0];
			}
		}
		public TObject Last
		{
			get
			{
				if (this.IsEmpty)
				{
					return default(TObject);
				}
				return this.m_ObjectList[this.Count - 1];
			}
		}
	}
}
