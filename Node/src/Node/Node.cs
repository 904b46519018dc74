/*
 * Three struct enumerators give foreach access to the links, nodes and ports that a CNode returns
 * from findAll<T> for a given Search. A small abstract base records the view, form and control for
 * a popup request and then passes the request to a subclass. Each enumerator captures its list in
 * Reset, which its constructor calls, so Count, First and Last read that captured list. MoveNext
 * walks the list by index, starting from -1. The public GetEnumerator returns the struct by value,
 * so foreach works on its own copy and leaves the original's position untouched.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Node
{
	#region Struct CNodeLinkEnumerator...
	/// <summary>
	/// Yields ILink items from the owning node's findAll&lt;ILink&gt; result for the stored search.
	/// </summary>
	public struct CNodeLinkEnumerator: IEnumerator<ILink>, IEnumerable<ILink>
	{//BaseEnumerator CNodeLinkEnumerator...
		#region Memebers...
		private CNode myNode;
		private CNode.Search mySearch;
		private List<ILink> myArray;
		private int myIndex;
		#endregion

		#region Properties...
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}
		ILink IEnumerator<ILink>.Current
		{
			get
			{
				return Current;
			}
		}
		public ILink Current
		{
			get
			{
				// Before the first MoveNext the index is -1, so reading Current throws rather than
				// returning an item.
				if(myIndex >= 0 && myIndex < myArray.Count)
				{
					return myArray[myIndex];
				}
				throw new InvalidOperationException("CNode.CNodeLinkEnumerator is not at a valid position for the List");
			}
		}
		public int Count
		{
			get
			{
				return myArray.Count;
			}
		}
		public ILink First
		{
			get
			{
				// On an empty result First returns null instead of throwing, and Last does the
				// same.
				if(myArray.Count > 0)
				{
					return myArray[0];
				}
				return null;
			}
		}
		public ILink Last
		{
			get
			{
				if(myArray.Count > 0)
				{
					return myArray[myArray.Count-1];
				}
				return null;
			}
		}
		#endregion

		#region Constructor...
		internal CNodeLinkEnumerator(CNode n, CNode.Search s)
		{
			myNode = n;
			mySearch = s;
			myArray = null;
			myIndex = -1;
			// The list must be filled here, because Count, First, Last and MoveNext all
			// dereference myArray and would throw on null.
			Reset();
		}
		#endregion

		#region IEnumerator implementation...
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			// Casting the struct to an interface boxes a copy, so advancing the returned
			// enumerator does not move this value.
			return (IEnumerator) this;
		}
		IEnumerator<ILink> IEnumerable<ILink>.GetEnumerator()
		{
			return (IEnumerator<ILink>) this;
		}
		public CNodeLinkEnumerator GetEnumerator()
		{
			return this;
		}
		public bool MoveNext()
		{
			// With two items the index goes from -1 to 0, then to 1, and the third call returns
			// false. The index stays at 1 after that, so Current still returns the last item.
			if(myIndex + 1 < myArray.Count)
			{
				myIndex++;	
				return true;
			}
			return false;
		}
		public void Reset()
		{
			// The node's contents are queried again on every Reset, so items added or removed
			// since construction show up after a reset.
			myArray = myNode.findAll<ILink>(mySearch);
			myIndex = -1;
		}
		public void Dispose()
		{
		}
		#endregion
	}//BaseEnumerator CNodeLinkEnumerator!
	#endregion

	#region Struct CNodeNodeEnumerator...
	/// <summary>
	/// Follows the same pattern as the link enumerator, but over findAll&lt;INode&gt;, so the
	/// node's search decides which nodes appear.
	/// </summary>
	public struct CNodeNodeEnumerator: IEnumerator<INode>, IEnumerable<INode>
	{//BaseEnumerator CNodeNodeEnumerator...
		#region Memebers...
		private CNode myNode;
		private CNode.Search mySearch;
		private List<INode> myArray;
		private int myIndex;
		#endregion

		#region Properties...
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}
		INode IEnumerator<INode>.Current
		{
			get
			{
				return Current;
			}
		}
		public INode Current
		{
			get
			{
				if(myIndex >= 0 && myIndex < myArray.Count)
				{
					return myArray[myIndex];
				}
				throw new InvalidOperationException("CNode.CNodeNodeEnumerator is not at a valid position for the List");
			}
		}
		public int Count
		{
			get
			{
				return myArray.Count;
			}
		}
		public INode First
		{
			get
			{
				if(myArray.Count > 0)
				{
					return myArray[0];
				}
				return null;
			}
		}
		public INode Last
		{
			get
			{
				if(myArray.Count > 0)
				{
					return myArray[myArray.Count-1];
				}
				return null;
			}
		}
		#endregion

		#region Constructor...
		internal CNodeNodeEnumerator(CNode n, CNode.Search s)
		{
			myNode = n;
			mySearch = s;
			myArray = null;
			myIndex = -1;
			Reset();
		}
		#endregion

		#region IEnumerator implementation...
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator) this;
		}
		IEnumerator<INode> IEnumerable<INode>.GetEnumerator()
		{
			return (IEnumerator<INode>) this;
		}
		public CNodeNodeEnumerator GetEnumerator()
		{
			return this;
		}
		public bool MoveNext()
		{
			if(myIndex + 1 < myArray.Count)
			{
				myIndex++;	
				return true;
			}
			return false;
		}
		public void Reset()
		{
			myArray = myNode.findAll<INode>(mySearch);
			myIndex = -1;
		}
		public void Dispose()
		{
		}
		#endregion
	}//BaseEnumerator CNodeNodeEnumerator!
	#endregion

	#region Struct CNodePortEnumerator...
	/// <summary>
	/// Follows the same pattern again, over findAll&lt;IPort&gt;. Count and Last reflect the list
	/// captured at the last Reset.
	/// </summary>
	public struct CNodePortEnumerator: IEnumerator<IPort>, IEnumerable<IPort>
	{//BaseEnumerator CNodePortEnumerator...
		#region Memebers...
		private CNode myNode;
		private CNode.Search mySearch;
		private List<IPort> myArray;
		private int myIndex;
		#endregion

		#region Properties...
		object IEnumerator.Current
		{
			get
			{
				return Current;
			}
		}
		IPort IEnumerator<IPort>.Current
		{
			get
			{
				return Current;
			}
		}
		public IPort Current
		{
			get
			{
				if(myIndex >= 0 && myIndex < myArray.Count)
				{
					return myArray[myIndex];
				}
				throw new InvalidOperationException("CNode.CNodePortEnumerator is not at a valid position for the List");
			}
		}
		public int Count
		{
			get
			{
				return myArray.Count;
			}
		}
		public IPort First
		{
			get
			{
				if(myArray.Count > 0)
				{
					return myArray[0];
				}
				return null;
			}
		}
		public IPort Last
		{
			get
			{
				if(myArray.Count > 0)
				{
					return myArray[myArray.Count-1];
				}
				return null;
			}
		}
		#endregion

		#region Constructor...
		internal CNodePortEnumerator(CNode n, CNode.Search s)
		{
			myNode = n;
			mySearch = s;
			myArray = null;
			myIndex = -1;
			Reset();
		}
		#endregion

		#region IEnumerator implementation...
		System.Collections.IEnumerator IEnumerable.GetEnumerator()
		{
			return (IEnumerator) this;
		}
		IEnumerator<IPort> IEnumerable<IPort>.GetEnumerator()
		{
			return (IEnumerator<IPort>) this;
		}
		public CNodePortEnumerator GetEnumerator()
		{
			return this;
		}
		public bool MoveNext()
		{
			if(myIndex + 1 < myArray.Count)
			{
				myIndex++;	
				return true;
			}
			return false;
		}
		public void Reset()
		{
			myArray = myNode.findAll<IPort>(mySearch);
			myIndex = -1;
		}
		public void Dispose()
		{
		}
		#endregion
	}//BaseEnumerator CNodePortEnumerator!
	#endregion

	#region Class CMenuManagerBase
	/// <summary>
	/// Holds the state shared by popup handling. Subclasses supply the actual menu display and the
	/// reaction to form activation.
	/// </summary>
	public abstract class CMenuManagerBase
	{
		private Form m_PropertyForm = null;

		protected Control m_MouseDownControl = null;

		protected abstract void OnShowPopup( Form oForm, Control oMouseDownControl, Point ptLocation );
		public abstract void FireFormActivated( Form oForm );

		/// <summary>
		/// The view, form and mouse-down control are stored before OnShowPopup runs, so the
		/// subclass can read View, PropertyForm and m_MouseDownControl while it builds the popup.
		/// </summary>
		public void ShowPopup(CView oView, Form oForm, Control oMouseDownControl, Point ptLocation )
		{
			myView = oView;
			if ( m_PropertyForm != oForm )
			{
				m_PropertyForm = oForm;
			}

			m_MouseDownControl = oMouseDownControl; 
			// The location is handed straight to the subclass and is not kept, unlike the other
			// arguments.
			OnShowPopup( oForm, oMouseDownControl, ptLocation );
		}

		public Form PropertyForm { get { return m_PropertyForm; } }

		private CView myView = null;

		public CView View { get { return myView; } }
	}
	#endregion
}
