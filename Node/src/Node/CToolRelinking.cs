/*
 * Lets the user drag one end of an existing link to another port. CanStart looks for a relink
 * handle under the first input. Handle 1025 sets Forwards true and handle 1024 sets it false,
 * which decides whether the new port takes the link's "to" or "from" place. Start hides the
 * current object's selection handles and begins the relink. On mouse up the link either reconnects
 * to the nearest port, is left loose at the picked point, or the tool keeps running so that later
 * left clicks add points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Node
{
	[Serializable]
	public class CToolRelinking : CToolLinking
	{
		[NonSerialized]
		private bool mySelectionHidden;
		/// <summary>
		/// Set when the mouse is released away from any port and AllowModifyFirstLastPoint is true.
		/// While it is set, DoMouseDown forwards to the base tool, and Reset clears it.
		/// </summary>
		private bool m_IsModifingLinker = false;
		[NonSerialized]
		private const bool C_AllowModifyFirstLastPoint = true;
		private bool m_AllowModifyFirstLastPoint = C_AllowModifyFirstLastPoint;
		public bool AllowModifyFirstLastPoint
		{
			get { return m_AllowModifyFirstLastPoint; }
			set { m_AllowModifyFirstLastPoint = value; }
		}
		public CToolRelinking(CView v) : base(v)
		{
			m_IsModifingLinker = false;
		}

		public override bool CanStart()
		{
			
			if (FirstInput.IsContextButton) return false;
			if (!View.CanLinkObjects()) return false;

			
			m_IsModifingLinker = false;
			IHandle h = PickRelinkHandle(FirstInput.DocPoint);
			if (h == null) return false;
			// Any other handle ID, including no relink handle at all, means this tool does not
			// start.
			if (h.HandleID==1024)
			{
				CurrentObject = h.HandledObject;
				ILink l = h.SelectedObject as ILink;
				// A CLink that wraps an abstract link is relinked through that abstract link.
				if (l is CLink && ((CLink)l).AbstractLink != null) l = ((CLink)l).AbstractLink;
				if (l == null) return false;
				Link = l;
				Forwards = false;				
				return true;
			}
			else if (h.HandleID==1025)
			{
				CurrentObject = h.HandledObject;
				ILink l = h.SelectedObject as ILink;
				if (l is CLink && ((CLink)l).AbstractLink != null) l = ((CLink)l).AbstractLink;
				if (l == null) return false;
				Link = l;
				Forwards = true;
				return true;
			}				
			return false;
		}

		public override void Start()
		{
			base.Start();

			// if there is a handle selected, turn if off
			CObject	Current = CurrentObject;
			// Handles are removed only when some exist, and mySelectionHidden records this so that
			// Stop can restore them.
			if (Current != null && Selection.GetHandleCount(Current) > 0)
			{
				mySelectionHidden = true; 
				Current.RemoveSelectionHandles(Selection);
			}


			// start the relink
			StartRelink(Link, Forwards, LastInput.DocPoint);
		}

		public virtual IHandle PickRelinkHandle(System.Drawing.PointF dc)
		{
			CObject o = View.PickObject(false, true, dc, true);
			return o as IHandle;
		}

		public override void Stop()
		{
			if (mySelectionHidden)
			{
				mySelectionHidden = false;
				CObject Current = CurrentObject;
				// Restores the selection only if the object still belongs to this view's document.
				if (Current != null && Current.Document == View.Document)
				{
					CObject Selected = Link.CObject;
					if (!Selection.Contains(Selected))
						Selection.Add(Selected);
					else
						Current.AddSelectionHandles(Selection, Selected);
				}
			}
			
			CurrentObject = null;
			base.Stop();
		}



		public override void DoMouseUp()
		{
			IPort p = PickNearestPort(LastInput.DocPoint);
			if (p != null)
			{
				if (Forwards)
					DoRelink(Link, OriginalStartPort, p);
				else
					DoRelink(Link, p, OriginalStartPort);

				StopTool();
				Reset();
			}
			else
			{
				
				// When flag is true, the tool finishes at once through DoNoRelink, and the dragged
				// end is left on whatever port PickPort returns there, if any.
				bool flag = false;
				//双击鼠标时，当移动到端口外面，释放鼠标，则连线仍然会悬空
				if (IsDoubleClick)
				{
					flag = true;
				}
				else
				{
					if (AllowModifyFirstLastPoint)
					{
						m_IsModifingLinker = true;
					}
					else
					{						
						flag = true;
					}					
				}
				if (flag)
				{
					IPort EndPort = PickPort(LastInput.DocPoint);
					if (Forwards)
						DoNoRelink(Link, OriginalStartPort, EndPort);
					else
					    DoNoRelink(Link, EndPort, OriginalStartPort);

					StopTool();
					Reset();
				}
				
				
			}
		}

		private void Reset()
		{
			View.PortSelection.Clear();
			m_IsModifingLinker = false;
		}
		/// <summary>
		/// 增加连线经过的端点
		/// </summary>
		public override void DoMouseDown()
		{
			// The base mouse-down handling runs only in point-adding mode.
			bool flag = m_IsModifingLinker;
			if (flag)
			{
			   base.DoMouseDown();
			}
			CLink link = Link as CLink;
			
			
			if (link != null && LastInput.Buttons == MouseButtons.Left)
			{
				
				IPort p = PickNearestPort(LastInput.DocPoint);
				// A left click away from every port inserts a snapped point on the link, on the
				// side chosen by Forwards.
				if (p == null)
				{
					PointF docPoint = View.SnapPoint(LastInput.DocPoint, CurrentObject);
					link.InsertPointBratavia(Forwards, docPoint);
				}
			}
		}
		public override void DoCancelMouse()
		{
			// Cancelling ends the tool the same way as releasing the mouse away from a port.
			IPort p = PickPort(LastInput.DocPoint);
			if (Forwards)
				DoNoRelink(Link, OriginalStartPort, p);
			else
				DoNoRelink(Link, p, OriginalStartPort);

			// Cancel any mouse events
			View.CursorName = "default";
			StopTool();
			Reset();
		}


	}
}
