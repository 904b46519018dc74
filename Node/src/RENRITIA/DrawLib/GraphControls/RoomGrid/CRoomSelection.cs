using System;
using System.Collections.Generic;
using System.Drawing;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
    /// <summary>
    /// CRoomGridCell集合,只是做了更多的一些事件处理,具体
    /// </summary>
    [Serializable()]
    public class CRoomSelection : CRoomCollection
    {
        /// <summary>
        /// Construct a new selection, initially empty
        /// </summary>
        public CRoomSelection(CRoomGridView oGridView)
        {
            this.myGridView = oGridView;
            // Every membership change has to go through addToSelection or removeFromSelection so
            // the list and myObjTable stay in step.
            this.InternalChecksForDuplicates = false;
        }

        /// <summary>
        /// Finalizes an instance of the CRoomSelection class
        /// </summary>
        ~CRoomSelection()
        {
        }

        /// <summary>
        /// Whether collection has been modified since last checked
        /// </summary>
        public bool Changed
        {
            get
            {
                return this.m_Changed;
            }
            set
            {
                if (this.m_Changed == value)
                    return;
                this.m_Changed = value;
            }
        }
        /// <summary>
        /// The view which owns this selection
        /// </summary>
        public CRoomGridView GridView
        {
            get { return this.myGridView; }
        }

        /// <summary>
        /// This selection's grid/page
        /// </summary>
        public CRoomGrid Grid
        {
            get { return this.myGridView.Grid; }
        }

        /// <summary>
        /// The primary selected object
        /// </summary>
        public virtual CRoomGridCell Primary
        {
            get { return this.First; }
        }

        /// <summary>
        /// The site within the primary object which should be scrolled into view
        /// </summary>
        public virtual SizeF HotSpot
        {
            get { return this.myHotSpot; }
            set { this.myHotSpot = value; }
        }


        /// <summary>
        /// 表示CRoomSelection视图中获得或失去焦点。
        /// </summary>
        public virtual bool Focused
        {
            get { return this.myFocused; }
            set { this.myFocused = value; }
        }

        /// <summary>
        /// Add an object to the collection
        /// </summary>
        /// <param name="obj"></param>
        public override void Add(CRoomGridCell obj)
        {
            if (obj == null)
                return;
            CRoomGridView view = this.GridView;
            if (this.Contains(obj))
                return;
            this.addToSelection(obj);
        }

        /// <summary>
        /// Remove an object from the selection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if removed, otherwise false</returns>
        public override bool Remove(CRoomGridCell obj)
        {
            if (obj == null)
                return false;
            if (this.Contains(obj))
            {
                this.removeFromSelection(obj);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Queries whether a specific object is in the selection
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>True if selected, otherwise false</returns>
        public override bool Contains(CRoomGridCell obj)
        {
            return obj != null && this.myObjTable.ContainsKey(obj);
        }

        /// <summary>
        /// Deselects all objects and leaves none selected
        /// </summary>
        public override void Clear()
        {
            CRoomGridView view = this.GridView;
            // The starting and finished events are raised only when more than one cell is cleared.
            // Clearing a single cell sends only its lost-selection event.
            bool notify = view != null && this.Count > 1;
            if (notify)

            {
                view.RaiseSelectionStarting();
            }
            base.Clear();
            if (notify)
            {
                view.RaiseSelectionFinished();
            }
        }

        /// <summary>
        /// Causes a specific object to become the sole selection
        /// </summary>
        /// <param name="obj">The object to select</param>
        /// <returns>The same object</returns>
        public virtual CRoomGridCell Select(CRoomGridCell obj)
        {
            if (obj == null)
                return null;
            // Returning early here avoids raising clear and add events again when the cell is
            // already the sole selection.
            if (obj == this.Primary && this.Count == 1)
                return obj;
            // Clear our selection.
            this.Clear();
            // Add our object.
            this.Add(obj);
            if (this.GridView != null)
            {
                GridView.RaiseSelectionFinished();
            }
            return obj;
        }

        /// <summary>
        /// Toggles the selection mode of an item between select and not-selected
        /// </summary>
        /// <param name="obj"></param>
        public virtual void Toggle(CRoomGridCell obj)
        {
            if (obj == null)
                return;
            if (this.Contains(obj))
                this.Remove(obj);
            else
                this.Add(obj);
        }

        private void addToSelection(CRoomGridCell obj)
        {
            // The primary cell is the list's first element. Since base.Add appends, a new cell
            // only becomes primary when the selection was empty, so the change branch below only
            // fires if an override reorders the list.
            CRoomGridCell oldPrimary = this.Primary;
            base.Add(obj);
            this.myObjTable[obj] = true;
            CRoomGridView view = this.GridView;
            if (view != null)
            {
                obj.OnGotSelection(this);
                view.RaiseObjectGotSelection(obj);

                // The old primary is sent a lost event and then a got event, so the view redraws
                // it as an ordinary selected cell and no longer as the primary one.
                if (oldPrimary != null && oldPrimary != this.Primary)
                {
                    // Show the old primary as unselected and the new one as primary selected.
                    oldPrimary.OnLostSelection(this);
                    view.RaiseObjectLostSelection(oldPrimary);
                    oldPrimary.OnGotSelection(this);
                    view.RaiseObjectGotSelection(oldPrimary);
                }
                // Changed is only set when there is a view. Removing a cell never sets it.
                this.Changed = true;
            }
        }

        private void removeFromSelection(CRoomGridCell obj)
        {
            CRoomGridCell oldPrimary = this.Primary;
            // The dictionary entry is removed first. base.Remove then uses fastRemove on the list,
            // since the Contains override now reflects only the dictionary.
            this.myObjTable.Remove(obj);
            base.Remove(obj);
            CRoomGridView view = this.GridView;
            if (view != null)
            {
                obj.OnLostSelection(this);
                view.RaiseObjectLostSelection(obj);
                if (oldPrimary == obj)
                {
                    // Find a new primary object from those remaining.
                    oldPrimary = this.Primary;
                    if (oldPrimary != null)
                    {
                        oldPrimary.OnLostSelection(this);
                        view.RaiseObjectLostSelection(oldPrimary);
                        oldPrimary.OnGotSelection(this);
                        view.RaiseObjectGotSelection(oldPrimary);
                    }
                }
            }
        }

        /// <summary>
        /// Notifies the selection that its gridview has gained focus
        /// </summary>
        public virtual void OnGotFocus()
        {
            this.myFocused = true;
            if (this.GridView != null)
            {
                if (this.GridView.HidesSelection)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// Notifies the selection that its gridview has lost focus
        /// </summary>
        public virtual void OnLostFocus()
        {
            this.myFocused = false;

            if (this.GridView != null)
            {
                if (this.GridView.HidesSelection)
                {
                    return;
                }
            }
        }

        private Dictionary<CRoomGridCell, bool> myObjTable = new Dictionary<CRoomGridCell, bool>();
        private bool myFocused = true;
        private CRoomGridView myGridView;
        private SizeF myHotSpot;
        private bool m_Changed = false;
    }
}
