/*
 * Drives an enabled action object under the pointer through a press-drag-release cycle. CanStart
 * and Start both look up the object at the last input point. Moves report adjustments, release
 * reports the action, and cancel reports a cancellation. Stop clears the object's activated flag
 * and the tool's references.
 */
using System.Windows.Forms;

namespace RENRITIA.DrawLib.GraphControls.RoomGrid
{
	public class CRoomToolAction : CRoomGridTool
	{
		public CRoomToolAction(CRoomGrid oGrid)
			: base(oGrid)
		{

		}
		public bool AdjustedAutomatically
		{
			get { return myAdjustedAutomatically; }
			set { myAdjustedAutomatically = value; }
		}

		/// <summary>
		/// PickActionObject also sets CurrentObject as a side effect, so this check already changes
		/// tool state.
		/// </summary>
		public override bool CanStart()
		{
			return !FirstInput.IsContextButton && PickActionObject() != null;
		}
		/// <summary>
		/// Picks the object again, because the input may have changed since CanStart. If nothing is
		/// found, the tool stops instead of running with a null object.
		/// </summary>
		public override void Start()
		{
			ActionObject = PickActionObject();
			if (ActionObject == null)
			{
				StopTool();
			}
			else
			{
				ActionObject.ActionActivated = true;
				ActionObject.OnActionActivated(Grid, LastInput);
			}
		}

		public IRoomActionObject ActionObject
		{
			get { return myActionObject; }
			set { myActionObject = value; }
		}

		/// <summary>
		/// Returns a cell only when it implements IRoomActionObject and has ActionEnabled set;
		/// otherwise it returns null and leaves CurrentObject unchanged.
		/// </summary>
		public virtual IRoomActionObject PickActionObject()
		{
			CRoomGridCell oGB = Grid.PickCellByLocation(LastInput.ViewPoint);

			if (oGB != null)
			{

				IRoomActionObject oAAO = oGB as IRoomActionObject;
				if (oAAO != null && oAAO.ActionEnabled)
				{
					CurrentObject = oGB;
					return oAAO;
				}
			}
			return null;
		}

		public override void Stop()
		{
			StopAutoAdjusting();
			if (ActionObject != null)
			{
				ActionObject.ActionActivated = false;
			}

			ActionObject = null;
			CurrentObject = null;
		}

		public override void DoMouseMove()
		{
			if (ActionObject != null)
			{
				ActionObject.OnActionAdjusted(Grid, LastInput);
			}
		}
		/// <summary>
		/// Commits the action with the release input, then ends the tool, which leads to Stop and
		/// the clearing of the activated flag.
		/// </summary>
		public override void DoMouseUp()
		{
			if (ActionObject != null)
			{
				ActionObject.OnAction(Grid, LastInput);
			}
		
			StopTool();
		}
		/// <summary>
		/// Notifies the object before the base call stops the tool, while ActionObject is still
		/// set.
		/// </summary>
		public override void DoCancelMouse()
		{
			if (ActionObject != null)
			{
				ActionObject.OnActionCancelled(Grid);
			}
			base.DoCancelMouse();
		}

		public virtual void StartAutoAdjusting()
		{
			Grid.DoAutoAction();
		}
		public virtual void StopAutoAdjusting()
		{
			Grid.StopAutoScroll();
			AdjustedAutomatically = false;
		}

		/// <summary>
		/// Raises the flag only for the duration of the callback, so OnActionAdjusted can tell
		/// timer-driven adjustments from real mouse moves.
		/// </summary>
		internal void AutoAdjust()
		{
			if (ActionObject != null)
			{
				AdjustedAutomatically = true;
				ActionObject.OnActionAdjusted(Grid, LastInput);
				AdjustedAutomatically = false;
			}
		}

		#region members
		private IRoomActionObject myActionObject;
		private bool myAdjustedAutomatically;
		#endregion
	}
}
