using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;

namespace Node
{
    /// <summary>
    /// The Enumerator for CLayer class
    /// </summary>
    public struct CLayerEnumerator : IEnumerator<CObject>, IEnumerable<CObject>, IEnumerator
    {
        #region Members
        /// <summary>
        /// The Empty Enumerator is an Enumerator that does not reference any list.
        /// </summary>
        internal static CLayerEnumerator Empty;

        /// <summary>
        /// The ArrayList being enumerated.
        /// </summary>
        private List<CObject> myArray;

        /// <summary>
        /// A boolean telling whether to enumerate forward on the Array List.
        /// </summary>
        private bool myForward;

        /// <summary>
        /// The current position of the Enumerator
        /// </summary>
        private int myIndex;
        #endregion

        #region IEnumerator Members

        /// <summary>
        /// Gets the current object's reference without moving the Enumerator.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                // Both interface versions call the public Current so they share its range check.
                return Current;
            }
        }

        #endregion

        #region IEnumerator<CObject> Members

        /// <summary>
        /// Gets the current object's reference without moving the Enumerator.
        /// </summary>
        CObject IEnumerator<CObject>.Current
        {
            get
            {
                return Current;
            }
        }

        #endregion

        #region CLayerEnumerator Members
        /// <summary>
        /// Gets the current object's reference without moving the Enumerator.
        /// </summary>
        public CObject Current
        {
            get
            {
                // This range check throws before the first MoveNext and on an empty list.
                if (myIndex >= 0 && myIndex < myArray.Count)
                {
                    return myArray[myIndex];
                }
                else
                    throw new System.InvalidOperationException("CLayer.CLayerEnumerator is not at a valid position for the List");
            }
        }

        /// <summary>
        /// Constructor for a CLayerEnumerator from a List, and a bool showning if 
        /// to enumerate forward or backword.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="forward"></param>
        internal CLayerEnumerator(List<CObject> a, bool forward)
        {
            // Every field of a struct must be assigned before an instance method such as Reset can
            // be called in its constructor.
            myArray = a;
            myForward = forward;
            myIndex = -1;
            Reset();
        }
        #endregion

        #region IEnumerable Members
        /// <summary>
        /// Gets the Enumerator for the collection.  
        /// This Enumerator moves forward or backward through the array,
        /// in the direction given when it was created.
        /// </summary>
        /// <returns>Enumerator for the class</returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            // Because this is a struct, the assignment copies the position and direction, so
            // resetting the copy leaves this enumerator where it was.
            CLayerEnumerator a = this;
            a.Reset();
            return a;
        }

        #endregion

        #region IEnumerable<CObject> Members
        /// <summary>
        /// Gets the Enumerator for the collection.  
        /// This Enumerator moves forward or backward through the array,
        /// in the direction given when it was created.
        /// </summary>
        /// <returns>Enumerator for the class</returns>
        IEnumerator<CObject> IEnumerable<CObject>.GetEnumerator()
        {
            // The copy is reset so a foreach over it always starts from the first element in its
            // direction, whatever the position of this instance.
            CLayerEnumerator a = this;
            a.Reset();
            return a;
        }
        #endregion

        #region public Members
        /// <summary>
        /// Gets a reset copy of this Enumerator, enumerating in the same direction.
        /// </summary>
        /// <returns>IEnumerator implimentation</returns>
        public CLayerEnumerator GetEnumerator()
        {
            // Returning the struct type lets foreach bind here without boxing; the reset copy
            // keeps this instance's position untouched.
            CLayerEnumerator a = this;
            a.Reset();
            return a;
        }

        /// <summary>
        /// Moves the Enumerator forward or backward through the ArrayList, depenting on the value of forward.
        /// </summary>
        /// <returns>true if there is next object, false if at the end of the Collection.</returns>
        public bool MoveNext()
        {
            if (myForward)
            {
                // Count is read on every call, so items added or removed during a walk are seen.
                // On false the index is not moved, so Current still returns the last element
                // reached.
                if (myIndex + 1 < myArray.Count)
                {
                    myIndex++;
                    return true;
                }
                else
                    return false;
            }
            else
            {
                if (myIndex - 1 >= 0)
                {
                    myIndex--;
                    return true;
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Resets the Enumerator at the beggining of the array.
        /// </summary>
        public void Reset()
        {
            if (myForward)
            {
                myIndex = -1;
            }
            else
            {
                // Backward starts one past the end: with 3 items the index becomes 3, and MoveNext
                // then yields 2, 1, 0.
                myIndex = myArray != null ? myArray.Count : 0;
            }
        }
        #endregion

        #region IDisposable Members
        /// <summary>
        /// Doesn't do anything, simply a wraper for code completness.
        /// </summary>
        /// <filterpriority>2</filterpriority>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
