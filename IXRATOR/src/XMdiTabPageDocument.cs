using DevExpress.XtraTabbedMdi;
using IXRATOR;
using System.Windows.Forms;
using System.Drawing;
#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Ties one tab page to its diagram form and the form's design control. Image, Caption and
    /// Tooltip read and write the tab page directly.
    /// </summary>
    public class XMdiTabPageDocument
    {
        ControlDesign m_Control;
        XtraMdiTabPage m_TabPage;
        FormDiagram m_FormDiagram;
        public XMdiTabPageDocument(XtraMdiTabPage oTabPage, FormDiagram oFormDiagram)
        {
            this.m_TabPage = oTabPage;
            this.m_FormDiagram = oFormDiagram;
            // The form's Diagram is read once, here; a later replacement is not seen.
            this.m_Control = oFormDiagram.Diagram;
        }
        /// <summary>
        /// Set from the add arguments in PageAdded and used there to pick the run or edit image.
        /// </summary>
        public bool runningMode = false;

        public Control Control
        {
            get { return this.m_Control; }
        }
        public ControlDesign diagram
        {
            get { return this.m_Control; }
        }
        public FormDiagram MdiChild
        {
            get { return this.m_FormDiagram; }
        }
        public XtraMdiTabPage MdiTabPage
        {
            get { return this.m_TabPage; }
        }
        public Image Image
        {
            get { return m_TabPage.Image; }
            set { m_TabPage.Image = value; }
        }
        public string Caption
        {
            get { return m_TabPage.Text; }
            set { m_TabPage.Text = value; }
        }
        public string Tooltip
        {
            get { return m_TabPage.Tooltip; }
            set { m_TabPage.Tooltip = value; }
        }
    }
}
