/*
 * Two color-wheel controls, one for HSB and one for HSL, that map hue to the angle around the
 * center and saturation to the distance from it; the user picks a color by clicking or dragging.
 * Each control caches two bitmaps: the wheel, rendered pixel by pixel only when a dirty flag is
 * set, and a small cursor square drawn at the selected point. Mouse input goes through
 * SetSelectionPoint into the Color setter, which raises ColorChanged, moves the cursor and, in
 * Dynamic mode, redraws the wheel when the color's brightness or luminance differs from the value
 * last drawn. Resizing drops both bitmaps so that OnPaint recreates them at the new size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Node.Draw
{
    /// <summary>
    /// A control which allows you to select a color by associating it with a area in a color wheel.
    /// </summary>
    [System.ComponentModel.DefaultEvent("ColorChanged")]
    [System.ComponentModel.ToolboxItem(true)]
    class CHsbColorWheel : Control 
    {
        #region Drawing Variables
        /// <summary>
        /// This is the wheel's dirty flag; it starts true so the first paint renders the wheel, and
        /// DrawWheel clears it.
        /// </summary>
        private bool myUpdateWheel = true;
        private bool myUpdateCursor = true;
        /// <summary>
        /// This caches the wheel at full control size; when it is null, OnPaint must create it
        /// before drawing.
        /// </summary>
        private Bitmap myControlBitmap;
        private Graphics myControlGraphics;
        private Bitmap myCursorBitmap;
        private Graphics myCursorGraphics;
        #endregion

        #region Control Properties
        /// <summary>
        /// This is the size of both the cursor bitmap and the rectangle it is drawn into.
        /// </summary>
        private Size myCursorSize = new Size(5,5);
        protected CColor myColor;
        private bool myDynamic;
        private Pen myCursorColorPen = new Pen(System.Drawing.Color.Black);
        /// <summary>
        /// This brightness is used for the wheel only while Dynamic is false.
        /// </summary>
        private float myBrightness = 1.0f;
        /// <summary>
        /// This records the brightness the wheel bitmap was last rendered with, so OnColorChanged
        /// can tell whether a Dynamic wheel is out of date.
        /// </summary>
        private float myDrawnBrightness;
        #endregion

        #region Private Status Properties
        /// <summary>
        /// Set on a left-button press and cleared on release; mouse moves change the color only
        /// while it is set.
        /// </summary>
        private bool myDragging;
        /// <summary>
        /// This is where the cursor bitmap is drawn, in control coordinates, and it is also the
        /// area invalidated when the cursor moves.
        /// </summary>
        private Rectangle myCursorClip;
        /// <summary>
        /// This is the square bounding the wheel; it is computed only on resize, and DrawWheel
        /// scans only its pixels.
        /// </summary>
        private Rectangle myWheelClip;
        private Point Center
        {
            // Integer division is used, so a 101x80 control has its center at (50,40).
            get { return new Point(this.Width / 2, this.Height / 2); }
        }

        private int Radius
        {
            // This is half the smaller side, so a 101x80 control gets a radius of 40 and the wheel
            // always fits.
            get { return Math.Min(this.Height, this.Width) / 2; }
        }
        #endregion                  

        #region Public Properties
        public Size CursorSize
        {
            get { return myCursorSize; }
            set
            {
                if (myCursorSize != value)
                {           
                    myCursorSize = value;
                    // Dropping the cursor bitmap makes the next paint recreate it at the new size.
                    ReconstructCursorGraphics();                   
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual CColor Color
        {
            get { return myColor; }
            set
            {

                // Assigning an equal color raises no event and causes no redraw.
                if (!myColor.Equals(value))
                {
                    myColor = value;
                    RaiseColorChangedEvent();
                }
            }                      
        }

        public float Brightness
        {
            get { return myBrightness; }
            set
            {
                // The wheel is invalidated even though it only changes when Dynamic is false.
                if (myBrightness != value)
                {
                    myBrightness = value;
                    InvalidateWheel();
                }
            }
        }

        public bool Dynamic
        {
            get { return myDynamic; }
            set
            {
                // Switching modes changes which brightness DrawWheel uses, so the wheel is
                // redrawn.
                if (myDynamic != value)
                {
                    myDynamic = value;
                    InvalidateWheel();
                }
            }
        }
        #endregion

        #region Public Events
        public event EventHandler ColorChanged;
        /// <summary>
        /// These fire on left-button press and release, bracketing a drag.
        /// </summary>
        public event EventHandler MouseScrollStart;
        public event EventHandler MouseScrollFinish;
        #endregion

        #region Contructors
        public CHsbColorWheel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            // Center here uses the size at construction time; InvalidateCursor recomputes the clip
            // once the color changes.
            myCursorClip = new Rectangle(Center, CursorSize);            
        }
        #endregion

        #region Event Functions
        private void RaiseColorChangedEvent()
        {
            OnColorChanged(EventArgs.Empty);
        }

        protected virtual void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null) ColorChanged(this, e);
            // The new brightness is compared with the one last drawn, not with the previous color,
            // so changes to hue or saturation alone never trigger the costly full wheel render.
            if (Dynamic && myColor.HsbBrightness != myDrawnBrightness) InvalidateWheel();
            InvalidateCursor();
        }
        #endregion

        #region Window Events Functions
        protected override void OnPaint(PaintEventArgs e)
        {

            if (myControlBitmap == null)
                CreateBackgroundGraphics();

            if (myUpdateWheel)
                DrawWheel();
            
            // Only the invalidated part of the cached wheel is copied to the screen.
            e.Graphics.DrawImage(myControlBitmap,e.ClipRectangle,e.ClipRectangle,GraphicsUnit.Pixel);


            // The cursor is drawn after the wheel, so it always sits on top.
            if (myCursorBitmap == null)
                CreateCursorGraphics();

            if (myUpdateCursor)
                DrawCursor();
            
            e.Graphics.DrawImage(myCursorBitmap,myCursorClip , 0, 0, myCursorBitmap.Width, myCursorBitmap.Height, GraphicsUnit.Pixel);            
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // The center and radius both depend on the size, so the wheel and cursor caches are
            // rebuilt together.
            ReconstructBackgroundGraphics();
            ReconstructCursorGraphics();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            
            if (e.Button == MouseButtons.Left)
            {
                myDragging = true;
                // A press also picks the color under the pointer immediately, before any movement.
                SetSelectionPoint(new Point(e.X,e.Y));
                if (this.MouseScrollStart != null) this.MouseScrollStart(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (myDragging)
            {
                SetSelectionPoint(new Point(e.X, e.Y));
                // Update paints synchronously, so the cursor follows the pointer during a drag
                // instead of waiting for idle time.
                Update();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                myDragging = false;
                // The release point is applied as well, so the final color matches where the
                // button was let go.
                SetSelectionPoint(new Point(e.X,e.Y));
                if (this.MouseScrollFinish != null) this.MouseScrollFinish(this, EventArgs.Empty);
            }
        }
        #endregion
       
        #region Control Drawing Functions
        private void ReconstructBackgroundGraphics()
        {
            // A null bitmap makes OnPaint call CreateBackgroundGraphics, and the fresh wheel clip
            // makes the next DrawWheel cover the new square.
            myControlBitmap = null;
            RefreshWheelClip();
            InvalidateWheel();
        }

        private void CreateBackgroundGraphics()
        {
            if (myControlGraphics != null)
                myControlGraphics.Dispose();

            if (myControlBitmap != null)
                myControlBitmap.Dispose();

            // The bitmap matches the control's size, so wheel pixels use control coordinates
            // directly.
            myControlBitmap = new Bitmap(this.Width, this.Height);
            myControlGraphics = Graphics.FromImage(myControlBitmap);
        }


        private void InvalidateWheel()
        {
            myUpdateWheel = true;
            this.Invalidate(myWheelClip);
        }

        private void RefreshWheelClip()
        {            
            Point lCenter = Center;
            int lRadius = Radius;
            // For example, center (50,40) and radius 40 give Rectangle(10,0,80,80).
            myWheelClip = new Rectangle(lCenter.X - lRadius, lCenter.Y - lRadius, lRadius + lRadius, lRadius + lRadius);
        }

        private void DrawWheel()
        {
            // The flag is cleared first, so later invalidations during this render still mark the
            // wheel dirty.
            myUpdateWheel = false;
            myDrawnBrightness = myColor.HsbBrightness;
            int lRadius = Radius;
            Point lCenter = Center;
            // Each pixel in the square within the radius gets hue = angle in degrees from Atan2,
            // shifted into [0,360), and saturation = distance/radius in [0,1]. Because screen y
            // points down, a pixel straight below the center has angle 90, while one 40 pixels
            // right of center on a radius of 40 has hue 0 and saturation 1.
            for (int i = myWheelClip.X; i < myWheelClip.Width + myWheelClip.X; i++)
            {
                for (int j = myWheelClip.Y; j < myWheelClip.Height + myWheelClip.Y; j++)
                {
                    int xdist = i - lCenter.X;
                    int ydist = j - lCenter.Y;
                    float realdist = (float) Math.Sqrt(xdist * xdist + ydist * ydist);
                    // Pixels outside the circle are not written and keep what the bitmap already
                    // held.
                    if (realdist <= lRadius)
                    {
                        float angle = (float) (Math.Atan2(ydist, xdist) * 180.0 / Math.PI);
                        while (angle < 0) angle += 360;

                        float dist = realdist / lRadius;                        
                        System.Drawing.Color lColor;
                        if (Dynamic)
                        {
                            lColor = CColor.ColorFromHsb(angle, dist, myColor.HsbBrightness);
                        }
                        else
                        {
                            lColor = CColor.ColorFromHsb(angle, dist, Brightness);
                        }
                        // SetPixel is called once per pixel, so the cost grows with the area; this
                        // is why renders are gated by myUpdateWheel.
                        myControlBitmap.SetPixel(i, j, lColor);
                    }                    
                }                                 
            }
        }

        private void ReconstructCursorGraphics()
        {
            myCursorBitmap = null;
            InvalidateCursor();

        }

        private void CreateCursorGraphics()
        {
            if (myCursorGraphics != null)
                myCursorGraphics.Dispose();

            if (myCursorBitmap != null)
                myCursorBitmap.Dispose();

            myCursorBitmap = new Bitmap(CursorSize.Width, CursorSize.Height);
            myCursorGraphics = Graphics.FromImage(myCursorBitmap);
        }

        private void InvalidateCursor()
        {
            myUpdateCursor = true;
            // The old area is invalidated before the clip moves, so the wheel repaints over the
            // previous cursor; the new area is then invalidated so the cursor appears there.
            Invalidate(myCursorClip);                        
            RefreshCursorClip();
            Invalidate(myCursorClip);
        }

        private void RefreshCursorClip()
        {
            Point lPoint = GetSelectionPoint();
            // The square is centered on the point; a 5x5 cursor at (70,40) gives (68,38,5,5).
            myCursorClip = new Rectangle(lPoint.X - myCursorSize.Width / 2, lPoint.Y - myCursorSize.Height / 2, myCursorSize.Width, myCursorSize.Height);
        }

        private void DrawCursor()
        {
            myUpdateCursor = false;            
            // The outline is inset by one pixel so that its right and bottom edges fall inside the
            // bitmap.
            myCursorGraphics.DrawRectangle(myCursorColorPen, 0, 0, myCursorBitmap.Width - 1, myCursorBitmap.Height - 1);
        }

        /// <summary>
        /// This reverses SetSelectionPoint: radius times saturation gives the distance, and the hue
        /// in degrees is converted to radians. For example, hue 90, saturation 0.5, radius 40 and
        /// center (50,40) give (50,60).
        /// </summary>
        private Point GetSelectionPoint()
        {
            float lDist = Radius * Color.HsbSaturation;
            double lAng = Color.HsbHue * Math.PI / 180.0f;
            int lx = (int)Math.Round(lDist * Math.Cos(lAng));
            int ly = (int)Math.Round(lDist * Math.Sin(lAng));
            Point lPoint = Center;
            return new Point(lPoint.X + lx, lPoint.Y + ly);
        }

        private void SetSelectionPoint(Point p)
        {
            Point lCenter = Center;
            int lRadius = Radius;
            int dx = p.X - lCenter.X;
            int dy = p.Y - lCenter.Y;
            float realdist = (float)Math.Sqrt(dx * dx + dy * dy);
            float lAngle = (float)(Math.Atan2(dy, dx) * 180.0 / Math.PI);
            while (lAngle < 0) lAngle += 360;

            // Points outside the circle clamp saturation to 1 but keep their angle, so dragging
            // past the edge slides along the rim.
            float fraction = realdist > lRadius ? 1.0f : realdist / lRadius;
            CColor lNewColor = myColor;
            // Only hue and saturation come from the pointer; the brightness is kept from the
            // current color.
            lNewColor.SetHsb(lAngle, fraction, myColor.HsbBrightness);
            // The color is assigned through the property rather than the field, so the setter's
            // change check and event apply.
            Color = lNewColor;
        }


        #endregion
    }

    /// <summary>
    /// A control which allows you to select a color by associating it with a area in a color wheel.
    /// </summary>
    [System.ComponentModel.DefaultEvent("ColorChanged")]
    [System.ComponentModel.ToolboxItem(true)]
    class CHslColorWheel : Control
    {
        #region Drawing Variables
        /// <summary>
        /// This class uses the same caching and dirty-flag scheme as CHsbColorWheel, with luminance
        /// in place of brightness.
        /// </summary>
        private bool myUpdateWheel = true;
        private bool myUpdateCursor = true;
        private Bitmap myControlBitmap;
        private Graphics myControlGraphics;
        private Bitmap myCursorBitmap;
        private Graphics myCursorGraphics;
        #endregion

        #region Control Properties
        private Size myCursorSize = new Size(5,5);
        protected CColor myColor;
        private bool myDynamic;
        private Pen myCursorColorPen = new Pen(System.Drawing.Color.Black);
        /// <summary>
        /// This luminance is used for the wheel only while Dynamic is false.
        /// </summary>
        private float myLuminance = 0.5f;
        /// <summary>
        /// This records the luminance the wheel was last rendered with, for the check in
        /// OnColorChanged.
        /// </summary>
        private float myDrawnLuminance;
        #endregion

        #region Private Status Properties
        private bool myDragging = false;
        private Rectangle myCursorClip;
        private Rectangle myWheelClip;

        private Point Center
        {
            get { return new Point(this.Width / 2, this.Height / 2); }
        }

        private int Radius
        {
            get { return Math.Min(this.Height, this.Width) / 2; }
        }
        #endregion

        #region Public Properties

        public Size CursorSize
        {
            get { return myCursorSize; }
            set
            {
                if (myCursorSize != value)
                {
                    myCursorSize = value;
                    ReconstructCursorGraphics();                   
                }
            }
        }

        [System.ComponentModel.Browsable(false)]
        public virtual CColor Color
        {
            get { return myColor;}
            set
            {                
                if (!myColor.Equals(value))
                {
                    myColor = value;
                    RaiseColorChangedEvent();
                }
            }            
        }

        public float Luminance
        {
            get { return myLuminance; }
            set
            {
                // This setter invalidates the wheel on every assignment, even of the same value.
                myLuminance = value;
                InvalidateWheel();
            }
        }

        public bool Dynamic
        {
            get { return myDynamic; }
            set
            {
                if (myDynamic != value)
                {
                    myDynamic = value;
                    InvalidateWheel();
                }
            }
        }
        #endregion

        #region Public Events
        public event EventHandler ColorChanged;
        public event EventHandler MouseScrollStart;
        public event EventHandler MouseScrollFinish;
        #endregion

        #region Contructors
        public CHslColorWheel()
        {
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            myCursorClip = new Rectangle(Center, CursorSize);            
        }
        #endregion

        #region Event Functions

        private void RaiseColorChangedEvent()
        {
            OnColorChanged(EventArgs.Empty);
        }

        protected virtual void OnColorChanged(EventArgs e)
        {
            if (ColorChanged != null) ColorChanged(this, e);
            // The wheel is re-rendered only when a Dynamic wheel's luminance no longer matches
            // what was drawn; the cursor always moves.
            if (Dynamic && myColor.HslLuminance != myDrawnLuminance) InvalidateWheel();
            InvalidateCursor();
        }
        #endregion

        #region Window Events Functions
        protected override void OnPaint(PaintEventArgs e)
        {
            if (myControlBitmap == null)
                CreateBackgroundGraphics();

            if (myUpdateWheel)
                DrawWheel();

            e.Graphics.DrawImage(myControlBitmap, e.ClipRectangle, e.ClipRectangle, GraphicsUnit.Pixel);


            if (myCursorBitmap == null)
                CreateCursorGraphics();

            if (myUpdateCursor)
                DrawCursor();

            // The cursor bitmap is drawn last, over the wheel, at myCursorClip.
            e.Graphics.DrawImage(myCursorBitmap, myCursorClip, 0, 0, myCursorBitmap.Width, myCursorBitmap.Height, GraphicsUnit.Pixel);            
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ReconstructBackgroundGraphics();
            ReconstructCursorGraphics();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left)
            {
                myDragging = true;
                SetSelectionPoint(new Point(e.X,e.Y));
                if (this.MouseScrollStart != null) this.MouseScrollStart(this, EventArgs.Empty);
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (myDragging)
            {
                SetSelectionPoint(new Point(e.X, e.Y));
                // A synchronous repaint keeps the cursor under the pointer while dragging.
                Update();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                myDragging = false;

                SetSelectionPoint(new Point(e.X,e.Y));
                if (this.MouseScrollFinish != null) this.MouseScrollFinish(this, EventArgs.Empty);
            }
        }
        #endregion

        #region Control Drawing Functions
        private void ReconstructBackgroundGraphics()
        {
            myControlBitmap = null;
            RefreshWheelClip();
            InvalidateWheel();
        }

        private void CreateBackgroundGraphics()
        {
            if (myControlGraphics != null)
                myControlGraphics.Dispose();

            if (myControlBitmap != null)
                myControlBitmap.Dispose();

            myControlBitmap = new Bitmap(this.Width, this.Height);
            myControlGraphics = Graphics.FromImage(myControlBitmap);
        }


        private void InvalidateWheel()
        {
            myUpdateWheel = true;
            this.Invalidate(myWheelClip);
        }

        private void RefreshWheelClip()
        {            
            Point lCenter = Center;
            int lRadius = Radius;
            // This square bounds the circle that DrawWheel fills.
            myWheelClip = new Rectangle(lCenter.X - lRadius, lCenter.Y - lRadius, lRadius + lRadius, lRadius + lRadius);
        }

        /// <summary>
        /// Angle becomes hue and distance over radius becomes saturation, exactly as in the HSB
        /// wheel, but colors are built with ColorFromHsl.
        /// </summary>
        private void DrawWheel()
        {
            myUpdateWheel = false;
            myDrawnLuminance = myColor.HslLuminance;
            int lRadius = Radius;
            Point lCenter = Center;
            for (int i = myWheelClip.X; i < myWheelClip.Width + myWheelClip.X; i++)
            {
                for (int j = myWheelClip.Y; j < myWheelClip.Height + myWheelClip.Y; j++)
                {
                    int xdist = i - lCenter.X;
                    int ydist = j - lCenter.Y;
                    float realdist = (float) Math.Sqrt(xdist * xdist + ydist * ydist);
                    if (realdist <= lRadius)
                    {
                        float angle = (float) (Math.Atan2(ydist, xdist) * 180.0 / Math.PI);
                        while (angle < 0) angle += 360;

                        float dist = realdist / lRadius;                        
                        System.Drawing.Color lColor;
                        if (Dynamic)
                        {
                            lColor = CColor.ColorFromHsl(angle, dist, myColor.HslLuminance);
                        }
                        else
                        {
                            lColor = CColor.ColorFromHsl(angle, dist, Luminance);
                        }
                        myControlBitmap.SetPixel(i, j, lColor);
                    }                    
                }                                 
            }
        }

        private void ReconstructCursorGraphics()
        {
            myCursorBitmap = null;
            InvalidateCursor();

        }

        private void CreateCursorGraphics()
        {
            if (myCursorGraphics != null)
                myCursorGraphics.Dispose();

            if (myCursorBitmap != null)
                myCursorBitmap.Dispose();

            myCursorBitmap = new Bitmap(CursorSize.Width, CursorSize.Height);
            myCursorGraphics = Graphics.FromImage(myCursorBitmap);
        }

        private void InvalidateCursor()
        {
            myUpdateCursor = true;
            // The old cursor area is invalidated, then the clip is moved and the new area
            // invalidated; reversing this order would leave the old cursor on screen.
            Invalidate(myCursorClip);
            RefreshCursorClip();
            Invalidate(myCursorClip);
        }

        private void RefreshCursorClip()
        {
            Point lPoint = GetSelectionPoint();
            myCursorClip = new Rectangle(lPoint.X - myCursorSize.Width / 2, lPoint.Y - myCursorSize.Height / 2, myCursorSize.Width, myCursorSize.Height);
        }

        private void DrawCursor()
        {
            myUpdateCursor = false;            
            myCursorGraphics.DrawRectangle(myCursorColorPen, 0, 0, myCursorBitmap.Width - 1, myCursorBitmap.Height - 1);            
        }

        private Point GetSelectionPoint()
        {
            // HSL saturation sets the distance from the center, so a color with saturation 0 puts
            // the cursor at the center.
            float lDist = Radius * Color.HslSaturation;
            double lAng = Color.HslHue * Math.PI / 180.0f;
            int lx = (int) Math.Round(lDist * Math.Cos(lAng));
            int ly = (int) Math.Round(lDist * Math.Sin(lAng));
            Point lPoint = Center;
            return new Point(lPoint.X + lx, lPoint.Y + ly);
        }

        private void SetSelectionPoint(Point p)
        {
            Point lCenter = Center;
            int lRadius = Radius;
            int dx = p.X - lCenter.X;
            int dy = p.Y - lCenter.Y;
            float realdist = (float) Math.Sqrt(dx * dx + dy * dy);
            float lAngle = (float) (Math.Atan2(dy, dx) * 180.0 / Math.PI);
            while (lAngle < 0) lAngle += 360;

            // Saturation is clamped to 1 outside the circle while the angle is kept.
            float fraction = realdist > lRadius ? 1.0f : realdist / lRadius;
            CColor lNewColor = myColor;
            // Luminance is taken from the current color, so dragging changes only hue and
            // saturation.
            lNewColor.SetHsl(lAngle, fraction, myColor.HslLuminance);
            Color = lNewColor;
        }


        #endregion
    }
}
