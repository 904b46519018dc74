/*
 * Part of the main form that handles skins and design documents. It fills a name-to-bitmap icon
 * table used for bar items, dock panels, nav groups and tab images. It recolours design views and
 * the network map from AppCfg.Current, using edit-mode or run-mode colours for each view. It
 * creates design tabs in the tabbed MDI manager and wires each view's events back to handlers
 * here. It opens .dmd files after checking their size, a trailing CRC32 and version compatibility,
 * with IsLoadingDesign raised so the DocumentChanged handler does not mark the design as modified.
 * Compile, download and power-cost actions run on a design view and write their results to the
 * output panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraNavBar;
using Node;
using Node.Comm;
using Node.Draw;
using RENRITIA.Utils;
using RENRITIA.Interfaces;
using IXRATOR.Properties;
using IXRATOR.DevGridOp;

namespace IXRATOR
{
	public partial class FormMain : DevExpress.XtraEditors.XtraForm, IDesigner
	{
        //------------------> Skins' Images

        private void LoadSkinIconsImage()
        {
            // The table is cleared first so a reload starts from scratch. Every key registered
            // below is the name later passed to SetItemGlyph, SetPanelImage, SetGroupImage and
            // SetDocmentImage, so this must run before any of those or before the first design tab
            // is created.
            Icons.Clear();
            LoadImage("new", Resources._new);
            LoadImage("open", global::IXRATOR.Properties.Resources.open);
            LoadImage("save", global::IXRATOR.Properties.Resources.save);
            LoadImage("print", global::IXRATOR.Properties.Resources.print);
            LoadImage("undo", global::IXRATOR.Properties.Resources.undo);
            LoadImage("redo", global::IXRATOR.Properties.Resources.redo);
            LoadImage("copy", global::IXRATOR.Properties.Resources.copy);
            LoadImage("cut", global::IXRATOR.Properties.Resources.cut);
            LoadImage("paste", global::IXRATOR.Properties.Resources.paste);
            LoadImage("delete", global::IXRATOR.Properties.Resources.delete);
            LoadImage("selectall", global::IXRATOR.Properties.Resources.selectall);
            LoadImage("edittext", global::IXRATOR.Properties.Resources.edittext);
            LoadImage("parameters", global::IXRATOR.Properties.Resources.parameters);
            LoadImage("controldialog", global::IXRATOR.Properties.Resources.controldialog);
            LoadImage("skins", global::IXRATOR.Properties.Resources.skins);
            LoadImage("panel_library", global::IXRATOR.Properties.Resources.panel_library);
            LoadImage("panel_devices", global::IXRATOR.Properties.Resources.panel_devices);
            LoadImage("panel_network", global::IXRATOR.Properties.Resources.panel_network);
            LoadImage("panel_property", global::IXRATOR.Properties.Resources.panel_property);
            LoadImage("panel_output", global::IXRATOR.Properties.Resources.panel_output);
            LoadImage("panel_overview", global::IXRATOR.Properties.Resources.panel_overview);
            LoadImage("panel_powerusage", global::IXRATOR.Properties.Resources.panel_powerusage);
            LoadImage("category_inout", global::IXRATOR.Properties.Resources.category_inout);
            LoadImage("category_mixers", global::IXRATOR.Properties.Resources.category_mixers);
            LoadImage("category_equalizers", global::IXRATOR.Properties.Resources.category_equalizers);
            LoadImage("category_filters", global::IXRATOR.Properties.Resources.category_filters);
            LoadImage("category_crossovers", global::IXRATOR.Properties.Resources.category_crossovers);
            LoadImage("category_dynamics", global::IXRATOR.Properties.Resources.category_dynamics);
            LoadImage("category_routers", global::IXRATOR.Properties.Resources.category_routers);
            LoadImage("category_delays", global::IXRATOR.Properties.Resources.category_delays);
            LoadImage("category_controls", global::IXRATOR.Properties.Resources.category_controls);
            LoadImage("category_meters", global::IXRATOR.Properties.Resources.category_meters);
            LoadImage("category_generators", global::IXRATOR.Properties.Resources.category_generators);
            LoadImage("category_speciality", global::IXRATOR.Properties.Resources.category_speciality);
            LoadImage("startservice", global::IXRATOR.Properties.Resources.startservice);
            LoadImage("stopservice", global::IXRATOR.Properties.Resources.stopservice);
            LoadImage("compile", global::IXRATOR.Properties.Resources.compile);
            LoadImage("download", global::IXRATOR.Properties.Resources.download);
            LoadImage("editmode", global::IXRATOR.Properties.Resources.editmode);
            LoadImage("runmode", global::IXRATOR.Properties.Resources.runmode);
            LoadImage("option", global::IXRATOR.Properties.Resources.option);
            LoadImage("ruler", global::IXRATOR.Properties.Resources.ruler);
            LoadImage("gridon", global::IXRATOR.Properties.Resources.gridon);
            LoadImage("snaptogrid", global::IXRATOR.Properties.Resources.snaptogrid);
            LoadImage("zoom", global::IXRATOR.Properties.Resources.zoom);
            LoadImage("zoomin", global::IXRATOR.Properties.Resources.zoomin);
            LoadImage("zoomout", global::IXRATOR.Properties.Resources.zoomout);
            LoadImage("zoom100", global::IXRATOR.Properties.Resources.zoom100);
            LoadImage("zoomfit", global::IXRATOR.Properties.Resources.zoomfit);
            LoadImage("order", global::IXRATOR.Properties.Resources.order);
            LoadImage("order_bringtofront", global::IXRATOR.Properties.Resources.order_bringtofront);
            LoadImage("order_sendtoback", global::IXRATOR.Properties.Resources.order_sendtoback);
            LoadImage("order_bringforward", global::IXRATOR.Properties.Resources.order_bringforward);
            LoadImage("order_sendbackward", global::IXRATOR.Properties.Resources.order_sendbackward);
            LoadImage("pack", global::IXRATOR.Properties.Resources.pack);
            LoadImage("pack_left", global::IXRATOR.Properties.Resources.pack_left);
            LoadImage("pack_right", global::IXRATOR.Properties.Resources.pack_right);
            LoadImage("pack_top", global::IXRATOR.Properties.Resources.pack_top);
            LoadImage("pack_bottom", global::IXRATOR.Properties.Resources.pack_bottom);
            LoadImage("align", global::IXRATOR.Properties.Resources.align);
            LoadImage("align_left", global::IXRATOR.Properties.Resources.align_left);
            LoadImage("align_right", global::IXRATOR.Properties.Resources.align_right);
            LoadImage("align_top", global::IXRATOR.Properties.Resources.align_top);
            LoadImage("align_bottom", global::IXRATOR.Properties.Resources.align_bottom);
            LoadImage("space", global::IXRATOR.Properties.Resources.space);
            LoadImage("space_across", global::IXRATOR.Properties.Resources.space_across);
            LoadImage("space_down", global::IXRATOR.Properties.Resources.space_down);
            LoadImage("center", global::IXRATOR.Properties.Resources.center);
            LoadImage("center_both", global::IXRATOR.Properties.Resources.center_both);
            LoadImage("center_horizontal", global::IXRATOR.Properties.Resources.center_horizontal);
            LoadImage("center_vertical", global::IXRATOR.Properties.Resources.center_vertical);
            LoadImage("same", global::IXRATOR.Properties.Resources.same);
            LoadImage("same_both", global::IXRATOR.Properties.Resources.same_both);
            LoadImage("same_width", global::IXRATOR.Properties.Resources.same_width);
            LoadImage("same_height", global::IXRATOR.Properties.Resources.same_height);
            LoadImage("content", global::IXRATOR.Properties.Resources.content);
            LoadImage("about", global::IXRATOR.Properties.Resources.about);
            LoadImage("paste", global::IXRATOR.Properties.Resources.paste);
            LoadImage("delete", global::IXRATOR.Properties.Resources.delete);
            LoadImage("zoomin", global::IXRATOR.Properties.Resources.zoomin);
            LoadImage("module_io", global::IXRATOR.Properties.Resources.module_io);
            LoadImage("module_netlink", global::IXRATOR.Properties.Resources.module_netlink);
            LoadImage("module_mixer_auto", global::IXRATOR.Properties.Resources.module_mixer_auto);
            LoadImage("module_mixer_standard", global::IXRATOR.Properties.Resources.module_mixer_standard);
            LoadImage("module_mixer_matrix", global::IXRATOR.Properties.Resources.module_mixer_matrix);
            LoadImage("module_equalizer_band_parametric", global::IXRATOR.Properties.Resources.module_equalizer_band_parametric);
            LoadImage("module_equalizer_octave", global::IXRATOR.Properties.Resources.module_equalizer_octave);
            LoadImage("module_equalizer_feedback_suppressor", global::IXRATOR.Properties.Resources.module_equalizer_feedback_suppressor);
            LoadImage("module_filter_highpass", global::IXRATOR.Properties.Resources.module_filter_highpass);
            LoadImage("module_filter_lowpass", global::IXRATOR.Properties.Resources.module_filter_lowpass);
            LoadImage("module_filter_highshelf", global::IXRATOR.Properties.Resources.module_filter_highshelf);
            LoadImage("module_filter_lowshelf", global::IXRATOR.Properties.Resources.module_filter_lowshelf);
            LoadImage("module_filter_band_all_pass", global::IXRATOR.Properties.Resources.module_filter_band_all_pass);
            LoadImage("module_crossover", global::IXRATOR.Properties.Resources.module_crossover);
            LoadImage("module_dynamic_leveler", global::IXRATOR.Properties.Resources.module_dynamic_leveler);
            LoadImage("module_dynamic_complimiter", global::IXRATOR.Properties.Resources.module_dynamic_complimiter);
            LoadImage("module_dynamic_ducker", global::IXRATOR.Properties.Resources.module_dynamic_ducker);
            LoadImage("module_dynamic_noise_gate", global::IXRATOR.Properties.Resources.module_dynamic_noise_gate);
            LoadImage("module_dynamic_anc", global::IXRATOR.Properties.Resources.module_dynamic_anc);
            LoadImage("module_router", global::IXRATOR.Properties.Resources.module_router);
            LoadImage("module_router_sourceselection", global::IXRATOR.Properties.Resources.module_router_sourceselection);
            LoadImage("module_delay", global::IXRATOR.Properties.Resources.module_delay);
            LoadImage("module_control_level", global::IXRATOR.Properties.Resources.module_control_level);
            LoadImage("module_control_invert", global::IXRATOR.Properties.Resources.module_control_invert);
            LoadImage("module_control_mute", global::IXRATOR.Properties.Resources.module_control_mute);
            LoadImage("module_control_logic", global::IXRATOR.Properties.Resources.module_control_logic);
            LoadImage("module_meter_sig_present", global::IXRATOR.Properties.Resources.module_meter_sig_present);
            LoadImage("module_meter_peak", global::IXRATOR.Properties.Resources.module_meter_peak);
            LoadImage("module_meter_rms", global::IXRATOR.Properties.Resources.module_meter_rms);
            LoadImage("module_meter_logic", global::IXRATOR.Properties.Resources.module_meter_logic);
            LoadImage("module_generator_tone", global::IXRATOR.Properties.Resources.module_generator_tone);
            LoadImage("module_generator_pink", global::IXRATOR.Properties.Resources.module_generator_pink);
            LoadImage("module_generator_white", global::IXRATOR.Properties.Resources.module_generator_white);
            LoadImage("module_speciality", global::IXRATOR.Properties.Resources.module_speciality);
        }


		private void ApplyIcons()
		{
		}

		/// <summary>
		/// Gives a bar item the icon registered under the given key. If the lookup yields null, the
		/// item's current glyph is left alone. Any exception from the lookup or the assignment is
		/// swallowed, so a bad key leaves the item unchanged instead of stopping startup.
		/// </summary>
		private void SetItemGlyph(BarItem item, string icon)
		{
			try
			{
				if (Icons[icon] != null)
					item.Glyph = Icons[icon];
			}
			catch(Exception)
			{
			}
		}

		/// <summary>
		/// Same lookup-and-swallow pattern as SetItemGlyph, applied to a dock panel's Image.
		/// </summary>
		private void SetPanelImage(DevExpress.XtraBars.Docking.DockPanel panel, string icon)
		{
			try
			{
				if (Icons[icon] != null)
					panel.Image = Icons[icon];
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Same lookup-and-swallow pattern, applied to the small image of a navigation bar group.
		/// </summary>
		private void SetGroupImage(NavBarGroup group, string icon)
		{
			try
			{
				if (Icons[icon] != null)
					group.SmallImage = Icons[icon];
			}
			catch (Exception)
			{
			}
		}

		private void LoadImage(string icon, Bitmap bitmap)
		{
			// Indexer assignment, so registering a key again replaces the earlier bitmap instead
			// of adding a second entry.
			Icons[icon] = bitmap;
		}

        /// <summary>
        /// Recolours the main form background, then every open design view. The active view is done
        /// first, and the loop skips it so it is not recoloured twice.
        /// </summary>
        private void SwitchSkinOfControlDlgAndDesign()
        {
            this.BackColor = AppCfg.Current.Main_backcolor;
            SwitchSkinOfDesign(this.ActiveDesignView);

            foreach (XMdiTabPageDocument doc in this.m_TabbedMdiManager.Documents)
            {
                // Only tabs that host a ControlDesign carry a design view; other tab contents are
                // ignored.
                if (doc.Control != null && (doc.Control is ControlDesign))
                {
                    ControlDesign diagram = (doc.Control as ControlDesign);
                    if (diagram != null && diagram.DesignView != null && diagram.DesignView != this.ActiveDesignView)
                        SwitchSkinOfDesign(diagram.DesignView);
                }
            }
        }

		private void SwitchSkinOfNetworkMap()
		{
			// The network map reuses the edit-mode design background colour, then recolours the
			// links and nodes it draws.
			DevicesView.BackColor = AppCfg.Current.Design_editmode_backcolor;
            SetSkinNodeLinkColorOfView(DevicesView);
		}

		/// <summary>
		/// Applies the skin colours to one design view; a null view is ignored. The corner,
		/// ruler-cursor and shadow settings are the same in both modes. Background, grid and ruler
		/// colours are picked from the edit-mode or run-mode set according to view.RunMode, so this
		/// must be called again after a view switches mode.
		/// </summary>
		private void SwitchSkinOfDesign(ControlDesignView view)
		{
			if (view != null)
			{
				view.GridStyle = CViewGridStyle.Lines;
                // The four corner squares where the rulers meet all share one colour.
                view.TopLeftCorner.BackColor
                    = view.TopRightCorner.BackColor
                    = view.BottomLeftCorner.BackColor
                    = view.BottomRightCorner.BackColor
                    = AppCfg.Current.Design_intersect_backcolor;
   
                view.HorizontalRulerMouseCursor.ForeColor 
                    = view.VerticalRulerMouseCursor.ForeColor
                    = AppCfg.Current.Design_ruler_cursorcolor;

                view.ShadowColor = Color.FromArgb(255, 0, 0, 0);//颜色透明度
                view.ShadowHeight = 5;
                view.ShadowWidth = 5;

                // Node and link colours are refreshed here too, so a skin change reaches objects
                // that are already drawn.
                SetSkinNodeLinkColorOfView(view);

                //------------------> Editmode skin
                if ( ! view.RunMode)
                {
                    view.BackColor = AppCfg.Current.Design_editmode_backcolor;
                    view.GridLineColor = AppCfg.Current.Design_editmode_gridcolor;

                    view.HorizontalRuler.BackColor 
                        = view.VerticalRuler.BackColor
                        = AppCfg.Current.Design_editmode_ruler_backcolor;

                    view.HorizontalRuler.ForeColor 
                        = view.VerticalRuler.ForeColor 
                        = AppCfg.Current.Design_editmode_ruler_textcolor;

                    view.HorizontalRuler.MarkColor
                        = view.VerticalRuler.MarkColor 
                        = AppCfg.Current.Design_editmode_ruler_scalecolor;

                    view.HorizontalRuler.BorderColor
                        = view.VerticalRuler.BorderColor 
                        = AppCfg.Current.Design_editmode_ruler_scalecolor;
                }
                //------------------> Runmode skin
                else
                {
                    view.BackColor = AppCfg.Current.Design_runmode_backcolor;
                    view.GridLineColor = AppCfg.Current.Design_runmode_gridcolor;

                    view.HorizontalRuler.BackColor 
                        = view.VerticalRuler.BackColor
                        = AppCfg.Current.Design_runmode_ruler_backcolor;

                    view.HorizontalRuler.ForeColor 
                        = view.VerticalRuler.ForeColor 
                        = AppCfg.Current.Design_runmode_ruler_textcolor;

                    view.HorizontalRuler.MarkColor
                        = view.VerticalRuler.MarkColor 
                        = AppCfg.Current.Design_runmode_ruler_scalecolor;

                    view.HorizontalRuler.BorderColor
                        = view.VerticalRuler.BorderColor 
                        = AppCfg.Current.Design_runmode_ruler_scalecolor;
                }
			}
		}
       
        /// <summary>
        /// Walks every object in the view's document and recolours it by type. Links are checked
        /// first, then unit nodes, and any other object is left untouched. Both the design views
        /// and the network map pass through here.
        /// </summary>
        private void SetSkinNodeLinkColorOfView(ControlDrawView drawView)
        {
            CDocument doc = drawView.Document;
            CLayerCollectionObjectEnumerator enumerator = doc.GetEnumerator();
            while (enumerator.MoveNext())
            {
                CLink link = enumerator.Current as CLink;
                if (link != null)
                {
                    UtilUI.SetSkinLinkColor(link);
                }
                else
                {
                    UnitNode unitNode = enumerator.Current as UnitNode;
                    if (unitNode != null)
                    {
                        UtilUI.SetSkinNodeColor(unitNode);
                    }
                }
            }
        }
        
		/// <summary>
		/// Picks the next free number from the open tab captions, stores it in DocCount and opens
		/// an edit-mode design titled like "[design5]" with no file path. DocCount is also the
		/// counter SetDocmentToEditMode increments.
		/// </summary>
		private ControlDesign CreateNewDesign()
		{
			DocCount = GetDocMaxCount();
			string caption = "[design" + DocCount.ToString() + "]";
			return CreateNewDesign(caption, false);
		}

		/// <summary>
		/// Returns one more than the highest number found after "design" in the open tab captions,
		/// so the result is never below 1. Each caption has its trailing '*' and ']' and its
		/// leading '[' removed, then anything from the last dot. Example: "[design4.dmd]*" becomes
		/// "design4.dmd", then "design4", and the text after the first six characters, "4", is
		/// read. If that is the highest, 5 is returned.
		/// </summary>
		private int GetDocMaxCount()
		{
			string caption;
			string sNum = "";
			int nNum = 0;
			int g_DocNumber = 0;

			foreach (XMdiTabPageDocument doc in this.m_TabbedMdiManager.Documents)
			{
				caption = doc.Caption.Trim();
				caption = caption.TrimEnd(new char[]{'*'});
				caption = caption.TrimEnd(new char[]{']'});
				caption = caption.TrimStart(new char[]{'['});

				int nDot = caption.LastIndexOf('.');
				if (nDot > 0)
					caption = caption.Substring(0, nDot);
				// Captions shorter than six characters give an empty number string. Otherwise the
				// first six characters are dropped whatever they are, and the rest is handed to
				// UtilStrings.TxtToNum.
				if (caption.Length < 6)//结点默认名称不足“design+0”（“design”后面为数字）
				{
					sNum = "";
				}
				else//ex.design4
				{
					//文件标签页默认名称开头的“design”6个字符抛出
					sNum = caption.Substring(6, caption.Length - 6);
				}
				nNum = (int)(UtilStrings.TxtToNum(sNum));
				// Only a value larger than the running maximum replaces it; a negative or zero
				// result never changes the maximum, which starts at 0.
				if (g_DocNumber < nNum)
					g_DocNumber = nNum;
			}
			return (g_DocNumber + 1);
		}

		private ControlDesign CreateNewDesign(string caption, bool runningMode)
		{
			return CreateNewDesign(caption, runningMode, null);
		}

		private ControlDesign CreateNewDesign(string caption, bool runningMode, string filename)
		{
			// The run and edit tab images are given to the MDI manager only once, the first time a
			// design is created. The icon table must already hold "runmode" and "editmode" by
			// then.
			if (m_TabbedMdiManager.EditModeImage == null)
			{
				m_TabbedMdiManager.RunModeImage = Icons["runmode"];
				m_TabbedMdiManager.EditModeImage = Icons["editmode"];
			}

			// The MDI manager builds the form and its tab. The rest of this method skins and wires
			// the view inside a BeginUpdate/EndUpdate pair on both the form and the manager, so
			// the tab is not repainted at every step.
			FormDiagram formDiagram = m_TabbedMdiManager.CreateMdiForm(caption, runningMode, filename);
			ControlDesign diagram = formDiagram.Diagram;
            
			formDiagram.BeginUpdate();
			m_TabbedMdiManager.BeginUpdate();

            // The skin is applied before the grid style, and both before the form is shown, so the
            // first paint already uses the configured colours.
            SwitchSkinOfDesign(diagram.DesignView);
            SetViewStyle(diagram.DesignView);
            diagram.DesignView.Caption = caption;
            diagram.DesignView.FilePath = filename;
			formDiagram.MdiParent = this;
			formDiagram.WindowState = FormWindowState.Maximized;
			formDiagram.Show();
			formDiagram.Dock = DockStyle.Fill;

			// Each new view reports document edits, selection changes, deletions, finished
			// selections, clipboard copies and dropped files back to this form. These
			// subscriptions are added once, when the view is created.
			diagram.DesignView.DocumentChanged += new CChangedEventHandler(this.DesignView_DocumentChanged);
			diagram.DesignView.SelectionChangedEvent += new EventHandler(DesignView_SelectionChangedEvent);
			diagram.DesignView.SelectionDeleted += new EventHandler(this.DesignView_SelectionDeleted);
            diagram.DesignView.SelectionFinished += new EventHandler(DesignView_SelectionFinished);
            diagram.DesignView.ClipboardCopied += delegate { UpdatePasteMenu(); };
            diagram.DesignView.FileDragDropped += new CFileDragDroppedHandler(DesignView_FileDragDropped);
            // Cleared after setup so the wiring and styling above do not leave a fresh design
            // flagged as modified.
            diagram.DesignView.IsDocumentChanged = false;
			// Global option settings are applied here only; ShowTempDesign does not do this.
			diagram.DesignView.UpdateViewFromOption(COptions.Current);
            diagram.DesignView.EmbedFormManager.MenuManager = this.m_MemuManager;
			formDiagram.EndUpdate();
			m_TabbedMdiManager.EndUpdate(false);
			m_TabbedMdiManager.ActivateCurrentPage();

			return diagram;
		}

        /// <summary>
        /// Only files whose extension is ".dmd", in any letter case, are opened; other dropped
        /// files are ignored.
        /// </summary>
        private void DesignView_FileDragDropped(object sender, CFileDragDroppedArgs e)
        {
            System.IO.FileInfo finfo = new System.IO.FileInfo(e.FileName);
            if (finfo.Extension.ToLower() == ".dmd")
            {
                OpenDesignFile(e.FileName);
            }
        }

        /// <summary>
        /// Builds a design form outside the MDI manager, skinned and styled but not shown.
        /// ShowTempDesign must be called with it later to add it as a tab and wire its events.
        /// </summary>
        private FormDiagram CreateTempDesign()
		{
			FormDiagram formDiagram = new FormDiagram(this);
			ControlDesign diagram = formDiagram.Diagram;

            SwitchSkinOfDesign(diagram.DesignView);
            SetViewStyle(diagram.DesignView);

            return formDiagram;
		}

		/// <summary>
		/// Adds a form from CreateTempDesign to the tabbed MDI manager and shows it. The event
		/// wiring is the same as in CreateNewDesign except that file drag-drop is not subscribed
		/// and the options from COptions.Current are not applied.
		/// </summary>
		private ControlDesign ShowTempDesign(FormDiagram oForm, string caption, bool runningMode, string filename)
		{
			if (m_TabbedMdiManager.EditModeImage == null)
			{
				m_TabbedMdiManager.RunModeImage = Icons["runmode"];
				m_TabbedMdiManager.EditModeImage = Icons["editmode"];
			}

			m_TabbedMdiManager.AddMdiForm(oForm, caption, runningMode, filename);
			ControlDesign diagram = oForm.Diagram;
            
			oForm.BeginUpdate();
			m_TabbedMdiManager.BeginUpdate();

            diagram.DesignView.Caption = caption;
            diagram.DesignView.FilePath = filename;
			oForm.MdiParent = this;
			oForm.WindowState = FormWindowState.Maximized;
			oForm.Show();
			oForm.Dock = DockStyle.Fill;

			diagram.DesignView.DocumentChanged += new CChangedEventHandler(this.DesignView_DocumentChanged);
			diagram.DesignView.SelectionChangedEvent += new EventHandler(this.DesignView_SelectionChangedEvent);
			diagram.DesignView.SelectionDeleted += new EventHandler(this.DesignView_SelectionDeleted);
			diagram.DesignView.SelectionFinished += new EventHandler(this.DesignView_SelectionFinished);
            diagram.DesignView.ClipboardCopied += delegate { UpdatePasteMenu(); };
            diagram.DesignView.IsDocumentChanged = false;
            diagram.DesignView.EmbedFormManager.MenuManager = this.m_MemuManager;

			oForm.EndUpdate();
			m_TabbedMdiManager.EndUpdate(false);
			m_TabbedMdiManager.ActivateCurrentPage();

			return diagram;
		}

        /// <summary>
        /// After a selection gesture ends, this pushes the view's selection into the property grid
        /// and format bar, then refreshes the view's own settings and the design menus.
        /// </summary>
        private void DesignView_SelectionFinished(object sender, EventArgs e)
        {
            ControlDesignView view = (ControlDesignView)sender;
            SelectObjectForPropertyGrid(view.Selection);
            UpdateFormatBar(view.Selection);
            view.SettingsEnable();
            UpdateDesignMenus();
        }

		/// <summary>
		/// What happens to the highlighted signal paths depends on the view's
		/// PersistentSignalPathIdentMode. In OnlyShowCurrentSelection the view recomputes the
		/// highlight for the current link. In ShowAll the link signals are removed. Any other mode
		/// does nothing.
		/// </summary>
		private void DesignView_SelectionChangedEvent(object sender, EventArgs e)
        {
			ControlDesignView drawView = (ControlDesignView)sender;
            
			if (drawView != null)
            {
				if (drawView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.OnlyShowCurrentSelection)
					drawView.CurrentLinkChanged();
				else if (drawView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.ShowAll)
					drawView.RemoveLinkSignals(drawView);
			}
		}

		/// <summary>
		/// Deleting a selection only clears link signals when the view is in ShowAll mode.
		/// </summary>
		private void DesignView_SelectionDeleted(object sender, EventArgs e)
        {
			ControlDesignView drawView = (ControlDesignView)sender;
            
			if (drawView != null)
            {
				if (drawView.PersistentSignalPathIdentMode == PersistentSignalPathIdentMode.ShowAll)
					drawView.RemoveLinkSignals(drawView);
            }
		}

		/// <summary>
		/// Marks the active design as modified by adding one '*' to both its tab caption and the
		/// main window title. Nothing happens while a file is loading (IsLoadingDesign), when no
		/// tab is active, or when the change comes from a view that is not in the active tab.
		/// </summary>
		private void DesignView_DocumentChanged(object sender, CChangedEventArgs e)
        {
			if (IsLoadingDesign)
				return;

			XMdiTabPageDocument activeDoc = ActiveDocument;
			if (activeDoc != null)
            {
				ControlDesignView designView = e.Document.View as ControlDesignView;
				if (activeDoc.Control != designView.Parent)
                {
					return;
				}

				// Changes made in run mode never count as unsaved edits, so the flag is reset and
				// no '*' is added.
				if (designView.RunMode)
                {
					designView.IsDocumentChanged = false;
				}
				else
				{
					string s  = activeDoc.Caption;
					// The '*' is added only when the text is non-empty and does not already end
					// with one, so repeated changes keep a single mark.
					if (s != null && s.Length > 0 && s[s.Length - 1] != '*')
					{
						activeDoc.Caption = s + "*"; 
					}
					s = this.Text;
					if (s != null && s.Length > 0 && s[s.Length - 1] != '*')
					{
						this.Text = s + "*"; 
					}

                    // A change whose SubHint is 1501 also refreshes the power usage form.
                    if (e.SubHint == 1501)
                    {
                        UpdatePowerUsageForm();
                    }
				}
			}
		}

		/// <summary>
		/// Fixed grid settings shared by new and temporary designs: 1-pixel lines, 10 by 10 cells
		/// that snap to the cell centre, no drag-out, no negative coordinates, and a scale of 1.
		/// </summary>
		private void SetViewStyle(ControlDesignView view)
		{
			view.AllowDragOut = false;
			view.GridLineWidth = 1;
			view.GridCellSize = new SizeF(10, 10);
			view.GridSnapOpaque = false;
			view.GridSnapCellSpot = CSnapCellSpot.Center;
			view.ShowsNegativeCoordinates = false;
			view.DocScale = 1;
		}

		/// <summary>
		/// Tab image is chosen by mode from the icon table keys "runmode" and "editmode".
		/// </summary>
		public void SetDocmentImage(XMdiTabPageDocument doc, bool runMode)
		{
			if(runMode)
				doc.Image = Icons["runmode"]; 
			else
				doc.Image = Icons["editmode"]; 
		}

        //------------------> document to edit mode

		public void SetDocmentToEditMode(XMdiTabPageDocument doc)
		{
			SetDocmentImage(doc, false);
            // The tab's Control is cast to ControlDesign without a check, so this is only for
            // design tabs.
            ControlDesignView drawView = ((ControlDesign)doc.Control).DesignView;

			//进入设计页面时，将文件标签默认名显示出来
			if (!(drawView.Caption.StartsWith("[design") && drawView.Caption.EndsWith("]")))
			{
				// A caption not in the "[designN]" form, such as a device name left from run mode,
				// is replaced by the next default name. DocCount is advanced first, so the number
				// comes after the last one handed out.
				DocCount ++;
                drawView.Caption = "[design" + DocCount.ToString() + "]";
            }

            // The tab caption is copied from the view, so the tab and view captions always match
            // after this call.
            doc.Caption = drawView.Caption;

			UpdateFormMainTitle();

			//关闭当前页面中的所有控件窗口
			StopAllControlDlgStatusUpdate(drawView);
		}

		/// <summary>
		/// Goes through every module node in the design. When a module's control dialog is a
		/// FormStatusCtrlDlg, it closes that dialog's status for its StatusAttrType. Other dialog
		/// types and non-module objects are skipped.
		/// </summary>
		private void StopAllControlDlgStatusUpdate(ControlDesignView designView)
        {
			CLayerCollectionObjectEnumerator enumerator = designView.Document.GetEnumerator();
			while(enumerator.MoveNext())
            {
				CModuleNode module = enumerator.Current as CModuleNode;
				if (module != null)
                {
					System.Windows.Forms.Form dlg = module.Module.ControlDlg;
                    FormStatusCtrlDlg frmStatus = dlg as FormStatusCtrlDlg;
                    if (frmStatus != null) 
                        frmStatus.CloseStatus(frmStatus.StatusAttrType);
                }
            }
        }

        //------------------> document to run mode

		public void SetDocmentToRunMode(XMdiTabPageDocument doc)
		{
			SetDocmentImage(doc, true);
			// In run mode the tab is titled with the connected client's DeviceName, or with its
			// DeviceID when the name is null or empty.
			ControlDesignView designView = ((ControlDesign)doc.Control).DesignView;
			if(String.IsNullOrEmpty(designView.ConnetedClient.DeviceName))
				doc.Caption = designView.ConnetedClient.DeviceID;
			else
				doc.Caption = designView.ConnetedClient.DeviceName;

			UpdateFormMainTitle();
		}

		/// <summary>
		/// Clears the output text, then compiles the view. Unless the compile was cancelled, the
		/// output panel is shown floating and the compile description is logged. A null view does
		/// nothing.
		/// </summary>
		public void DoCompile(ControlDesignView drawView)
		{
			if (drawView == null)
				return;

			tbCompile.Text = "";
			CDesignCompile.CompileView(drawView, true);

            if (drawView.CompileResult.State != CompileState.Cancel)
            {
                Rectangle rec = Screen.GetBounds(this);
                // The 600 by 200 float is centred horizontally and placed 400 pixels above the
                // bottom of the screen holding the form. On a 1920 by 1080 screen it sits at (660,
                // 680).
                Point m = new Point((rec.Width - 600) / 2, rec.Height - 400);
                outputPanel.FloatLocation = m;
                outputPanel.FloatSize = new Size(600, 200);
                outputPanel.Show();
                LogCompile(drawView.CompileResult.Description);
            }
		}

		/// <summary>
		/// Appends a line to the compile output. A CRLF goes before each entry except the first, so
		/// the text never starts with a blank line.
		/// </summary>
		public void LogCompile(string s)
		{
			if (tbCompile.Text.Length == 0)
				tbCompile.Text += s;
			else
				tbCompile.Text += "\r\n" + s;
		}

        //------------------> For Power Cost

        public void ShowCostDetail(ControlDesignView drawView)
        {
            // Computes each module's cost for the view and shows it in gridCostDetail. The helper
            // bound to that grid is created on first use and reused afterwards.
            if (drawView == null)
                return;
            if (this.m_PowerUsageOperation == null)
            {
                this.m_PowerUsageOperation = new CPowerUsageOperation(this.gridCostDetail);
            }
            List<CCost> costs = CDesignCompile.CalcModulesCost(drawView);

            this.m_PowerUsageOperation.UpdateCostDetails(costs);
        }

		/// <summary>
		/// Compiles the active design and always logs the result. On Fail it shows the output panel
		/// with the same placement as DoCompile. Any other state, cancel included, opens the
		/// download dialog modally. The dialog is kept in m_formDownloadDesign only while it is
		/// open and is disposed afterwards.
		/// </summary>
		public void DoDownload()
		{
			ControlDesignView designView = this.ActiveDesignView;
            if (designView == null)
                return;

			tbCompile.Text = "";
			CDesignCompile.CompileView(designView, true);
			LogCompile(designView.CompileResult.Description);

			if (designView.CompileResult.State == CompileState.Fail)
			{
                Rectangle rec = Screen.GetBounds(this);
                Point m = new Point((rec.Width - 600) / 2, rec.Height - 400);
                outputPanel.FloatLocation = m;
                outputPanel.FloatSize = new Size(600, 200);
                outputPanel.Show();
			}
			else
			{
                designView.CloseAllFlipFlopControlDlg(); //为避免FlipFlopModeControlDlg类型对话框同时打开时发生干扰

                this.m_formDownloadDesign = new FormDownloadDesign();
                m_formDownloadDesign.ShowDialog(this);
                m_formDownloadDesign.Dispose();
                m_formDownloadDesign = null;
			}        
		}

		/// <summary>
		/// Null when the MDI manager does not exist yet, so it can be read safely during form
		/// setup.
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
		/// Null when no tab is active or the active tab holds no design.
		/// </summary>
		public ControlDesign ActiveDesign
		{
			get
			{
				XMdiTabPageDocument doc = ActiveDocument;
				if(doc == null || doc.diagram == null)
					return null;
				else
					return doc.diagram;
			}
		}

		/// <summary>
		/// Null when ActiveDesign is null, so callers such as DoDownload only need one null check.
		/// </summary>
		public ControlDesignView ActiveDesignView
		{
			get
			{
				if(ActiveDesign == null)
					return null;
				else
					return ActiveDesign.DesignView;
			}
		}
            
		/// <summary>
		/// Lets the user pick a .dmd file and opens it. A cancelled dialog opens nothing, and the
		/// dialog is disposed in both cases.
		/// </summary>
		private void OpenDesignFromFile()
		{
			OpenFileDialog dlg = new OpenFileDialog();
			dlg.Filter = "GALRELOR design files (*.dmd)|*.dmd";
			dlg.FilterIndex = 1;
			if (dlg.ShowDialog() == DialogResult.OK)
            {
                OpenDesignFile(dlg.FileName);
            }
			dlg.Dispose();
		}

        /// <summary>
        /// Opens a design file in a new tab and makes it active. If the same path is already open,
        /// the user is asked to reload; any answer other than Yes stops here. The old tab is closed
        /// only after the new design has loaded, so a failed load keeps the existing tab.
        /// </summary>
        private void OpenDesignFile(string filepath)
        {
            if (!System.IO.File.Exists(filepath))
            {
                CMsgBox.MsgBoxErr("File don't exist.", "Fail");
                return;
            }

            //------------------> whether the file is already loaded
            ControlDesign target = null;
            XMdiTabPageDocument doc = null;
            foreach (XMdiTabPageDocument docTemp in this.m_TabbedMdiManager.Documents)
            {
                if (docTemp.Control != null && (docTemp.Control is ControlDesign))
                {
                    ControlDesign diagram = (docTemp.Control as ControlDesign);
                    // Paths are compared with ordinary string equality, so the same file reached
                    // through a different path string counts as not yet open.
                    if (diagram.DesignView.FilePath == filepath)
                    {
                        target = diagram;
                        doc = docTemp;
                        break;
                    }
                }
            }

            if (target != null)
            {
                string sMsg = "File " + filepath + " already opened, reload it?";
                DialogResult result = CMsgBox.ConfirmBoxWithCancel(sMsg, "");
                if (result != DialogResult.Yes)
                    return;
            }


            ControlDesign design = OpenDesignFileCore(filepath);
            if (design != null)
            {
                if (target != null)
                {
                    // The flag is raised only around this Close call and lowered right after, so
                    // it applies just to replacing the old tab.
                    this.DontAskWhenCloseDesign = true;
                    this.m_TabbedMdiManager.Close(doc);
                    this.DontAskWhenCloseDesign = false;
                }

                m_TabbedMdiManager.Activate(design.DesignView.Doc);
                // A path is added to the recent files only after a successful load.
                RecentFiles.Add(filepath);
                design.DesignView.IsDocumentChanged = false;
            }
        }

        /// <summary>
        /// Reads and checks a design file, then loads it into a new edit-mode design. It returns
        /// null after showing a message on any failure. Both loading flags stay raised for the
        /// whole load, so DocumentChanged ignores the edits the load makes, and the finally block
        /// lowers them and closes the stream on every exit path.
        /// </summary>
        private ControlDesign OpenDesignFileCore(string filepath)
        {
			IsLoadingDesign = true;
            CViewGlobalVars.gIsLoadingDesign = true;
			System.IO.FileStream fs = null;

			byte[] data = null;
			try
			{
				System.IO.FileInfo finfo = new System.IO.FileInfo(filepath);
                // Files under 38 bytes or over 10485760 bytes (10 × 1024 × 1024) are rejected
                // before any read.
                if (finfo.Length < 38)
                {
                    CMsgBox.MsgBoxErr("Invalid file!", "Fail");
                    return null;
                }
                if (finfo.Length > 10485760)
                {
                    CMsgBox.MsgBoxErr("File size is too large!", "Fail");
                    return null;
                }

				fs = finfo.OpenRead();
				data = new byte[finfo.Length];
                // A short read falls through to the "Invalid file!" message instead of being
                // parsed.
                int read = fs.Read(data, 0, data.Length);
                if (finfo.Length == read)
                {
                    if (!(data[0] != 'D' && data[1] != 'M' && data[2] != 1) || data[3] == 1)
                    {
                        // The last four bytes hold a CRC32 of everything before them. For a
                        // 1000-byte file the checksum covers bytes 0 to 995 and is compared with
                        // the little-endian uint at offset 996.
                        uint t1 = CRC.CRC32Mcu(data, 0, read - 4);
                        uint t0 = BitConverter.ToUInt32(data, read - 4);
                        if (t0 == t1)
                        {
                            // The int at offset 16 is read as a size, and the file must be longer
                            // than that size plus 20 bytes.
                            int swavesize = BitConverter.ToInt32(data, 16);
                            if (finfo.Length > swavesize + 20)
                            {
                                // A null version returns null without the "Invalid file!" message,
                                // and an incompatible version also returns null here.
                                CDesignVersion version = CDesignLoad.ParseDesignVersion(data, 16);
                                if (version != null)
                                {
                                    if (CCompatible.CheckDesignCompatible(version) == false)
                                        return null;

                                    ControlDesign newDesign = CreateNewDesign(finfo.Name, false, filepath);
                                    // The tab is created before loading, so the load fills a view
                                    // that is already skinned and wired. The design data starts at
                                    // offset 16, and the length given is data.Length - 20, leaving
                                    // out the trailing 4-byte CRC. For a 1000-byte file that is
                                    // 980 bytes.
                                    CDesignLoad.LoadDesignWithPresetsFromFile(newDesign.DesignView, data, 16, data.Length - 20);

                                    return newDesign;
                                }
                                return null;
                            }
                        }
                    }
                }
                CMsgBox.MsgBoxErr("Invalid file!", "Fail");
				return null;
			}
			catch (Exception e)
			{
				// Any exception is shown in full to the user and turned into a null result.
				CMsgBox.MsgBoxErr(e.ToString(), "Error loading design file");
				return null;
			}
			finally
			{
				if (fs != null)
					fs.Close();

				IsLoadingDesign = false;
                CViewGlobalVars.gIsLoadingDesign = false;
			}
        }

		/// <summary>
		/// Runs when a design tab becomes active; other tabs are ignored. The overview panel is
		/// pointed at the view, the node combo and window title are refreshed, and the property
		/// grid is cleared before being filled with the view's current selection.
		/// </summary>
		private void ActivateDesign(XMdiTabPageDocument document)
		{
			if (document == null || document.Control == null || !(document.Control is ControlDesign))
				return;

			Overview.Observed = ActiveDesignView;
			UpdateComboNodes();
			UpdateFormMainTitle();
			SelectObjectForPropertyGrid(null);
			SelectObjectForPropertyGrid(this.ActiveDesignView.Selection);
			
			//激活设计窗口
			this.ActiveDesignView.OnActivated();
		}

		/// <summary>
		/// Runs when a design tab loses focus. The overview is detached first, then the design view
		/// is told it is no longer active.
		/// </summary>
		private void DeactivateDesign(XMdiTabPageDocument document)
		{
			if (document == null || document.Control == null || !(document.Control is ControlDesign))
				return;

			//设计窗口失效
			Overview.Observed = null;
			ControlDesign design = document.Control as ControlDesign;
			design.DesignView.OnDeactivate();
		}
    }
}
