/*
 * Draws a bulb image chosen by a four-value state, with an optional caption beside it, as a shape
 * attached to an IRoot. The four images are static, so every bulb shares them. The constructor and
 * GetImage load any null image from embedded resources, and SetImages or gSetImages replace them
 * for all bulbs at once. Setting State or AutoSize invalidates only when the value changes.
 * OnPaint then asks GetImage for the current state's image and places it either centered or to the
 * left of the text.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls
{
    /// <summary>
    /// 灯泡图形，用于显示开闭状态
    /// </summary>
    public class CBulb : TShape
	{
        /// <summary>
        /// Shared by all instances; null means not loaded yet, and GetImage reloads from resources
        /// whenever one is null.
        /// </summary>
        private static System.Drawing.Image g_bulb_off = null;
        private static System.Drawing.Image g_bulb_on = null;
        private static System.Drawing.Image g_bulb_peak = null;
        private static System.Drawing.Image g_bulb_warning = null;

        BulbState m_State = BulbState.Off;

        /// <summary>
        /// Side in pixels of the square each image is drawn into when AutoSize is false.
        /// </summary>
        const int C_ImageWH = 16;

        /// <summary>
        /// When true, images are drawn at their own pixel size; when false, they are scaled into a
        /// C_ImageWH square.
        /// </summary>
        bool m_AutoSize = true;
         
		#region Construction Methods
        public CBulb(IRoot oRoot, bool bAllocID=true)
            :base(oRoot, bAllocID)	
        {
            this.ForeColor = Color.DarkGray;

            if (g_bulb_off == null)
                g_bulb_off = global::RENRITIA.DrawLib.Properties.Resources.light_off;
            if (g_bulb_on == null)
                g_bulb_on = global::RENRITIA.DrawLib.Properties.Resources.light_on;
            if (g_bulb_peak == null)
                g_bulb_peak = global::RENRITIA.DrawLib.Properties.Resources.light_peak;
            if (g_bulb_warning == null)
                g_bulb_warning = global::RENRITIA.DrawLib.Properties.Resources.light_warning;
        }

        ~CBulb()
        {
        }

        /// <summary>
        /// Although this is an instance method, it replaces the static images, so it changes every
        /// bulb and not just this one.
        /// </summary>
        public void SetImages(Image imgLight_Off,Image imgLight_On, 
            Image imgLight_Peak,Image imgLight_Warning)
        {
            gSetImages(imgLight_Off,imgLight_On,imgLight_Peak,imgLight_Warning); 
        }

        public static void gSetImages(Image imgLight_Off,Image imgLight_On,
            Image imgLight_Peak,Image imgLight_Warning)
        {
            // A null argument keeps the current image for that state, so callers can replace just
            // some of the four.
            if(imgLight_Off!=null)
                g_bulb_off = imgLight_Off;
            if(imgLight_On!=null)
                g_bulb_on = imgLight_On; 
            if(imgLight_Peak != null)
            g_bulb_peak = imgLight_Peak;
            if(imgLight_Warning!=null)
            g_bulb_warning = imgLight_Warning;
        }

        public BulbState State
        {
            get { return m_State; }
            set
            {
                if (m_State != value) { m_State = value; Invalidate(); }
            }
        }

        public bool AutoSize
        {
            get { return m_AutoSize; }
            set
            {
                if (m_AutoSize != value)
                {
                    m_AutoSize = value;
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the shared image for the state, reloading it from resources if it is null. Any
        /// state value outside the four cases yields null, and OnPaint then draws nothing.
        /// </summary>
        public Image GetImage(BulbState eState)
        {
            switch (eState)
            {
                case BulbState.Off:
                    if (g_bulb_off == null)
                        g_bulb_off = global::RENRITIA.DrawLib.Properties.Resources.light_off;
                    return g_bulb_off ;

                case BulbState.On:
                    if(g_bulb_on==null)
                    g_bulb_on = global::RENRITIA.DrawLib.Properties.Resources.light_on;
                    return g_bulb_on ;

                case BulbState.Peak:
                    if(g_bulb_peak==null)
                    g_bulb_peak =global::RENRITIA.DrawLib.Properties.Resources.light_peak;
                    return g_bulb_peak ;

                case BulbState.Warning:
                    if(g_bulb_warning==null)
                    g_bulb_warning = global::RENRITIA.DrawLib.Properties.Resources.light_warning;
                    return g_bulb_warning ;
                default:
                    return  null;
            }
        }

		#endregion

		#region  Overrides
        /// <summary>
        /// Left empty so the shape paints no background of its own.
        /// </summary>
        public override void OnPaintBackgroud(object sender, TDrawArgs e)
		{
        }

        public override void OnPaint(object sender, TDrawArgs e)
        {
            base.OnPaint(sender, e);

            Rectangle rtDraw = e.DrawRectangle;

            Image imgState = this.GetImage(m_State);

            if (imgState != null)
            {
                Size szDraw = imgState.Size;

                // Example: a 32x32 image with AutoSize false is drawn into a 16x16 rectangle.
                if (!m_AutoSize)
                {
                    szDraw = new Size(C_ImageWH,C_ImageWH);
                }

                string Text=this.Text;

                if (!string.IsNullOrEmpty(Text))
                {
                    // With a caption, the image sits 1 pixel in from the left and is vertically
                    // centered; for a 34-pixel-high area and a 16-pixel image, yPos is 9.
                    int xPos = rtDraw.Left + 1;
                    int yPos = rtDraw.Top + (rtDraw.Height - szDraw.Height) / 2;

                    e.Graphics.DrawImage(imgState, 
                        new Rectangle(new Point(xPos,yPos),szDraw));

                    Font Font = e.ControlFont;
                    SizeF szMeasure = e.Graphics.MeasureString(Text, Font);

                    // Text starts 2 pixels right of the image and is centered on its measured
                    // height; with a 16-pixel image at left 0, that is x = 18.
                    Point ptDraw = new Point(rtDraw.Left + szDraw.Width+2, 
                        (int)(rtDraw.Top + (rtDraw.Height-szMeasure.Height)/2f) );

                    // Created per paint from ForeColor and disposed right after the string is
                    // drawn.
                    Brush brush = new SolidBrush(this.ForeColor);
                    e.Graphics.DrawString(Text, Font, brush, ptDraw);
                    brush.Dispose();
                }
                else
                {
                     // Without a caption, the image is centered both ways and shifted down 1
                     // pixel: a 16x16 image in a 130x34 area at the origin lands at (57, 10).
                     int xPos = rtDraw.Left + (rtDraw.Width - szDraw.Width) / 2;
                     int yPos = rtDraw.Top + (rtDraw.Height - szDraw.Height) / 2+1;

                     e.Graphics.DrawImage(imgState,
                         new Rectangle(new Point(xPos, yPos), szDraw));
                }


            }

        }
		#endregion 
     }
}
