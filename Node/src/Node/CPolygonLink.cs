/*
 * Computes and edits the point list of a link from its ports' spots, orthogonality, self-loop
 * state and curviness. CalculateStroke reuses the existing intermediate points when AdjustPoints
 * can fit them to new end points, and otherwise rebuilds the whole list. DoResize turns handle
 * drags into point moves and keeps orthogonal segments axis-aligned by also moving neighbouring
 * points. Both methods store points through the overridden SetPoint, which clamps coordinates to
 * be non-negative.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Node {
    [Serializable]
    public class CPolygonLink : CLink {

        /// <summary>
        /// The method returns with no change if either port or its object is null. Spots are read
        /// only from CPort objects; any other object counts as spot 0.
        /// </summary>
        public override void CalculateStroke() {
            IPort myIFromPort = FromPort;
            IPort myIToPort = ToPort;
            if (myIFromPort == null || myIToPort == null) return;
            CObject FromObj = myIFromPort.CObject;
            CObject ToObj = myIToPort.CObject;
            if (FromObj == null || ToObj == null) return;
            CPort fromPort = FromObj as CPort;
            CPort toPort = ToObj as CPort;
            int num_pts = PointsCount;
            int fs = fromPort != null ? fromPort.FromSpot : 0;
            int ts = toPort != null ? toPort.ToSpot : 0;

            bool sl = IsSelfLoop;
            bool o = Orthogonal;
            bool bezier = this.Style == CStrokeStyle.Bezier;
            // manualAdjust is true when the style equals Calculate. In that case every branch that
            // tries to keep existing points through AdjustPoints is skipped.
            bool manualAdjust = this.AdjustingStyle == CLinkAdjustingStyle.Calculate;
            float cur = Curviness;

            // The entry values are saved and restored at the end. Changing and Changed fire only
            // when updates were not already suspended on entry, so nested calls are reported once,
            // by the outermost call.
            bool suspendsUpdates = SuspendsUpdates;
            bool init = Initializing;
            if (!suspendsUpdates) {
#pragma warning disable 0612, 0618
                Changing(ChangedAllPoints);
#pragma warning restore 0612, 0618
            }
            SuspendsUpdates = true;
            Initializing = true;

            // Treat as a simple two-point link
            if (((fromPort == null) || (toPort == null)) || (!o && (fs == 0) && (ts == 0) && !sl)) {
                bool adjusted = false;
                // With at least three points, only the two end points are recomputed. A non-port
                // end uses the intersection of its object's outline with the line toward the other
                // end, and falls back to its centre if there is none. The to-end is computed
                // against the already adjusted from-end, so the order of these steps matters.
                if (!manualAdjust && num_pts >= 3) {
                    PointF fromPC = FromObj.Center;
                    PointF toPC = ToObj.Center;
                    if (fromPort == null) {
                        if (!FromObj.GetNearestIntersectionPoint(toPC, fromPC, out fromPC)) {
                            fromPC = FromObj.Center;
                        }
                    }
                    else {
                        fromPC = fromPort.GetFromLinkPoint(AbstractLink);
                    }
                    if (toPort == null) {
                        if (!ToObj.GetNearestIntersectionPoint(fromPC, toPC, out toPC)) {
                            toPC = ToObj.Center;
                        }
                    }
                    else {
                        toPC = toPort.GetToLinkPoint(AbstractLink);
                    }
                    adjusted = AdjustPoints(0, fromPC, num_pts - 1, toPC);
                }
                if (!adjusted) {
                    if (bezier) {
                        CalculateBezierNoSpot(FromObj, fromPort, ToObj, toPort);
                    }
                    else {
                        CalculateLineNoSpot(FromObj, fromPort, ToObj, toPort);
                    }
                }
            }
            else { // more complicated cases
                // Because | binds tighter than &&, this reads as manualAdjust && ((o &&
                // AvoidsNodes) | sl).
                if (manualAdjust && (o && AvoidsNodes) | sl) ClearPoints();
                // default straight link
                PointF np = fromPort.GetFromLinkPoint(AbstractLink);
                float xfrom = 0.0F;
                float yfrom = 0.0F;
                // remember angle for final spot
                float sav_ang = 0.0F;
                // generate from-side point/vertex
                if (o || fs != 0 || sl) {
                    float fsl = fromPort.GetFromEndSegmentLength(AbstractLink);
                    float a = fromPort.GetFromLinkDir(AbstractLink);
                    if (sl) {
                        a -= o ? (float)90 : (float)30;
                        if (cur < 0f) a -= 180f;
                        if (a < 0f) a += 360f;
                    }
                    sav_ang = a;
                    if (bezier) fsl += 15.0F;
                    if (sl) fsl += System.Math.Abs(cur);
                    if (a == 0f) xfrom = fsl;
                    else if (a == 90f) yfrom = fsl;
                    else if (a == 180f) xfrom = -fsl;
                    else if (a == 270f) yfrom = -fsl;
                    else {
                        xfrom = fsl * (float)System.Math.Cos(a * Math.PI / 180f);
                        yfrom = fsl * (float)System.Math.Sin(a * Math.PI / 180f);
                    }
                    // With no from spot, the start point is re-picked from a point 1000 offsets
                    // away along the direction, so the loop leaves the port on that side.
                    if (fs == 0 && sl) { // only case where initial point could be overridden
                        np = fromPort.GetLinkPointFromPoint(new PointF(np.X + xfrom * 1000, np.Y + yfrom * 1000));
                    }
                }

                // default straight link
                PointF tp = toPort.GetToLinkPoint(AbstractLink);
                float xto = 0.0F;
                float yto = 0.0F;
                // remember angle for final spot
                float sav_toang = 0.0F;
                float ttl = toPort.GetToEndSegmentLength(AbstractLink);
                // generate to-side point/vertex
                if (o || ts != 0 || sl) {
                    float a = toPort.GetToLinkDir(AbstractLink);
                    if (sl) {
                        a += o ? (float)0 : (float)30;
                        if (cur < 0f) a += 180f;
                        if (a > 360f) a -= 360f;
                    }
                    sav_toang = a;
                    if (bezier) ttl += 15.0F;
                    if (sl) ttl += System.Math.Abs(cur);
                    if (a == 0f) xto = ttl;
                    else if (a == 90f) yto = ttl;
                    else if (a == 180f) xto = -ttl;
                    else if (a == 270f) yto = -ttl;
                    else {
                        xto = ttl * (float)System.Math.Cos(a * Math.PI / 180f);
                        yto = ttl * (float)System.Math.Sin(a * Math.PI / 180f);
                    }
                    if (ts == 0 && sl) { // only case where initial point could be overridden
                        tp = toPort.GetLinkPointFromPoint(new PointF(tp.X + xto * 1000, tp.Y + yto * 1000));
                    }
                }

                // generate from-side point
                PointF newfpt = np;
                if (o || fs != 0 || sl) {
                    newfpt = new PointF(np.X + xfrom, np.Y + yfrom);
                }

                // generate to-side point
                PointF newtpt = tp;
                if (o || ts != 0 || sl) {
                    newtpt = new PointF(tp.X + xto, tp.Y + yto);
                }

                // add points
                if (!manualAdjust && !o && fs == 0 && num_pts > 3 && this.AdjustPoints(0, np, num_pts - 2, newtpt)) {
                    SetPoint(num_pts - 1, tp);
                }
                else if (!manualAdjust && !o && ts == 0 && num_pts > 3 && this.AdjustPoints(1, newfpt, num_pts - 1, tp)) {
                    SetPoint(0, np);
                }
                else if (!manualAdjust && !o && num_pts > 4 && this.AdjustPoints(1, newfpt, num_pts - 2, newtpt)) {
                    SetPoint(0, np);
                    SetPoint(num_pts - 1, tp);
                }
                else if (!manualAdjust && o && num_pts >= 6 && !AvoidsNodes && this.AdjustPoints(1, newfpt, num_pts - 2, newtpt)) {
                    SetPoint(0, np);
                    SetPoint(num_pts - 1, tp);
                }
                else {
                    this.ClearPoints();
                    this.AddPoint(np);
                    if (o || fs != 0 || sl) this.AddPoint(newfpt);
                    if (o) AddOrthoPoints(newfpt, sav_ang, newtpt, sav_toang);
                    for (int i = 0; i < m_UserInsertedPoints.Count; i++) {
                        this.AddPoint(m_UserInsertedPoints[i]);
                    }
                    if (o || ts != 0 || sl) this.AddPoint(newtpt);
                    this.AddPoint(tp);
                }
            }

            // Bounds are marked stale before the flags are restored and Changed reads Bounds.
            InvalidBounds = true;
            Initializing = init;
            SuspendsUpdates = suspendsUpdates;
            if (!suspendsUpdates) {
                RectangleF newBounds = Bounds;
#pragma warning disable 0612, 0618
                Changed(ChangedAllPoints, 0, null, newBounds, 0, null, newBounds);
#pragma warning restore 0612, 0618
            }
        }

        /// <summary>
        /// Each axis is clamped separately, so (-5, 12) is stored as (0, 12). Every SetPoint call
        /// in this class goes through this override.
        /// </summary>
        public override void SetPoint(int i, PointF p) {
            if (p.X < 0) p.X = 0;
            if (p.Y < 0) p.Y = 0;
            base.SetPoint(i, p);
        }

        /// <summary>
        /// first and last are one index inside the pick range. Unless ResizesRealtime is set, only
        /// Finish or Cancel apply a change. Handle 32 moves the segment first..first+1 to the new
        /// Y, 256 moves it to the new X, 64 moves last-1..last to the new X, and 128 moves it to
        /// the new Y. Each moved point keeps its other coordinate from the point just outside the
        /// pair. Other codes below 8192 do nothing.
        /// </summary>
        public override void DoResize(CView view, RectangleF origRect, PointF newPoint, int whichHandle, CInputState evttype, SizeF min, SizeF max) {
            int first = FirstPickIndex + 1;
            int last = LastPickIndex - 1;
            if (!ResizesRealtime && evttype != CInputState.Finish && evttype != CInputState.Cancel) {
                // nothing changes until the gesture finishes or is cancelled
            }
            else if (whichHandle <= 64) {
              if (whichHandle == 32) {
                  SetPoint(first, new PointF(GetPoint(first - 1).X, newPoint.Y));
                  SetPoint(first + 1, new PointF(GetPoint(first + 2).X, newPoint.Y));
              }
              else if (whichHandle == 64) {
                  SetPoint(last - 1, new PointF(newPoint.X, GetPoint(last - 2).Y));
                  SetPoint(last, new PointF(newPoint.X, GetPoint(last + 1).Y));
              }
            }
            else if (whichHandle == 128) {
                SetPoint(last - 1, new PointF(GetPoint(last - 2).X, newPoint.Y));
                SetPoint(last, new PointF(GetPoint(last + 1).X, newPoint.Y));
            }
            else if (whichHandle == 256) {
                SetPoint(first, new PointF(newPoint.X, GetPoint(first - 1).Y));
                SetPoint(first + 1, new PointF(newPoint.X, GetPoint(first + 2).Y));
            }
            else if (PointsCount >= 2 && whichHandle >= 8192) {
                int num_pts = PointsCount;
                int whichPoint = whichHandle - 8192;
                if (whichPoint > 1000000) {
                    whichPoint -= 1000000;
                    PointF pold_vx = GetPoint(whichPoint);
                    if (Orthogonal) {
                        PointF pold_vx_m = GetPoint(whichPoint - 1);
                        PointF pold_vx_p = GetPoint(whichPoint + 1);
                        if (this.IsApprox(pold_vx_m.X, pold_vx.X) && this.IsApprox(pold_vx.Y, pold_vx_p.Y)) {
                            SetPoint(whichPoint, new PointF(pold_vx.X, newPoint.Y));
                            SetPoint(whichPoint + 1, new PointF(pold_vx_p.X, newPoint.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.Y, pold_vx.Y) && this.IsApprox(pold_vx.X, pold_vx_p.X)) {
                            SetPoint(whichPoint, new PointF(newPoint.X, pold_vx.Y));
                            SetPoint(whichPoint + 1, new PointF(newPoint.X, pold_vx_p.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.X, pold_vx.X) && this.IsApprox(pold_vx.X, pold_vx_p.X)) {
                            SetPoint(whichPoint, new PointF(pold_vx.X, newPoint.Y));
                            SetPoint(whichPoint + 1, new PointF(newPoint.X, pold_vx_p.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.Y, pold_vx.Y) && this.IsApprox(pold_vx.Y, pold_vx_p.Y)) {
                            SetPoint(whichPoint, new PointF(newPoint.X, pold_vx.Y));
                            SetPoint(whichPoint + 1, new PointF(pold_vx_p.X, newPoint.Y));
                        }
                    }
                }
                else {
                    // For an orthogonal link, the neighbours are shifted so that both adjoining
                    // segments stay axis-aligned. Example: if the previous point shares X with the
                    // vertex and the next point shares Y, the previous point takes newPoint.X and
                    // the next takes newPoint.Y.
                    PointF pold_vx = GetPoint(whichPoint);
                    if (Orthogonal) {
                        PointF pold_vx_m = GetPoint(whichPoint - 1);
                        PointF pold_vx_p = GetPoint(whichPoint + 1);
                        if (this.IsApprox(pold_vx_m.X, pold_vx.X) && this.IsApprox(pold_vx.Y, pold_vx_p.Y)) {
                            SetPoint(whichPoint - 1, new PointF(newPoint.X, pold_vx_m.Y));
                            SetPoint(whichPoint + 1, new PointF(pold_vx_p.X, newPoint.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.Y, pold_vx.Y) && this.IsApprox(pold_vx.X, pold_vx_p.X)) {
                            SetPoint(whichPoint - 1, new PointF(pold_vx_m.X, newPoint.Y));
                            SetPoint(whichPoint + 1, new PointF(newPoint.X, pold_vx_p.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.X, pold_vx.X) && this.IsApprox(pold_vx.X, pold_vx_p.X)) {
                            SetPoint(whichPoint - 1, new PointF(newPoint.X, pold_vx_m.Y));
                            SetPoint(whichPoint + 1, new PointF(newPoint.X, pold_vx_p.Y));
                        }
                        else if (this.IsApprox(pold_vx_m.Y, pold_vx.Y) && this.IsApprox(pold_vx.Y, pold_vx_p.Y)) {
                            SetPoint(whichPoint - 1, new PointF(pold_vx_m.X, newPoint.Y));
                            SetPoint(whichPoint + 1, new PointF(pold_vx_p.X, newPoint.Y));
                        }
                    }
                    if (evttype == CInputState.Finish) {
                        // On Finish, a vertex dropped onto another point is removed instead of
                        // moved. The early return skips the end-point re-snap below.
                        if (FindPointExcept(newPoint, whichPoint) > -1) { // remove point if co-located
                            RemovePoint(whichPoint);
                            return;
                        }
                    }
                    SetPoint(whichPoint, newPoint);
                }
                // num_pts was taken before any change. Dragging point or segment index 1, or index
                // num_pts-2, re-snaps the matching end to its port's link point, but only when
                // that port object is a CPort.
                if (num_pts >= 3) {
                    if (whichPoint == 1 && FromPort != null) {
                        CPort p = FromPort.CObject as CPort;
                        if (p != null) {
                            SetPoint(0, p.GetFromLinkPoint(AbstractLink));
                        }
                    }
                    if (whichPoint == num_pts - 2 && ToPort != null) {
                        CPort p = ToPort.CObject as CPort;
                        if (p != null) {
                            SetPoint(num_pts - 1, p.GetToLinkPoint(AbstractLink));
                        }
                    }
                }
            }
        }
    }
}
