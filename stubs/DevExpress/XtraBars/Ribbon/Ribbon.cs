// Stand-in for DevExpress (DevExpress.XtraBars.Ribbon): only BackstageViewItemSeparator, the one ribbon type
// the forms create (as a component that separates backstage items); no ribbon is shown by these forms.
using System.ComponentModel;

namespace DevExpress.XtraBars.Ribbon
{
    public class BackstageViewItemSeparator : Component
    {
        public string Name { get; set; } = "";
        public bool Visible { get; set; } = true;
    }
}
