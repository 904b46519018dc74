/*
 * Shows a modal picker that lists playlists from a TMpdItemBindingList in a one-column grid and
 * returns the one the user picks. The constructor can drop one playlist by title before binding
 * the list to the grid. Choose and a row double-click both read the focused row by its handle,
 * store it in ChoosedMpdItem and close with OK, while Cancel and Escape close with Cancel. The
 * caller shows the form modally, then reads ChoosedMpdItem when the result is OK.
 */
namespace RENRITIA.JALLAZO
{
    //core
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    //3rdLib
    using RENRITIA.JALLAZO;
    using DevExpress.Utils;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;//gv
    using DevExpress.XtraTreeList;//tl
    using DevExpress.XtraTreeList.Nodes;//tl

    public class FormAudioPlayerPlaylsits : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The list the grid is bound to, either the caller's own list or a new filtered list built
        /// in the constructor.
        /// </summary>
        TMpdItemBindingList m_Playlists = null;

        private BackstageViewItemSeparator backstageViewItemSeparator1;
        private SimpleButton btnOK;
        private SimpleButton btnCancel;
        public ControlGridControlDrop gridDetail;
        private GridView gridviewDetail;
        private GridColumn gridColumnName;

        /// <summary>
        /// Stays null unless Choose or a double-click finds a focused row, which also closes the
        /// form with OK, so within one showing it is null after Cancel or Escape.
        /// </summary>
        public TMpdItem ChoosedMpdItem = null;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Example: with playlists A, B and C and sExceptPlaylist "B", the grid shows A and C, so
        /// row handle 1 maps to C.
        /// </summary>
        public FormAudioPlayerPlaylsits(TMpdItemBindingList oPlaylists,string sExceptPlaylist)
        {
            this.InitializeComponent();         

            // A null or empty name shows the caller's list itself; otherwise a new list holds
            // every playlist except those whose Title matches exactly, and the original list is
            // untouched.
            if (!string.IsNullOrEmpty(sExceptPlaylist))
            {
                TMpdItemBindingList m_TempPlaylists = new TMpdItemBindingList();
                foreach (TMpdItem mpditem in oPlaylists)
                {
                    if (mpditem.Title != sExceptPlaylist)
                    {
                        m_TempPlaylists.Add(mpditem);
                    }
                }
                m_Playlists = m_TempPlaylists;
            }
            else m_Playlists = oPlaylists;               
            
            // The grid is bound to the filtered list, so focused row handles index into it
            // directly.
            gridDetail.DataSource = m_Playlists;          

        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            TMpdItem mpd = GetDetailGridFocusedRow_MpdItem();
            // Cleared first so a click with no focused row leaves no earlier choice behind; the
            // dialog then stays open.
            ChoosedMpdItem = null;
            if (mpd != null)
            {
                ChoosedMpdItem = mpd;
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }
        /// <summary>
        /// Reads the focused playlist of gridDetail and gives null when no valid row is focused.
        /// </summary>
        public TMpdItem GetDetailGridFocusedRow_MpdItem()
        {
            return GetGridFocusedRow_MpdItem(gridDetail);
        }

        /// <summary>
        /// The grid's DataSource must be a TMpdItemBindingList, as the constructor sets it, and a
        /// source of any other type throws InvalidCastException on the cast.
        /// </summary>
        private TMpdItem GetGridFocusedRow_MpdItem(ControlGridControlDrop oGrid)
        {
            GridView oView = (GridView)oGrid.MainView;
            // Row handles map to list positions only because sorting, grouping and filtering are
            // turned off in the view.
            TMpdItemBindingList oList = (TMpdItemBindingList)oGrid.DataSource;
            // Example: with two rows, handle 1 returns the second item and handle 2 returns null.
            int nFocusedRowHandle = oView.FocusedRowHandle;
            TMpdItem oFocusedRow = null;
            // Negative handles, such as a new-item or group row, and an empty list give null.
            if (nFocusedRowHandle >= 0 && nFocusedRowHandle < oList.Count && oList.Count > 0)
            {
                oFocusedRow = oList[nFocusedRowHandle];
            }
            return oFocusedRow;
        }

        /// <summary>
        /// Leaves ChoosedMpdItem as it is, so the Cancel result alone tells the caller that nothing
        /// was picked.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void TFormAudioPlayerPlaylsits_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview lets the form see Escape before the grid does, so it cancels from any
            // control.
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel_Click(sender, e);
            }
        }

        private void TFormAudioPlayerPlaylsits_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Same as the Choose button; a double-click off a row still acts on whichever row is
        /// focused.
        /// </summary>
        private void gridDetail_MouseDoubleClick(object sender, MouseEventArgs e)
        {            
                TMpdItem mpd = GetDetailGridFocusedRow_MpdItem();
                ChoosedMpdItem = null;
                if (mpd != null)
                {
                    ChoosedMpdItem = mpd;
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets KeyPreview so the Escape handler fires from any control, and binds the single
        /// visible column to each item's Title property. BeginInit and EndInit bracket the grid
        /// settings so they are applied together.
        /// </summary>
        private void InitializeComponent()
        {
            this.backstageViewItemSeparator1 = new BackstageViewItemSeparator();
            this.btnOK = new SimpleButton();
            this.btnCancel = new SimpleButton();
            this.gridDetail = new ControlGridControlDrop();
            this.gridviewDetail = new GridView();
            this.gridColumnName = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // backstageViewItemSeparator1
            // 
            this.backstageViewItemSeparator1.Name = "backstageViewItemSeparator1";
            // 
            // btnOK
            // 
            this.btnOK.Location = new Point(82, 196);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(108, 33);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "Choose";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(196, 196);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(108, 33);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // gridDetail
            // 
            this.gridDetail.AllowDrop = true;
            this.gridDetail.Dock = DockStyle.Top;
            this.gridDetail.Editable = false;
            this.gridDetail.Location = new Point(0, 0);
            this.gridDetail.MainView = this.gridviewDetail;
            this.gridDetail.Name = "gridDetail";
            this.gridDetail.Size = new Size(365, 185);
            this.gridDetail.TabIndex = 10;
            this.gridDetail.ViewCollection.AddRange(new BaseView[] {
            this.gridviewDetail});
            this.gridDetail.MouseDoubleClick += new MouseEventHandler(this.gridDetail_MouseDoubleClick);
            // 
            // gridviewDetail
            // 
            this.gridviewDetail.ActiveFilterEnabled = false;
            this.gridviewDetail.Columns.AddRange(new GridColumn[] {
            this.gridColumnName});
            this.gridviewDetail.FocusRectStyle = DrawFocusRectStyle.RowFocus;
            this.gridviewDetail.GridControl = this.gridDetail;
            this.gridviewDetail.Name = "gridviewDetail";
            this.gridviewDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gridviewDetail.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDownFocused;
            this.gridviewDetail.OptionsBehavior.KeepGroupExpandedOnSorting = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnMoving = false;
            this.gridviewDetail.OptionsCustomization.AllowColumnResizing = false;
            this.gridviewDetail.OptionsCustomization.AllowFilter = false;
            this.gridviewDetail.OptionsCustomization.AllowGroup = false;
            this.gridviewDetail.OptionsCustomization.AllowQuickHideColumns = false;
            this.gridviewDetail.OptionsCustomization.AllowSort = false;
            this.gridviewDetail.OptionsMenu.EnableColumnMenu = false;
            this.gridviewDetail.OptionsMenu.EnableFooterMenu = false;
            this.gridviewDetail.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridviewDetail.OptionsMenu.ShowAddNewSummaryItem = DefaultBoolean.False;
            this.gridviewDetail.OptionsMenu.ShowAutoFilterRowItem = false;
            this.gridviewDetail.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.gridviewDetail.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.gridviewDetail.OptionsMenu.ShowSplitItem = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.gridviewDetail.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gridviewDetail.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            this.gridviewDetail.OptionsView.ShowGroupPanel = false;
            this.gridviewDetail.OptionsView.ShowIndicator = false;
            // 
            // gridColumnName
            // 
            this.gridColumnName.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumnName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            this.gridColumnName.Caption = "Playlist Name";
            this.gridColumnName.FieldName = "Title";
            this.gridColumnName.Name = "gridColumnName";
            this.gridColumnName.OptionsColumn.AllowGroup = DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowIncrementalSearch = false;
            this.gridColumnName.OptionsColumn.AllowMerge = DefaultBoolean.False;
            this.gridColumnName.OptionsColumn.AllowMove = false;
            this.gridColumnName.OptionsColumn.AllowShowHide = false;
            this.gridColumnName.OptionsColumn.AllowSort = DefaultBoolean.False;
            this.gridColumnName.OptionsFilter.AllowAutoFilter = false;
            this.gridColumnName.OptionsFilter.AllowFilter = false;
            this.gridColumnName.Visible = true;
            this.gridColumnName.VisibleIndex = 0;
            this.gridColumnName.Width = 342;
            // 
            // TFormAudioPlayerPlaylsits
            // 
            this.AutoScaleDimensions = new SizeF(7F, 14F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new Size(365, 236);
            this.Controls.Add(this.gridDetail);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TFormAudioPlayerPlaylsits";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Playlists";
            this.Load += new EventHandler(this.TFormAudioPlayerPlaylsits_Load);
            this.KeyDown += new KeyEventHandler(this.TFormAudioPlayerPlaylsits_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.gridDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridviewDetail)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
