// Stand-in for DevExpress (DevExpress.XtraBars.Docking2010.Views and .Views.Tabbed): the Document component
// that the main forms' designers create for their library and output panels; it keeps the caption, control
// name, float bounds, image and allow flags that the designer sets. No document manager shows it.
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils;

namespace DevExpress.XtraBars.Docking2010.Views
{
    public class BaseDocumentProperties
    {
        public DefaultBoolean AllowClose { get; set; }
        public DefaultBoolean AllowFloat { get; set; }
        public DefaultBoolean AllowFloatOnDoubleClick { get; set; }
    }

    public class BaseDocument : Component
    {
        public string Caption { get; set; } = "";
        public string ControlName { get; set; } = "";
        public Point FloatLocation { get; set; }
        public Size FloatSize { get; set; }
        public Image Image { get; set; }
        public BaseDocumentProperties Properties { get; } = new BaseDocumentProperties();
    }
}

namespace DevExpress.XtraBars.Docking2010.Views.Tabbed
{
    public class Document : BaseDocument, ISupportInitialize
    {
        public void BeginInit() { }
        public void EndInit() { }
    }
}
