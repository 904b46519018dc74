using System.Drawing; 

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// A response curve's data with two pens. LinePen picks a pen by IsActive.
    /// </summary>
    public class FreqCurve
    {
        public float[] Ys;
        public PointF[] Points;
        public bool IsActive;
        public Pen LinePen
        {
            get { return IsActive ? _ActivePen : _DeactivePen; }
        }

        Pen _ActivePen;
        Pen _DeactivePen;

        public FreqCurve()
            : this(true)
        {
        }
        public FreqCurve(bool isActive) 
        {
            IsActive = isActive;
            // Colors are read from the current config once, here. Later config changes don't reach
            // an existing curve.
            _ActivePen = new Pen(AppCfg.Current.Graph_active_curvecolor, 1f);
            _DeactivePen = new Pen(AppCfg.Current.Graph_inactive_curvecolor, 1f); 
        }
        public void Activate()
        {
            IsActive = true;
        }
        public void Deactivate()
        {
            IsActive = false;
        }
        public void SetActivePen(Pen pen)
        {
            _ActivePen = pen;
        }
        public void SetDeactivePen(Pen pen)
        {
            _DeactivePen = pen;
        }
    }
}
