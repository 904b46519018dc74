using System;
using System.Collections.Generic;
using System.Collections;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// Iterates over a CRoomCollection, either forward or backward.
    /// Throws if the collection is modified while traversing.
    /// </summary>
    public struct CRoomCollectionEnumerator : IEnumerator<CRoomGridCell>, IEnumerable<CRoomGridCell>
    {
        private List<CRoomGridCell> myArray;
        private bool myForward;
        private int myIndex;
        internal int myOriginalChanges;
        internal CRoomCollection myOriginalCollection;

        /// <summary>
        /// Create an enumerator over the given list
        /// </summary>
        /// <param name="a"></param>
        /// <param name="forward">True to traverse from the beginning, false from the end</param>
        public CRoomCollectionEnumerator(List<CRoomGridCell> a, bool forward)
        {
            this.myArray = a;
            this.myForward = forward;
            // Reset below sets the real starting index. This assignment only makes sure every
            // field is set before Reset is called on the struct.
            this.myIndex = -1;
            this.myOriginalChanges = 0;
            // With no owning collection, checkChanges never throws. That is how the Empty instance
            // and plain lists behave.
            this.myOriginalCollection = null;
            this.Reset();
        }

        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        /// <summary>
        /// The object at the current position
        /// </summary>
        public CRoomGridCell Current
        {
            get
            {
                // Before the first MoveNext, or after the last one, the index is -1 or Count.
                // Reading Current at those positions throws.
                if (this.myIndex >= 0 && this.myIndex < this.myArray.Count)
                    return this.myArray[this.myIndex];
                throw new InvalidOperationException("CRoomCollectionEnumerator is not at a valid position for the List");
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            CRoomCollectionEnumerator enumer = this;
            enumer.Reset();
            return enumer;
        }

        IEnumerator<CRoomGridCell> IEnumerable<CRoomGridCell>.GetEnumerator()
        {
            CRoomCollectionEnumerator enumer = this;
            enumer.Reset();
            return enumer;
        }

        /// <summary>
        /// Returns a copy of this enumerator, reset to its starting position
        /// </summary>
        public CRoomCollectionEnumerator GetEnumerator()
        {
            CRoomCollectionEnumerator enumer = this;
            enumer.Reset();
            return enumer;
        }

        /// <summary>
        /// Advance to the next object
        /// </summary>
        /// <returns>False when there are no more objects</returns>
        public bool MoveNext()
        {
            this.checkChanges();
            if (this.myForward)
            {
                if (this.myIndex + 1 < this.myArray.Count)
                {
                    this.myIndex++;
                    return true;
                }
                return false;
            }
            else
            {
                // Going backward starts from Count, so the first call to MoveNext lands on the
                // last element. An empty list returns false at once.
                if (this.myIndex - 1 >= 0)
                {
                    this.myIndex--;
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Go back to the starting position
        /// </summary>
        public void Reset()
        {
            this.checkChanges();
            if (this.myForward)
                this.myIndex = -1;
            else
                this.myIndex = this.myArray.Count;
        }

        /// <summary>
        /// Compares the change counter recorded when this enumerator was made with the collection's
        /// current counter. Any Add, Remove or Sort in between makes the next MoveNext or Reset
        /// throw.
        /// </summary>
        private void checkChanges()
        {
            if (this.myOriginalCollection != null && this.myOriginalCollection.myChanges != this.myOriginalChanges)
            {
                throw new InvalidOperationException(this.myOriginalCollection.GetType().FullName + " was modified during enumeration.");
            }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// An enumerator over no objects
        /// </summary>
        public static readonly CRoomCollectionEnumerator Empty = new CRoomCollectionEnumerator(new List<CRoomGridCell>(), true);
    }
}
