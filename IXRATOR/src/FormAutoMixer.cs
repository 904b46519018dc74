#define TEST_LOGGING
#define DEBUG_LOGIC


using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Xml.Serialization;
using log4net;
#if JALLAZO
using RENRITIA.JALLAZO.DevGridOp;
#else
using IXRATOR.DevGridOp;
#endif
using IXRATOR;
using RENRITIA.Interfaces;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	/// <summary>
	/// Summary description for FormAutoMixer.
	/// </summary>
	public class FormAutoMixer : FormMixerBase, IDevGridMatrixForm, IMode
	{
		private DataAuto auto;
		private CModule m_module;
		
		private int N;
		private int M;
		
		private CDevGridOpManager m_GridOpManager;
		private CDevGridOpBase m_TopAboveMuteOuts;
		private CDevGridOpBase m_TopLevelOuts;
		private CDevGridOpBase m_LeftMuteLevelIn;
		private CDevGridOpBase m_MainChecks;

		private bool m_StopRefreshPropertyGrid = false;
		private System.Windows.Forms.TableLayoutPanel tlpBackgrand;
		private System.Windows.Forms.TableLayoutPanel tlpMain;
		private Panel panel4;
		private DevExpress.XtraGrid.GridControl gridMain;
		private DevExpress.XtraGrid.Views.Grid.GridView gridPresetView;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
		private Panel panel2;
		private DevExpress.XtraGrid.GridControl gridLevelOuts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
		private DevExpress.XtraGrid.GridControl gridMuteOuts;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private Panel panel3;
		private DevExpress.XtraGrid.GridControl gridMuteLevelIn;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private Panel panel1;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private Label label3;
		private Label label4;
		private DevExpress.XtraEditors.VScrollBar vScrollBar1;
		private DevExpress.XtraBars.PopupControlContainer popMicOptions;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private ControlComboBoxEdit comboMiclogic;
		private DevExpress.XtraEditors.CheckEdit checkLogicFollow;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraEditors.CheckEdit checkOML;
		private ControlSpinEdit spinOML;
		private DevExpress.XtraBars.PopupControlContainer popContainer;
		private DevExpress.XtraEditors.GroupControl groupChannel;
		private DevExpress.XtraEditors.CheckEdit checkManual;
		private ControlSpinEdit spinOffAttenuation;
		private ControlComboBoxEdit comboDirectOutput;
		private DevExpress.XtraEditors.CheckEdit checkNom;
		private Label label6;
		private Label label7;
		private ControlSpinEdit spinGateHoldTime;
		private Label label8;
		private DevExpress.XtraEditors.GroupControl groupLogic;
		private ControlComboBoxEdit comboLogicOutput;
		private Label label9;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private DevExpress.XtraEditors.DropDownButton btnMicOptions;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		public DevExpress.XtraEditors.DropDownButton popBtn;
		private DevExpress.XtraEditors.SimpleButton btnCloseB;
    private DevExpress.XtraEditors.SimpleButton btnCloseA;
    private ControlCheckEdit checkInverted;
    private Label label1;
    private Label label2;
    private Label label5;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// N and auto are read before InitializeComponent and InitUI, which both use them. The cast
		/// throws if the module's core data is not a DataAuto.
		/// </summary>
		public FormAutoMixer(CModule module): base(module)
		{
			m_module = module;
			
			
			N = module.ModuleProto.nIn;
			M = module.ModuleProto.nOut;
			auto = (DataAuto)Module.CoreData;

			InitializeComponent();
			InitUI();
      
      UpdateUIForPrivilege();
      UpdateUIForMode();
    }

		/// <summary>
		/// Row and column sizes are recomputed on load, because tlpMain's first column width is
		/// only final after layout.
		/// </summary>
		private void FormAutoMixer_XB_Load(object sender, System.EventArgs e)
		{
			SetFormBounds();

			m_GridOpManager.BeginUpdate();
			m_GridOpManager.DefaultRowHeight = CalcDefaultRowHeight();
			m_GridOpManager.DefaultColumnWidth = CalcDefaultColumnWidth();
			m_GridOpManager.EndUpdate(true);

			SetPopSpinTrackProperties();
		}

		public void InitUI()
		{
			// FireByCode stays true for all of setup, so every value pushed into the controls here
			// is not echoed back to the module as a user edit. It must be cleared at the end, or
			// every handler keeps ignoring real edits.
			FireByCode = true;

			Node.CViewFunctions.gPlaceFormToInvisible(this);

			m_GridOpManager = new CDevGridOpManager(this, null, vScrollBar1);
			m_GridOpManager.SuspendLayout();
			m_GridOpManager.BeginUpdate();

			int _N = N;
			// There is one mix output, so every top and main grid has a single column.
			int _M = 1;

			m_GridOpManager.DefaultRowHeight = CalcDefaultRowHeight();
			m_GridOpManager.DefaultColumnWidth = CalcDefaultColumnWidth();

			m_TopAboveMuteOuts  = new CDevGridOpTopAbove(m_GridOpManager, gridMuteOuts, _M, 1);
			m_TopLevelOuts      = new CDevGridOpTop(m_GridOpManager, gridLevelOuts, _M, 2);
			// The left grid has three columns: mute (0), level (1) and identifier (2).
			m_LeftMuteLevelIn   = new CDevGridOpLeft(m_GridOpManager, gridMuteLevelIn, 3, _N, 0);
			m_MainChecks        = new CDevGridOpMain(m_GridOpManager, gridMain, _M, _N);

			m_GridOpManager.Add(m_TopAboveMuteOuts);
			m_GridOpManager.Add(m_TopLevelOuts);
			m_GridOpManager.Add(m_LeftMuteLevelIn);
			m_GridOpManager.Add(m_MainChecks);

			comboMiclogic.Properties.Items.Add("None");
			comboMiclogic.Properties.Items.Add("Last Mic Hold");
			// The items are "None", "Last Mic Hold", then "Channel 1" to "Channel N". Mic_Logic is
			// applied through Text, so it has to match one of these strings.
			for (int i = 1; i <= N; i++)
				comboMiclogic.Properties.Items.Add("Channel " + i.ToString());
			comboMiclogic.Text = auto.Mic_Logic;
			checkLogicFollow.Checked = auto.Logic_Outs_Follow;
			// With no logic outputs, the follow option cannot be changed.
			checkLogicFollow.Enabled = auto.LogicOutCount > 0;
			checkOML.Checked = auto.OML_Enabled;
			// The limits are set before Value, so the value is checked against the module's range
			// and not the designer's.
			spinOML.Properties.MaxValue = auto.OMLMaxOpenMicsMaxValue;
			spinOML.Properties.MinValue = 1;
			spinOML.Value = auto.OML_Max_Open_Mics;
			spinOML.Enabled = auto.OML_Enabled;

			// The level range is applied before UpdateData pushes the dB values into the grids.
			popSpinTrack.SetMaxMin(12, -100, true);
			UpdateData(true);

			m_GridOpManager.EndUpdate(true);
			m_GridOpManager.ResumeLayout();
			// For example, with N = 8 the title is "Auto Mixer 8x1".
			this.Text = "Auto Mixer " + N.ToString() + "x" + 1.ToString();

			PerformLayout();
			m_GridOpManager.GridEditValueChanged += new CDevGridOpManager.GridEditValueChangedHandler(m_GridOpManager_GridEditValueChanged);
			m_GridOpManager.GridPopupMenuEvt += new CDevGridOpManager.GridPopupMenuHandler(m_GridOpManager_GridPopupMenuEvt);

			SetPopSpinTrackProperties();
			comboDirectOutput.Enabled = auto.EnableDirectOutputs;

			FireByCode = false; 
		}


		public void SetPopSpinTrackProperties()
		{
			popSpinTrack.SetMaxMin(12, -100, true);
			m_GridOpManager.PopSpinTrack = popSpinTrack;
			popSpinTrack.Width = 60;
			popSpinTrack.SpinEditHeight = CalcDefaultRowHeight();
		}
		
		public void UpdateData(bool bValueToControl)
		{			
			int _N = N;
			
			int r = 0, c = 0;

			if (bValueToControl)
			{
				FireByCode = true;
				m_LeftMuteLevelIn.BeginDataUpdate();
				
				c = 0;
				for (r = 0; r < _N; r++)
				{
					m_LeftMuteLevelIn.SetRowCellValue(r, 0, auto.Input[r]);
					m_LeftMuteLevelIn.SetRowCellValue(r, 1, auto.Input_Level_dB[r]);
					m_LeftMuteLevelIn.SetRowCellValue(r, 2, auto.GetInput_I_Identifier(r));
				}

				m_LeftMuteLevelIn.EndDataUpdate();

                m_TopAboveMuteOuts.BeginDataUpdate();
				m_TopLevelOuts.BeginDataUpdate();

				c = 0;
				m_TopAboveMuteOuts.SetRowCellValue(0, c, auto.Mix_Output);
				m_TopLevelOuts.SetRowCellValue(0, c, auto.Mix_Level);
				m_TopLevelOuts.SetRowCellValue(1, c, auto.GetOutput_I_Identifier(c));

				m_TopAboveMuteOuts.EndDataUpdate();
				m_TopLevelOuts.EndDataUpdate();

				m_MainChecks.BeginDataUpdate();
				c = 0;
				for (r = 0; r < _N; r++)
				{
					m_MainChecks.SetRowCellValue(r, c, auto.Level_State[r]);
				}

				comboMiclogic.Text = auto.Mic_Logic;
				checkLogicFollow.Checked = auto.Logic_Outs_Follow;
				checkLogicFollow.Enabled = auto.LogicOutCount > 0;
				checkOML.Checked = auto.OML_Enabled;
				spinOML.Value = auto.OML_Max_Open_Mics;
				spinOML.Enabled = auto.OML_Enabled;

				m_MainChecks.EndDataUpdate();
				FireByCode = false;
			}
		}


		
		public void SetFormBounds()
		{
			CDevGridMatrixFormFuncs.SetFormBounds(this, tlpBackgrand, tlpMain, 0, 0);
		}


    public int CalcDefaultColumnWidth()
    {
      int width = 163;   
      if (tlpMain.ColumnStyles.Count > 0)
        width = (int)tlpMain.ColumnStyles[0].Width;

      // The first tlpMain column is split across the three left-grid columns. For example, (150 -
      // 4) / 3 = 48, and the fallback of 163 gives 53.
      return (width - 4) / 3;
    }

		public int CalcDefaultRowHeight()
		{
			return 23;
		}


		public int GetRowsCount()
		{
			return N;
		}

		public int GetColumnsCount()
		{
			return 1;
		}

		public CModule GetModule()
		{
			return m_module;
		}

		public Form GetForm()
		{
			return this;
		}

		public CDevGridOpManager GetGridOpManager()
		{
			return m_GridOpManager;
		}

		public IMatrixModuleData GetMatrixModuleData()
		{
			return auto;
		}
				
		/// <summary>
		/// Stores the level state for row r, then publishes it according to Index_By. "Bus" writes
		/// the per-channel property. "Channel" writes the single "Bus 1" property only when r is
		/// the selected channel. For any other row it switches the selection, which republishes
		/// every "Bus 1" property, this one included. Any other Index_By value updates the data
		/// only.
		/// </summary>
		public void SetCheckOfMainGrid(int r, int c, bool bChecked, bool bStopRefreshPropertyGrid)
		{
			// This is kept in a field rather than passed along, so ChangeChannelIndex sees it as
			// well.
			m_StopRefreshPropertyGrid = bStopRefreshPropertyGrid;

			auto.Level_State[r] = bChecked;

			if (auto.Index_By == "Bus")
			{
				Module.SetPropertyValue("Channel " + (r + 1).ToString() + " Level State", auto.Level_State[r] ? "ON" : "OFF");
			}
			else if (auto.Index_By == "Channel")
			{
				if (r != auto.ChannelIndex)
					ChangeChannelIndex(r);
				else
				{
					Module.SetPropertyValue("Bus 1 Level State", auto.Level_State[r] ? "ON" : "OFF");
				}
			}

			if (!m_StopRefreshPropertyGrid)
			{
				Module.propertyGrid.Refresh();
			}
			// The module is told about the change whether or not the property grid was refreshed.
			Module.RaiseModulePropertyChanged();
		}
#if JALLAZO
		public void SetCheckLabelOfMainGrid(int r, int c, decimal dValue)
		{
		}
#endif
						
    /// <summary>
    /// The Level action on a row opens the channel popup instead of running the shared popup
    /// handling.
    /// </summary>
    protected override void OnExecPopupMenuFunc(DevGridMouseAction eMouseAction, CGridPopupMenuArgs e)
		{
			e.tableIsLevel = true;
			if (eMouseAction == DevGridMouseAction.Level)
			{
				e.StopCurrentAction = true;
				MainGridPopupForm(e.RowIndex, e.FocusCellBoundsOnForm.Location);
			}
			else
			{
				CDevGridMatrixFormFuncs.ExecPopupMenuFunc(this,  eMouseAction,  e);
			}
		}

		private void m_GridOpManager_GridPopupMenuEvt(object sender, CGridPopupMenuArgs e)
		{
			// Popups from the top level grid use the mute-out grid op as their reference.
			if (e.GridPosition == DevGridPosition.Top)
			{
				e.RefGridOp = m_TopAboveMuteOuts;
			}
			ShowPopupMenu(e.MouseLocationOnScreen, e);
		}

		/// <summary>
		/// Writes a user grid edit to the data and then to the module property. Edits made by code
		/// are skipped. Left grid columns are mute, level and identifier. TopAbove is the mix mute.
		/// Top row 0 is the mix level and row 1 is the mix identifier. Main cells go through
		/// SetCheckOfMainGrid.
		/// </summary>
		private void m_GridOpManager_GridEditValueChanged(object sender, CGridEditValueChangedArgs e)
		{
			if (FireByCode)
				return;

			IMatrixModuleData data = GetMatrixModuleData();
			CModule module = GetModule();

			int r = e.RowIndex;
			int c = e.ColumnIndex;
			int riout;
			
			switch (e.GridPosition)
			{
				case DevGridPosition.Left:
					riout = r;
					if (c == 0)
					{
						if (riout >= 0)
						{
							data.SetInput_I(riout, (bool)e.EditValue);
							module.SetPropertyValueImmediately("Input " + (riout + 1).ToString(), data.GetInput_I(riout) ? "Muted" : "Unmuted");
						}
					}
					else if (c == 1)
					{
						if (riout >= 0)
						{
							// The edited value arrives as text and is converted to a decimal
							// before it is stored.
							decimal db = (decimal)Node.Comm.UtilStrings.TxtToNum(e.EditValue);
							data.SetInput_I_Level_dB(riout, db);
							module.SetPropertyValueImmediately("Input " + (riout + 1).ToString() + " Level(dB)", db);
						}
					}
					else if (c == 2)
					{
						if (riout >= 0)
						{
							string str = (string)e.EditValue;
							data.SetInput_I_Identifier(riout, str);
							module.SetPropertyValueImmediately("Input " + (riout + 1).ToString() + " Identifier", str);
						}
					}
					break;
				
				case DevGridPosition.TopAbove:
					riout = c;
					if (riout >= 0)
					{
						auto.Mix_Output = (bool)e.EditValue;
						Module.SetPropertyValueImmediately("Mix Output", auto.Mix_Output ? "Muted" : "Unmuted");
					}
       	  
					break;
				
				case DevGridPosition.Top:
					riout = c;
					if (riout >= 0)
					{
						if (e.RowIndex == 0)
						{
							decimal db = (decimal)Node.Comm.UtilStrings.TxtToNum(e.EditValue);
							auto.Mix_Level = db;
							Module.SetPropertyValueImmediately("Mix Level(dB)", db);
						}
						else if (e.RowIndex == 1)
						{
							string str = (string)e.EditValue;
							data.SetOutput_I_Identifier(c, str);
							Module.SetPropertyValueImmediately("Mix Identifier", str);
						}
					}
					break;
				
				case DevGridPosition.Main:
					SetCheckOfMainGrid(r, c, (bool)e.EditValue, false);
					break;
			}
		}


		#region EventFromModule, View ***************************************************************
		public override void UpdateUIFromCoreData()
		{
			UpdateData(true);
		}

		/// <summary>
		/// Mirrors a property changed elsewhere back into the grids and popups. Names are split on
		/// spaces. For example, "Input 3 Level(dB)" gives the tokens Input, 3 and Level(dB), which
		/// is row 2, column 1. Int32.Parse throws if the second token is not a number.
		/// </summary>
		public override void ModulePropertyChangedOutside(object sender, EventArgs args)
		{
			FireByCode = true;

			ModulePropertyDescriptor p = (ModulePropertyDescriptor)sender;
			if (p.Name.StartsWith("Input "))
			{
				string[] strArray = p.Name.Split(' ');
				int r = Int32.Parse(strArray[1]) - 1;

				// A bare "Input 3" is the mute property, shown in column 0.
				if (strArray.Length == 2)
				{
					m_LeftMuteLevelIn.SetRowCellValue(r, 0, auto.Input[r]);
				}
				else if (strArray[2].StartsWith("Level"))
				{
					m_LeftMuteLevelIn.SetRowCellValue(r, 1, auto.Input_Level_dB[r]);
				}
				else if (strArray[2].StartsWith("Identifier"))
				{
					m_LeftMuteLevelIn.SetRowCellValue(r, 2, auto.GetInput_I_Identifier(r));
				}
			}
			else if (p.Name.StartsWith("Mix "))
			{
				if (p.Name.EndsWith("Output"))
				{
					m_TopAboveMuteOuts.SetRowCellValue(0, 0, auto.Mix_Output);
				}
				else if (p.Name.EndsWith("Level(dB)"))
				{
					m_TopLevelOuts.SetRowCellValue(0, 0, auto.Mix_Level);
				}
				else if (p.Name.EndsWith("Identifier"))
				{
					m_TopLevelOuts.SetRowCellValue(1, 0, auto.Mix_Identifier);
				}
			}
			else if (p.Name == "Mic Logic")
			{
				comboMiclogic.Text = auto.Mic_Logic;
			}
			else if (p.Name == "Logic Outs Follow")
			{
				checkLogicFollow.Checked = auto.Logic_Outs_Follow;
			}
			else if (p.Name == "OML Enabled")
			{
				checkOML.Checked = auto.OML_Enabled;
				spinOML.Enabled = auto.OML_Enabled;
			}
			else if (p.Name == "OML Max Open Mics")
			{
				spinOML.Value = auto.OML_Max_Open_Mics;
			}
			else if (p.Name.StartsWith("Bus "))
			{
				if (p.Name.EndsWith("Level State"))
				{

					// The "Bus 1" properties always describe the channel at ChannelIndex, so that
					// row is refreshed.
					m_MainChecks.SetRowCellValue(auto.ChannelIndex, 0, auto.Level_State[auto.ChannelIndex]);
				}
			}
			else if (p.Name.StartsWith("Channel "))
			{
				string[] strArray = p.Name.Split(' ');
				int r = Int32.Parse(strArray[1]) - 1;

				if (p.Name.EndsWith("Level State"))
				{

					m_MainChecks.SetRowCellValue(r, 0, auto.Level_State[r]);
				}
			}

			else if (p.Name == "Logic")
			{
				// "Logic" and "Inverted" describe the gate at GateIndex.
				comboLogicOutput.Text = auto.Logic_Output[auto.GateIndex];
			}
			else if (p.Name == "Inverted")
			{
				checkInverted.Checked = auto.Inverted[auto.GateIndex];
			}

			FireByCode = false;
		}
		#endregion EventFromModule, View ***************************************************************


		/// <summary>
		/// Makes channel i the one shown through the "Bus 1" properties. ChannelIndex is set first,
		/// then the selector, then every "Bus 1" value is copied from channel i's data.
		/// </summary>
		void ChangeChannelIndex(int i)
		{
			//	Index been selected
			auto.ChannelIndex = i;

			Module.SetPropertyValue("Channel", "Channel " + (i + 1));
			Module.SetPropertyValue("Bus 1 Level State", auto.Level_State[i] ? "ON" : "OFF");
			Module.SetPropertyValue("Bus 1 Direct Output", auto.Direct_Output[i]);
			Module.SetPropertyValue("Bus 1 Manual", auto.Manual[i] ? "ON" : "OFF");
			Module.SetPropertyValue("Bus 1 NOM Gain Enable", auto.NOM_Gain_Enable[i] ? "ON" : "OFF");
			Module.SetPropertyValue("Bus 1 Off Attenuation (dB)", auto.Off_Attenuation_dB[i]);
			Module.SetPropertyValue("Bus 1 Gate Hold Time(ms)", auto.Gate_Hold_Time[i]);

			if (!m_StopRefreshPropertyGrid)
        FormMain.Instance.propertyGrid.Refresh();
		}

    /// <summary>
    /// Same pattern as ChangeChannelIndex, for gate i and the "Logic" and "Inverted" properties.
    /// </summary>
    void ChangeGateIndex(int i)
    {
      //	Index been selected
      auto.GateIndex = i;

      Module.SetPropertyValue("Gate", "Gate " + (i + 1));
			Module.SetPropertyValue("Logic", auto.Logic_Output[i]);
			Module.SetPropertyValue("Inverted", auto.Inverted[i] ? "ON" : "OFF");

      if (!m_StopRefreshPropertyGrid)
        FormMain.Instance.propertyGrid.Refresh();
    }


		/// <summary>
		/// Opens or moves the channel popup for row nRowIndex. popBtn is a hidden drop-down button
		/// used only as the anchor for popContainer. If the popup is already open, only its hosting
		/// form is moved. Otherwise the anchor is moved first and then dropped down, because the
		/// hosting form only exists after ShowDropDown.
		/// </summary>
		private void MainGridPopupForm(int nRowIndex, Point ptPopup)
		{
			FireByCode = true;

			int ci = nRowIndex;
			Form fp;

			if (popBtn.IsOpened)
			{
				// Tag holds the channel row that every popup handler casts back with
				// (int)popContainer.Tag. It must be set before those handlers can fire.
				popContainer.Tag = ci;
        checkManual.Checked = auto.Manual[ci];
        checkNom.Checked = auto.NOM_Gain_Enable[ci];
        comboDirectOutput.Text = auto.Direct_Output[ci];
				spinOffAttenuation.Value = auto.Off_Attenuation_dB[ci];
        spinGateHoldTime.Value = auto.Gate_Hold_Time[ci];


        fp = (Form)popContainer.Parent.Parent;
        fp.Location = PointToScreen(new Point(ptPopup.X, ptPopup.Y + popBtn.Height));
			}
			else
			{
				popBtn.Location = ptPopup;
				popBtn.ShowDropDown();
				fp = (Form)popContainer.Parent.Parent;
				popContainer.Tag = ci;
				checkManual.Checked = auto.Manual[ci];
				checkNom.Checked = auto.NOM_Gain_Enable[ci];
				comboDirectOutput.Text = auto.Direct_Output[ci];
				spinOffAttenuation.Value = auto.Off_Attenuation_dB[ci];
				spinGateHoldTime.Value = auto.Gate_Hold_Time[ci];
			}

			// The logic group is shown only for rows that have a logic output. For example, with
			// groupLogic at Top 178 and Bottom 265, the popup is 270 high with the group and 171
			// high without it. The hosting form is 5 higher in each case.
			if (ci < auto.LogicOutCount)
			{
				comboLogicOutput.Text = auto.Logic_Output[ci];
				checkInverted.Checked = auto.Inverted[ci];

				popContainer.Height = groupLogic.Bottom + 5;
				fp.Height = popContainer.Height + 5;

				groupLogic.Text = "Logic " + (ci + 1) + " Output"; 
			}
			else
			{
				popContainer.Height = groupLogic.Top - 7;
				fp.Height = popContainer.Height + 5;
			}

			groupChannel.Text = "Channel " + (ci + 1) + " Setting";

			FireByCode = false;
		}

		private void btnCloseB_Click(object sender, EventArgs e)
		{
			popMicOptions.HidePopup();
		}

		private void btnCloseA_Click(object sender, EventArgs e)
		{
			popContainer.HidePopup();
		}

		/// <summary>
		/// Every channel popup handler stores the value in the data before publishing it. When
		/// Index_By is neither "Bus" nor "Channel", the mode is switched to "Bus" and the property
		/// list is rebuilt instead of one property being set.
		/// </summary>
		private void checkManual_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;

			int ci = (int)popContainer.Tag;
			auto.Manual[ci] = checkManual.Checked;

			if (auto.Index_By == "Bus")
			{
				Module.SetPropertyValue("Channel " + (ci + 1).ToString() + " Manual", auto.Manual[ci] ? "ON" : "OFF");
			}
			else if (auto.Index_By == "Channel")
			{
				if (ci != auto.ChannelIndex)
					ChangeChannelIndex(ci);
				else
					Module.SetPropertyValue("Bus 1 Manual", auto.Manual[ci] ? "ON" : "OFF");
			}
			else
			{
				auto.Index_By = "Bus";
				Module.RebuildProperties();
			}

			Module.propertyGrid.Refresh();
		}

    private void checkNom_CheckedChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      int ci = (int)popContainer.Tag;
      auto.NOM_Gain_Enable[ci] = checkNom.Checked;

      if (auto.Index_By == "Bus")
      {
        Module.SetPropertyValue("Channel " + (ci + 1).ToString() + " NOM Gain Enable", auto.NOM_Gain_Enable[ci] ? "ON" : "OFF");
      }
      else if (auto.Index_By == "Channel")
      {
        if (ci != auto.ChannelIndex)
          ChangeChannelIndex(ci);
        else
          Module.SetPropertyValue("Bus 1 NOM Gain Enable", auto.NOM_Gain_Enable[ci] ? "ON" : "OFF");
      }
      else
      {
        auto.Index_By = "Bus";
        Module.RebuildProperties();
      }

      Module.propertyGrid.Refresh();
    }

    private void comboDirectOutput_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      int ci = (int)popContainer.Tag;
      auto.Direct_Output[ci] = comboDirectOutput.Text;

      if (auto.Index_By == "Bus")
      {
        Module.SetPropertyValue("Channel " + (ci + 1).ToString() + " Direct Output", auto.Direct_Output[ci]);
      }
      else if (auto.Index_By == "Channel")
      {
        if (ci != auto.ChannelIndex)
          ChangeChannelIndex(ci);
        else
          Module.SetPropertyValue("Bus 1 Direct Output", auto.Direct_Output[ci]);
      }
      else
      {
        auto.Index_By = "Bus";
        Module.RebuildProperties();
      }

			Module.propertyGrid.Refresh();
    }

    private void spinOffAttenuation_EditValueChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      int ci = (int)popContainer.Tag;
      auto.Off_Attenuation_dB[ci] = spinOffAttenuation.Value;

      if (auto.Index_By == "Bus")
      {
        Module.SetPropertyValue("Channel " + (ci + 1).ToString() + " Off Attenuation (dB)", auto.Off_Attenuation_dB[ci]);
      }
      else if (auto.Index_By == "Channel")
      {
        if (ci != auto.ChannelIndex)
          ChangeChannelIndex(ci);
        else
          Module.SetPropertyValue("Bus 1 Off Attenuation (dB)", auto.Off_Attenuation_dB[ci]);
      }
      else
      {
        auto.Index_By = "Bus";
        Module.RebuildProperties();
      }

			Module.propertyGrid.Refresh();
    }

    private void spinGateHoldTime_EditValueChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      int ci = (int)popContainer.Tag;
      auto.Gate_Hold_Time[ci] = spinGateHoldTime.Value;

      if (auto.Index_By == "Bus")
      {
        Module.SetPropertyValue("Channel " + (ci + 1).ToString() + " Gate Hold Time(ms)", auto.Gate_Hold_Time[ci]);
      }
      else if (auto.Index_By == "Channel")
      {
        if (ci != auto.ChannelIndex)
          ChangeChannelIndex(ci);
        else
          Module.SetPropertyValue("Bus 1 Gate Hold Time(ms)", auto.Gate_Hold_Time[ci]);
      }
      else
      {
        auto.Index_By = "Bus";
        Module.RebuildProperties();
      }

			Module.propertyGrid.Refresh();
    }

    private void comboMiclogic_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      auto.Mic_Logic = comboMiclogic.Text;
      Module.SetPropertyValueImmediately("Mic Logic", auto.Mic_Logic);
    }

    private void checkLogicFollow_CheckedChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      auto.Logic_Outs_Follow = checkLogicFollow.Checked;
      Module.SetPropertyValueImmediately("Logic Outs Follow", auto.Logic_Outs_Follow ? "YES" : "NO");
    }

    private void checkOML_CheckedChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      auto.OML_Enabled = checkOML.Checked;
      spinOML.Enabled = auto.OML_Enabled;
      Module.SetPropertyValueImmediately("OML Enabled", auto.OML_Enabled ? "YES" : "NO");
      Module.EnableProperty("OML Max Open Mics", auto.OML_Enabled);
      // Turning the limit on resets the open-mic count to its maximum and publishes it. Turning it
      // off leaves the stored count alone.
      if (auto.OML_Enabled)
      {
        auto.OML_Max_Open_Mics = auto.OMLMaxOpenMicsMaxValue;
        Module.SetPropertyValueImmediately("OML Max Open Mics", auto.OML_Max_Open_Mics);
        spinOML.Properties.MaxValue = auto.OMLMaxOpenMicsMaxValue;
        spinOML.Properties.MinValue = 1;

        // This is guarded so that spinOML_EditValueChanged does not publish the count a second
        // time.
        FireByCode = true;
        spinOML.Value = auto.OML_Max_Open_Mics;
        FireByCode = false;
      }
    }

    private void spinOML_EditValueChanged(object sender, EventArgs e)
    {
      if (FireByCode)
        return;

      auto.OML_Max_Open_Mics = (int)spinOML.Value;
      Module.SetPropertyValueImmediately("OML Max Open Mics", auto.OML_Max_Open_Mics);
    }

		/// <summary>
		/// Logic-output edits use the "Gate" index mode. GateIndex is set before the rebuild so the
		/// rebuilt list shows gate i.
		/// </summary>
		private void comboLogicOutput_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;

			int i = (int)popContainer.Tag;
			auto.Logic_Output[i] = comboLogicOutput.Text;

			if (auto.Index_By == "Gate")
			{
				if (i != auto.GateIndex)
					ChangeGateIndex(i);
				else
					Module.SetPropertyValue("Logic", auto.Logic_Output[i]);
			}
			else
			{
				auto.Index_By = "Gate";
				auto.GateIndex = i;
				Module.RebuildProperties();
			}

			Module.propertyGrid.Refresh();
		}

		private void checkInverted_CheckedChanged(object sender, EventArgs e)
		{
			if (FireByCode)
				return;

			int i = (int)popContainer.Tag;
			auto.Inverted[i] = checkInverted.Checked;

			if (auto.Index_By == "Gate")
			{
				if (i != auto.GateIndex)
					ChangeGateIndex(i);
				else
					Module.SetPropertyValue("Inverted", auto.Inverted[i] ? "ON" : "OFF");
			}
			else
			{
				auto.Index_By = "Gate";
				auto.GateIndex = i;
				Module.RebuildProperties();
			}

			Module.propertyGrid.Refresh();
		}

    /// <summary>
    /// The null checks let this run before InitUI has created the grid ops.
    /// </summary>
    public override void UpdateUIForPrivilegeImpl(bool readOnly)
    {
			comboMiclogic.ReadOnly = readOnly;
			checkLogicFollow.ReadOnly = readOnly;
			checkOML.ReadOnly = readOnly;
			spinOML.ReadOnly = readOnly;
			if (m_GridOpManager != null)
				m_GridOpManager.UpdateUIForPrivilegeImpl(readOnly);
			checkManual.ReadOnly = readOnly;
			checkNom.ReadOnly = readOnly;
			comboDirectOutput.ReadOnly = readOnly;
			spinOffAttenuation.ReadOnly = readOnly;
			spinGateHoldTime.ReadOnly = readOnly;
			comboLogicOutput.ReadOnly = readOnly;
			checkInverted.ReadOnly = readOnly;

			if (m_TopLevelOuts != null)
				m_TopLevelOuts.IdentifiersReadOnly = readOnly;
			if (m_LeftMuteLevelIn != null)
				m_LeftMuteLevelIn.IdentifiersReadOnly = readOnly;
		}

    /// <summary>
    /// Identifiers can be edited only outside run mode.
    /// </summary>
    public override void UpdateUIForModeImpl()
    {
			if (m_TopLevelOuts != null)
				m_TopLevelOuts.IdentifiersReadOnly = Module.View.RunMode;
			if (m_LeftMuteLevelIn != null)
				m_LeftMuteLevelIn.IdentifiersReadOnly = Module.View.RunMode;
		}



    #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAutoMixer));
      this.tlpBackgrand = new System.Windows.Forms.TableLayoutPanel();
      this.tlpMain = new System.Windows.Forms.TableLayoutPanel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.gridMain = new DevExpress.XtraGrid.GridControl();
      this.gridPresetView = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.popContainer = new DevExpress.XtraBars.PopupControlContainer(this.components);
      this.groupChannel = new DevExpress.XtraEditors.GroupControl();
      this.btnCloseA = new DevExpress.XtraEditors.SimpleButton();
      this.checkManual = new DevExpress.XtraEditors.CheckEdit();
      this.spinOffAttenuation = new ControlSpinEdit();
      this.comboDirectOutput = new ControlComboBoxEdit();
      this.checkNom = new DevExpress.XtraEditors.CheckEdit();
      this.label6 = new System.Windows.Forms.Label();
      this.label7 = new System.Windows.Forms.Label();
      this.spinGateHoldTime = new ControlSpinEdit();
      this.label8 = new System.Windows.Forms.Label();
      this.groupLogic = new DevExpress.XtraEditors.GroupControl();
      this.checkInverted = new ControlCheckEdit();
      this.comboLogicOutput = new ControlComboBoxEdit();
      this.label9 = new System.Windows.Forms.Label();
      this.panel2 = new System.Windows.Forms.Panel();
      this.gridLevelOuts = new DevExpress.XtraGrid.GridControl();
      this.gridView4 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.gridMuteOuts = new DevExpress.XtraGrid.GridControl();
      this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.panel3 = new System.Windows.Forms.Panel();
      this.gridMuteLevelIn = new DevExpress.XtraGrid.GridControl();
      this.gridView3 = new DevExpress.XtraGrid.Views.Grid.GridView();
      this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
      this.panel1 = new System.Windows.Forms.Panel();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.label5 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.btnMicOptions = new DevExpress.XtraEditors.DropDownButton();
      this.popMicOptions = new DevExpress.XtraBars.PopupControlContainer(this.components);
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.btnCloseB = new DevExpress.XtraEditors.SimpleButton();
      this.comboMiclogic = new ControlComboBoxEdit();
      this.checkLogicFollow = new DevExpress.XtraEditors.CheckEdit();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.checkOML = new DevExpress.XtraEditors.CheckEdit();
      this.spinOML = new ControlSpinEdit();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.label3 = new System.Windows.Forms.Label();
      this.label4 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.vScrollBar1 = new DevExpress.XtraEditors.VScrollBar();
      this.popBtn = new DevExpress.XtraEditors.DropDownButton();
      ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).BeginInit();
      this.scrollControl.SuspendLayout();
      this.tlpBackgrand.SuspendLayout();
      this.tlpMain.SuspendLayout();
      this.panel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridPresetView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.popContainer)).BeginInit();
      this.popContainer.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupChannel)).BeginInit();
      this.groupChannel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkManual.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffAttenuation.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboDirectOutput.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkNom.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinGateHoldTime.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupLogic)).BeginInit();
      this.groupLogic.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkInverted.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboLogicOutput.Properties)).BeginInit();
      this.panel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridLevelOuts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMuteOuts)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
      this.panel3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.gridMuteLevelIn)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
      this.panel1.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.popMicOptions)).BeginInit();
      this.popMicOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.comboMiclogic.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkLogicFollow.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkOML.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOML.Properties)).BeginInit();
      this.tableLayoutPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // scrollControl
      // 
      this.scrollControl.Controls.Add(this.tlpBackgrand);
      this.scrollControl.Controls.Add(this.popMicOptions);
      this.scrollControl.Size = new System.Drawing.Size(660, 545);
      // 
      // tlpBackgrand
      // 
      this.tlpBackgrand.ColumnCount = 2;
      this.tlpBackgrand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpBackgrand.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
      this.tlpBackgrand.Controls.Add(this.tlpMain, 0, 0);
      this.tlpBackgrand.Controls.Add(this.vScrollBar1, 1, 0);
      this.tlpBackgrand.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpBackgrand.Location = new System.Drawing.Point(0, 0);
      this.tlpBackgrand.Margin = new System.Windows.Forms.Padding(1, 3, 3, 1);
      this.tlpBackgrand.Name = "tlpBackgrand";
      this.tlpBackgrand.RowCount = 2;
      this.tlpBackgrand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpBackgrand.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1F));
      this.tlpBackgrand.Size = new System.Drawing.Size(660, 545);
      this.tlpBackgrand.TabIndex = 35;
      // 
      // tlpMain
      // 
      this.tlpMain.ColumnCount = 2;
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 150F));
      this.tlpMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Controls.Add(this.panel4, 1, 1);
      this.tlpMain.Controls.Add(this.panel2, 1, 0);
      this.tlpMain.Controls.Add(this.panel3, 0, 1);
      this.tlpMain.Controls.Add(this.panel1, 0, 0);
      this.tlpMain.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tlpMain.Location = new System.Drawing.Point(1, 3);
      this.tlpMain.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
      this.tlpMain.Name = "tlpMain";
      this.tlpMain.RowCount = 2;
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 88F));
      this.tlpMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tlpMain.Size = new System.Drawing.Size(637, 538);
      this.tlpMain.TabIndex = 32;
      // 
      // panel4
      // 
      this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel4.Controls.Add(this.gridMain);
      this.panel4.Controls.Add(this.popContainer);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel4.Location = new System.Drawing.Point(151, 89);
      this.panel4.Margin = new System.Windows.Forms.Padding(1);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(485, 448);
      this.panel4.TabIndex = 35;
      // 
      // gridMain
      // 
      this.gridMain.AllowDrop = true;
      this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
      gridLevelNode1.RelationName = "Level1";
      this.gridMain.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
      this.gridMain.Location = new System.Drawing.Point(0, 0);
      this.gridMain.MainView = this.gridPresetView;
      this.gridMain.Name = "gridMain";
      this.gridMain.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit5});
      this.gridMain.Size = new System.Drawing.Size(483, 446);
      this.gridMain.TabIndex = 29;
      this.gridMain.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridPresetView});
      // 
      // gridPresetView
      // 
      this.gridPresetView.ActiveFilterEnabled = false;
      this.gridPresetView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
      this.gridPresetView.GridControl = this.gridMain;
      this.gridPresetView.Name = "gridPresetView";
      this.gridPresetView.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
      this.gridPresetView.OptionsBehavior.Editable = false;
      this.gridPresetView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
      this.gridPresetView.OptionsBehavior.KeepGroupExpandedOnSorting = false;
      this.gridPresetView.OptionsBehavior.ReadOnly = true;
      this.gridPresetView.OptionsCustomization.AllowColumnMoving = false;
      this.gridPresetView.OptionsCustomization.AllowFilter = false;
      this.gridPresetView.OptionsCustomization.AllowGroup = false;
      this.gridPresetView.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridPresetView.OptionsMenu.EnableFooterMenu = false;
      this.gridPresetView.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridPresetView.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
      this.gridPresetView.OptionsMenu.ShowAutoFilterRowItem = false;
      this.gridPresetView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.gridPresetView.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gridPresetView.OptionsMenu.ShowSplitItem = false;
      this.gridPresetView.OptionsNavigation.AutoMoveRowFocus = false;
      this.gridPresetView.OptionsNavigation.UseOfficePageNavigation = false;
      this.gridPresetView.OptionsNavigation.UseTabKey = false;
      this.gridPresetView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridPresetView.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridPresetView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridPresetView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridPresetView.OptionsView.ShowColumnHeaders = false;
      this.gridPresetView.OptionsView.ShowGroupPanel = false;
      this.gridPresetView.OptionsView.ShowIndicator = false;
      // 
      // repositoryItemCheckEdit3
      // 
      this.repositoryItemCheckEdit3.AutoHeight = false;
      this.repositoryItemCheckEdit3.Caption = "Check";
      this.repositoryItemCheckEdit3.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
      this.repositoryItemCheckEdit3.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit3.PictureChecked")));
      // 
      // repositoryItemCheckEdit5
      // 
      this.repositoryItemCheckEdit5.AutoHeight = false;
      this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
      // 
      // popContainer
      // 
      this.popContainer.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.popContainer.Appearance.Options.UseBackColor = true;
      this.popContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.popContainer.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.popContainer.CloseOnLostFocus = false;
      this.popContainer.CloseOnOuterMouseClick = false;
      this.popContainer.Controls.Add(this.groupChannel);
      this.popContainer.Controls.Add(this.groupLogic);
      this.popContainer.FormMinimumSize = new System.Drawing.Size(0, 0);
      this.popContainer.Location = new System.Drawing.Point(247, 35);
      this.popContainer.Manager = this.barManager1;
      this.popContainer.Margin = new System.Windows.Forms.Padding(0);
      this.popContainer.Name = "popContainer";
      this.popContainer.Size = new System.Drawing.Size(284, 279);
      this.popContainer.TabIndex = 36;
      this.popContainer.Visible = false;
      // 
      // groupChannel
      // 
      this.groupChannel.Controls.Add(this.btnCloseA);
      this.groupChannel.Controls.Add(this.checkManual);
      this.groupChannel.Controls.Add(this.spinOffAttenuation);
      this.groupChannel.Controls.Add(this.comboDirectOutput);
      this.groupChannel.Controls.Add(this.checkNom);
      this.groupChannel.Controls.Add(this.label6);
      this.groupChannel.Controls.Add(this.label7);
      this.groupChannel.Controls.Add(this.spinGateHoldTime);
      this.groupChannel.Controls.Add(this.label8);
      this.groupChannel.Location = new System.Drawing.Point(5, 6);
      this.groupChannel.Name = "groupChannel";
      this.groupChannel.Size = new System.Drawing.Size(275, 157);
      this.groupChannel.TabIndex = 31;
      this.groupChannel.Text = "Channel Setting";
      // 
      // btnCloseA
      // 
      this.btnCloseA.Location = new System.Drawing.Point(250, 0);
      this.btnCloseA.Name = "btnCloseA";
      this.btnCloseA.Size = new System.Drawing.Size(25, 20);
      this.btnCloseA.TabIndex = 29;
      this.btnCloseA.TabStop = false;
      this.btnCloseA.Text = "X";
      this.btnCloseA.Click += new System.EventHandler(this.btnCloseA_Click);
      // 
      // checkManual
      // 
      this.checkManual.Location = new System.Drawing.Point(9, 30);
      this.checkManual.Name = "checkManual";
      this.checkManual.Properties.Appearance.Options.UseFont = true;
      this.checkManual.Properties.Caption = "Manual";
      this.checkManual.Size = new System.Drawing.Size(85, 20);
      this.checkManual.TabIndex = 24;
      this.checkManual.CheckedChanged += new System.EventHandler(this.checkManual_CheckedChanged);
      // 
      // spinOffAttenuation
      // 
      this.spinOffAttenuation.EditValue = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
      this.spinOffAttenuation.Location = new System.Drawing.Point(11, 116);
      this.spinOffAttenuation.Margin = new System.Windows.Forms.Padding(0);
      this.spinOffAttenuation.Name = "spinOffAttenuation";
      this.spinOffAttenuation.Properties.AutoHeight = false;
      this.spinOffAttenuation.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spinOffAttenuation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinOffAttenuation.Properties.MaxValue = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
      this.spinOffAttenuation.Properties.MinValue = new decimal(new int[] {
            80,
            0,
            0,
            -2147483648});
      this.spinOffAttenuation.Size = new System.Drawing.Size(83, 22);
      this.spinOffAttenuation.TabIndex = 23;
      this.spinOffAttenuation.EditValueChanged += new System.EventHandler(this.spinOffAttenuation_EditValueChanged);
      // 
      // comboDirectOutput
      // 
      this.comboDirectOutput.EditValue = "Post Gate/Post Nom";
      this.comboDirectOutput.Location = new System.Drawing.Point(120, 54);
      this.comboDirectOutput.Name = "comboDirectOutput";
      this.comboDirectOutput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboDirectOutput.Properties.Items.AddRange(new object[] {
            "Post Gate/Pre Nom",
            "Post Gate/Post Nom"});
      this.comboDirectOutput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.comboDirectOutput.Size = new System.Drawing.Size(147, 22);
      this.comboDirectOutput.TabIndex = 28;
      this.comboDirectOutput.SelectedIndexChanged += new System.EventHandler(this.comboDirectOutput_SelectedIndexChanged);
      // 
      // checkNom
      // 
      this.checkNom.Location = new System.Drawing.Point(9, 57);
      this.checkNom.Name = "checkNom";
      this.checkNom.Properties.Appearance.Options.UseFont = true;
      this.checkNom.Properties.Caption = "NOM Gain";
      this.checkNom.Size = new System.Drawing.Size(85, 20);
      this.checkNom.TabIndex = 24;
      this.checkNom.CheckedChanged += new System.EventHandler(this.checkNom_CheckedChanged);
      // 
      // label6
      // 
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(117, 95);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(128, 17);
      this.label6.TabIndex = 27;
      this.label6.Text = "Gate Hold Time(ms)";
      // 
      // label7
      // 
      this.label7.AutoSize = true;
      this.label7.Location = new System.Drawing.Point(8, 95);
      this.label7.Name = "label7";
      this.label7.Size = new System.Drawing.Size(101, 17);
      this.label7.TabIndex = 25;
      this.label7.Text = "Off Attenuation";
      // 
      // spinGateHoldTime
      // 
      this.spinGateHoldTime.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.spinGateHoldTime.Location = new System.Drawing.Point(120, 116);
      this.spinGateHoldTime.Margin = new System.Windows.Forms.Padding(0);
      this.spinGateHoldTime.Name = "spinGateHoldTime";
      this.spinGateHoldTime.Properties.AutoHeight = false;
      this.spinGateHoldTime.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.spinGateHoldTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinGateHoldTime.Properties.MaxValue = new decimal(new int[] {
            6000,
            0,
            0,
            0});
      this.spinGateHoldTime.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.spinGateHoldTime.Size = new System.Drawing.Size(83, 22);
      this.spinGateHoldTime.TabIndex = 26;
      this.spinGateHoldTime.EditValueChanged += new System.EventHandler(this.spinGateHoldTime_EditValueChanged);
      // 
      // label8
      // 
      this.label8.AutoSize = true;
      this.label8.Location = new System.Drawing.Point(117, 34);
      this.label8.Name = "label8";
      this.label8.Size = new System.Drawing.Size(92, 17);
      this.label8.TabIndex = 25;
      this.label8.Text = "Direct Output";
      // 
      // groupLogic
      // 
      this.groupLogic.Controls.Add(this.checkInverted);
      this.groupLogic.Controls.Add(this.comboLogicOutput);
      this.groupLogic.Controls.Add(this.label9);
      this.groupLogic.Location = new System.Drawing.Point(5, 178);
      this.groupLogic.Name = "groupLogic";
      this.groupLogic.Size = new System.Drawing.Size(275, 87);
      this.groupLogic.TabIndex = 32;
      this.groupLogic.Text = "Logic Output Setting";
      // 
      // checkInverted
      // 
      this.checkInverted.Location = new System.Drawing.Point(146, 55);
      this.checkInverted.Name = "checkInverted";
      this.checkInverted.Properties.Appearance.Options.UseFont = true;
      this.checkInverted.Properties.Caption = "Inverted";
      this.checkInverted.Size = new System.Drawing.Size(85, 20);
      this.checkInverted.TabIndex = 24;
      this.checkInverted.CheckedChanged += new System.EventHandler(this.checkInverted_CheckedChanged);
      // 
      // comboLogicOutput
      // 
      this.comboLogicOutput.EditValue = "Follow Gate";
      this.comboLogicOutput.Location = new System.Drawing.Point(11, 54);
      this.comboLogicOutput.Name = "comboLogicOutput";
      this.comboLogicOutput.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboLogicOutput.Properties.Items.AddRange(new object[] {
            "Follow Gate",
            "ON",
            "OFF"});
      this.comboLogicOutput.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.comboLogicOutput.Size = new System.Drawing.Size(98, 22);
      this.comboLogicOutput.TabIndex = 28;
      this.comboLogicOutput.SelectedIndexChanged += new System.EventHandler(this.comboLogicOutput_SelectedIndexChanged);
      // 
      // label9
      // 
      this.label9.AutoSize = true;
      this.label9.Location = new System.Drawing.Point(8, 34);
      this.label9.Name = "label9";
      this.label9.Size = new System.Drawing.Size(88, 17);
      this.label9.TabIndex = 25;
      this.label9.Text = "Logic Output";
      // 
      // panel2
      // 
      this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel2.Controls.Add(this.gridLevelOuts);
      this.panel2.Controls.Add(this.gridMuteOuts);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(151, 1);
      this.panel2.Margin = new System.Windows.Forms.Padding(1);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(485, 86);
      this.panel2.TabIndex = 34;
      // 
      // gridLevelOuts
      // 
      this.gridLevelOuts.AllowDrop = true;
      this.gridLevelOuts.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridLevelOuts.Location = new System.Drawing.Point(0, 23);
      this.gridLevelOuts.MainView = this.gridView4;
      this.gridLevelOuts.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.gridLevelOuts.Name = "gridLevelOuts";
      this.gridLevelOuts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit4});
      this.gridLevelOuts.Size = new System.Drawing.Size(483, 61);
      this.gridLevelOuts.TabIndex = 31;
      this.gridLevelOuts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView4});
      // 
      // gridView4
      // 
      this.gridView4.ActiveFilterEnabled = false;
      this.gridView4.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
      this.gridView4.GridControl = this.gridLevelOuts;
      this.gridView4.Name = "gridView4";
      this.gridView4.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
      this.gridView4.OptionsBehavior.Editable = false;
      this.gridView4.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
      this.gridView4.OptionsBehavior.KeepGroupExpandedOnSorting = false;
      this.gridView4.OptionsBehavior.ReadOnly = true;
      this.gridView4.OptionsCustomization.AllowColumnMoving = false;
      this.gridView4.OptionsCustomization.AllowFilter = false;
      this.gridView4.OptionsCustomization.AllowGroup = false;
      this.gridView4.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView4.OptionsMenu.EnableFooterMenu = false;
      this.gridView4.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView4.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
      this.gridView4.OptionsMenu.ShowAutoFilterRowItem = false;
      this.gridView4.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.gridView4.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gridView4.OptionsMenu.ShowSplitItem = false;
      this.gridView4.OptionsNavigation.AutoMoveRowFocus = false;
      this.gridView4.OptionsNavigation.UseOfficePageNavigation = false;
      this.gridView4.OptionsNavigation.UseTabKey = false;
      this.gridView4.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView4.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView4.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView4.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridView4.OptionsView.ShowColumnHeaders = false;
      this.gridView4.OptionsView.ShowGroupPanel = false;
      this.gridView4.OptionsView.ShowIndicator = false;
      // 
      // repositoryItemCheckEdit4
      // 
      this.repositoryItemCheckEdit4.AutoHeight = false;
      this.repositoryItemCheckEdit4.Caption = "Check";
      this.repositoryItemCheckEdit4.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
      this.repositoryItemCheckEdit4.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit4.PictureChecked")));
      // 
      // gridMuteOuts
      // 
      this.gridMuteOuts.AllowDrop = true;
      this.gridMuteOuts.Dock = System.Windows.Forms.DockStyle.Top;
      this.gridMuteOuts.Location = new System.Drawing.Point(0, 0);
      this.gridMuteOuts.MainView = this.gridView2;
      this.gridMuteOuts.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
      this.gridMuteOuts.Name = "gridMuteOuts";
      this.gridMuteOuts.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
      this.gridMuteOuts.Size = new System.Drawing.Size(483, 23);
      this.gridMuteOuts.TabIndex = 30;
      this.gridMuteOuts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
      // 
      // gridView2
      // 
      this.gridView2.ActiveFilterEnabled = false;
      this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
      this.gridView2.GridControl = this.gridMuteOuts;
      this.gridView2.Name = "gridView2";
      this.gridView2.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
      this.gridView2.OptionsBehavior.Editable = false;
      this.gridView2.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
      this.gridView2.OptionsBehavior.KeepGroupExpandedOnSorting = false;
      this.gridView2.OptionsBehavior.ReadOnly = true;
      this.gridView2.OptionsCustomization.AllowColumnMoving = false;
      this.gridView2.OptionsCustomization.AllowFilter = false;
      this.gridView2.OptionsCustomization.AllowGroup = false;
      this.gridView2.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView2.OptionsMenu.EnableFooterMenu = false;
      this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView2.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
      this.gridView2.OptionsMenu.ShowAutoFilterRowItem = false;
      this.gridView2.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.gridView2.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gridView2.OptionsMenu.ShowSplitItem = false;
      this.gridView2.OptionsNavigation.AutoMoveRowFocus = false;
      this.gridView2.OptionsNavigation.UseOfficePageNavigation = false;
      this.gridView2.OptionsNavigation.UseTabKey = false;
      this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView2.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView2.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridView2.OptionsView.ShowColumnHeaders = false;
      this.gridView2.OptionsView.ShowGroupPanel = false;
      this.gridView2.OptionsView.ShowIndicator = false;
      // 
      // repositoryItemCheckEdit1
      // 
      this.repositoryItemCheckEdit1.AutoHeight = false;
      this.repositoryItemCheckEdit1.Caption = "Check";
      this.repositoryItemCheckEdit1.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
      this.repositoryItemCheckEdit1.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit1.PictureChecked")));
      // 
      // panel3
      // 
      this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel3.Controls.Add(this.gridMuteLevelIn);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(1, 89);
      this.panel3.Margin = new System.Windows.Forms.Padding(1);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(148, 448);
      this.panel3.TabIndex = 34;
      // 
      // gridMuteLevelIn
      // 
      this.gridMuteLevelIn.AllowDrop = true;
      this.gridMuteLevelIn.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gridMuteLevelIn.Location = new System.Drawing.Point(0, 0);
      this.gridMuteLevelIn.MainView = this.gridView3;
      this.gridMuteLevelIn.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
      this.gridMuteLevelIn.Name = "gridMuteLevelIn";
      this.gridMuteLevelIn.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
      this.gridMuteLevelIn.Size = new System.Drawing.Size(146, 446);
      this.gridMuteLevelIn.TabIndex = 31;
      this.gridMuteLevelIn.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView3});
      // 
      // gridView3
      // 
      this.gridView3.ActiveFilterEnabled = false;
      this.gridView3.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFullFocus;
      this.gridView3.GridControl = this.gridMuteLevelIn;
      this.gridView3.Name = "gridView3";
      this.gridView3.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
      this.gridView3.OptionsBehavior.Editable = false;
      this.gridView3.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDownFocused;
      this.gridView3.OptionsBehavior.KeepGroupExpandedOnSorting = false;
      this.gridView3.OptionsBehavior.ReadOnly = true;
      this.gridView3.OptionsCustomization.AllowColumnMoving = false;
      this.gridView3.OptionsCustomization.AllowFilter = false;
      this.gridView3.OptionsCustomization.AllowGroup = false;
      this.gridView3.OptionsCustomization.AllowQuickHideColumns = false;
      this.gridView3.OptionsMenu.EnableFooterMenu = false;
      this.gridView3.OptionsMenu.EnableGroupPanelMenu = false;
      this.gridView3.OptionsMenu.ShowAddNewSummaryItem = DevExpress.Utils.DefaultBoolean.False;
      this.gridView3.OptionsMenu.ShowAutoFilterRowItem = false;
      this.gridView3.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
      this.gridView3.OptionsMenu.ShowGroupSortSummaryItems = false;
      this.gridView3.OptionsMenu.ShowSplitItem = false;
      this.gridView3.OptionsNavigation.AutoMoveRowFocus = false;
      this.gridView3.OptionsNavigation.UseOfficePageNavigation = false;
      this.gridView3.OptionsNavigation.UseTabKey = false;
      this.gridView3.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.gridView3.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.gridView3.OptionsSelection.EnableAppearanceHideSelection = false;
      this.gridView3.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
      this.gridView3.OptionsView.ShowColumnHeaders = false;
      this.gridView3.OptionsView.ShowGroupPanel = false;
      this.gridView3.OptionsView.ShowIndicator = false;
      // 
      // repositoryItemCheckEdit2
      // 
      this.repositoryItemCheckEdit2.AutoHeight = false;
      this.repositoryItemCheckEdit2.Caption = "Check";
      this.repositoryItemCheckEdit2.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
      this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
      this.repositoryItemCheckEdit2.PictureChecked = ((System.Drawing.Image)(resources.GetObject("repositoryItemCheckEdit2.PictureChecked")));
      // 
      // panel1
      // 
      this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.panel1.Controls.Add(this.tableLayoutPanel2);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(1, 1);
      this.panel1.Margin = new System.Windows.Forms.Padding(1);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(148, 86);
      this.panel1.TabIndex = 32;
      // 
      // tableLayoutPanel2
      // 
      this.tableLayoutPanel2.ColumnCount = 1;
      this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel3, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.tableLayoutPanel1, 0, 1);
      this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      this.tableLayoutPanel2.RowCount = 2;
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 66.66445F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33555F));
      this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
      this.tableLayoutPanel2.Size = new System.Drawing.Size(146, 84);
      this.tableLayoutPanel2.TabIndex = 1;
      // 
      // tableLayoutPanel3
      // 
      this.tableLayoutPanel3.ColumnCount = 2;
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 60F));
      this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
      this.tableLayoutPanel3.Controls.Add(this.tableLayoutPanel4, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.btnMicOptions, 0, 0);
      this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      this.tableLayoutPanel3.RowCount = 1;
      this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel3.Size = new System.Drawing.Size(146, 43);
      this.tableLayoutPanel3.TabIndex = 30;
      // 
      // tableLayoutPanel4
      // 
      this.tableLayoutPanel4.ColumnCount = 1;
      this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.Controls.Add(this.label5, 0, 1);
      this.tableLayoutPanel4.Controls.Add(this.label1, 0, 0);
      this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel4.Location = new System.Drawing.Point(87, 0);
      this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      this.tableLayoutPanel4.RowCount = 2;
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
      this.tableLayoutPanel4.Size = new System.Drawing.Size(59, 43);
      this.tableLayoutPanel4.TabIndex = 31;
      // 
      // label5
      // 
      this.label5.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label5.Location = new System.Drawing.Point(3, 21);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(53, 22);
      this.label5.TabIndex = 1;
      this.label5.Text = "Level Out";
      this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label1
      // 
      this.label1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label1.Location = new System.Drawing.Point(3, 0);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(53, 21);
      this.label1.TabIndex = 0;
      this.label1.Text = "Mute Out";
      this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnMicOptions
      // 
      this.btnMicOptions.Appearance.Options.UseTextOptions = true;
      this.btnMicOptions.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      this.btnMicOptions.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      this.btnMicOptions.Dock = System.Windows.Forms.DockStyle.Top;
      this.btnMicOptions.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Show;
      this.btnMicOptions.DropDownControl = this.popMicOptions;
      this.btnMicOptions.Location = new System.Drawing.Point(0, 0);
      this.btnMicOptions.Margin = new System.Windows.Forms.Padding(0);
      this.btnMicOptions.Name = "btnMicOptions";
      this.btnMicOptions.Size = new System.Drawing.Size(87, 33);
      this.btnMicOptions.TabIndex = 17;
      this.btnMicOptions.Text = "Mic Options";
      // 
      // popMicOptions
      // 
      this.popMicOptions.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.popMicOptions.Appearance.Options.UseBackColor = true;
      this.popMicOptions.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.popMicOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.popMicOptions.CloseOnLostFocus = false;
      this.popMicOptions.CloseOnOuterMouseClick = false;
      this.popMicOptions.Controls.Add(this.groupControl1);
      this.popMicOptions.Controls.Add(this.panelControl1);
      this.popMicOptions.FormMinimumSize = new System.Drawing.Size(0, 0);
      this.popMicOptions.Location = new System.Drawing.Point(370, 357);
      this.popMicOptions.Manager = this.barManager1;
      this.popMicOptions.Margin = new System.Windows.Forms.Padding(0);
      this.popMicOptions.Name = "popMicOptions";
      this.popMicOptions.Size = new System.Drawing.Size(238, 167);
      this.popMicOptions.TabIndex = 11;
      this.popMicOptions.Visible = false;
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.btnCloseB);
      this.groupControl1.Controls.Add(this.comboMiclogic);
      this.groupControl1.Controls.Add(this.checkLogicFollow);
      this.groupControl1.Location = new System.Drawing.Point(9, 11);
      this.groupControl1.Name = "groupControl1";
      this.groupControl1.Size = new System.Drawing.Size(221, 100);
      this.groupControl1.TabIndex = 30;
      this.groupControl1.Text = "Designated Mic On / Last Mic Hold";
      // 
      // btnCloseB
      // 
      this.btnCloseB.Location = new System.Drawing.Point(196, 0);
      this.btnCloseB.Name = "btnCloseB";
      this.btnCloseB.Size = new System.Drawing.Size(25, 20);
      this.btnCloseB.TabIndex = 30;
      this.btnCloseB.TabStop = false;
      this.btnCloseB.Text = "X";
      this.btnCloseB.Click += new System.EventHandler(this.btnCloseB_Click);
      // 
      // comboMiclogic
      // 
      this.comboMiclogic.Location = new System.Drawing.Point(11, 37);
      this.comboMiclogic.Name = "comboMiclogic";
      this.comboMiclogic.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.comboMiclogic.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.comboMiclogic.Size = new System.Drawing.Size(199, 22);
      this.comboMiclogic.TabIndex = 9;
      this.comboMiclogic.SelectedIndexChanged += new System.EventHandler(this.comboMiclogic_SelectedIndexChanged);
      // 
      // checkLogicFollow
      // 
      this.checkLogicFollow.Location = new System.Drawing.Point(9, 65);
      this.checkLogicFollow.Name = "checkLogicFollow";
      this.checkLogicFollow.Properties.Caption = "Logic Outputs Follow Mic Logic";
      this.checkLogicFollow.Size = new System.Drawing.Size(201, 20);
      this.checkLogicFollow.TabIndex = 7;
      this.checkLogicFollow.CheckedChanged += new System.EventHandler(this.checkLogicFollow_CheckedChanged);
      // 
      // panelControl1
      // 
      this.panelControl1.Controls.Add(this.checkOML);
      this.panelControl1.Controls.Add(this.spinOML);
      this.panelControl1.Location = new System.Drawing.Point(9, 124);
      this.panelControl1.Name = "panelControl1";
      this.panelControl1.Size = new System.Drawing.Size(221, 36);
      this.panelControl1.TabIndex = 29;
      // 
      // checkOML
      // 
      this.checkOML.Location = new System.Drawing.Point(10, 7);
      this.checkOML.Name = "checkOML";
      this.checkOML.Properties.Caption = "Open Mic Limits";
      this.checkOML.Size = new System.Drawing.Size(114, 20);
      this.checkOML.TabIndex = 7;
      this.checkOML.CheckedChanged += new System.EventHandler(this.checkOML_CheckedChanged);
      // 
      // spinOML
      // 
      this.spinOML.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.spinOML.Enabled = false;
      this.spinOML.Location = new System.Drawing.Point(163, 7);
      this.spinOML.Name = "spinOML";
      this.spinOML.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spinOML.Properties.IsFloatValue = false;
      this.spinOML.Properties.Mask.BeepOnError = true;
      this.spinOML.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.None;
      this.spinOML.Properties.MaxValue = new decimal(new int[] {
            31,
            0,
            0,
            0});
      this.spinOML.Size = new System.Drawing.Size(47, 22);
      this.spinOML.TabIndex = 8;
      this.spinOML.EditValueChanged += new System.EventHandler(this.spinOML_EditValueChanged);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.ColumnCount = 3;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
      this.tableLayoutPanel1.Controls.Add(this.label3, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.label4, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.label2, 2, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 55);
      this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
      this.tableLayoutPanel1.Size = new System.Drawing.Size(146, 29);
      this.tableLayoutPanel1.TabIndex = 0;
      // 
      // label3
      // 
      this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label3.Location = new System.Drawing.Point(48, 0);
      this.label3.Margin = new System.Windows.Forms.Padding(0);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(48, 29);
      this.label3.TabIndex = 2;
      this.label3.Text = "Level In";
      this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label4
      // 
      this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label4.Location = new System.Drawing.Point(0, 0);
      this.label4.Margin = new System.Windows.Forms.Padding(0);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(48, 29);
      this.label4.TabIndex = 3;
      this.label4.Text = "Mute In";
      this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // label2
      // 
      this.label2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.label2.Location = new System.Drawing.Point(99, 0);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(44, 29);
      this.label2.TabIndex = 4;
      this.label2.Text = "Row";
      this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // vScrollBar1
      // 
      this.vScrollBar1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.vScrollBar1.Location = new System.Drawing.Point(642, 1);
      this.vScrollBar1.Margin = new System.Windows.Forms.Padding(1);
      this.vScrollBar1.Name = "vScrollBar1";
      this.vScrollBar1.Size = new System.Drawing.Size(17, 542);
      this.vScrollBar1.TabIndex = 31;
      // 
      // popBtn
      // 
      this.popBtn.AllowFocus = false;
      this.popBtn.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
      this.popBtn.DropDownControl = this.popContainer;
      this.popBtn.Location = new System.Drawing.Point(305, 261);
      this.popBtn.Margin = new System.Windows.Forms.Padding(0);
      this.popBtn.Name = "popBtn";
      this.popBtn.Size = new System.Drawing.Size(50, 23);
      this.popBtn.TabIndex = 10;
      this.popBtn.Visible = false;
      // 
      // FormAutoMixer
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(660, 545);
      this.Controls.Add(this.popBtn);
      this.Name = "FormAutoMixer";
      this.Text = "FormAutoMixer";
      this.Load += new System.EventHandler(this.FormAutoMixer_XB_Load);
      this.Controls.SetChildIndex(this.popBtn, 0);
      this.Controls.SetChildIndex(this.popSpinTrack, 0);
      this.Controls.SetChildIndex(this.scrollControl, 0);
      ((System.ComponentModel.ISupportInitialize)(this.popCrossPoint)).EndInit();
      this.scrollControl.ResumeLayout(false);
      this.tlpBackgrand.ResumeLayout(false);
      this.tlpMain.ResumeLayout(false);
      this.panel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridPresetView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.popContainer)).EndInit();
      this.popContainer.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupChannel)).EndInit();
      this.groupChannel.ResumeLayout(false);
      this.groupChannel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkManual.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOffAttenuation.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboDirectOutput.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkNom.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinGateHoldTime.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupLogic)).EndInit();
      this.groupLogic.ResumeLayout(false);
      this.groupLogic.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.checkInverted.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.comboLogicOutput.Properties)).EndInit();
      this.panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridLevelOuts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridMuteOuts)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
      this.panel3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.gridMuteLevelIn)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.gridView3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
      this.panel1.ResumeLayout(false);
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.popMicOptions)).EndInit();
      this.popMicOptions.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.comboMiclogic.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkLogicFollow.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.checkOML.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spinOML.Properties)).EndInit();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();

		}
		#endregion
  }


	
}
