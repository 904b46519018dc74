using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using log4net;
using Node;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Base of the module control dialogs. It follows the module's property changes, refreshes
    /// its editors for the mode and the logged-in user's privilege, closes on Esc, hides instead of
    /// minimising when embedded in the view, and releases the module's dialog slot on close.
    /// </summary>
    public class FormBaseCtrlDlg : XtraForm
    {
        public event MinimizeEvent UserMinimizeEvt;

        protected CModule Module;
        protected bool FireByCode;
        public bool IsInvoking;
        protected readonly ILog Log = LogManager.GetLogger(typeof(FormBaseCtrlDlg));

        public FormBaseCtrlDlg()
        {
            KeyPreview = true;
        }

        public FormBaseCtrlDlg(CModule module)
        {
            Module = module;
            KeyPreview = true;
            Module.PropertyChanged += ModulePropertyChangedOutside;
        }

        /// <summary>Reloads every editor from the module's data.</summary>
        public virtual void UpdateUIFromCoreData()
        {
        }

        /// <summary>The property grid changed a value; sender is its ModulePropertyDescriptor.</summary>
        public virtual void ModulePropertyChangedOutside(object sender, EventArgs args)
        {
        }

        public virtual void UpdateUIForPrivilegeImpl(bool readOnly)
        {
        }

        public virtual void UpdateUIForModeImpl()
        {
        }

        /// <summary>
        /// Editors are read-only when the design runs on a device whose logged-in user is a Viewer.
        /// </summary>
        public void UpdateUIForPrivilege()
        {
            bool readOnly = false;
            CClient client = Module != null && Module.View != null ? Module.View.ConnetedClient : null;
            if (client != null && !client.TcpClosed && client.RunningMode && client.LoginUser != null)
                readOnly = client.LoginUser.PrivilegeEnum == EnumPrivilege.Viewer;
            UpdateUIForPrivilegeImpl(readOnly);
        }

        public void UpdateUIForMode()
        {
            UpdateUIForModeImpl();
        }

        /// <summary>A value came from the device: the editors are reloaded on the UI thread.</summary>
        public void UpdateUIAttr()
        {
            if (IsDisposed)
                return;
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(UpdateUIFromCoreData));
            else
                UpdateUIFromCoreData();
        }

        public void FireMinimumEvent(float xPositionOnView, float yPositionOnView)
        {
            OnMinimumSizeChanged(new CEmbedFormManager.CMinimumEventArgs(xPositionOnView, yPositionOnView));
        }

        public void FireActivated()
        {
            OnActivated(EventArgs.Empty);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else
                base.OnKeyDown(e);
        }

        protected override void OnMinimumSizeChanged(EventArgs e)
        {
            Visible = false;
            base.OnMinimumSizeChanged(e);
        }

        /// <summary>
        /// Shown small in the view (CEmbedFormManager), the dialog gives its module its place on the
        /// sheet, which the design keeps; back in a window of its own or closed, the module has none.
        /// </summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            if (Module == null)
                return;
            Module.HasEmbedForm = Parent != null;
            if (Parent != null)
                Module.PointFOnView = Module.View.ConvertViewToDoc(Location);
        }

        protected override void WndProc(ref Message m)
        {
            // WM_SYSCOMMAND / SC_MINIMIZE: an embedded dialog hides and tells its listeners.
            if (m.Msg == 0x112 && (int)m.WParam == 0xF020 && this is IEmbedForm)
            {
                OnMinimumSizeChanged(EventArgs.Empty);
                if (UserMinimizeEvt != null)
                    UserMinimizeEvt(this);
                return;
            }
            base.WndProc(ref m);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (Module != null)
            {
                Module.PropertyChanged -= ModulePropertyChangedOutside;
                if (Module.ControlDlg == this)
                    Module.ControlDlg = null;
            }
            base.OnFormClosed(e);
        }
    }
}
