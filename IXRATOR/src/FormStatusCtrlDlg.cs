using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// A control dialog that shows live status (meters, lamps) of its module: it asks the device
    /// for the status attribute and stops asking when it closes.
    /// </summary>
    public class FormStatusCtrlDlg : FormBaseCtrlDlg
    {
        public EnumAttrType StatusAttrType = EnumAttrType.Attr_Unknown;
        /// <summary>Set when the dialog closes; status arriving after that is dropped.</summary>
        public bool StopStatusUpdate;

        public FormStatusCtrlDlg()
        {
        }

        public FormStatusCtrlDlg(CModule module) : base(module)
        {
        }

        public bool IsStoppingStatusUpdate
        {
            get { return StopStatusUpdate; }
        }

        public void OpenStatus(EnumAttrType attrType)
        {
            StopStatusUpdate = false;
            Module.OpenStatus(attrType);
        }

        public void CloseStatus(EnumAttrType attrType)
        {
            Module.CloseStatus(attrType);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            if (e.Cancel)
                return;
            StopStatusUpdate = true;
            CloseStatus(StatusAttrType);
        }
    }
}
