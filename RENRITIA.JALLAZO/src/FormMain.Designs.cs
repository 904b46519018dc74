/*
 * Builds, loads, skins, tracks and closes the design tabs of the main window, and shows compile
 * output, cost details and device information for them. New tabs come from CreateNewDesign, which
 * several paths use: the new-design counter, OpenDesignFileCore for checked .dmd files, and
 * CreateRunningDesign for design data from a connected client. Each new view gets its colours from
 * AppCfg and its grid style, and its change, selection, clipboard and drop events are wired back
 * to handlers here. The flags IsLoadingDesign and DontAskWhenCloseDesign are shared between these
 * methods: one stops loads from marking a tab as edited, the other stops the save prompt when a
 * tab is closed by code. Closing goes through AskCloseDesign, whose result decides whether a tab
 * may close.
 */
namespace RENRITIA.JALLAZO
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.IO.Ports;
    using System.Net.NetworkInformation;
    using System.Windows.Forms;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraVerticalGrid;
    using DevExpress.XtraVerticalGrid.Rows;
    using DevExpress.XtraTreeList.Nodes;
    using RENRITIA.JALLAZO.DevGridOp;
    using RENRITIA.Interfaces;
    using log4net.Plugin;
    using DevExpress.Utils;
    using RENRITIA.DrawLib;
    using System.IO.Compression;
    using DevExpress.LookAndFeel;
    using RENRITIA.Utils;
    using UpgradeManager = RENRITIA.Upgrade.JALLAZO.UpgradeManager;
    using System.Collections.Generic;
    using Node;
    using CGridView = Node.CView;

    public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
    {
		/// <summary>
		/// Applies the configured colours to one design view. Corners, ruler cursors and shadow
		/// look the same in both modes; the background, grid and ruler colours come from the
		/// editmode or runmode palette, chosen by the view's RunMode. A null view is ignored.
		/// </summary>
		private void SwitchSkinOfDesign(ControlDesignView view)
        {
            if (view != null)
            {
                // The pixel grid style is set again on each call, so calling this again after a
                // mode change also brings back the grid style.
                view.GridStyle = CViewGridStyle.Pixel;
                Control c1, c2, c3, c4;
                c1 = view.TopLeftCorner;
                c2 = view.TopRightCorner;
                c3 = view.BottomLeftCorner;
                c4 = view.BottomRightCorner;
                // The chained assignment gives all four corner pieces the same intersect colour,
                // and keeps it in color for the two remaining corners.
                Color color = c3.BackColor = c4.BackColor = AppCfg.Current.Design_intersect_backcolor;
                c2.BackColor = color;
                c1.BackColor = color;
                Node.Draw.CRulerCursor c5, c6;
                c5 = view.HorizontalRulerMouseCursor;
                c6 = view.VerticalRulerMouseCursor;
                // Both ruler cursors get the one cursor colour.
                color = c6.ForeColor = AppCfg.Current.Design_ruler_cursorcolor;
                c5.ForeColor = color;

                // The shadow is opaque black and 5 pixels wide and tall, whatever the configured
                // palette is.
                view.ShadowColor = System.Drawing.Color.FromArgb(255, 0, 0, 0);
                view.ShadowHeight = 5;
                view.ShadowWidth = 5;

                // Nodes and links carry their own colours, so they are recoloured here along with
                // the view.
                SetSkinNodeLinkColorOfView(view);
                
                // Ruler marks and borders both take the scale colour; the local color only carries
                // the last value through the chained assignments.
                if (!view.RunMode)
                {
                    ((ControlDrawView)view).BackColor = AppCfg.Current.Design_editmode_backcolor;
                    ((CGridView)view).GridLineColor = AppCfg.Current.Design_editmode_gridcolor;
                    ((Control)view.HorizontalRuler).BackColor = view.VerticalRuler.BackColor
                        = color = AppCfg.Current.Design_editmode_ruler_backcolor;
                    ((Control)view.HorizontalRuler).ForeColor = view.VerticalRuler.ForeColor
                        = color = AppCfg.Current.Design_editmode_ruler_textcolor;
                    // Mark and border share the editmode scale colour; there is no separate border
                    // setting.
                    view.HorizontalRuler.MarkColor = view.VerticalRuler.MarkColor
                        = color = AppCfg.Current.Design_editmode_ruler_scalecolor;
                    view.HorizontalRuler.BorderColor = view.VerticalRuler.BorderColor
                        = color = AppCfg.Current.Design_editmode_ruler_scalecolor;
                }
                else
                {
                    ((ControlDrawView)view).BackColor = AppCfg.Current.Design_runmode_backcolor;
                    ((CGridView)view).GridLineColor = AppCfg.Current.Design_runmode_gridcolor;
                    ((Control)view.HorizontalRuler).BackColor = view.VerticalRuler.BackColor
                        = color = AppCfg.Current.Design_runmode_ruler_backcolor;
                    ((Control)view.HorizontalRuler).ForeColor = view.VerticalRuler.ForeColor
                        = color = AppCfg.Current.Design_runmode_ruler_textcolor;
                    // Same rule as in edit mode: marks and borders both take the runmode scale
                    // colour.
                    view.HorizontalRuler.MarkColor = view.VerticalRuler.MarkColor
                        = color = AppCfg.Current.Design_runmode_ruler_scalecolor;
                    view.HorizontalRuler.BorderColor = view.VerticalRuler.BorderColor
                        = color = AppCfg.Current.Design_runmode_ruler_scalecolor;
                }
            }
        }

        /// <summary>
        /// Walks every object of the view's document and gives links and unit nodes their skin
        /// colour through UtilUI; other object kinds are left as they are.
        /// </summary>
        private void SetSkinNodeLinkColorOfView(ControlDrawView drawView)
        {
            CDocument m_doc = ((CGridView)drawView).Document;

            // The enumerator is driven by hand with MoveNext and Current, so each object is
            // visited once, in the document's own order.
            CLayerCollectionObjectEnumerator itr = m_doc.GetEnumerator();
            while (itr.MoveNext())
            {
                // Links are tested first; an object that is a CLink gets only the link colour and
                // the loop moves on.
                CLink vl = itr.Current as CLink;
                if (vl != null)
                {
                    UtilUI.SetSkinLinkColor(vl);
                    continue;
                }
                // Only UnitNode instances get node colours; any other object falls through without
                // change.
                Node.UnitNode n = (itr.Current as UnitNode);
                if (n != null)
                {
                    UtilUI.SetSkinNodeColor(n);
                    continue;
                }
            }
            return;
        }

        /////////////////////////////////////////////////////////////////
        // designs interface
        #region designs interface
        private ControlDesign CreateNewDesign()
        {
            // DocCount is set to one more than the highest number found in the open tab captions,
            // so a new tab does not reuse a number still on screen; for example, tabs "[design2]"
            // and "[design5]*" give "[design6]".
            DocCount = GetDocMaxCount();
            string caption = "[design" + DocCount.ToString() + "]";
            return CreateNewDesign(caption, false);
        }

        /// <summary>
        /// Scans every tab caption and returns one more than the largest number read from it; with
        /// no tabs it returns 1.
        /// </summary>
        private int GetDocMaxCount()
        {
            string str;
            string strNum = "";
            int pageNum = 0;
            int docMaxNum = 0;
            foreach (XMdiTabPageDocument dom in m_TabbedMdiManager.Documents)
            {
                // A caption such as "[design3]*" goes through these trims as "[design3]",
                // "[design3", then "design3", removing the modified mark and the brackets.
                str = dom.Caption.Trim();
                str = str.TrimEnd('*');
                str = str.TrimEnd(']');
                str = str.TrimStart('[');
                // A file extension is cut at the last dot, but only when the dot is not the first
                // character (nIndex > 0).
                int nIndex = str.LastIndexOf('.');
                if (nIndex > 0)
                    str = str.Substring(0, nIndex);
                // Captions shorter than six characters give an empty number string, which is then
                // passed to TxtToNum.
                if (str.Length < 6)
                {
                    strNum = "";
                }
                else
                {
                    // The first six characters are skipped whatever they are (the length of
                    // "design"), so "design3" gives "3".
                    strNum = str.Substring(6, str.Length - 6);
                }
                pageNum = (int)Node.Comm.UtilStrings.TxtToNum(strNum);
                if (docMaxNum < pageNum)
                    docMaxNum = pageNum;
            }
            // Adds one so the result is the next free number, not the largest one in use.
            return docMaxNum + 1;
        }

        /// <summary>
        /// Overload for designs that have no file; the file path stays null, and AskCloseDesign
        /// later treats a null path as a design that needs Save As.
        /// </summary>
        private ControlDesign CreateNewDesign(string caption, bool runningMode)
        {
            return CreateNewDesign(caption, runningMode, null);
        }

        /// <summary>
        /// Creates the MDI tab form, skins it, maximises it and wires the view's events. The
        /// Begin/EndUpdate pairs around the setup hold back redraws until the tab is ready, and the
        /// last step activates the new page.
        /// </summary>
        private ControlDesign CreateNewDesign(string caption, bool runningMode, string filename)
        {
            // The mode icons are assigned to the tab manager only once, the first time a design is
            // created.
            if (m_TabbedMdiManager.EditModeImage == null)
            {
                m_TabbedMdiManager.RunModeImage = Icons["runmode"];
                m_TabbedMdiManager.EditModeImage = Icons["editmode"];
            }

            // The tab manager creates the form and its tab together; the design control inside it
            // is what this method returns.
            FormDiagram oForm = m_TabbedMdiManager.CreateMdiForm(caption, runningMode, filename);
            ControlDesign newDesign = oForm.Diagram;
            oForm.BeginUpdate();
            m_TabbedMdiManager.BeginUpdate();

            // Colours and grid style are applied before caption and path are set and before the
            // form is shown.
            SwitchSkinOfDesign(newDesign.DesignView);
            SetViewStyle(newDesign.DesignView);
            newDesign.DesignView.Caption = caption;
            newDesign.DesignView.FilePath = filename;
            // The form is docked into this window after it is maximised and shown, so it fills the
            // tab area.
            oForm.MdiParent = this;
            oForm.WindowState = FormWindowState.Maximized;
            oForm.Show();
            oForm.Dock = DockStyle.Fill;
           
            ((Node.CView)newDesign.DesignView).DocumentChanged += new CChangedEventHandler(DesignView_DocumentChanged);
            ((Node.CView)newDesign.DesignView).SelectionChangedEvent += new EventHandler(DesignView_SelectionChangedEvent);
            ((Node.CView)newDesign.DesignView).SelectionDeleted += new EventHandler(DesignView_SelectionDeleted);
            ((Node.CView)newDesign.DesignView).SelectionFinished += new EventHandler(DesignView_SelectionFinished);
            ((Node.CView)newDesign.DesignView).ClipboardCopied += delegate { UpdatePasteMenu(); };
            ((Node.CView)newDesign.DesignView).FileDragDropped += new CFileDragDroppedHandler(DesignView_FileDragDropped);
            ((Node.CView)newDesign.DesignView).IsDocumentChanged = false;

            // After the events are wired and the change flag is cleared, the view reads the
            // current options, and its embedded forms share the main menu manager.
            newDesign.DesignView.UpdateViewFromOption(RENRITIA.JALLAZO.COptions.Current);
            ((Node.CView)newDesign.DesignView).EmbedFormManager.MenuManager = m_MemuManager;

            // The form's update is ended before the tab manager's; EndUpdate(false) is passed to
            // the manager before the current page is activated.
            oForm.EndUpdate();
            m_TabbedMdiManager.EndUpdate(false);
            m_TabbedMdiManager.ActivateCurrentPage();

            return newDesign;
        }

        /// <summary>
        /// Dropping a file onto a design view opens it as a design only when its extension is .dmd;
        /// the test uses ToLower, so ".DMD" also matches, and any other file is ignored.
        /// </summary>
        private void DesignView_FileDragDropped(object sender, CFileDragDroppedArgs e)
        {
            FileInfo fi = new FileInfo(e.FileName);
            if (fi.Extension.ToLower() == ".dmd")
            {
                OpenDesignFile(e.FileName);
            }
        }

        /// <summary>
        /// Builds a design form that is not yet added to the tab manager and applies its colours
        /// and grid style; ShowTempDesign must be called later to put it into a tab.
        /// </summary>
        private FormDiagram CreateTempDesign()
        {
            FormDiagram oForm = new FormDiagram(this);
            ControlDesign newDesign = oForm.Diagram;

            SwitchSkinOfDesign(newDesign.DesignView);
            SetViewStyle(newDesign.DesignView);
            return oForm;
        }

        /// <summary>
        /// Adds a form built by CreateTempDesign as a tab and wires its events. Unlike
        /// CreateNewDesign it neither applies colours and style again nor hooks the file drop event
        /// or reads the options, since the form already went through CreateTempDesign.
        /// </summary>
        private ControlDesign ShowTempDesign(FormDiagram oForm, string caption, bool runningMode, string filename)
        {
            if (m_TabbedMdiManager.EditModeImage == null)
            {
                m_TabbedMdiManager.RunModeImage = Icons["runmode"];
                m_TabbedMdiManager.EditModeImage = Icons["editmode"];
            }
            // The form already exists, so it is added to the manager here rather than created by
            // it.
            m_TabbedMdiManager.AddMdiForm(oForm, caption, runningMode, filename);

            ControlDesign newDesign = oForm.Diagram;
            oForm.BeginUpdate();
            m_TabbedMdiManager.BeginUpdate();

            newDesign.DesignView.Caption = caption;
            newDesign.DesignView.FilePath = filename;
            oForm.MdiParent = this;
            oForm.WindowState = FormWindowState.Maximized;
            oForm.Show();
            oForm.Dock = DockStyle.Fill;

            ((Node.CView)newDesign.DesignView).DocumentChanged += new CChangedEventHandler(DesignView_DocumentChanged);
            ((Node.CView)newDesign.DesignView).SelectionChangedEvent += new System.EventHandler(DesignView_SelectionChangedEvent);
            ((Node.CView)newDesign.DesignView).SelectionDeleted += new System.EventHandler(DesignView_SelectionDeleted);
            ((Node.CView)newDesign.DesignView).SelectionFinished += new System.EventHandler(DesignView_SelectionFinished);
            ((Node.CView)newDesign.DesignView).ClipboardCopied += delegate { UpdatePasteMenu(); };
            ((Node.CView)newDesign.DesignView).IsDocumentChanged = false;

            ((Node.CView)newDesign.DesignView).EmbedFormManager.MenuManager = m_MemuManager;

            // Same end sequence as CreateNewDesign: form, then manager, then page activation.
            oForm.EndUpdate();
            m_TabbedMdiManager.EndUpdate(false);
            m_TabbedMdiManager.ActivateCurrentPage();

            return newDesign;
        }

        /// <summary>
        /// When a selection is finished, the property grid and the format bar show the view's
        /// selection, and the view's settings and the design menus are refreshed.
        /// </summary>
        void DesignView_SelectionFinished(object sender, EventArgs e)
        {
            ControlDesignView view = (ControlDesignView)sender;
            SelectObjectForPropertyGrid(view.Selection);
            UpdateFormatBar(view.Selection);
            view.SettingsEnable();
            UpdateDesignMenus();
        }

        /// <summary>
        /// Selection changes update signal paths only in Auto mode (rebuilt around the current
        /// link) or Manual mode (link signals removed); any other mode does nothing.
        /// </summary>
        void DesignView_SelectionChangedEvent(object sender, EventArgs e)
        {
            ControlDesignView view = (ControlDesignView)sender;
            if (view != null)
            {
                if (view.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Auto)
                {
                    view.CurrentLinkChanged();
                }
                else if (view.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Manual)
                {
                    view.RemoveLinkSignals(view);
                }
            }
        }

        /// <summary>
        /// Deleting the selection clears link signals only in Manual mode; Auto mode is left to the
        /// change handler.
        /// </summary>
        void DesignView_SelectionDeleted(object sender, EventArgs e)
        {
            ControlDesignView view = (ControlDesignView)sender;
            if (view != null)
            {
                if (view.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.Manual)
                {
                    view.RemoveLinkSignals(view);
                }
            }
        }

        /// <summary>
        /// Marks the active tab and the window title with a trailing '*' when its design changes.
        /// </summary>
        void DesignView_DocumentChanged(object sender, CChangedEventArgs e)
        {
            // Changes raised while a file is loading are ignored, so a freshly opened design is
            // not shown as edited.
            if (IsLoadingDesign)
                return;
            
            XMdiTabPageDocument doc = this.ActiveDocument;
            if (doc != null)
            {
                ControlDesignView drawView= e.Document.View as ControlDesignView;
                // Only changes from the view of the active tab are handled; changes in a tab in
                // the background are skipped.
                if (doc.Control != drawView.Parent)
                {
                    return;
                }
                // A design in run mode never counts as edited; its change flag is cleared and no
                // '*' is added.
                if (drawView.RunMode)
                {
                    drawView.IsDocumentChanged = false;
                    return;
                }
                string str = doc.Caption;
                // The '*' is added only if it is not already there, so repeated changes give
                // "[design3]*" and not "[design3]**"; empty or null captions are left alone.
                if (str != null && str.Length > 0 && str[str.Length - 1] != '*')
                {
                    doc.Caption = str + "*";
                }
                str = this.Text;
                if (str != null && str.Length > 0 && str[str.Length - 1] != '*')
                {
                    this.Text = str + "*";
                }
                // Changes with SubHint 1501 also refresh the power usage form.
                if (e.SubHint == 1501)
                {
                    UpdatePowerUsageForm();
                }
            }
        }

        /// <summary>
        /// Fixed grid settings: 1-pixel lines, 10 by 10 cells, snapping to the cell centre, no
        /// negative coordinates, scale 1, and dragging objects out of the view turned off.
        /// </summary>
        private void SetViewStyle(ControlDesignView view)
        {
            view.AllowDragOut = false;
            view.GridLineWidth = 1.0f;
            view.GridCellSize = new SizeF(10, 10);
            view.GridSnapOpaque = false;
            view.GridSnapCellSpot = CSnapCellSpot.Center;
            view.ShowsNegativeCoordinates = false;
            view.DocScale = 1;            
        }

        /// <summary>
        /// Sets the tab icon from the same "runmode" and "editmode" icons that the tab manager
        /// uses.
        /// </summary>
        public void SetDocmentImage(XMdiTabPageDocument doc, bool runMode)
        {
            if(runMode)
                doc.Image = Icons["runmode"];
            else
                doc.Image = Icons["editmode"];
        }

        /// <summary>
        /// Takes a tab back to edit mode: edit icon, a "[designN]" caption, an updated main title,
        /// and status polling stopped for every module control dialog.
        /// </summary>
        public void SetDocmentToEditMode(XMdiTabPageDocument doc)
        {            
            SetDocmentImage(doc, false);
            ControlDesignView designView = ((ControlDesign)doc.Control).DesignView;
            // A caption not shaped like "[design…]", such as a device name left from run mode,
            // gets the next counter value: with DocCount 3, "Lobby" becomes "[design4]".
            if (!designView.Caption.StartsWith("[design") || !designView.Caption.EndsWith("]"))
            { // name changed by user and restore it back to design+count style
                DocCount++;
                designView.Caption = "[design" + DocCount.ToString() + "]";
            }
            doc.Caption = designView.Caption;
            UpdateFormMainTitle();

            // Run mode status updates would keep going after leaving run mode, so each status
            // dialog of the design is told to close its status.
            StopAllControlDlgStatusUpdate(designView);
        }

        /// <summary>
        /// Goes through every module node of the design and calls CloseStatus on each control
        /// dialog that is a FormStatusCtrlDlg; other dialog types and non-module objects are
        /// skipped.
        /// </summary>
        private void StopAllControlDlgStatusUpdate(ControlDesignView designView)
        {
            CLayerCollectionObjectEnumerator itr = ((CGridView)designView).Document.GetEnumerator();
            while (itr.MoveNext())
            {
                CModuleNode vl = (itr.Current as CModuleNode);
                if (vl != null)
                {
                    System.Windows.Forms.Form frm = vl.Module.ControlDlg;
                    FormStatusCtrlDlg form = frm as FormStatusCtrlDlg;
                    if (form != null)
                        form.CloseStatus(form.StatusAttrType);
                }
                
            }
        }

        /// <summary>
        /// Takes a tab into run mode: run icon, a caption from the connected client, and an updated
        /// main title.
        /// </summary>
        public void SetDocmentToRunMode(XMdiTabPageDocument doc)
        {
            SetDocmentImage(doc, true);
            ControlDesignView designView = ((ControlDesign)doc.Control).DesignView;
            // The device name is used when it is set; a null or empty name falls back to the
            // device ID.
            if (string.IsNullOrEmpty(designView.ConnetedClient.DeviceName))
                doc.Caption = designView.ConnetedClient.DeviceID;
            else
                doc.Caption = designView.ConnetedClient.DeviceName;
            UpdateFormMainTitle();
        }

        /// <summary>
        /// Compiles the view and shows the result in the floating output panel; a null view does
        /// nothing.
        /// </summary>
        public void DoCompile(ControlDesignView drawView)
        {
            if (drawView == null)
                return;
            // The output box is cleared first, so only this compile's text is shown.
            tbCompile.Text = "";
            CDesignCompile.Instance.CompileView(drawView, true);
            // A cancelled compile stops here, without opening the panel or logging anything.
            if (drawView.CompileResult.State == CompileState.Cancel)
                return;

            // The panel is 600 by 200 and floats centred across the screen, 400 pixels above its
            // bottom edge; on a 1920 by 1080 screen it sits at (660, 680).
            Rectangle bounds = Screen.GetBounds(this);
            outputPanel.FloatLocation = new Point((bounds.Width - 600) / 2, bounds.Height - 400);
            outputPanel.FloatSize = new Size(600, 200);
            outputPanel.Show();
            LogCompile(drawView.CompileResult.Description);
        }

        /// <summary>
        /// Appends a line to the compile output, putting a line break before it only if the box
        /// already has text.
        /// </summary>
        public void LogCompile(string s)
        {
            if (tbCompile.Text.Length == 0)
                tbCompile.Text += s;
            else
                tbCompile.Text += "\r\n" + s;
        }

        /// <summary>
        /// Works out module costs for the view and shows them in the cost grid; a null view does
        /// nothing.
        /// </summary>
        public void ShowCostDetail(ControlDesignView drawView)
        {
            if (drawView == null)
                return;
            
            // The power usage helper is created on first use and bound to gridCostDetail, then
            // kept for later calls.
            if (m_PowerUsageOperation == null)
            {
                m_PowerUsageOperation = new CPowerUsageOperation(gridCostDetail);
            }
            List<CCost> costList = CDesignCompile.Instance.CalcModulesCost(drawView);
            m_PowerUsageOperation.UpdateCostDetails(costList);         
         }
        

        /// <summary>
        /// Compiles the active design and, unless the compile fails, opens the modal download
        /// dialog; with no active design it does nothing.
        /// </summary>
        public void DoDownload()
        {
            ControlDesignView drawView = this.ActiveDesignView;
            if (drawView == null)
                return;
            tbCompile.Text = "";
            CDesignCompile.Instance.CompileView(drawView, true);
            LogCompile(drawView.CompileResult.Description);
            // A failed compile only opens the output panel, with the same size and position as in
            // DoCompile; the description was already logged above.
            if (drawView.CompileResult.State == CompileState.Fail)
            {
                Rectangle bounds = Screen.GetBounds(this);
                outputPanel.FloatLocation = new Point((bounds.Width - 600) / 2, bounds.Height - 400);
                outputPanel.FloatSize = new Size(600, 200);
                outputPanel.Show();
            }
            else
            {
                // Flip-flop control dialogs are closed before the download starts. The download
                // dialog is kept in m_formDownloadDesign only while it is shown, and is disposed
                // and cleared once it closes.
                drawView.CloseAllFlipFlopControlDlg();
                m_formDownloadDesign = new FormDownloadDesign();
                m_formDownloadDesign.ShowDialog(this);
                m_formDownloadDesign.Dispose();
                m_formDownloadDesign = null;
            }
        }
        #endregion

        /// <summary>
        /// Null until the tab manager exists, otherwise the manager's active tab.
        /// </summary>
        public XMdiTabPageDocument ActiveDocument
        {
            get
            {
                if (m_TabbedMdiManager == null)
                    return null;
                return m_TabbedMdiManager.ActiveDocument;
            }
        }

        /// <summary>
        /// The active tab's diagram, or null when there is no active tab or it has no diagram.
        /// </summary>
        public ControlDesign ActiveDesign
        {
            get 
            {
                XMdiTabPageDocument dom = this.ActiveDocument;
                if (dom == null || dom.diagram == null)
                    return null;
                return dom.diagram; 
            }
        }

        /// <summary>
        /// The design view of the active tab, or null along the same chain.
        /// </summary>
        public ControlDesignView ActiveDesignView
        {
            get
            {
                if (this.ActiveDesign == null) return null;
                return this.ActiveDesign.DesignView;
            }
        }



        /// <summary>
        /// Lets the user pick a .dmd file and opens it; the dialog is disposed whether or not a
        /// file was chosen.
        /// </summary>
        private void OpenDesignFromFile()
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "RENRITIA design files (*.dmd)|*.dmd";
            dlg.FilterIndex = 1;
            if (dlg.ShowDialog() == DialogResult.OK)
            {
            
                OpenDesignFile(dlg.FileName);
            }
            dlg.Dispose();
        }

        /// <summary>
        /// Opens a .dmd file into a new tab. If the same path is already open, the user must
        /// confirm a reload, and the old tab is closed only after the new one has loaded.
        /// </summary>
        private void OpenDesignFile(string filepath)
        {
            if (!File.Exists(filepath))
            {
                CMsgBox.MsgBoxErr("File don't exist.", "Fail");
                return;
            }           

            #region 已经打开，确认后关闭

            ControlDesign oldDesign = null;
            XMdiTabPageDocument oldDoc = null;

            // Looks for an open design tab whose FilePath equals this path exactly (an ordinary
            // string comparison); the first match wins.
            foreach (XMdiTabPageDocument dom in m_TabbedMdiManager.Documents)
            {
                if (dom.Control == null)
                    continue;
                if (!(dom.Control is ControlDesign))
                    continue;
                ControlDesign design = dom.Control as ControlDesign;
                
                if (design.DesignView.FilePath == filepath)
                {
                    oldDesign = design;
                    oldDoc = dom;
                    break;
                }
            }
            // Any answer other than Yes, including Cancel, keeps the open tab and stops here.
            if (oldDesign != null)
            {
                string str = "File " + filepath + " already opened, reload it?";
                DialogResult rlt = CMsgBox.ConfirmBoxWithCancel(str, "");
                if (rlt != DialogResult.Yes)  
                    return;
            }
            #endregion

            // Loading happens before anything is closed, so a file that fails to load leaves the
            // existing tab in place.
            ControlDesign newDesign = OpenDesignFileCore(filepath);

            #region 关闭旧的

            if (newDesign != null)
            {
                if (oldDesign != null)
                {
                    // The flag makes OnClosingDesign skip the save prompt for the replaced tab; it
                    // is reset right after the close.
                    DontAskWhenCloseDesign = true; // Don't ask save, close directly
                    m_TabbedMdiManager.Close(oldDoc);
                    DontAskWhenCloseDesign = false;
                }

                // The new tab is activated and added to the recent files, and its change flag is
                // cleared so that the load is not seen as an edit.
                m_TabbedMdiManager.Activate(newDesign.DesignView.Doc);
                RecentFiles.Add(filepath);
                newDesign.DesignView.IsDocumentChanged = false;
            }

            #endregion

        }

        /// <summary>
        /// Reads and checks a design file and loads it into a new tab; returns null after showing a
        /// message when the file is rejected or loading throws.
        /// </summary>
        private ControlDesign OpenDesignFileCore(string filepath)
        {
            // Both loading flags stay set for the whole load and are cleared in the finally block,
            // so change events raised while loading are ignored on every path out.
            IsLoadingDesign = true;
            Node.CViewGlobalVars.gIsLoadingDesign = true;
            FileStream reader = null;
            byte[] buffer = null;
            try
            {
                #region 获取数据

                FileInfo fi = new FileInfo(filepath);
                // Files smaller than 38 bytes (5 + 16 + 12 + 5) are rejected before anything is
                // read.
                if (fi.Length < 5 + 16 + 12 + 5)
                {
                    CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                    return null;
                }
                // The limit is 10 MiB, that is 10,485,760 bytes; the whole file is read into
                // memory below.
                if (fi.Length > 10 * 1024 * 1024)
                {
                    CMsgBox.MsgBoxErr("File size is too large!", "Fail");
                    return null;
                }

                reader = fi.OpenRead();
                buffer = new byte[fi.Length];
                // A single Read is used; if it returns fewer bytes than the file length, the file
                // is reported as invalid.
                int len = reader.Read(buffer, 0, buffer.Length);
                if (fi.Length == len)
                {
                    if (!(buffer[0] != 'D' && buffer[1] != 'M' && buffer[2] != (byte)0x01)
                        || (buffer[3] == (byte)0x01))
                    {
                        // The CRC covers every byte except the last four, which hold the stored
                        // CRC read through BitConverter.
                        uint crc = CRC.CRC32Mcu(buffer, 0, len - 4);
                        uint crcFromFile = BitConverter.ToUInt32(buffer, len - 4);
                        if (crc == crcFromFile)
                        {
                            // A length value is read at offset 16 (5 + 11), and the file must be
                            // larger than that length plus 20 bytes.
                            int length = BitConverter.ToInt32(buffer, 5 + 11);
                            if (fi.Length > length + 16 + 4)
                            {
                                // The design version block starts at offset 16; its format version
                                // selects the loader, and an incompatible version stops the load
                                // before any tab is created.
                                CDesignVersion dv = CDesignLoad.ParseDesignVersion(buffer, 16);
                                if (dv != null)
                                {
                                    if (CCompatible.CheckDesignCompatible(dv) == false)
                                        return null;

                                    ControlDesign newDesign = CreateNewDesign(fi.Name, false, filepath);
                                    // The loader gets the data from offset 16 up to, but not
                                    // including, the 4-byte CRC at the end, that is buffer.Length
                                    // - 20 bytes.
                                    CDesignLoad.GetLoader(dv.DesignFormatVersion).LoadDesignWithPresetsFromFile(newDesign.DesignView, buffer, 16, buffer.Length - 16 - 4);
                                    return newDesign;
                                }
                                return null;
                            }
                        }
                    }
                }
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                return null;

                #endregion                
            }
            catch (Exception ex)
            {
                // Any exception while creating or loading is shown in full and gives null; a tab
                // created before the exception is not removed here.
                CMsgBox.MsgBoxErr(ex.ToString(), "Error loading design file");
                return null;
            }
            finally
            {
                if (reader != null)
                    reader.Close();
                IsLoadingDesign = false;
                Node.CViewGlobalVars.gIsLoadingDesign = false;
            }  
        }

        

        /// <summary>
        /// Called when a design tab becomes active: the overview panel follows its view, and the
        /// node combo, the title and the property grid are refreshed. Tabs that are not designs are
        /// ignored.
        /// </summary>
        private void ActivateDesign(XMdiTabPageDocument document)
        {
            if (document == null || document.Control == null)
                return;
            if (!(document.Control is ControlDesign))
                return;

            Overview.Observed = ActiveDesignView;
            UpdateComboNodes();
            UpdateFormMainTitle();
            // The grid is first given null, so it is cleared before the new view's selection is
            // shown.
            SelectObjectForPropertyGrid(null);
            SelectObjectForPropertyGrid(ActiveDesignView.Selection);
            ActiveDesignView.OnActivated();
        }

        /// <summary>
        /// Unhooks the overview from the view and tells the view it is no longer active; tabs that
        /// are not designs are ignored.
        /// </summary>
        private void DeactivateDesign(XMdiTabPageDocument document)
        {
            if (document == null || document.Control == null)
                return;
            if (!(document.Control is ControlDesign))
                return;
            ControlDesign oDsgn = document.Control as ControlDesign;

            Overview.Observed = null;
            oDsgn.DesignView.OnDeactivate();
        }

        /// <summary>
        /// Decides whether a tab may close, returning false for a null tab or control. If the close
        /// goes ahead, a neighbouring tab is activated first and the view's OnClosing runs.
        /// </summary>
        private bool OnClosingDesign(XMdiTabPageDocument document)
        {
            if (document == null || document.Control == null)
                return false;

            CloseViewResult r;
            // When code closes the tab (reload or close all), the prompt is skipped and the result
            // counts as Unknown, so the close goes ahead.
            if (DontAskWhenCloseDesign)
                r = CloseViewResult.Unknown;
            else
            {
                ControlDesign oDsgn = document.Control as ControlDesign;

                r = AskCloseDesign(oDsgn.DesignView);
            }


            if (r != CloseViewResult.Cancel && r != CloseViewResult.Error)
            {
                // The tab before the closing one is activated; closing the first tab activates the
                // second. For example, closing index 2 activates index 1, and closing index 0 of
                // three tabs activates index 1.
                int nIndex = m_TabbedMdiManager.Documents.IndexOf(document);

                if (nIndex > 0)
                    m_TabbedMdiManager.Activate(m_TabbedMdiManager.Documents[nIndex - 1]);
                else if (nIndex == 0 && m_TabbedMdiManager.Documents.Count > 1)
                    m_TabbedMdiManager.Activate(m_TabbedMdiManager.Documents[1]);
                ControlDesign oDsgn = document.Control as ControlDesign;

                oDsgn.DesignView.OnClosing();
            }

            // The tab may close for Unknown, UnChanged, OK and No; only Cancel and Error keep it
            // open.
            return r != CloseViewResult.Cancel && r != CloseViewResult.Error;

        }

        /// <summary>
        /// Closes every tab, or every tab but the active one when bButThis is true; returns false
        /// as soon as one tab stays open.
        /// </summary>
        private bool CloseAllDoc(bool bButThis = false)
        {
            // The user is asked here, once per tab, so OnClosingDesign must not ask again while
            // these tabs close.
            DontAskWhenCloseDesign = true;
            XMdiTabPageDocument dom = null;
            if (bButThis)
            {
                dom = this.ActiveDocument;
            }

            XMdiTabPageDocument document;
            // The tabs to close are copied into a list first, so closing them does not change the
            // collection being looped over.
            List<XMdiTabPageDocument> allClosingDoc = new List<XMdiTabPageDocument>();
            for (int i = 0; i < m_TabbedMdiManager.Documents.Count; i++)
            {
                if (bButThis)
                {
                    if (m_TabbedMdiManager.Documents[i] != dom)
                    {
                        allClosingDoc.Add(m_TabbedMdiManager.Documents[i]);
                    }
                }
                else
                {
                    allClosingDoc.Add(m_TabbedMdiManager.Documents[i]);
                }
            }

            if (allClosingDoc.Count > 0)
            {
                // Tabs are closed from last to first. A Cancel or Error stops the loop, so tabs
                // before that one stay open.
                for (int i = allClosingDoc.Count - 1; i >= 0; i--)
                {
                    document = allClosingDoc[i];
                    CloseViewResult r = AskCloseDesign(document.diagram.DesignView);
                    switch (r)
                    {
                        case CloseViewResult.Unknown:
                            m_TabbedMdiManager.Close(document);
                            break;
                        case CloseViewResult.UnChanged:
                            m_TabbedMdiManager.Close(document);
                            break;
                        case CloseViewResult.OK:
                            m_TabbedMdiManager.Close(document);
                            break;
                        case CloseViewResult.No:
                            m_TabbedMdiManager.Close(document);
                            break;
                        // Before the early return the flag is reset, so later single closes prompt
                        // again.
                        case CloseViewResult.Error:
                        case CloseViewResult.Cancel:
                            DontAskWhenCloseDesign = false;
                            return false;
                        default:
                            break;
                    }
                }
            }

            DontAskWhenCloseDesign = false;

            return true;
        }
        /// <summary>
        /// Asks whether to save a changed design, and returns false only when the user cancels or
        /// when Save As fails after a successful compile. A failed compile does not save but still
        /// returns true.
        /// </summary>
        private bool AskCloseDesign_bak(ControlDesignView designView)
        {
            bool bCancel = false;
            if (designView != null)
            {
                if (designView.IsDocumentChanged)
                {
                    // A design that has a file path is saved in place; one without a path goes to
                    // Save As below.
                    if (designView.FilePath != null)
                    {
                        String fileName = Path.GetFileName(designView.FilePath);
                        DialogResult result = CMsgBox.ConfirmBoxWithCancel("Save changes to " + fileName + "?", "Save");
                        if (result == DialogResult.Cancel)
                        {
                            bCancel = true;
                        }
                        else
                        {
                            if (result == DialogResult.Yes)
                            {
                                CDesignCompile.Instance.CompileView(designView, false);
                                if (designView.CompileResult.State == CompileState.Success)
                                    CDesignCompile.Instance.Save(designView);
                            }
                        }
                    }
                    else
                    {                        
                        DialogResult result = CMsgBox.ConfirmBoxWithCancel("Save design " + designView.Caption + "?", "Save");
                        if (result == DialogResult.Cancel)
                        {
                            bCancel = true;
                        }
                        else
                        {
                            if (result == DialogResult.Yes)
                            {
                                CDesignCompile.Instance.CompileView(designView, false);
                                if (designView.CompileResult.State == CompileState.Success)
                                    if (!CDesignCompile.Instance.SaveAsDesignToFile(designView))
                                    {
                                        return false;
                                    }
                            }
                        }
                        
                    }
                }
            }
            return !bCancel;
        }

        /// <summary>
        /// Unknown means no changes. If the user says Yes but compiling fails, nothing is saved and
        /// the result is Error, so callers keep the tab open with its edits. A null view gives
        /// UnChanged.
        /// </summary>
        private CloseViewResult AskCloseDesign(ControlDesignView designView)
        {
            // Unknown is kept when the view has no unsaved changes, so no prompt is shown.
            CloseViewResult result = CloseViewResult.Unknown;
            if (designView != null)
            {
                if (designView.IsDocumentChanged)
                {
                    // A null FilePath means the design has never been saved, so the prompt asks
                    // about the design by caption and a Yes goes to Save As instead of Save.
                    if (designView.FilePath != null)
                    {
                        String fileName = Path.GetFileName(designView.FilePath);
                        DialogResult r = CMsgBox.ConfirmBoxWithCancel("Save changes to " + fileName + "?", "Save");
                        if (r == DialogResult.Cancel)
                        {
                            result = CloseViewResult.Cancel;
                        }
                        else
                        {
                            if (r == DialogResult.Yes)
                            {
                                CDesignCompile.Instance.CompileView(designView, false);
                                if (designView.CompileResult.State == CompileState.Success)
                                    result = CDesignCompile.Instance.Save(designView) ? CloseViewResult.OK : CloseViewResult.Error;
                                else
                                    result = CloseViewResult.Error;
                            }
                            else
                            {
                                result = CloseViewResult.No;
                            }
                        }
                    }
                    else
                    {
                        DialogResult r = CMsgBox.ConfirmBoxWithCancel("Save design " + designView.Caption + "?", "Save");
                        if (r == DialogResult.Cancel)
                        {
                            result = CloseViewResult.Cancel;
                        }
                        else
                        {
                            if (r == DialogResult.Yes)
                            {
                                CDesignCompile.Instance.CompileView(designView, false);
                                if (designView.CompileResult.State == CompileState.Success)
                                    result = CDesignCompile.Instance.SaveAsDesignToFile(designView) ? CloseViewResult.OK : CloseViewResult.Error;
                                else
                                    result = CloseViewResult.Error;
                            }
                            else
                            {
                                result = CloseViewResult.No;
                            }
                        }
                    }

                }
            }
            else
            {
                result = CloseViewResult.UnChanged;
            }
            return result;
        }

        /// <summary>
        /// Passes the current options to the view of every open tab; every tab is expected to hold
        /// a diagram.
        /// </summary>
        public void UpdateViewsFromOption(COptions oCurrent)
        {
            XMdiTabPageDocument document;
            for (int i = 0; i < m_TabbedMdiManager.Documents.Count; i++)
            {
                document = m_TabbedMdiManager.Documents[i];
                ControlDesignView designView = document.diagram.DesignView;
                designView.UpdateViewFromOption(oCurrent);
            }
        }

        /// <summary>
        /// Shows device information that arrives for a client, passing it to the upgrade window
        /// when that is open and otherwise to a device info dialog kept for each client. Calls from
        /// other threads are marshalled to the UI thread.
        /// </summary>
        public void ShowDeviceInfo(CDeviceInfo devInfo)
        {
            // The delegate pointing back to this method is created once, then reused for Invoke.
            if (ShowDeviceInfoFunc == null)
                ShowDeviceInfoFunc = ShowDeviceInfo;

            // The call is re-run on the UI thread with Invoke, which blocks the caller, and the
            // original call returns.
            if (this.InvokeRequired)
            {
                this.Invoke(ShowDeviceInfoFunc, devInfo);
                return;
            }

            // While the upgrade window is open, only the version fields go to it, and no dialog is
            // shown.
            if (UpgradeManager.Instance.IsWindowOpen)
            {
                UpgradeManager.Instance.UpdateDeviceInfo(devInfo.DeviceID, devInfo.FirmwareVersion, devInfo.AECVersion, devInfo.PPVersion, devInfo.FPGAVersion, devInfo.MCUVersion);
                return;
            }

            // The dialog is shown only when the client asks for it; each client keeps its own
            // dialog in DeviceInfoDlg.
            if (devInfo.Client.IsShowDeviceInfoDlg)
            {
                // bCreate is true when the client already had a dialog; it decides below whether
                // to bring that dialog forward or show a new one.
                bool bCreate = devInfo.Client.DeviceInfoDlg != null;
                if (devInfo.Client.DeviceInfoDlg == null)
                {
                    devInfo.Client.DeviceInfoDlg = new FormDeviceInfo8500();
                }
                FormDeviceInfo8500 dlg = devInfo.Client.DeviceInfoDlg;
                dlg.labelDeviceType.Text = devInfo.DeviceType.ToString();
                dlg.labelSN.Text = devInfo.DeviceSN;
                dlg.labelDeviceID.Text = devInfo.DeviceID;
                dlg.labelDeviceName.Text = devInfo.DeviceName;
                dlg.labelDeviceDesc.Text = devInfo.DeviceDesc;
                dlg.labelFirmwareVer.Text = devInfo.FirmwareVersion;
                dlg.labelPPVer.Text = devInfo.PPVersion;
                dlg.labelAECVer.Text = devInfo.AECVersion;
                dlg.labelFPGAVer.Text = devInfo.FPGAVersion;
                dlg.labelMCUVer.Text = devInfo.MCUVersion;
                dlg.labelMAC.Text = devInfo.DeviceMAC;
                dlg.labelInternalIP.Text = devInfo.InternalIP;
                dlg.labelMask.Text = devInfo.Mask;
                dlg.labelGateway.Text = devInfo.Gateway;
                dlg.labelIP.Text = devInfo.IP;
                // The port line is filled only once port information has arrived; any of the four
                // DM801 usages shows "DM801", every other usage shows "JALLAZO", followed by the
                // baud rate.
                if (devInfo.Client.PortInfoGot)
                {
                    bool bIs801 = (devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801 || devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_ThirdParty || devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_CommandString
                        || devInfo.Client.SerialPortUsage == EnumSerialPortUsage.DM801_ThirdPartyAndCommandString);
                    dlg.labelPort.Text = "Device: " + (bIs801 ? "DM801" : "JALLAZO") + "\r\nBaudRate: " + devInfo.Client.SerialPortBaudRate.ToString();
                }

                // An existing dialog is activated and raised; a new one gets its client and is
                // shown owned by this window.
                if (bCreate == true)
                {
                    dlg.Activate();
                    dlg.BringToFront();
                }
                else
                {
                    dlg.Client = devInfo.Client;
                    dlg.Show(this);
                }
            }

        }

        /// <summary>
        /// Opens a run mode tab for a connected client from the design data it sent; returns null
        /// when there is no data, the version cannot be read or is incompatible, or loading throws.
        /// </summary>
        public ControlDesignView CreateRunningDesign(CClient client)
        {
            if (client.DesignData == null)
                return null;
            // From another thread the call is re-run on the UI thread and its result is returned.
            if (this.InvokeRequired)
            {
                return (ControlDesignView)this.Invoke(new CDelegate.delegateControlDesignView1Client(CreateRunningDesign), client);
            }
            try
            {
                // Network design data carries its version block at offset 0, unlike a file, where
                // it starts at offset 16.
                CDesignVersion dv = CDesignLoad.ParseDesignVersion(client.DesignData, 0);
                if (dv != null)
                {
                    if (CCompatible.CheckDesignCompatible(dv) == false)
                        return null;

                    // The tab caption is the device name, or the device ID when the name is null
                    // or empty, the same rule as in SetDocmentToRunMode.
                    string caption = string.IsNullOrEmpty(client.DeviceName) ? client.DeviceID : client.DeviceName;
                    ControlDesign newDesign = CreateNewDesign(caption, true);
                    ControlDesignView designView = newDesign.DesignView;

                    SwitchSkinOfDesign(designView);
                    // Client and view are linked both ways and the client is marked as running
                    // before ToRunMode is called, so the view knows its client when it switches
                    // mode.
                    designView.ConnetedClient = client;
                    client.DesignView = designView;
                    client.RunningMode = true;
                    designView.ToRunMode();

                    // The loader chosen by format version loads both the design and the client's
                    // presets; the change flag is then cleared so the loaded design does not show
                    // as edited.
                    CDesignLoad.GetLoader(dv.DesignFormatVersion).LoadDesignWithPresetsFromNet(designView, client.DesignData, client.PresetData);
                    designView.IsDocumentChanged = false;
                    m_TabbedMdiManager.Activate(designView.Doc);

                    return designView;
                }
                return null;
            }
            catch (Exception ex)
            {
                // Errors are written to the log and shown to the user, and the method returns
                // null.
                Log.Error("Error loading design data: " + ex.ToString());
                CMsgBox.MsgBoxErr(ex.ToString(), "Error loading design data");
            }
            return null;
        }

        /// <summary>
        /// Overload that enters inserting mode for a module type with a null second argument.
        /// </summary>
        private void EnterInsertingMode(object moduleType)
        {
            EnterInsertingMode(moduleType, null);
        }
    }
}
