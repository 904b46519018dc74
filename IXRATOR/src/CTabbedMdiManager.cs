using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTabbedMdi;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using IXRATOR;
using Node.Comm;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Wraps the tabbed MDI manager and keeps a document object for each tab page. It raises its
    /// own events when documents are added, removed, activated, deactivated, closed or clicked.
    /// </summary>
    public class CTabbedMdiManager
    {
        XtraMdiTabPage m_oldPage = null;
        public static int TabHeader_Height = 25;
        XtraTabbedMdiManager m_XtraTabbedMdiManager;
        FormMain m_FormMain;
        List<XMdiTabPageDocument> m_Documents = new List<XMdiTabPageDocument>();
        /// <summary>
        /// Maps each page to its document; PageAdded and PageRemoved keep this map and m_Documents
        /// in step.
        /// </summary>
        Dictionary<XtraMdiTabPage, XMdiTabPageDocument> m_KeyList = new Dictionary<XtraMdiTabPage, XMdiTabPageDocument>();

        public event XDocumentClosingHandler XDocumentClosing = null;
        public event XDocumentAddedHandler XDocumentAdded = null;
        public event XDocumentRemovedHandler XDocumentRemoved = null;
        public event XDocumentActivatedHandler XDocumentActivated = null;
        public event XDocumentDeactivatedHandler XDocumentDeactivated = null;
        public event ActiveXDocumentChangedHandler ActiveXDocumentChanged = null;
        public event XTabPageHeaderClickedHandler XTabPageHeaderClicked = null;

        /// <summary>
        /// While this flag is set, selection changes raise no activation events. EndUpdate only
        /// clears the flag and does not replay any missed change.
        /// </summary>
        bool m_IsUpdating = false;
        public void BeginUpdate()
        {
            m_IsUpdating = true;
        }
        public void EndUpdate(bool bForceRefresh = false)
        {
            m_IsUpdating = false;
        }
        public bool IsUpdating
        {
            get { return this.m_IsUpdating;}
        }
        public List<XMdiTabPageDocument> Documents
        {
            get { return m_Documents; }
        }
        public CTabbedMdiManager(FormMain oFormMain, XtraTabbedMdiManager oXtraTabbedMdiManager)
        {
            m_FormMain = oFormMain;
            m_XtraTabbedMdiManager = oXtraTabbedMdiManager;
            this.ChangeTabHeight();
            m_XtraTabbedMdiManager.PageAdded += new DevExpress.XtraTabbedMdi.MdiTabPageEventHandler(this.m_XtraTabbedMdiManager_PageAdded);
            m_XtraTabbedMdiManager.PageRemoved += new MdiTabPageEventHandler(this.m_XtraTabbedMdiManager_PageRemoved);
            m_XtraTabbedMdiManager.SelectedPageChanged += new EventHandler(this.m_XtraTabbedMdiManager_SelectedPageChanged);
            m_XtraTabbedMdiManager.MouseUp += new MouseEventHandler(this.m_XtraTabbedMdiManager_MouseUp);
        }

        private void m_XtraTabbedMdiManager_MouseUp(object sender, MouseEventArgs e)
        {
            if (this.XTabPageHeaderClicked != null)
            {
                // Get the clicked MDI Tab
                DevExpress.XtraTab.ViewInfo.BaseTabHitInfo hi = m_XtraTabbedMdiManager.CalcHitInfo(e.Location);
                if (hi.Page != null)
                {
                    XtraMdiTabPage oTabPage = hi.Page as XtraMdiTabPage;
                    // The indexer throws if the clicked page was never registered by PageAdded.
                    XMdiTabPageDocument oTabPageDocument = m_KeyList[oTabPage];
                    XMdiTabPageMouseEventArgs oDocArgs = new XMdiTabPageMouseEventArgs(oTabPage, oTabPageDocument, e);
                    Control oCurControl = oTabPage.TabControl.OwnerControl;
                    if (oCurControl != null)
                    {
                        oDocArgs.ScreenMouseLocation = oCurControl.PointToScreen(e.Location);
                        // Moves the reported point up by the tab header height, for example screen
                        // Y 300 becomes 275 with the default height of 25.
                        oDocArgs.ScreenMouseLocation.Y = oDocArgs.ScreenMouseLocation.Y - TabHeader_Height;
                    }
                    this.XTabPageHeaderClicked(sender, oDocArgs);
                }
            }        
        }

        public FormMain FormMain
        {
            get { return m_FormMain; }
        }
        void m_XtraTabbedMdiManager_PageRemoved(object sender, MdiTabPageEventArgs e)
        {
            XtraMdiTabPage oPage = e.Page;
            if (oPage == null) return;
            if (m_KeyList.ContainsKey(oPage))
            {
                XMdiTabPageDocument oDoc = m_KeyList[oPage];
                m_KeyList.Remove(oPage);
                m_Documents.Remove(oDoc);
            }

            // Drops the stored page so that a later selection change does not raise Deactivated
            // for a page that has been removed.
            if (m_oldPage == oPage) m_oldPage = null;

        }
        void m_XtraTabbedMdiManager_SelectedPageChanged(object sender, EventArgs e)
        {
            // Deactivated is raised for the previous page before Activated is raised for the new
            // one.
            if (this.IsUpdating) return;

            // 上一个页面切换到了其他页面，引发XDocumentDeactivated事件
            if (this.XDocumentDeactivated != null && m_oldPage != null)
            {
                if (m_KeyList.ContainsKey(m_oldPage))
                {
                    XMdiTabPageDocument oOldDoc = m_KeyList[m_oldPage];
                    XMdiTabPageDocumentEventArgs args = new XMdiTabPageDocumentEventArgs(oOldDoc);
                    this.XDocumentDeactivated(this.m_XtraTabbedMdiManager, args);
                }
            }
            // New page document
            XtraMdiTabPage mdiTabPage = m_XtraTabbedMdiManager.SelectedPage;
            if (mdiTabPage == null) return;
            if (!m_KeyList.ContainsKey(mdiTabPage)) return;
            XMdiTabPageDocument oDoc = m_KeyList[mdiTabPage];
            if (this.XDocumentActivated != null)
            {
                XMdiTabPageDocumentEventArgs args = new XMdiTabPageDocumentEventArgs(oDoc);
                this.XDocumentActivated(this.m_XtraTabbedMdiManager, args);
            }
            if (this.ActiveXDocumentChanged != null)
            {
                // OldDocument is always null here, even when a previous page exists.
                XMdiTabPageDocument oOldDoc = null;
                XMdiTabPageDocumentEventArgs args = new XMdiTabPageDocumentEventArgs(oDoc);
                args.OldDocument = oOldDoc;
                this.ActiveXDocumentChanged(this.m_XtraTabbedMdiManager, args);
            }

            // Recorded only after a registered page has been handled; early returns keep the
            // previous page.
            m_oldPage = mdiTabPage;
        }
        private void CloseDocument(XMdiTabPageDocument oDoc)
        {
            if (oDoc == null) return;
            if (oDoc.MdiChild == null) return;
            oDoc.MdiChild.Close();
        }

        public XtraTabbedMdiManager XtraTabbedMdiManager
        {
            get { return m_XtraTabbedMdiManager; }
        }

        public void ChangeTabHeight()
        {
            Skin skin = TabSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel as ISkinProvider);
            if (skin != null)
            {
                SkinElement ele = skin[TabSkins.SkinTabHeader];
                if (ele != null)
                {
                    // Changes the shared skin element, so every tab control using the active skin
                    // gets these margins.
                    ele.Properties["AllowTouch"] = false;
                    ele.ContentMargins.Top = 5;
                    ele.ContentMargins.Bottom = 4;
                    m_XtraTabbedMdiManager.LayoutChanged();
                }
            }
        }
        class FormAddedArgs
        {
            public Form AddedForm;
            public bool runningMode = false;
            public string FileName = "";

            public FormAddedArgs(Form oForm,bool bRunningMode, string sFileName)
            {
                this.AddedForm = oForm;
                this.runningMode = bRunningMode;
                this.FileName = sFileName;
            }
        }
        /// <summary>
        /// Carries the mode and file name of the form being added over to PageAdded. PageAdded
        /// matches it against the new page's form, then clears it.
        /// </summary>
        FormAddedArgs m_CurFormAddedArgs = null;
        public void Add(ControlDesign diagram , string caption, bool runningMode, string filename)
        {
            FormDiagram oForm = new FormDiagram(this.FormMain);
            oForm.Diagram = diagram;
            m_CurFormAddedArgs = new FormAddedArgs(oForm, runningMode, filename);
            oForm.Text = caption;
      
            oForm.MdiParent = this.FormMain;
            oForm.FormClosing += this.oForm_FormClosing;
            oForm.FormClosed += this.oForm_FormClosed;
            oForm.Show();   
        }

        public FormDiagram CreateMdiForm(string caption, bool runningMode, string filename)
        {
            FormDiagram oForm = new FormDiagram(this.FormMain);
            m_CurFormAddedArgs = new FormAddedArgs(oForm, runningMode, filename);
            oForm.Text = caption;
            // The form is sized to the primary screen but not given an MDI parent or shown; the
            // caller does that.
            oForm.Size = Screen.PrimaryScreen.Bounds.Size;
            oForm.FormClosing += this.oForm_FormClosing;
            oForm.FormClosed += this.oForm_FormClosed;
            return oForm;
        }
        public void AddMdiForm(FormDiagram oForm, string caption, bool runningMode, string filename)
        {
            m_CurFormAddedArgs = new FormAddedArgs(oForm, runningMode, filename);
            oForm.Text = caption; 
            oForm.Size = Screen.PrimaryScreen.Bounds.Size;
            oForm.FormClosing += this.oForm_FormClosing;
            oForm.FormClosed += this.oForm_FormClosed;
        }
        void oForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.XDocumentRemoved != null)
            {
                FormDiagram oDiagramForm = sender as FormDiagram;
                if (oDiagramForm != null)
                {
                    // Handlers are detached only when someone subscribes to XDocumentRemoved;
                    // otherwise they stay attached.
                    oDiagramForm.FormClosing  -=  this.oForm_FormClosing;
                    oDiagramForm.FormClosed -= this.oForm_FormClosed;
                }
                if (oDiagramForm != null && oDiagramForm.Document != null)
                {
                    XMdiTabPageDocumentEventArgs args = new XMdiTabPageDocumentEventArgs(oDiagramForm.Document);
                    this.XDocumentRemoved(this.m_XtraTabbedMdiManager, args);
                }
            }
        }
        void oForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Not raised when the main window closes all children; only a closing of one document
            // can be cancelled this way.
            if (this.XDocumentClosing != null && e.CloseReason != System.Windows.Forms.CloseReason.MdiFormClosing)
            {
                FormDiagram oDiagramForm = sender as FormDiagram;
                if (oDiagramForm != null && oDiagramForm.Document != null)
                {
                    XMdiTabPageDocumentCancelEventArgs args = new XMdiTabPageDocumentCancelEventArgs(oDiagramForm.Document);
                    args.CloseReason = e.CloseReason;
                    this.XDocumentClosing(this.m_XtraTabbedMdiManager, args);
                    if (args.Cancel)
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        void m_XtraTabbedMdiManager_PageAdded(object sender, DevExpress.XtraTabbedMdi.MdiTabPageEventArgs e)
        {
            XtraMdiTabPage oPage = e.Page;

            // Assumes every MDI child is a FormDiagram; any other form type causes a null
            // dereference here.
            FormDiagram oForm = oPage.MdiChild as FormDiagram;
            XMdiTabPageDocument oDoc = new XMdiTabPageDocument(oPage,oForm);
            oForm.Document = oDoc;
            oForm.Diagram.DesignView.Doc = oDoc;
            if(m_CurFormAddedArgs != null)
            {
                if(oForm == m_CurFormAddedArgs.AddedForm)
                {
                    oDoc.runningMode = m_CurFormAddedArgs.runningMode;
                    oDoc.Tooltip = m_CurFormAddedArgs.FileName;
                    if (oDoc.runningMode)
                        oDoc.Image = RunModeImage;
                    else
                        oDoc.Image = EditModeImage;
                }
                // Cleared even when the form did not match, so a stale entry can't apply to a
                // later page.
                m_CurFormAddedArgs = null;
            }
            m_Documents.Add(oDoc);
            // Add throws if the same page is added twice.
            m_KeyList.Add(oPage,oDoc);
            if (this.XDocumentAdded != null)
            {
                XMdiTabPageDocumentEventArgs _args = new XMdiTabPageDocumentEventArgs(oDoc);
                this.XDocumentAdded(this.m_XtraTabbedMdiManager, _args);
            }
        }
        /// <summary>
        /// Clears the list first; removing the pages then fires PageRemoved, which finds nothing
        /// left in the list but still clears the map.
        /// </summary>
        public void Clear()
        {
            m_Documents.Clear();
            m_XtraTabbedMdiManager.Pages.Clear();
        }

        /// <summary>
        /// Returns one more than the largest number found after the sixth character of each
        /// caption. For example "[Sample12.xml]*" becomes "Sample12", then "12", and the result is
        /// 13.
        /// </summary>
        public int GetDocMaxCount()
        {
            string s;
            string sMM = "";
            int n;
            int nCount = 0;
            foreach (XMdiTabPageDocument oDoc in this.Documents)
            {
                s = oDoc.Caption.Trim();
                s = s.TrimEnd('*');
                s = s.TrimEnd(']');
                s = s.TrimStart('[');
                int nn = s.LastIndexOf('.');
                if (nn > 0) s = s.Substring(0, nn);
                // Names shorter than six characters add nothing, and a name of exactly six gives
                // an empty string.
                if (s.Length < 6)
                {
                    sMM = "";
                }
                else
                {
                    sMM = s.Substring(6, s.Length - 6);
                }
                n = (int)UtilStrings.TxtToNum(sMM);
                if (nCount < n) nCount = n;
            }
            return nCount + 1;
        }
        public XMdiTabPageDocument ActiveDocument
        {
            get
            {
                if (m_XtraTabbedMdiManager.SelectedPage == null) return null;
                else if (m_KeyList.ContainsKey(m_XtraTabbedMdiManager.SelectedPage))
                {
                    return m_KeyList[m_XtraTabbedMdiManager.SelectedPage];
                }
                else return null;
            }
        }
        public XtraMdiTabPage SelectedPage
        {
            get { return m_XtraTabbedMdiManager.SelectedPage; }
        }
        public void Activate(XMdiTabPageDocument oDocument)
        {
            foreach (XMdiTabPageDocument oDoc in m_Documents)
            {
                if (oDoc == oDocument)
                {
                    this.Activate(oDoc.MdiTabPage);
                    break;
                }
            }
        }
        public void Activate(XtraMdiTabPage oMdiTabPage)
        {
            if (oMdiTabPage == null) return;
            // Reselecting the current page raises no change event, so the handler is called
            // directly to fire the activation events again.
            if (m_XtraTabbedMdiManager.SelectedPage == oMdiTabPage)
            {
                this.m_XtraTabbedMdiManager_SelectedPageChanged(this.m_XtraTabbedMdiManager, EventArgs.Empty);
            }
            else
            {
                m_XtraTabbedMdiManager.SelectedPage = oMdiTabPage;
            }
        }
        public void ActivateCurrentPage()
        {
            this.Activate(m_XtraTabbedMdiManager.SelectedPage);
        }
        public void Close(XMdiTabPageDocument oDocument)
        {
            CloseDocument(oDocument);
        }
        public void Close(XtraMdiTabPage oPage)
        {
            if (oPage != null)
            {
                if (m_KeyList.ContainsKey(oPage)) CloseDocument(m_KeyList[oPage]);
            }
        }
        public void CloseAll()
        {
        }
        public Image RunModeImage = null;
        public Image EditModeImage = null;
    }
}
