/*
 * Supplies three kinds of support for node views: an argument object that carries a node or port
 * together with its current tooltip, helpers that position forms on screen relative to a view, and
 * static settings that all views share. The tooltip arguments hold the old text, the replacement
 * text and a Cancel flag. The form helpers either push a form far off screen or place it just
 * below a node, held inside the view's visible area. The global class counts live views through
 * paired ViewLogonIn and ViewLogonOut calls, and releases the shared GDI manager once that count
 * drops to zero.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using RENRITIA.DrawLib.lbnGraphic;


namespace Node
{
    #region CGetToolTipArgs
    /// <summary>
    /// Both constructors copy the old tooltip into NewToolTip and clear Cancel, so NewToolTip
    /// differs from OldToolTip only if it is set afterwards.
    /// </summary>
    public class CGetToolTipArgs
    {
        #region Fields

        private UnitNode m_UnitNode;
        private UnitNodePort m_UnitNodePort;

        #endregion Fields
        #region Properties
        public string OldToolTip { get { return m_OldToolTip; } }
        public UnitNode UnitNode
        {
            get { return m_UnitNode; }
            set { m_UnitNode = value; }
        }
        public UnitNodePort UnitNodePort
        {
            get { return m_UnitNodePort; }
            set { m_UnitNodePort = value; }
        }
        /// <summary>
        /// With no port this returns true, so a node-only tooltip is treated like an input port.
        /// </summary>
        public bool IsInputPort()
        {
            if (m_UnitNodePort != null)
                return m_UnitNodePort.IsInputPort();
            return true;
        }
        /// <summary>
        /// Without a port the side falls back to LeftSide.
        /// </summary>
        public lbeWhichSide WhichSideEnum
        {
            get
            {
                if (m_UnitNodePort != null)
                    return m_UnitNodePort.WhichSideEnum;
                return lbeWhichSide.LeftSide;
            }
        }
        #endregion Properties
        #region Fields

        public string NewToolTip = "";
        private string m_OldToolTip = "";
        public bool Cancel = false;

        #endregion Fields
        #region Constructors

        public CGetToolTipArgs(UnitNode oUnitNode, UnitNodePort oUnitNodePort, string sOldToolTip)
        {
            m_UnitNode = oUnitNode;
            m_UnitNodePort = oUnitNodePort;
            // The port's parent node is used only when no node is passed in and a port is given.
            if (m_UnitNode == null && oUnitNodePort != null)
                m_UnitNode = oUnitNodePort.ParentNode as UnitNode;

            Cancel = false;
            m_OldToolTip = sOldToolTip;
            NewToolTip = sOldToolTip;
        }
        /// <summary>
        /// The port is dereferenced straight away, so this overload needs a non-null port.
        /// </summary>
        public CGetToolTipArgs(UnitNodePort oUnitNodePort, string sOldToolTip)
        {
            m_UnitNodePort = oUnitNodePort;
            m_UnitNode = oUnitNodePort.ParentNode as UnitNode;
            Cancel = false;
            m_OldToolTip = sOldToolTip;
            NewToolTip = sOldToolTip;
        }
        #endregion Constructors
    }
    #endregion 
    public class CViewFunctions
    {
        #region Fields

        private CView m_View = null;
        #endregion Fields

        #region Constructors

        public CViewFunctions(CView oView)
        {
            m_View = oView;
        }
        #endregion Constructors

        #region Properties

        public CView View
        {
            get { return m_View; }
        } 
        #endregion Properties

        #region Methods

        public void PlaceFormToInvisible(Form oForm)
        {
            gPlaceFormToInvisible(oForm);
        }
        /// <summary>
        /// The form moves to minus twice the primary working-area size. For example, a 1920x1040
        /// area gives (-3840, -2080), far above and to the left of that area.
        /// </summary>
        public static void gPlaceFormToInvisible(Form oForm)
        {
            Size szScreen = Screen.PrimaryScreen.WorkingArea.Size;
            oForm.Location = new Point(-(szScreen.Width * 2), -(szScreen.Height * 2));
        }
        public void PlaceNodePropertyForm(Form oForm, UnitNode oNode, Size szFormNewSize)
        {
            gPlaceNodePropertyForm(oForm, View, oNode, szFormNewSize);
        }
        public static void gPlaceNodePropertyForm(Form oForm, CView oView, UnitNode oNode, Size szFormNewSize)
        {
            // This 600x500 area at the origin is used only when no view is given.
            Rectangle rect = new Rectangle(0, 0, 600, 500);
            int iRulerW = 0;
            int iVerticalScrollBarW = 0;
            int iHorizontalScrollBarH = 0;
            int iViewMarginW = 30;
            Point ptLeftTop = Point.Empty;

            if (oView != null)
            {
                iRulerW = (int)oView.GetRulerWH();
                if (oView.VerticalScrollBar.Visible)
                {
                    iVerticalScrollBarW = oView.VerticalScrollBar.Width + 2;
                }
                if (oView.HorizontalScrollBar.Visible)
                {
                    iHorizontalScrollBarH = oView.HorizontalScrollBar.Height + 2;
                }
                // The area starts after the ruler and is reduced by any visible scroll bar (plus 2
                // px) and by a 30 px margin. The offset below then shifts it by that margin.
                // Example: an 800x600 view with a 20 px ruler and a visible 17 px vertical bar
                // gives (20,20,731,550), which becomes (50,50,731,550).
                rect = new Rectangle(
                    iRulerW, iRulerW,
                    oView.Width - iRulerW - iVerticalScrollBarW - iViewMarginW,
                    oView.Height - iRulerW - iHorizontalScrollBarH - iViewMarginW);
                rect.Offset(iViewMarginW, iViewMarginW);
                ptLeftTop = new Point((int)oView.DocPosition.X, (int)oView.DocPosition.Y);
            }

            // The node's document coordinates become view client coordinates by adding the ruler
            // and subtracting DocPosition, with a 10 px gap. Example: Left 100, Bottom 200,
            // DocPosition (40,60), ruler 20 gives (90,170).
            Point ptLoc = new Point(iRulerW + (int)oNode.Left - ptLeftTop.X + 10, iRulerW + (int)oNode.Bottom - ptLeftTop.Y + 10);

            if (oView != null)
            {
                // Both the area and the point are converted to screen coordinates, so the clamping
                // below compares values in the same space.
                rect.Location = oView.PointToScreen(rect.Location);
                ptLoc = oView.PointToScreen(ptLoc);
            }
            // Only the right and bottom edges are clamped. Example: a 300 px wide form at X 600
            // with rect.Right 781 moves to X 481. A point left of or above the area stays where it
            // is.
            if (ptLoc.X + szFormNewSize.Width > rect.Right)
                ptLoc.X = rect.Right - szFormNewSize.Width;
            if (ptLoc.Y + szFormNewSize.Height > rect.Bottom)
                ptLoc.Y = rect.Bottom - szFormNewSize.Height;

            // Manual start position makes the Bounds set below decide where the form opens.
            oForm.StartPosition = FormStartPosition.Manual;

            oForm.Bounds = new Rectangle(new Point(ptLoc.X, ptLoc.Y), szFormNewSize);
        }
        #endregion Methods

    }
    /// <summary>
    /// 各种模式全局变量
    /// </summary>
    public class CViewGlobalVars
    {
        #region Fields

        ///true：打开文档过程中true。控件处理此标志，以避免响应view的钮击更改事件
        public static bool gIsLoadingDesign = false;

        /// <summary>
        /// Raised by ViewLogonIn and lowered by ViewLogonOut.
        /// </summary>
        public static int gViewCounter = 0;
        public static NodePortLayoutMode gNodePortLayoutMode = NodePortLayoutMode.DistanceFixed;
        /// <summary>
        /// The ports of a unit node start at the top of its left and right sides and at the left
        /// of its top and bottom sides; false centres them on each side.
        /// </summary>
        public static bool gPortsAlignTopLeft = false;
        /// <summary>
        /// 显示接口方向延长线
        /// </summary>
        public static bool gLinkerHasExtendLine = true;
        #endregion Fields

        /// <summary>
        /// 全局共享的GDI资源，所有视图使用同一个workingMemeryDC
        /// </summary>
        public static GdiManager DefaultGdiManager
        {
            // Each read calls gDefaultGdiManager; nothing is cached in this class.
            get
            {
                //多视图时所有视图共享一个gdiManager以提高执行效率。
                return GdiManager.gDefaultGdiManager();
            }
        }

        public static void ViewLogonIn()
        {
            gViewCounter++;
        }

        /// <summary>
        /// The shared GDI manager is released once the count reaches zero or below, so every
        /// ViewLogonIn needs a matching ViewLogonOut.
        /// </summary>
        public static void ViewLogonOut()
        {
            gViewCounter--;
            if (gViewCounter <= 0)
            {
                GdiManager.gReleaseDefaultGdiManager();
            }
        }


    }


}
