using System;
using System.Collections.Generic;
using System.Collections;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// A sequentially accessible collection of objects in some
    /// specific order.  CAUTION:  Do NOT have such lists more than once in
    /// the heirarchy; e.g. Cell#a is of Row#x and Selection#1.  Moving Cell#a to Row#y will also move it in Selection#1.  
    ///If two instances of CRoomCollection are used, one for Rows and one for Selection, connected together, Cell#a would
    ///be in both Rows#x and Selection#1 and when moved will be in both Rows#y and Selection#2; not what was wanted!
    /// </summary>
    [Serializable()]
    public class CRoomCollection : System.Collections.ICollection, ICollection<CRoomGridCell>, IEnumerable<CRoomGridCell>
    {
        /// <summary>
        /// Whether the list is empty
        /// </summary>
        public virtual bool IsEmpty
        {
            get { return this.myObjects.Count == 0; }
        }

        /// <summary>
        /// The number of objects in the list
        /// </summary>
        public virtual int Count
        {
            get { return this.myObjects.Count; }
        }

        /// <summary>
        /// Whether the list is read-only; always false
        /// </summary>
        public virtual bool IsReadOnly
        {
            get { return false; }
        }


        /// <summary>
        /// Bumped on every change that goes through Add, AddToFirst, Remove or Sort.
        /// MoveObjectToFirst and MoveObjectToEnd do not bump it, so enumerators already running do
        /// not notice a reorder.
        /// </summary>
        internal int myChanges = 0;

        /// <summary>
        /// Returns an enumerator with which the collection can
        /// be safely traversed from the end towards the beginning.
        /// Do not add or remove from the collection while traversing.
        /// </summary>
        public virtual CRoomCollectionEnumerator Backwards
        {
            get
            {
                CRoomCollectionEnumerator enumer = new CRoomCollectionEnumerator(this.myObjects, false);
                enumer.myOriginalCollection = this;
                enumer.myOriginalChanges = this.myChanges;
                return enumer;
            }
        }

        /// <summary>
        /// Returns the first object in the list
        /// </summary>
        public virtual CRoomGridCell First
        {
            get
            {
                if (this.IsEmpty) return null;
                return this.myObjects[0];
            }
        }

        /// <summary>
        /// Moves the specified object to be first in the list
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if moved, false if not in collection</returns>
        public virtual bool MoveObjectToFirst(CRoomGridCell obj)
        {
            if (!this.Contains(obj)) return false;
            if (this.Count == 1)
            {
                //only one object and it exists...so it's already first
                return true;
            }
            this.myObjects.Remove(obj);
            this.myObjects.Insert(0, obj);
            return true;
        }

        /// <summary>
        /// Moves the specified object to be last in the list
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if moved, false if not in collection</returns>
        public virtual bool MoveObjectToEnd(CRoomGridCell obj)
        {
            if (!this.Contains(obj)) return false;
            if (this.Count == 1)
            {
                // only one object and it exists...so it's already last
                return true;
            }
            this.myObjects.Remove(obj);
            this.myObjects.Add(obj);
            return true;
        }

        /// <summary>
        /// Returns the last object in the list
        /// </summary>
        public virtual CRoomGridCell Last
        {
            get
            {
                if (this.IsEmpty) return null;
                return this.myObjects[this.Count - 1];
            }
        }

        /// <summary>
        /// When false, Add and AddToFirst skip the Contains test, and the same cell can be stored
        /// more than once.
        /// </summary>
        internal bool InternalChecksForDuplicates
        {
            get { return this.myInternalChecksForDuplicates; }
            set { this.myInternalChecksForDuplicates = value; }
        }

        /// <summary>
        /// Add an object to the list
        /// </summary>
        /// <param name="obj"></param>
        public virtual void Add(CRoomGridCell obj)
        {
            if (obj == null)
                return;
            if (this.InternalChecksForDuplicates)
            {
                if (!this.Contains(obj))
                {
                    this.myObjects.Add(obj);
                    this.myChanges++;
                }
            }
            else
            {
                this.myObjects.Add(obj);
                this.myChanges++;
            }
        }

        /// <summary>
        /// Add an object to the start of the list
        /// </summary>
        /// <param name="obj"></param>
        public virtual void AddToFirst(CRoomGridCell obj)
        {
            if (obj == null)
                return;
            if (this.InternalChecksForDuplicates)
            {
                if (!this.Contains(obj))
                {
                    this.myObjects.Insert(0, obj);
                    this.myChanges++;
                }
            }
            else
            {
                this.myObjects.Insert(0, obj);
                this.myChanges++;
            }
        }

        /// <summary>
        /// Adds a range of objects to the end of the list
        /// </summary>
        /// <param name="coll"></param>
        public virtual void AddRange(ICollection coll)
        {
            if (coll == null)
                return;
            // Every element must be a CRoomGridCell. Any other type throws InvalidCastException
            // during the foreach. Null elements are skipped by Add.
            foreach (CRoomGridCell obj in coll)
            {
                Add(obj);
            }
        }

        /// <summary>
        /// Remove an object from the list
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if removed, otherwise false</returns>
        public virtual bool Remove(CRoomGridCell obj)
        {
            if (obj == null)
                return false;

            if (fastRemove<CRoomGridCell>(this.myObjects, obj) >= 0)
            {
                this.myChanges++;
                return true;
            }
            return false;
        }

        /// <summary>
        /// performs a fast removal on large lists
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="o"></param>
        /// <returns></returns>
        internal static int fastRemove<T>(List<T> a, T o)
        {
            int idx = -1;
            int cnt = a.Count;
            // For example, with 1200 items the search first looks at indexes 1150..1199. Only if
            // it misses there does it scan the whole list, so a miss costs about one and a bit
            // scans. The cnt > 1000 test keeps cnt - 50 from going negative.
            if (cnt > 1000)
            {
                // On large lists, search the last 50 entries first, 
                // where most changes will likely occur.
                idx = a.IndexOf(o, cnt - 50, 50);
            }
            if (idx < 0)
            {
                idx = a.IndexOf(o);
            }
            if (idx >= 0)
            {
                a.RemoveAt(idx);
            }

            return idx;
        }

        /// <summary>
        /// Determines if an object is in the list
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if in list, otherwise false</returns>
        public virtual bool Contains(CRoomGridCell obj)
        {
            return obj != null && this.myObjects.Contains(obj);
        }

        /// <summary>
        /// Removes all objects and empties the list
        /// </summary>
        public virtual void Clear()
        {
			// Removes from the end, one item at a time, through the virtual Remove so that
			// subclasses can react to each item. Taking the Min again after each step keeps the
			// index valid if an override removes more than one item.
			for (int j=this.myObjects.Count; j > 0; j = Math.Min(j, this.myObjects.Count) )
			{
				CRoomGridCell obj = this.myObjects[--j];
                this.Remove(obj);
			}
        }

        /// <summary>
        /// Copies the objects in the list out into an array and returns it
        /// </summary>
        /// <returns></returns>
        public virtual CRoomGridCell[] CopyArray()
        {
            return this.myObjects.ToArray();
        }

        /// <summary>
        /// Sorts the list according to the comparer
        /// </summary>
        /// <param name="comp"></param>
        internal void Sort(IComparer<CRoomGridCell> comp)
        {
            // With 0 or 1 items there is nothing to reorder, so the change counter is left alone
            // and running enumerators stay valid.
            if (this.myObjects.Count > 1)
            {
                this.myObjects.Sort(comp);
                this.myChanges++;
            }
        }

        public virtual void CopyTo(CRoomGridCell[] array, int index)
        {
            this.myObjects.CopyTo(array, index);
        }

        #region IEnumerable<CRoomGridCell> 成员

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // Boxes the struct enumerator. The interface caller then gets a copy that still
            // carries the change check.
            return (System.Collections.IEnumerator)GetEnumerator();
        }

        IEnumerator<CRoomGridCell> IEnumerable<CRoomGridCell>.GetEnumerator()
        {
            return (IEnumerator<CRoomGridCell>)this.GetEnumerator();
        }

        #endregion

        private List<CRoomGridCell> myObjects = new List<CRoomGridCell>();
        private bool myInternalChecksForDuplicates = true;

        /// <summary>
        /// Returns an enumerator with which the collection can
        /// be safely traversed in the default forward direction.
        /// Do not add or remove from the collection while traversing.
        /// </summary>
        public virtual CRoomCollectionEnumerator GetEnumerator()
        {
            CRoomCollectionEnumerator enumer = new CRoomCollectionEnumerator(this.myObjects, true);
            enumer.myOriginalCollection = this;
            enumer.myOriginalChanges = this.myChanges;
            return enumer;
        }

        #region ICollection 成员

        public void CopyTo(Array array, int index)
        {
            ((ICollection)this.myObjects).CopyTo(array, index);
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return ((ICollection)this.myObjects).SyncRoot; }
        }

        #endregion
    }
}
