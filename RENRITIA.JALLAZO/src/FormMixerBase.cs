/*
 * Builds a scrollable form whose grid cells open a right-click popup menu of cross-point commands.
 * ShowPopupMenu stores the grid arguments, picks which menu items to show from the clicked grid
 * region and the concrete form type, and then opens the menu. Each menu item's click handler
 * passes its own DevGridMouseAction, together with the stored arguments, to OnExecPopupMenuFunc.
 * That method does nothing here, so derived forms override it to carry out the command.
 * ShowPopupMenu must run before any item is clicked, because the handlers read the arguments it
 * saved.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using RENRITIA.JALLAZO.DevGridOp;
using DevExpress.XtraBars;

namespace RENRITIA.JALLAZO
{
	/// <summary>
	/// Base for mixer-style forms that share one cross-point popup menu; the subclasses tested in
	/// ShowPopupMenu change the menu's layout and captions.
	/// </summary>
	public class FormMixerBase : FormBaseScroll
	{
		#region Constructor

		public FormMixerBase()
		{
			InitializeComponent();
		}

		public FormMixerBase(CModule module)
			: base(module)
		{
			InitializeComponent();
			// Only the module constructor rescales the bar font; the parameterless one keeps the
			// designer font. For example, a FontScale of 1.2 gives 8.25 × 1.2 = 9.9 points.
			barManager1.ItemsFont = new Font(barManager1.ItemsFont.FontFamily, 8.25f * Node.UnitNode.FontScale);
		}

		#endregion

		#region Overridable Methods

		/// <summary>
		/// Every handler in this region forwards the arguments stored by the last ShowPopupMenu
		/// call. If the menu was never opened through ShowPopupMenu, those arguments are still
		/// null.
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
		/// Does nothing by default; derived forms override it to act on the chosen action and the
		/// clicked grid arguments.
		/// </summary>
		protected virtual void OnExecPopupMenuFunc(DevGridMouseAction eMouseAction, CGridPopupMenuArgs e) 
		{
		}

		#endregion

		#region Methods
		/// <summary>
		/// Sets item visibility by the clicked grid position and by this form's runtime type, then
		/// shows the menu at ptLocation unless the cell is read-only and the branch allows no
		/// editing.
		/// </summary>
		protected void ShowPopupMenu(Point ptLocation, CGridPopupMenuArgs e)
		{
			// Saved before the menu opens so that a later item click can reach these arguments
			// through m_GridPopupMenuArgs.
			m_GridPopupMenuArgs = e;
			bool bEditable=false;
			switch (e.GridOp.GridPosition)
			{
				// The four header positions (Left, LeftTwoColumns, TopAbove, Top) behave the same
				// way: they hide every link and then show only Toggle All, Turn All On and Turn
				// All Off. A position not listed here leaves visibility as the previous call set
				// it.
				case DevGridPosition.Left:
					for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
					{
						popCrossPoint.ItemLinks[i].Visible = false;
					}
					SetMenuItemVisible(iToggleAll, true);
					SetMenuItemVisible(iTurnAllOn, true);
					SetMenuItemVisible(iTurnAllOff, true);
					break;
				case DevGridPosition.LeftTwoColumns:
					for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
					{
						popCrossPoint.ItemLinks[i].Visible = false;
					}
					SetMenuItemVisible(iToggleAll, true);
					SetMenuItemVisible(iTurnAllOn, true);
					SetMenuItemVisible(iTurnAllOff, true);
					break;
				case DevGridPosition.TopAbove:
					for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
					{
						popCrossPoint.ItemLinks[i].Visible = false;
					}
					SetMenuItemVisible(iToggleAll, true);
					SetMenuItemVisible(iTurnAllOn, true);
					SetMenuItemVisible(iTurnAllOff, true);
					break;
				case DevGridPosition.Top:
					for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
					{
						popCrossPoint.ItemLinks[i].Visible = false;
					}
					SetMenuItemVisible(iToggleAll, true);
					SetMenuItemVisible(iTurnAllOn, true);
					SetMenuItemVisible(iTurnAllOff, true);
					break;
				case DevGridPosition.Main:
					// The type tests run in order, so a subclass of more than one listed form
					// takes the first matching branch.
					if (this is FormRouter)
					{
						for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
						{
							popCrossPoint.ItemLinks[i].Visible = false;
						}
                        SetMenuItemVisible(iToggleRow, true);
                        SetMenuItemVisible(iTurnRowOn, true);
                        SetMenuItemVisible(iTurnRowOff, true);	
						SetMenuItemVisible(iTurnDiagonalOn, true);
						SetMenuItemVisible(iTurnDiagonalOff, true);	
					}
					else if (this is FormAutoMixer)
					{
						// This caption stays in place on later popups until the final else branch
						// overwrites it.
						iLevel.Caption = "Edit Channel Setting";
						for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
						{
							popCrossPoint.ItemLinks[i].Visible = false;
						}
						SetMenuItemVisible(iLevel, true);
						// A read-only cell still offers the settings item, but not the bulk on/off
						// items.
						if (!e.PointedReadOnly)
						{
						SetMenuItemVisible(iToggleAll, true);
						SetMenuItemVisible(iTurnAllOn, true);
						SetMenuItemVisible(iTurnAllOff, true);
						}				
						// Setting this forces the menu to open even on a read-only cell, as long
						// as the settings item is available.
						bEditable = true;
					}
					else if (this is FormAutoMixerGainSharing)
					{
						for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
						{
							popCrossPoint.ItemLinks[i].Visible = false;
						}

						if (!e.PointedReadOnly)
						{
							SetMenuItemVisible(iToggleAll, true);
							SetMenuItemVisible(iTurnAllOn, true);
							SetMenuItemVisible(iTurnAllOff, true);
						}
						bEditable = true;
					}
					else
					{
						// The tableIsLevel flag picks which caption the edit item shows, level or
						// delay.
						if (e.tableIsLevel)
							iLevel.Caption = "Level Control(Edit)";
						else
							iLevel.Caption = "Delay Control(Edit)";
						// Other forms show every link, including the per-row, per-column and
						// diagonal commands.
						for (int i = 0; i < popCrossPoint.ItemLinks.Count; i++)
						{
							popCrossPoint.ItemLinks[i].Visible = true;
						}
						if (this is FormStandard)
						{
							SetMenuItemVisible(iLevel, false);
						}						
					}
					break;
			}
			// The non-short-circuit | evaluates both operands but gives the same result as ||. On
			// a read-only header or router cell, visibility has already changed but no menu opens.
			if (!e.PointedReadOnly | bEditable)
			{
				popCrossPoint.ShowPopup(ptLocation);
			}
		}

		/// <summary>
		/// Changes only the item's first link, which is taken to be its link in popCrossPoint, the
		/// one menu these items are linked into.
		/// </summary>
		void SetMenuItemVisible(BarButtonItem oMenuItem, bool bVisible)
		{
			oMenuItem.Links[0].Visible = bVisible;
		}


		#endregion		
	
		#region Defines

		/// <summary>
		/// Holds the arguments between ShowPopupMenu and the next menu-item click; it is replaced
		/// every time the menu is requested.
		/// </summary>
		private CGridPopupMenuArgs m_GridPopupMenuArgs = null;

		#endregion

		#region Fields
		protected ControlPopSpinTrack popSpinTrack;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		protected DevExpress.XtraBars.BarManager barManager1;

		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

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
		public DevExpress.XtraBars.BarButtonItem iLevel;
		#endregion

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// barManager1 and popCrossPoint were created with the components container, so
			// disposing that container also disposes them.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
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
			this.popSpinTrack = new RENRITIA.JALLAZO.ControlPopSpinTrack();
			this.popCrossPoint = new DevExpress.XtraBars.PopupMenu(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).BeginInit();
			this.SuspendLayout();
			// 
			// barManager1
			// 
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
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Size = new System.Drawing.Size(159, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 182);
			this.barDockControlBottom.Size = new System.Drawing.Size(159, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 182);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(159, 0);
			this.barDockControlRight.Size = new System.Drawing.Size(0, 182);
			// 
			// iLevel
			// 
			this.iLevel.Caption = "Level Control (Edit)";
			this.iLevel.Id = 0;
			this.iLevel.Name = "iLevel";
			this.iLevel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iLevel_ItemClick);
			// 
			// iToggleCrossPoint
			// 
			this.iToggleCrossPoint.Caption = "Toggle Cross Point";
			this.iToggleCrossPoint.Id = 1;
			this.iToggleCrossPoint.Name = "iToggleCrossPoint";
			this.iToggleCrossPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleCrossPoint_ItemClick);
			// 
			// iToggleRow
			// 
			this.iToggleRow.Caption = "Toggle Row";
			this.iToggleRow.Id = 2;
			this.iToggleRow.Name = "iToggleRow";
			this.iToggleRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleRow_ItemClick);
			// 
			// iToggleColumn
			// 
			this.iToggleColumn.Caption = "Toggle Column";
			this.iToggleColumn.Id = 3;
			this.iToggleColumn.Name = "iToggleColumn";
			this.iToggleColumn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleColumn_ItemClick);
			// 
			// iToggleAll
			// 
			this.iToggleAll.Caption = "Toggle All";
			this.iToggleAll.Id = 4;
			this.iToggleAll.Name = "iToggleAll";
			this.iToggleAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iToggleAll_ItemClick);
			// 
			// iTurnSelectedOn
			// 
			this.iTurnSelectedOn.Caption = "Turn Selected On";
			this.iTurnSelectedOn.Id = 5;
			this.iTurnSelectedOn.Name = "iTurnSelectedOn";
			this.iTurnSelectedOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnSelectedOn_ItemClick);
			// 
			// iTurnSelectedOff
			// 
			this.iTurnSelectedOff.Caption = "Turn Selected Off";
			this.iTurnSelectedOff.Id = 6;
			this.iTurnSelectedOff.Name = "iTurnSelectedOff";
			this.iTurnSelectedOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnSelectedOff_ItemClick);
			// 
			// iTurnRowOn
			// 
			this.iTurnRowOn.Caption = "Turn Row On";
			this.iTurnRowOn.Id = 7;
			this.iTurnRowOn.Name = "iTurnRowOn";
			this.iTurnRowOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnRowOn_ItemClick);
			// 
			// iTurnRowOff
			// 
			this.iTurnRowOff.Caption = "Turn Row Off";
			this.iTurnRowOff.Id = 8;
			this.iTurnRowOff.Name = "iTurnRowOff";
			this.iTurnRowOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnRowOff_ItemClick);
			// 
			// iTurnColumnOn
			// 
			this.iTurnColumnOn.Caption = "Turn Column On";
			this.iTurnColumnOn.Id = 9;
			this.iTurnColumnOn.Name = "iTurnColumnOn";
			this.iTurnColumnOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnColumnOn_ItemClick);
			// 
			// iTurnColumnOff
			// 
			this.iTurnColumnOff.Caption = "Turn Column Off";
			this.iTurnColumnOff.Id = 10;
			this.iTurnColumnOff.Name = "iTurnColumnOff";
			this.iTurnColumnOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnColumnOff_ItemClick);
			// 
			// iTurnDiagonalOn
			// 
			this.iTurnDiagonalOn.Caption = "Turn Diagonal On";
			this.iTurnDiagonalOn.Id = 11;
			this.iTurnDiagonalOn.Name = "iTurnDiagonalOn";
			this.iTurnDiagonalOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnDiagonalOn_ItemClick);
			// 
			// iTurnDiagonalOff
			// 
			this.iTurnDiagonalOff.Caption = "Turn Diagonal Off";
			this.iTurnDiagonalOff.Id = 12;
			this.iTurnDiagonalOff.Name = "iTurnDiagonalOff";
			this.iTurnDiagonalOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnDiagonalOff_ItemClick);
			// 
			// iTurnAllOn
			// 
			this.iTurnAllOn.Caption = "Turn All On";
			this.iTurnAllOn.Id = 13;
			this.iTurnAllOn.Name = "iTurnAllOn";
			this.iTurnAllOn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnAllOn_ItemClick);
			// 
			// iTurnAllOff
			// 
			this.iTurnAllOff.Caption = "Turn All Off";
			this.iTurnAllOff.Id = 14;
			this.iTurnAllOff.Name = "iTurnAllOff";
			this.iTurnAllOff.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iTurnAllOff_ItemClick);
			// 
			// popSpinTrack
			// 
			this.popSpinTrack.Location = new System.Drawing.Point(53, 91);
			this.popSpinTrack.MenuManager = this.barManager1;
			this.popSpinTrack.Name = "popSpinTrack";
			this.popSpinTrack.Size = new System.Drawing.Size(52, 0);
			this.popSpinTrack.SpinEditHeight = 20;
			this.popSpinTrack.TabIndex = 4;
			// 
			// popCrossPoint
			// 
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
			// 
			// FormMixerBase
			// 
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

		#endregion
	}
}
