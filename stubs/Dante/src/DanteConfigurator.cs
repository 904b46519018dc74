// Stand-in for the Dante routing configurator, a host program this machine lacks: OpenRouteForm shows a
// plain form in its place and Exit closes it. No Dante routing is done.
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.Interfaces;

namespace Dante
{
    public class DanteConfigurator : IDanteConfigurator
    {
        Form m_RouteForm;

        public void OpenRouteForm()
        {
            if (m_RouteForm == null || m_RouteForm.IsDisposed)
            {
                m_RouteForm = new Form();
                m_RouteForm.Text = "Dante Routing";
                m_RouteForm.StartPosition = FormStartPosition.CenterScreen;
                m_RouteForm.ClientSize = new Size(400, 120);
                Label label = new Label();
                label.Dock = DockStyle.Fill;
                label.TextAlign = ContentAlignment.MiddleCenter;
                label.Text = "Dante routing is set up with the Dante configurator, which is not installed here.";
                m_RouteForm.Controls.Add(label);
            }
            m_RouteForm.Show();
            m_RouteForm.Activate();
        }

        public void Exit()
        {
            if (m_RouteForm != null && !m_RouteForm.IsDisposed)
                m_RouteForm.Close();
        }
    }
}
