/*
 * Base form for mixer-style grid windows that owns a DevExpress bar manager and one right-click
 * popup menu of cross-point commands. ShowPopupMenu stores the grid's popup arguments, picks which
 * menu links are visible from the grid position and the concrete form type, and then shows the
 * menu. Each menu item's click handler passes a fixed DevGridMouseAction, together with the stored
 * arguments, to OnExecPopupMenuFunc. That method is empty here, so a click only has an effect in a
 * subclass override. The click handlers get non-null arguments only after ShowPopupMenu has run at
 * least once.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;

using RENRITIA.Interfaces;
using IXRATOR.DevGridOp;

namespace IXRATOR
{
    public class FormMixerBase : FormBaseScroll
    {
        /// <summary>
        /// Built in InitializeComponent with barManager1 as its menu manager, and exposed to
        /// subclasses.
        /// </summary>
        protected ControlPopSpinTrack popSpinTrack;
        //schemes--------------------------------------------------//
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        /// <summary>
        /// Owns every menu item and the popCrossPoint menu, and supplies the font used for item
        /// captions.
        /// </summary>
        protected DevExpress.XtraBars.BarManager barManager1;
        protected DevExpress.XtraBars.PopupMenu popCrossPoint;
        protected DevExpress.XtraBars.BarButtonItem iToggleCrossPoint;
        protected DevExpress.XtraBars.BarButtonItem iToggleRow;
        protected DevExpress.XtraBars.BarButtonItem iToggleColumn;
        protected DevExpress.XtraBars.BarButtonItem iToggleAll;
        protected DevExpress.XtraBars.BarButtonItem iTurnSelectedOn;
        protected DevExpress.XtraBars.BarButtonItem iTurnSelectedOff;
        protected DevExpress.XtraBars.BarButtonItem iTurnRowOn;
        protected DevExpress.XtraBars.BarButtonItem iTurnRowOff;
        protected DevExpress.XtraBars.BarButtonItem iTurnColumnOn;
        protected DevExpress.XtraBars.BarButtonItem iTurnColumnOff;
        protected DevExpress.XtraBars.BarButtonItem iTurnDiagonalOn;
        protected DevExpress.XtraBars.BarButtonItem iTurnDiagonalOff;
        protected DevExpress.XtraBars.BarButtonItem iTurnAllOn;
        protected DevExpress.XtraBars.BarButtonItem iTurnAllOff;
        /// <summary>
        /// ShowPopupMenu rewrites this caption for the Main grid, based on the form type and on the
        /// table kind.
        /// </summary>
        public DevExpress.XtraBars.BarButtonItem iLevel;

        //code-----------------------------------------------------//
        private CGridPopupMenuArgs m_GridPopupMenuArgs = null;
        /// <summary>
        /// Holds barManager1 and popCrossPoint, so disposing the form also disposes both of them.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Builds only the designer layout, without the font scaling done by the module
        /// constructor.
        /// </summary>
        public FormMixerBase()
        {
            InitializeComponent();
        }

        public FormMixerBase(CModule module)
            : base(module)
        {
            InitializeComponent();
            // Rebuilds the item font with the same family at 8.25pt times FontScale; for example,
            // a scale of 1.5 gives 12.375pt. It must follow InitializeComponent because
            // barManager1 is null before that call.
            barManager1.ItemsFont = new System.Drawing.Font(barManager1.ItemsFont.FontFamily, 8.25F * Node.UnitNode.FontScale);
        }

        /// <summary>
        /// Like every handler below, this forwards one fixed action with the arguments stored by
        /// the most recent ShowPopupMenu call, or with null if that method has not run yet.
        /// </summary>
        protected virtual void iLevel_ItemClick(object sender, ItemClickEventArgs e)
        {            
            OnExecPopupMenuFunc(DevGridMouseAction.Level, m_GridPopupMenuArgs);
        }

        protected virtual void iToggleCrossPoint_ItemClick(object sender, ItemClickEventArgs e)
        {        
            OnExecPopupMenuFunc(DevGridMouseAction.ToggleCrossPoint, m_GridPopupMenuArgs);
        }

        protected virtual void iToggleRow_ItemClick(object sender, ItemClickEventArgs e)
        {         
            OnExecPopupMenuFunc(DevGridMouseAction.ToggleRow, m_GridPopupMenuArgs);
        }

        protected virtual void iToggleColumn_ItemClick(object sender, ItemClickEventArgs e)
        {        
            OnExecPopupMenuFunc(DevGridMouseAction.ToggleColumn, m_GridPopupMenuArgs);
        }

        protected virtual void iToggleAll_ItemClick(object sender, ItemClickEventArgs e)
        {         
            OnExecPopupMenuFunc(DevGridMouseAction.ToggleAll, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnSelectedOn_ItemClick(object sender, ItemClickEventArgs e)
        {       
            OnExecPopupMenuFunc(DevGridMouseAction.TurnSelectedOn, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnSelectedOff_ItemClick(object sender, ItemClickEventArgs e)
        {         
            OnExecPopupMenuFunc(DevGridMouseAction.TurnSelectedOff, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnRowOn_ItemClick(object sender, ItemClickEventArgs e)
        {           
            OnExecPopupMenuFunc(DevGridMouseAction.TurnRowOn, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnRowOff_ItemClick(object sender, ItemClickEventArgs e)
        {         
            OnExecPopupMenuFunc(DevGridMouseAction.TurnRowOff, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnColumnOn_ItemClick(object sender, ItemClickEventArgs e)
        {        
            OnExecPopupMenuFunc(DevGridMouseAction.TurnColumnOn, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnColumnOff_ItemClick(object sender, ItemClickEventArgs e)
        {          
            OnExecPopupMenuFunc(DevGridMouseAction.TurnColumnOff, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnDiagonalOn_ItemClick(object sender, ItemClickEventArgs e)
        {         
            OnExecPopupMenuFunc(DevGridMouseAction.TurnDiagonalOn, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnDiagonalOff_ItemClick(object sender, ItemClickEventArgs e)
        {           
            OnExecPopupMenuFunc(DevGridMouseAction.TurnDiagonalOff, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnAllOn_ItemClick(object sender, ItemClickEventArgs e)
        {
            OnExecPopupMenuFunc(DevGridMouseAction.TurnAllOn, m_GridPopupMenuArgs);
        }

        protected virtual void iTurnAllOff_ItemClick(object sender, ItemClickEventArgs e)
        {        
            OnExecPopupMenuFunc(DevGridMouseAction.TurnAllOff, m_GridPopupMenuArgs);
        }

        /// <summary>
        /// Receives the chosen action and the arguments of the grid that opened the menu; this base
        /// version ignores both.
        /// </summary>
        protected virtual void OnExecPopupMenuFunc(DevGridMouseAction eMouseAction, CGridPopupMenuArgs e)
        {
        }

        #region ------------------------------Toggle event--------------------------------

        /// <summary>
        /// Sets link visibility and captions for the grid that was clicked, then shows the menu at
        /// ptLocation unless the pointed cell is read-only and no branch forced the menu to show.
        /// </summary>
        protected void ShowPopupMenu(System.Drawing.Point ptLocation, CGridPopupMenuArgs e)
        {
            // Stored before the menu opens, so that a later item click can hand the same arguments
            // to OnExecPopupMenuFunc.
            m_GridPopupMenuArgs = e;

            // When true, the menu is shown even if the pointed cell is read-only.
            bool onlyshow = false;

            //--XtraEditor---//
            switch (e.GridOp.GridPosition)
            {
                #region ---------------------Gain-Above 
                // The Left, LeftTwoColumns, TopAbove and Top cases behave the same way: they hide
                // every link, then reveal only Toggle All, Turn All On and Turn All Off.
                case DevGridPosition.Left:
                    for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                        this.popCrossPoint.ItemLinks[i].Visible = false;

                    SetMenuItemVisible(this.iToggleAll, true);

                    SetMenuItemVisible(this.iTurnAllOn, true);
                    SetMenuItemVisible(this.iTurnAllOff, true);
                    break;

                #endregion

                #region ------------------LeftTwoColumns----------------
                case DevGridPosition.LeftTwoColumns:
                    for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                        this.popCrossPoint.ItemLinks[i].Visible = false;

                    SetMenuItemVisible(this.iToggleAll, true);

                    SetMenuItemVisible(this.iTurnAllOn, true);
                    SetMenuItemVisible(this.iTurnAllOff, true);
                    break;

                #endregion

                #region ------------------TopAbove -> Input Grid----------------
                case DevGridPosition.TopAbove:
                    for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                        this.popCrossPoint.ItemLinks[i].Visible = false;

                    SetMenuItemVisible(this.iToggleAll, true);

                    SetMenuItemVisible(this.iTurnAllOn, true);
                    SetMenuItemVisible(this.iTurnAllOff, true);
                    break;

                #endregion

                #region ------------------Top -> AutoMixer Group Grid----------------
                case DevGridPosition.Top:
                    for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                        this.popCrossPoint.ItemLinks[i].Visible = false;

                    SetMenuItemVisible(this.iToggleAll, true);

                    SetMenuItemVisible(this.iTurnAllOn, true);
                    SetMenuItemVisible(this.iTurnAllOff, true);
                    break;

                #endregion

                #region ------------------------Main----------------------

                // The first matching type test wins, so a form that matches several of these types
                // takes the earliest branch.
                case DevGridPosition.Main:
                    // A router form shows Toggle Row, Turn Row On/Off and Turn Diagonal On/Off,
                    // and keeps the read-only check for showing the menu.
                    if (this is FormRouter)
                    {    
                        for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                            this.popCrossPoint.ItemLinks[i].Visible = false;

                        SetMenuItemVisible(this.iToggleRow, true);

                        SetMenuItemVisible(this.iTurnRowOn, true);
                        SetMenuItemVisible(this.iTurnRowOff, true);
                        SetMenuItemVisible(this.iTurnDiagonalOn, true);
                        SetMenuItemVisible(this.iTurnDiagonalOff, true);
                        
                        break;
                    }
                    else if (this is FormAutoMixer)
                    {
                        // Before any link is hidden, the Level item is relabeled and then made the
                        // only visible link.
                        this.iLevel.Caption = "Edit Channel Setting";

                        for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                            this.popCrossPoint.ItemLinks[i].Visible = false;
                        SetMenuItemVisible(this.iLevel, true);

                        {
                            // On a read-only cell, only the Level item stays visible, yet the menu
                            // still opens because onlyshow is set.
                            if (!e.PointedReadOnly)
                            {
                                SetMenuItemVisible(this.iToggleAll, true);

                                SetMenuItemVisible(this.iTurnAllOn, true);
                                SetMenuItemVisible(this.iTurnAllOff, true);
                            }
                            onlyshow = true;
                            break;
                        }
                    }
                    else if (this is FormAutoMixerGainSharing)
                    {
                        // Every link is hidden first, so on a read-only cell the menu opens with
                        // no visible links because onlyshow is still set.
                        for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                            this.popCrossPoint.ItemLinks[i].Visible = false;
                        {
                            if (!e.PointedReadOnly)
                            {
                                SetMenuItemVisible(this.iToggleAll, true);

                                SetMenuItemVisible(this.iTurnAllOn, true);
                                SetMenuItemVisible(this.iTurnAllOff, true);
                            }

                            onlyshow = true;
                            break;
                        }
                    }
                    else
                    {
                        // Any other form type relabels the Level item by table kind: tableIsLevel
                        // true gives the level caption, and false gives the delay caption.
                        if (e.tableIsLevel)
                            this.iLevel.Caption = "Level Control(Edit)";
                        else
                            this.iLevel.Caption = "Delay Control(Edit)";


                        // Every link is shown here, and a standard form then hides only the Level
                        // item.
                        for (int i = 0; i < this.popCrossPoint.ItemLinks.Count; i++)
                            this.popCrossPoint.ItemLinks[i].Visible = true;

                        if (this is FormStandard)
                        {
                            SetMenuItemVisible(this.iLevel, false);
                        }

                        
                    }


                    break;

                #endregion
            }

            // For positions not listed in the switch, the links keep whatever visibility they had
            // from the previous call. For the Left, LeftTwoColumns, TopAbove and Top cases, a
            // read-only cell keeps the menu closed even though visibility has already changed.
            if (!e.PointedReadOnly || onlyshow)
                this.popCrossPoint.ShowPopup(ptLocation);
        }

        private void SetMenuItemVisible(BarButtonItem oMenuItem, bool bVisible)
        {
            // Changes only the item's first link. In this code each item is linked once, through
            // popCrossPoint, so this is the popup's link; an item with no links would make the
            // index throw.
            oMenuItem.Links[0].Visible = bVisible;
        }
        #endregion

        /// <summary>
        /// Disposes the designer container, and with it the bar manager and popup, before the base
        /// form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the fifteen items with Ids 0 to 14 (MaxItemId is one past the highest) and wires
        /// each one to its click handler. It then links the items into popCrossPoint in menu order,
        /// where a true second argument starts a new group above Toggle Cross Point and Turn
        /// Selected On. The BeginInit and EndInit pair keeps the bar manager and popup from
        /// applying changes until setup is complete.
        /// </summary>
        private void InitializeComponent()
        {
   
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.iLevel = new DevExpress.XtraBars.BarButtonItem();
            this.iToggleCrossPoint = new DevExpress.XtraBars.BarButtonItem();
            this.iToggleRow = new DevExpress.XtraBars.BarButtonItem();
            this.iToggleColumn = new DevExpress.XtraBars.BarButtonItem();
            this.iToggleAll = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnSelectedOn = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnSelectedOff = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnRowOn = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnRowOff = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnColumnOn = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnColumnOff = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnDiagonalOn = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnDiagonalOff = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnAllOn = new DevExpress.XtraBars.BarButtonItem();
            this.iTurnAllOff = new DevExpress.XtraBars.BarButtonItem();
            this.popSpinTrack = new IXRATOR.ControlPopSpinTrack();
            this.popCrossPoint = new DevExpress.XtraBars.PopupMenu(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).BeginInit();
            this.SuspendLayout();
            //// 
            //// barManager1
            ////             
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.iLevel,
            this.iToggleCrossPoint,
            this.iToggleRow,
            this.iToggleColumn,
            this.iToggleAll,
            this.iTurnSelectedOn,
            this.iTurnSelectedOff,
            this.iTurnRowOn,
            this.iTurnRowOff,
            this.iTurnColumnOn,
            this.iTurnColumnOff,
            this.iTurnDiagonalOn,
            this.iTurnDiagonalOff,
            this.iTurnAllOn,
            this.iTurnAllOff});
            this.barManager1.MaxItemId = 15;
            //// 
            //// barDockControlTop
            //// 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(159, 0);
            //// 
            //// barDockControlBottom
            //// 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 182);
            this.barDockControlBottom.Size = new System.Drawing.Size(159, 0);
            //// 
            //// barDockControlLeft
            //// 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 182);
            //// 
            //// barDockControlRight
            //// 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(159, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 182);
            //// 
            //// iLevel
            //// 
            this.iLevel.Caption = "Level Control (Edit)";
            this.iLevel.Id = 0;
            this.iLevel.Name = "iLevel";
            this.iLevel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLevel_ItemClick);
            //// 
            //// iToggleCrossPoint
            //// 
            this.iToggleCrossPoint.Caption = "Toggle Cross Point";
            this.iToggleCrossPoint.Id = 1;
            this.iToggleCrossPoint.Name = "iToggleCrossPoint";
            this.iToggleCrossPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleCrossPoint_ItemClick);
            //// 
            //// iToggleRow
            //// 
            this.iToggleRow.Caption = "Toggle Row";
            this.iToggleRow.Id = 2;
            this.iToggleRow.Name = "iToggleRow";
            this.iToggleRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleRow_ItemClick);
            //// 
            //// iToggleColumn
            //// 
            this.iToggleColumn.Caption = "Toggle Column";
            this.iToggleColumn.Id = 3;
            this.iToggleColumn.Name = "iToggleColumn";
            this.iToggleColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleColumn_ItemClick);
            //// 
            //// iToggleAll
            //// 
            this.iToggleAll.Caption = "Toggle All";
            this.iToggleAll.Id = 4;
            this.iToggleAll.Name = "iToggleAll";
            this.iToggleAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleAll_ItemClick);
            //// 
            //// iTurnSelectedOn
            //// 
            this.iTurnSelectedOn.Caption = "Turn Selected On";
            this.iTurnSelectedOn.Id = 5;
            this.iTurnSelectedOn.Name = "iTurnSelectedOn";
            this.iTurnSelectedOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnSelectedOn_ItemClick);
            //// 
            //// iTurnSelectedOff
            //// 
            this.iTurnSelectedOff.Caption = "Turn Selected Off";
            this.iTurnSelectedOff.Id = 6;
            this.iTurnSelectedOff.Name = "iTurnSelectedOff";
            this.iTurnSelectedOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnSelectedOff_ItemClick);
            //// 
            //// iTurnRowOn
            //// 
            this.iTurnRowOn.Caption = "Turn Row On";
            this.iTurnRowOn.Id = 7;
            this.iTurnRowOn.Name = "iTurnRowOn";
            this.iTurnRowOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnRowOn_ItemClick);
            //// 
            //// iTurnRowOff
            //// 
            this.iTurnRowOff.Caption = "Turn Row Off";
            this.iTurnRowOff.Id = 8;
            this.iTurnRowOff.Name = "iTurnRowOff";
            this.iTurnRowOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnRowOff_ItemClick);
            //// 
            //// iTurnColumnOn
            //// 
            this.iTurnColumnOn.Caption = "Turn Column On";
            this.iTurnColumnOn.Id = 9;
            this.iTurnColumnOn.Name = "iTurnColumnOn";
            this.iTurnColumnOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnColumnOn_ItemClick);
            //// 
            //// iTurnColumnOff
            //// 
            this.iTurnColumnOff.Caption = "Turn Column Off";
            this.iTurnColumnOff.Id = 10;
            this.iTurnColumnOff.Name = "iTurnColumnOff";
            this.iTurnColumnOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnColumnOff_ItemClick);
            //// 
            //// iTurnDiagonalOn
            //// 
            this.iTurnDiagonalOn.Caption = "Turn Diagonal On";
            this.iTurnDiagonalOn.Id = 11;
            this.iTurnDiagonalOn.Name = "iTurnDiagonalOn";
            this.iTurnDiagonalOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnDiagonalOn_ItemClick);
            //// 
            //// iTurnDiagonalOff
            //// 
            this.iTurnDiagonalOff.Caption = "Turn Diagonal Off";
            this.iTurnDiagonalOff.Id = 12;
            this.iTurnDiagonalOff.Name = "iTurnDiagonalOff";
            this.iTurnDiagonalOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnDiagonalOff_ItemClick);
            //// 
            //// iTurnAllOn
            //// 
            this.iTurnAllOn.Caption = "Turn All On";
            this.iTurnAllOn.Id = 13;
            this.iTurnAllOn.Name = "iTurnAllOn";
            this.iTurnAllOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnAllOn_ItemClick);
            //// 
            //// iTurnAllOff
            //// 
            this.iTurnAllOff.Caption = "Turn All Off";
            this.iTurnAllOff.Id = 14;
            this.iTurnAllOff.Name = "iTurnAllOff";
            this.iTurnAllOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnAllOff_ItemClick);
            //// 
            //// popSpinTrack
            ////
            this.popSpinTrack.Location = new System.Drawing.Point(53, 91);
            this.popSpinTrack.MenuManager = this.barManager1;
            this.popSpinTrack.Name = "popSpinTrack";
            this.popSpinTrack.Size = new System.Drawing.Size(52, 0);
            this.popSpinTrack.SpinEditHeight = 20;
            this.popSpinTrack.TabIndex = 4;
            //// 
            //// popCrossPoint
            //// 
            this.popCrossPoint.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.iLevel),
            new DevExpress.XtraBars.LinkPersistInfo(this.iToggleCrossPoint, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iToggleRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.iToggleColumn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iToggleAll),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnSelectedOn, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnSelectedOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnRowOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnRowOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnColumnOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnColumnOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnDiagonalOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnDiagonalOff),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnAllOn),
            new DevExpress.XtraBars.LinkPersistInfo(this.iTurnAllOff)});
            this.popCrossPoint.Manager = this.barManager1;
            this.popCrossPoint.Name = "popCrossPoint";
            //// 
            //// FormMixerBase
            ////
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(159, 182);
            this.Controls.Add(this.popSpinTrack);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Sizable;
            this.Name = "FormMixerBase";
            this.ShowInTaskbar = false;
            this.Text = "FormBaseScrollPop";
            this.Controls.SetChildIndex(this.barDockControlTop, 0);
            this.Controls.SetChildIndex(this.barDockControlBottom, 0);
            this.Controls.SetChildIndex(this.barDockControlRight, 0);
            this.Controls.SetChildIndex(this.barDockControlLeft, 0);
            this.Controls.SetChildIndex(this.popSpinTrack, 0);
            this.Controls.SetChildIndex(this.scrollControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
