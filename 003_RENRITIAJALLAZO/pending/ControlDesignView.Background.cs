using System.ComponentModel;
using System.Drawing;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The JALLAZO window shows the sheet's own settings in the property grid and the format bar
    /// while nothing is selected.
    /// </summary>
    public partial class ControlDesignView
    {
        private CBackgroundProperties m_BgProperties;
        public CBackgroundProperties BgProperties
        {
            get
            {
                if (m_BgProperties == null)
                    m_BgProperties = new CBackgroundProperties(this);
                return m_BgProperties;
            }
        }
    }

    /// <summary>The design sheet as the property grid edits it.</summary>
    public class CBackgroundProperties
    {
        private readonly ControlDesignView m_View;

        public CBackgroundProperties(ControlDesignView view)
        {
            m_View = view;
        }

        [Category("Appearance")]
        public Color BackColor
        {
            get { return m_View.BackColor; }
            set { m_View.BackColor = value; }
        }
    }
}
