/*
 * Applies the ruler and grid toggles. Each toggle stores its check item's state in AppSettings,
 * applies it to the active design view, and then applies it to the view of every other
 * ControlDesign open in the tabbed MDI documents.
 */
using DevExpress.XtraEditors.Repository;
using Node;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    partial class FormMain
    {
        void RulerBar()
        {
            AppSettings.RulerBar = iRulerBar.Checked;

            RulerBar(ActiveDesignView);

            // The active view is skipped in the loop because it was already updated above.
            foreach (XMdiTabPageDocument document in m_TabbedMdiManager.Documents)
            {
                if (document.Control != null && document.Control is ControlDesign)
                {
                    ControlDesign design = document.Control as ControlDesign;
                    if (design != null)
                    {
                        if (design.DesignView != null && design.DesignView != ActiveDesignView)
                            RulerBar(design.DesignView);
                    }
                }
            }
        }
        void RulerBar(ControlDesignView view)
        {
            if (view != null)
            {
                view.HorizontalRuler.Visible = AppSettings.RulerBar;
                view.VerticalRuler.Visible = AppSettings.RulerBar;
                // After the rulers change, the scroll bars, the extent and then the view are
                // recomputed.
                view.LayoutScrollBars(true);
                view.UpdateExtent();
                view.UpdateView();
            }
        }
        void GridOn()
        {
            AppSettings.GridOn = iGridOn.Checked;

            GridOn(ActiveDesignView);

            foreach (XMdiTabPageDocument document in m_TabbedMdiManager.Documents)
            {
                if (document.Control != null && document.Control is ControlDesign)
                {
                    ControlDesign design = document.Control as ControlDesign;
                    if (design != null)
                    {
                        if (design.DesignView != null && design.DesignView != ActiveDesignView)
                            GridOn(design.DesignView);
                    }
                }
            }
        }
        void GridOn(ControlDesignView view)
        {
            if (view != null)
            {
                // Only grid visibility changes; unlike the ruler toggle, no relayout or redraw
                // call follows.
                view.Grid.Visible = AppSettings.GridOn;
            }
        }
    }
}
