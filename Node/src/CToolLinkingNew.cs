/*
 * Drives the drawing of a new link, or the rewiring of an existing one, by dragging from a port in
 * a CView, with extra multi-link editing through myMultiLinkManager. CanStart picks the port under
 * the first press and caches it in OriginalStartPort, which Start, DoMouseUp and the one-to-many
 * key command reuse as the fixed end. While the drag goes on, left clicks away from ports add bend
 * points, and arrow keys are passed to the manager. A release on a port completes the link; a
 * release elsewhere stops the tool only on a double click.
 */
using System; using System.Drawing; using System.Windows.Forms; namespace Node {

    [Serializable()]
    public class CToolLinkingNew : CToolLinking
    {
        public CToolLinkingNew(CView v)
            : base(v)
        {
        }

        /// <summary>
        /// OriginalStartPort is set even when this returns false, so a refused start still leaves
        /// it holding the port under the press, or null. The port qualifies if it can be either
        /// end.
        /// </summary>
        public override bool CanStart()
        {
            if (this.FirstInput.IsContextButton) return false;

            if (!this.View.CanLinkObjects()) return false;

            IPort port1 = this.PickPort(this.FirstInput.DocPoint);
            OriginalStartPort = port1;
            return  ((port1 != null) && (this.IsValidFromPort(port1) || this.IsValidToPort(port1)));
        }

        public override void Start()
        {
            base.Start();
            // The preview is anchored at the port cached by CanStart, so CanStart must have run
            // first for this press.
            this.StartNewLink(OriginalStartPort, this.LastInput.DocPoint);
        }

        public override void DoMouseUp()
        {
            // With no port near the release, the tool stays active so later clicks can add bend
            // points, unless this release completes a double click.
            IPort bestport = this.PickNearestPort(this.LastInput.DocPoint);
            bool didnewlink = false;
            bool isdoubleclick = false;
            if (bestport != null)
            {
                // myLinkingNew chooses between creating a link and rewiring this.Link. Forwards
                // puts OriginalStartPort at the from end when true and at the to end when false.
                if (this.myLinkingNew)
                {
                    if (this.Forwards)
                    {
                        this.DoNewLink(OriginalStartPort, bestport);
                    }
                    else
                    {
                        this.DoNewLink(bestport, OriginalStartPort);
                    }
                    // The manager is told of the target port only for new links, not for relinks.
                    this.myMultiLinkManager.DoNewLink(bestport);
                }
                else
                {
                    if (this.Forwards)
                    {
                        this.DoRelink(this.Link, OriginalStartPort, bestport);                        
                    }
                    else
                    {
                        this.DoRelink(this.Link, bestport, OriginalStartPort);                                                
                    }
                }
                didnewlink = true;
            }
            else
            {
                didnewlink = false;
                if (this.IsDoubleClick) {
                    isdoubleclick = true;
                }
            }

            if (didnewlink || isdoubleclick) {
                this.StopTool();
                this.View.PortSelection.Clear();
            }
        }

        public override void DoMouseDown()
        {
            base.DoMouseDown();
            CLink link = this.Link as CLink;
			
			// Bend points are added only while a link is being drawn, on left clicks that land
			// away from any port.
			if (null != link)
			{
				if (LastInput.Buttons == MouseButtons.Left)
				{					
					IPort bestport = this.PickNearestPort(base.LastInput.DocPoint);
					if (bestport == null)
					{
						PointF end = base.View.SnapPoint(base.LastInput.DocPoint, this.CurrentObject);
						// Comparing with the last snapped point keeps a repeated click at the same
						// snapped position from adding a duplicate bend point.
						if (myMultiLinkManager.OldMouseDownPtSnap != end)
						{
							// After an arrow key, while the manager holds links, the snapped
							// Bounds.Location of the far port's object replaces the mouse
							// position. That port is ToPort going forward and FromPort otherwise.
							if (myMultiLinkManager.LinkCount > 0 && (myMultiLinkManager.KeyDownCode == Keys.Left || myMultiLinkManager.KeyDownCode == Keys.Right || myMultiLinkManager.KeyDownCode == Keys.Up || myMultiLinkManager.KeyDownCode == Keys.Down))
							{
								IPort endPort;
								if (this.Forwards)
									endPort = link.ToPort;
								else
									endPort = link.FromPort;
								end = this.View.SnapPoint(endPort.CObject.Bounds.Location, this.CurrentObject);
							}
							link.InsertPointBratavia(this.Forwards, end);
							myMultiLinkManager.InsertPointBratavia(this.Forwards, this.StartPort, this.EndPort, end, bestport);
							// While this flag is set, DoKeyDown and DoKeyUp pass no arrow keys to
							// the manager.
							myMultiLinkManager.InsertPointsJustNow = true;
							myMultiLinkManager.OldMouseDownPtSnap = end;
						}
					}
				}

			}
        }

        public override void DoKeyDown()
        {
            // Left and Right reach the manager only in left-right mode, and Up and Down only
            // outside it. Both need at least one link.
            if (this.LastInput.Key == Keys.Left || this.LastInput.Key == Keys.Right)
            {
                if (this.myMultiLinkManager.LinkCount < 1)
                    return ;
                if (this.myMultiLinkManager.IsLeftRight() && !this.myMultiLinkManager.InsertPointsJustNow)
                {
                    this.myMultiLinkManager.DoKeyDown(this.LastInput.Key);
                }
            }
            else if (this.LastInput.Key == Keys.Up || this.LastInput.Key == Keys.Down)
            {
                if (this.myMultiLinkManager.LinkCount < 1)
                    return ;
                if (!this.myMultiLinkManager.IsLeftRight() && !this.myMultiLinkManager.InsertPointsJustNow)
                {
                    this.myMultiLinkManager.DoKeyDown(this.LastInput.Key);
                }
            }
            else if ((LastInput.Key >= Keys.D1 && LastInput.Key <= Keys.D9) || (LastInput.Key >= Keys.NumPad1 && LastInput.Key <= Keys.NumPad9))
            {
                // number counts from zero. D1 or NumPad1 gives 0, so key 1 never acts, key 4 gives
                // 3 and key 9 gives 8.
                int number = 0;
                if (LastInput.Key >= Keys.D1 && LastInput.Key <= Keys.D9)
                {
                    number = LastInput.Key - Keys.D1;
                }
                else
                {
                    number = LastInput.Key - Keys.NumPad1;
                }
                if ((number != 0) && myMultiLinkManager.CanOneToMultiLinks())
                {
                    PointF end = this.View.SnapPoint(this.LastInput.DocPoint, this.CurrentObject);

                    // The as cast gives null when the start port is not a UnitNodePort, and that
                    // null is passed on unchanged.
                    UnitNodePort port = OriginalStartPort as UnitNodePort;
                    this.myMultiLinkManager.CreateOneToMultiLinks(port, end, this.Forwards, number);
                }
            }
            else
            {
                base.DoKeyDown();
            }
        }

        public override void DoKeyUp()
        {
            // The two branches together pass the release on whenever InsertPointsJustNow is false,
            // whatever IsLeftRight returns.
            if (this.myMultiLinkManager.LinkCount < 1)
                return ;
            if (this.myMultiLinkManager.IsLeftRight() && !this.myMultiLinkManager.InsertPointsJustNow)
                this.myMultiLinkManager.DoKeyUp();
            else 
                if (!this.myMultiLinkManager.IsLeftRight() && !this.myMultiLinkManager.InsertPointsJustNow)
                this.myMultiLinkManager.DoKeyUp();
        }
    }
}
