/*
 * Shows a device frame's readings and settings on tab pages and copies the user's edits back into
 * a data object taken from the module. UpdateUIFromCoreData fills the controls while FireByCode is
 * set. Every change handler returns early while that flag is set, so filled values are not written
 * back. Most handlers copy a whole group of controls into the data's arrays; the mixer handler
 * copies only the spin that changed. On load the form fills the preset combos, refreshes, applies
 * privilege and requests the attribute group of the shown page; each later tab change repeats that
 * request.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net.Sockets;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Rows;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.Interfaces;
using log4net;

namespace RENRITIA.JALLAZO
{
	public partial class FormDSeriesLake : FormStatusCtrlDlg
	{
		/// <summary>
		/// Module's CoreData cast once in the constructor. Every refresh reads from it and every
		/// handler writes into it.
		/// </summary>
		private DataDSeriesLake m_Data;
		/// <summary>
		/// The control arrays below are indexed 0 to 3 by channel or router, in the same order as
		/// the matching data arrays. The handlers and the refresh rely on that shared index.
		/// </summary>
		private ControlSpinEdit[] m_RouterPriority;
		private ControlCheckButton[] m_RouterMute;
		private ControlSpinEdit[] m_MixerGain;
		private ControlCheckButton[] m_PilotEnable;
		/// <summary>
		/// The third entry is the control named bulbPilotStatus, so index 2 drives that bulb.
		/// </summary>
		private ControlBulb[] m_PilotStatus;
		private TextEdit[] m_PilotReadingTone1;
		private TextEdit[] m_PilotReadingTone2;
		private ControlSpinEdit[] m_ThresholdTone1Lower;
		private ControlSpinEdit[] m_ThresholdTone1Upper;
		private ControlSpinEdit[] m_ThresholdTone2Lower;
		private ControlSpinEdit[] m_ThresholdTone2Upper;
		private TextEdit[] m_ChannelStatus;
		private TrackBarControl[] m_Attenuation;

		/// <summary>
		/// The frame's settings and readings on six pages: frame, mains, power channels, frame
		/// presets, input routers and mixers, load pilot. Edits go to the block's data, which sends
		/// them; the page shown decides which attribute group the device is asked to report.
		/// </summary>
		public FormDSeriesLake(CModule module) : base(module)
		{
			// A CoreData of any other type makes this cast throw InvalidCastException, so the form
			// can only be built for this kind of data.
			m_Data = (DataDSeriesLake)Module.CoreData;
			// Must run before the arrays below are built. Until it runs, the control fields are
			// null and the arrays would hold nulls.
			InitializeComponent();
			m_RouterPriority = new ControlSpinEdit[] { spinRoutersPriority1, spinRoutersPriority2, spinRoutersPriority3, spinRoutersPriority4 };
			m_RouterMute = new ControlCheckButton[] { chkRouterMute1, chkRouterMute2, chkRouterMute3, chkRouterMute4 };
			// Gain of mixer m (A to D) from input i (1 to 4) sits at m * 4 + i - 1 in MixerGain.
			m_MixerGain = new ControlSpinEdit[] {
				spinMixerGainA1, spinMixerGainA2, spinMixerGainA3, spinMixerGainA4,
				spinMixerGainB1, spinMixerGainB2, spinMixerGainB3, spinMixerGainB4,
				spinMixerGainC1, spinMixerGainC2, spinMixerGainC3, spinMixerGainC4,
				spinMixerGainD1, spinMixerGainD2, spinMixerGainD3, spinMixerGainD4 };
			m_PilotEnable = new ControlCheckButton[] { chkPilotEnable1, chkPilotEnable2, chkPilotEnable3, chkPilotEnable4 };
			m_PilotStatus = new ControlBulb[] { bulbPilotStatus1, bulbPilotStatus2, bulbPilotStatus, bulbPilotStatus4 };
			m_PilotReadingTone1 = new TextEdit[] { txtPilotReading11, txtPilotReading12, txtPilotReading13, txtPilotReading14 };
			m_PilotReadingTone2 = new TextEdit[] { txtPilotReading21, txtPilotReading22, txtPilotReading23, txtPilotReading24 };
			m_ThresholdTone1Lower = new ControlSpinEdit[] { spinThresholdT1L1, spinThresholdT1L2, spinThresholdT1L3, spinThresholdT1L4 };
			m_ThresholdTone1Upper = new ControlSpinEdit[] { spinThresholdT1U1, spinThresholdT1U2, spinThresholdT1U3, spinThresholdT1U4 };
			m_ThresholdTone2Lower = new ControlSpinEdit[] { spinThresholdT2L1, spinThresholdT2L2, spinThresholdT2L3, spinThresholdT2L4 };
			m_ThresholdTone2Upper = new ControlSpinEdit[] { spinThresholdT2U1, spinThresholdT2U2, spinThresholdT2U3, spinThresholdT2U4 };
			m_ChannelStatus = new TextEdit[] { tStatus1, tStatus2, tStatus3, tStatus4 };
			m_Attenuation = new TrackBarControl[] { tbAttenuation1, tbAttenuation2, tbAttenuation3, tbAttenuation4 };
			// Handlers are attached only after the arrays exist. Priority and mute share one
			// handler, which rewrites all four routers whichever control fired.
			for (int i = 0; i < 4; i++)
			{
				m_RouterPriority[i].EditValueChanged += new System.EventHandler(Router_EditValueChanged);
				m_RouterMute[i].CheckedChanged += new System.EventHandler(Router_EditValueChanged);
				m_PilotEnable[i].CheckedChanged += new System.EventHandler(Pilot_EditValueChanged);
				m_ThresholdTone1Lower[i].EditValueChanged += new System.EventHandler(Pilot_EditValueChanged);
				m_ThresholdTone1Upper[i].EditValueChanged += new System.EventHandler(Pilot_EditValueChanged);
				m_ThresholdTone2Lower[i].EditValueChanged += new System.EventHandler(Pilot_EditValueChanged);
				m_ThresholdTone2Upper[i].EditValueChanged += new System.EventHandler(Pilot_EditValueChanged);
				m_Attenuation[i].EditValueChanged += new System.EventHandler(Attenuation_EditValueChanged);
			}
			// All sixteen gain spins share one handler, which finds the changed spin by looking up
			// the sender in m_MixerGain.
			foreach (ControlSpinEdit spin in m_MixerGain)
				spin.EditValueChanged += new System.EventHandler(MixerGain_EditValueChanged);
			// Fuse type and nominal current share a handler that writes both mains settings.
			comboFuseType.SelectedIndexChanged += new System.EventHandler(Mains_EditValueChanged);
			spinNominalCurrent.EditValueChanged += new System.EventHandler(Mains_EditValueChanged);
			// Position and name share a handler, so whichever of the two is set last triggers the
			// write once both are valid.
			comboSelectPosition.SelectedIndexChanged += new System.EventHandler(PresetName_EditValueChanged);
			txtPresetName.EditValueChanged += new System.EventHandler(PresetName_EditValueChanged);
			btnRecall.Click += new System.EventHandler(btnRecall_Click);
			// Switching pages changes which attribute group the data asks for.
			tabControl1.SelectedPageChanged += new TabPageChangedEventHandler(tabControl1_SelectedPageChanged);
		}

		private void FormDSeriesLake_Load(object sender, System.EventArgs e)
		{
			// Set while the combos are filled, so any change events raised by the new items are
			// ignored.
			FireByCode = true;
			// Adds one item per preset, so index i - 1 stands for "Preset i". For example,
			// PresetLength 3 gives indices 0 to 2. With zero presets both combos stay empty and
			// recall does nothing.
			for (int i = 1; i <= m_Data.PresetLength; i++)
			{
				comboSelectPreset.Properties.Items.Add("Preset " + i);
				comboSelectPosition.Properties.Items.Add("Preset " + i);
			}
			FireByCode = false;
			// Controls are filled before privilege is applied and before the first request, which
			// uses the page that is selected at that point.
			UpdateUIFromCoreData();
			UpdateUIForPrivilege();
			RequestAttributeGroup();
		}

		/// <summary>
		/// The device reports one attribute group at a time: the one of the page shown.
		/// </summary>
		private void RequestAttributeGroup()
		{
			// Frame is the default, so the frame page, and any page not matched below, requests
			// the Frame group.
			DSeriesLakeAttributeType type = DSeriesLakeAttributeType.Frame;
			XtraTabPage page = tabControl1.SelectedTabPage;
			if (page == tabPageMains) type = DSeriesLakeAttributeType.Mains;
			else if (page == tabPagePowerChannels) type = DSeriesLakeAttributeType.PowerChannels;
			else if (page == tabPageFramePreset) type = DSeriesLakeAttributeType.FramePreset;
			else if (page == tabPageInputRoutersAndMixers) type = DSeriesLakeAttributeType.InputRoutersAndMixers;
			else if (page == tabPageLoadPilot) type = DSeriesLakeAttributeType.LoadPilot;
			// The list is built from a one-element array and replaces the previous one, so only
			// the current page's group is requested.
			m_Data.AttrbuteList = m_Data.GetAttributeListBuffer(new DSeriesLakeAttributeType[] { type });
		}

		private void tabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
		{
			// Page changes raised while the form itself is setting controls, for example while
			// page visibility is updated, send no request.
			if (FireByCode) return;
			RequestAttributeGroup();
		}

		public override void UpdateUIFromCoreData()
		{
			// Suppresses all edit handlers while values are pushed in. It is cleared at the end of
			// the method.
			FireByCode = true;
			DataDSeriesLake d = m_Data;
			// These four pages follow the data's flags; the frame and power channel pages are
			// always shown.
			tabPageMains.PageVisible = d.ShowMains;
			tabPageFramePreset.PageVisible = d.ShowFramePresets;
			tabPageInputRoutersAndMixers.PageVisible = d.ShowInputRoutersAndMixers;
			tabPageLoadPilot.PageVisible = d.ShowLoadPilot;

			txtID.Text = d.GetStringFrameID();
			txtLabel.Text = d.FrameLabel;
			txtIP.Text = RENRITIA.Utils.Util.IntToStrIP(d.IpAddress);
			txtFirmwareVer.Text = d.FirmwareVersion;
			// When the device is not connected, the status box shows "Off-line" instead of the
			// frame status.
			txtStatus.Text = d.Connected ? d.FrameStatusToString() : "Off-line";

			txtMainsVoltageRMS.Text = d.MainsVoltage.ToString();
			txtMainsCurrentRMS.Text = d.MainsCurrent.ToString("0.00");
			// Only an index that exists in the combo is selected; anything else clears the
			// selection. With the three fuse types, FuseType 3 gives -1.
			comboFuseType.SelectedIndex = d.FuseType >= 0 && d.FuseType < comboFuseType.Properties.Items.Count ? d.FuseType : -1;
			// The actual fuse type is shown by name from the same combo items. For example, 1
			// shows "Fast", and a value out of range shows "Error".
			txtActuralFuseType.Text = d.ActualFuseType >= 0 && d.ActualFuseType < comboFuseType.Properties.Items.Count
				? (string)comboFuseType.Properties.Items[d.ActualFuseType] : "Error";
			spinNominalCurrent.Value = d.NominalCurrent;
			txtActuralCurrent.Text = d.ActualCurrent.ToString("0.00");

			// Fills at most four channels. Channels at or past N_Channel keep whatever values
			// their controls already hold.
			for (int i = 0; i < d.N_Channel && i < 4; i++)
			{
				m_ChannelStatus[i].Text = d.PowerChannelsStatusToString(i);
				// The attenuation is cast to int to fit the track bar, whose range is -60 to 0.
				m_Attenuation[i].EditValue = (int)d.PowerChannelsAttenuation[i];
				m_PilotEnable[i].Checked = d.PilotEnable[i];
				m_PilotReadingTone1[i].Text = d.PilotReadingTone1[i].ToString("0.0");
				m_PilotReadingTone2[i].Text = d.PilotReadingTone2[i].ToString("0.0");
				m_ThresholdTone1Lower[i].Value = d.PilotThresholdTone1Lower[i];
				m_ThresholdTone1Upper[i].Value = d.PilotThresholdTone1Upper[i];
				m_ThresholdTone2Lower[i].Value = d.PilotThresholdTone2Lower[i];
				m_ThresholdTone2Upper[i].Value = d.PilotThresholdTone2Upper[i];
				// A reading between its two thresholds for both tones is a good load.
				bool bOk = InRange(d.PilotReadingTone1[i], d.PilotThresholdTone1Lower[i], d.PilotThresholdTone1Upper[i])
					&& InRange(d.PilotReadingTone2[i], d.PilotThresholdTone2Lower[i], d.PilotThresholdTone2Upper[i]);
				// A disabled pilot shows Off. An enabled one shows GreenOn only if both tones are
				// in range. For example, readings 5.0 and 12.0 against thresholds 0 to 10 for both
				// tones give Red, because tone 2 is out of range.
				m_PilotStatus[i].State = !d.PilotEnable[i] ? BulbState.Off : (bOk ? BulbState.GreenOn : BulbState.Red);
			}
			for (int i = 0; i < d.N_Router && i < 4; i++)
			{
				m_RouterPriority[i].Value = d.RouterPriority[i];
				m_RouterMute[i].Checked = d.RouterMute[i];
			}
			// Fills four gains per mixer, capped at the sixteen spins. For example, N_Mixer 2
			// fills indices 0 to 7, mixers A and B.
			for (int i = 0; i < m_MixerGain.Length && i < d.N_Mixer * 4; i++)
				m_MixerGain[i].Value = d.MixerGain[i];

			// An out-of-range preset index leaves the previous selection unchanged.
			if (d.PresetSelectedIndex >= 0 && d.PresetSelectedIndex < comboSelectPreset.Properties.Items.Count)
				comboSelectPreset.SelectedIndex = d.PresetSelectedIndex;
			FireByCode = false;
		}

		/// <summary>
		/// Inclusive at both ends: a reading equal to either threshold counts as in range. If lower
		/// is above upper, no value passes.
		/// </summary>
		private static bool InRange(decimal v, decimal lower, decimal upper)
		{
			return v >= lower && v <= upper;
		}

		/// <summary>
		/// Any change made to the module elsewhere refreshes the whole form from the data.
		/// </summary>
		public override void ModulePropertyChangedOutside(object sender, System.EventArgs args)
		{
			UpdateUIFromCoreData();
		}

		/// <summary>
		/// In read-only mode every editable page is disabled. The frame page stays enabled because
		/// all of its boxes are read-only.
		/// </summary>
		public override void UpdateUIForPrivilegeImpl(bool readOnly)
		{
			tabPageMains.Enabled = !readOnly;
			tabPagePowerChannels.Enabled = !readOnly;
			tabPageFramePreset.Enabled = !readOnly;
			tabPageInputRoutersAndMixers.Enabled = !readOnly;
			tabPageLoadPilot.Enabled = !readOnly;
		}

		private void Router_EditValueChanged(object sender, System.EventArgs e)
		{
			// Skipped while the form fills controls, so values that came from the data are not
			// written straight back.
			if (FireByCode) return;
			for (int i = 0; i < m_RouterPriority.Length; i++)
			{
				// The explicit decimal-to-sbyte conversion throws OverflowException for values
				// outside -128 to 127.
				m_Data.RouterPriority[i] = (sbyte)m_RouterPriority[i].Value;
				m_Data.RouterMute[i] = m_RouterMute[i].Checked;
			}
		}

		private void MixerGain_EditValueChanged(object sender, System.EventArgs e)
		{
			if (FireByCode) return;
			// IndexOf gives the flat mixer and input position. For example, gain B3 is at 1 * 4 +
			// 3 - 1 = 6. A sender not in the array gives -1 and nothing is written.
			int i = System.Array.IndexOf(m_MixerGain, sender);
			if (i >= 0) m_Data.MixerGain[i] = m_MixerGain[i].Value;
		}

		private void Pilot_EditValueChanged(object sender, System.EventArgs e)
		{
			if (FireByCode) return;
			// Any pilot control change rewrites the enable flag and all four thresholds of all
			// four channels.
			for (int i = 0; i < m_PilotEnable.Length; i++)
			{
				m_Data.PilotEnable[i] = m_PilotEnable[i].Checked;
				m_Data.PilotThresholdTone1Lower[i] = m_ThresholdTone1Lower[i].Value;
				m_Data.PilotThresholdTone1Upper[i] = m_ThresholdTone1Upper[i].Value;
				m_Data.PilotThresholdTone2Lower[i] = m_ThresholdTone2Lower[i].Value;
				m_Data.PilotThresholdTone2Upper[i] = m_ThresholdTone2Upper[i].Value;
			}
		}

		private void Attenuation_EditValueChanged(object sender, System.EventArgs e)
		{
			if (FireByCode) return;
			for (int i = 0; i < m_Attenuation.Length; i++)
				m_Data.PowerChannelsAttenuation[i] = System.Convert.ToInt32(m_Attenuation[i].EditValue);
		}

		private void Mains_EditValueChanged(object sender, System.EventArgs e)
		{
			if (FireByCode) return;
			// The fuse type is written only when something is selected; the nominal current is
			// written every time.
			if (comboFuseType.SelectedIndex >= 0) m_Data.FuseType = (sbyte)comboFuseType.SelectedIndex;
			m_Data.NominalCurrent = spinNominalCurrent.Value;
		}

		/// <summary>
		/// Names the frame preset at the chosen position.
		/// </summary>
		private void PresetName_EditValueChanged(object sender, System.EventArgs e)
		{
			// Typing a name before choosing a position writes nothing. Choosing the position
			// afterwards fires this same handler and writes both values.
			if (FireByCode || comboSelectPosition.SelectedIndex < 0 || string.IsNullOrEmpty(txtPresetName.Text)) return;
			// The index is written before the name. Recall uses the same PresetSelectedIndex, so
			// naming a position also changes the selected index in the data.
			m_Data.PresetSelectedIndex = (sbyte)comboSelectPosition.SelectedIndex;
			m_Data.PresetName = txtPresetName.Text;
		}

		/// <summary>
		/// Recalls the chosen frame preset: its index, then the recall operation.
		/// </summary>
		private void btnRecall_Click(object sender, System.EventArgs e)
		{
			// Nothing happens when no preset is chosen, including when the combo is empty.
			if (comboSelectPreset.SelectedIndex < 0) return;
			// The index is written before PresetOperation, so the data holds the chosen preset by
			// the time the operation is set.
			m_Data.PresetSelectedIndex = (sbyte)comboSelectPreset.SelectedIndex;
			m_Data.PresetOperation = 1;
		}

		/// <summary>
		/// A check button that, as a mute button, turns red while checked.
		/// </summary>
		private class ControlCheckButton : CheckButton
		{
			/// <summary>
			/// Defaults to false, in which case checking leaves the colour alone.
			/// </summary>
			public bool IsMuteButton { get; set; }

			public ControlCheckButton()
			{
				// Acts only on the change to checked. Unchecking does not change BackColor in this
				// handler.
				CheckedChanged += (s, e) => { if (IsMuteButton && Checked) BackColor = System.Drawing.Color.Red; };
			}
		}

		/// <summary>
		/// The parts must run in this order. Part 1 creates every control and calls BeginInit and
		/// SuspendLayout, the middle parts set properties, and part 4 calls EndInit and
		/// ResumeLayout. Any other order would touch controls that are still null or already
		/// initialised.
		/// </summary>
		private void InitializeComponent()
		{
			InitializeComponentPart1();
			InitializeComponentPart2();
			InitializeComponentPart3();
			InitializeComponentPart4();
		}

		/// <summary>
		/// Creates every control and begins their initialisation; parts 2 to 4 lay them out.
		/// </summary>
		private void InitializeComponentPart1()
		{
			btnRecall = new SimpleButton();
			bulbPilotStatus = new ControlBulb();
			bulbPilotStatus1 = new ControlBulb();
			bulbPilotStatus2 = new ControlBulb();
			bulbPilotStatus4 = new ControlBulb();
			chkPilotEnable1 = new ControlCheckButton();
			chkPilotEnable2 = new ControlCheckButton();
			chkPilotEnable3 = new ControlCheckButton();
			chkPilotEnable4 = new ControlCheckButton();
			chkRouterMute1 = new ControlCheckButton();
			chkRouterMute2 = new ControlCheckButton();
			chkRouterMute3 = new ControlCheckButton();
			chkRouterMute4 = new ControlCheckButton();
			comboFuseType = new ControlComboBoxEdit();
			comboSelectPosition = new ControlComboBoxEdit();
			comboSelectPreset = new ControlComboBoxEdit();
			groupControl1 = new GroupControl();
			groupControl2 = new GroupControl();
			groupControl3 = new GroupControl();
			groupControl4 = new GroupControl();
			groupControl5 = new GroupControl();
			groupControl6 = new GroupControl();
			groupControl7 = new GroupControl();
			groupControl8 = new GroupControl();
			groupControl9 = new GroupControl();
			groupControl10 = new GroupControl();
			groupControl11 = new GroupControl();
			groupControl12 = new GroupControl();
			groupControl13 = new GroupControl();
			groupControl14 = new GroupControl();
			groupControl15 = new GroupControl();
			groupControl16 = new GroupControl();
			groupControl17 = new GroupControl();
			groupControl18 = new GroupControl();
			groupControl19 = new GroupControl();
			groupControl20 = new GroupControl();
			groupControl21 = new GroupControl();
			groupControl22 = new GroupControl();
			groupControl23 = new GroupControl();
			groupControl24 = new GroupControl();
			groupControl25 = new GroupControl();
			groupControl26 = new GroupControl();
			groupControl27 = new GroupControl();
			groupControl28 = new GroupControl();
			groupControl29 = new GroupControl();
			groupControl30 = new GroupControl();
			groupControl31 = new GroupControl();
			label42 = new Label();
			label43 = new Label();
			label44 = new Label();
			label45 = new Label();
			label46 = new Label();
			label47 = new Label();
			label48 = new Label();
			label49 = new Label();
			label50 = new Label();
			label51 = new Label();
			label52 = new Label();
			label53 = new Label();
			label54 = new Label();
			label55 = new Label();
			label56 = new Label();
			label57 = new Label();
			label58 = new Label();
			label59 = new Label();
			label60 = new Label();
			label61 = new Label();
			label62 = new Label();
			label63 = new Label();
			label64 = new Label();
			label65 = new Label();
			label66 = new Label();
			label67 = new Label();
			label68 = new Label();
			label69 = new Label();
			label70 = new Label();
			label71 = new Label();
			label72 = new Label();
			label73 = new Label();
			label74 = new Label();
			label75 = new Label();
			label76 = new Label();
			label77 = new Label();
			label78 = new Label();
			label79 = new Label();
			label80 = new Label();
			label81 = new Label();
			label82 = new Label();
			label83 = new Label();
			label84 = new Label();
			label85 = new Label();
			label86 = new Label();
			label87 = new Label();
			label88 = new Label();
			label89 = new Label();
			panel1 = new PanelControl();
			panel2 = new PanelControl();
			panel3 = new PanelControl();
			panelControl1 = new PanelControl();
			panelControl2 = new PanelControl();
			panelControl3 = new PanelControl();
			panelControl4 = new PanelControl();
			spinMixerGainA1 = new ControlSpinEdit();
			spinMixerGainA2 = new ControlSpinEdit();
			spinMixerGainA3 = new ControlSpinEdit();
			spinMixerGainA4 = new ControlSpinEdit();
			spinMixerGainB1 = new ControlSpinEdit();
			spinMixerGainB2 = new ControlSpinEdit();
			spinMixerGainB3 = new ControlSpinEdit();
			spinMixerGainB4 = new ControlSpinEdit();
			spinMixerGainC1 = new ControlSpinEdit();
			spinMixerGainC2 = new ControlSpinEdit();
			spinMixerGainC3 = new ControlSpinEdit();
			spinMixerGainC4 = new ControlSpinEdit();
			spinMixerGainD1 = new ControlSpinEdit();
			spinMixerGainD2 = new ControlSpinEdit();
			spinMixerGainD3 = new ControlSpinEdit();
			spinMixerGainD4 = new ControlSpinEdit();
			spinNominalCurrent = new ControlSpinEdit();
			spinRoutersPriority1 = new ControlSpinEdit();
			spinRoutersPriority2 = new ControlSpinEdit();
			spinRoutersPriority3 = new ControlSpinEdit();
			spinRoutersPriority4 = new ControlSpinEdit();
			spinThresholdT1L1 = new ControlSpinEdit();
			spinThresholdT1L2 = new ControlSpinEdit();
			spinThresholdT1L3 = new ControlSpinEdit();
			spinThresholdT1L4 = new ControlSpinEdit();
			spinThresholdT1U1 = new ControlSpinEdit();
			spinThresholdT1U2 = new ControlSpinEdit();
			spinThresholdT1U3 = new ControlSpinEdit();
			spinThresholdT1U4 = new ControlSpinEdit();
			spinThresholdT2L1 = new ControlSpinEdit();
			spinThresholdT2L2 = new ControlSpinEdit();
			spinThresholdT2L3 = new ControlSpinEdit();
			spinThresholdT2L4 = new ControlSpinEdit();
			spinThresholdT2U1 = new ControlSpinEdit();
			spinThresholdT2U2 = new ControlSpinEdit();
			spinThresholdT2U3 = new ControlSpinEdit();
			spinThresholdT2U4 = new ControlSpinEdit();
			tStatus1 = new TextEdit();
			tStatus2 = new TextEdit();
			tStatus3 = new TextEdit();
			tStatus4 = new TextEdit();
			tabControl1 = new XtraTabControl();
			tabPageFrame = new XtraTabPage();
			tabPageFramePreset = new XtraTabPage();
			tabPageInputRoutersAndMixers = new XtraTabPage();
			tabPageLoadPilot = new XtraTabPage();
			tabPageMains = new XtraTabPage();
			tabPagePowerChannels = new XtraTabPage();
			tbAttenuation1 = new TrackBarControl();
			tbAttenuation2 = new TrackBarControl();
			tbAttenuation3 = new TrackBarControl();
			tbAttenuation4 = new TrackBarControl();
			txtActuralCurrent = new TextEdit();
			txtActuralFuseType = new TextEdit();
			txtFirmwareVer = new TextEdit();
			txtID = new TextEdit();
			txtIP = new TextEdit();
			txtLabel = new TextEdit();
			txtMainsCurrentRMS = new TextEdit();
			txtMainsVoltageRMS = new TextEdit();
			txtPilotReading11 = new TextEdit();
			txtPilotReading12 = new TextEdit();
			txtPilotReading13 = new TextEdit();
			txtPilotReading14 = new TextEdit();
			txtPilotReading21 = new TextEdit();
			txtPilotReading22 = new TextEdit();
			txtPilotReading23 = new TextEdit();
			txtPilotReading24 = new TextEdit();
			txtPresetName = new TextEdit();
			txtStatus = new TextEdit();
			label1 = new Label();
			label2 = new Label();
			label3 = new Label();
			label4 = new Label();
			label5 = new Label();
			label6 = new Label();
			label7 = new Label();
			label8 = new Label();
			label9 = new Label();
			label10 = new Label();
			label11 = new Label();
			label12 = new Label();
			label13 = new Label();
			label14 = new Label();
			label15 = new Label();
			label16 = new Label();
			((System.ComponentModel.ISupportInitialize)(comboFuseType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboSelectPosition.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(comboSelectPreset.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl6)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl7)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl8)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl9)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl10)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl11)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl12)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl13)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl14)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl15)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl16)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl17)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl18)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl19)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl20)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl21)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl22)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl23)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl24)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl25)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl26)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl27)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl28)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl29)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl30)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(groupControl31)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(panelControl4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainA1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainA2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainA3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainA4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainB1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainB2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainB3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainB4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainC1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainC2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainC3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainC4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainD1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainD2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainD3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinMixerGainD4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinNominalCurrent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinRoutersPriority1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinRoutersPriority2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinRoutersPriority3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinRoutersPriority4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1L1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1L2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1L3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1L4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1U1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1U2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1U3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT1U4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2L1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2L2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2L3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2L4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2U1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2U2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2U3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(spinThresholdT2U4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tStatus1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tStatus2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tStatus3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tStatus4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tabControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation3.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation4.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(tbAttenuation4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtActuralCurrent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtActuralFuseType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtFirmwareVer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtID.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtIP.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtLabel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtMainsCurrentRMS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtMainsVoltageRMS.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading11.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading12.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading13.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading14.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading21.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading22.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading23.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPilotReading24.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtPresetName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(txtStatus.Properties)).BeginInit();
			groupControl1.SuspendLayout();
			groupControl2.SuspendLayout();
			groupControl3.SuspendLayout();
			groupControl4.SuspendLayout();
			groupControl5.SuspendLayout();
			groupControl6.SuspendLayout();
			groupControl7.SuspendLayout();
			groupControl8.SuspendLayout();
			groupControl9.SuspendLayout();
			groupControl10.SuspendLayout();
			groupControl11.SuspendLayout();
			groupControl12.SuspendLayout();
			groupControl13.SuspendLayout();
			groupControl14.SuspendLayout();
			groupControl15.SuspendLayout();
			groupControl16.SuspendLayout();
			groupControl17.SuspendLayout();
			groupControl18.SuspendLayout();
			groupControl19.SuspendLayout();
			groupControl20.SuspendLayout();
			groupControl21.SuspendLayout();
			groupControl22.SuspendLayout();
			groupControl23.SuspendLayout();
			groupControl24.SuspendLayout();
			groupControl25.SuspendLayout();
			groupControl26.SuspendLayout();
			groupControl27.SuspendLayout();
			groupControl28.SuspendLayout();
			groupControl29.SuspendLayout();
			groupControl30.SuspendLayout();
			groupControl31.SuspendLayout();
			panel2.SuspendLayout();
			panel3.SuspendLayout();
			panelControl1.SuspendLayout();
			panelControl2.SuspendLayout();
			panelControl3.SuspendLayout();
			panelControl4.SuspendLayout();
			tabControl1.SuspendLayout();
			tabPageFrame.SuspendLayout();
			tabPageFramePreset.SuspendLayout();
			tabPageInputRoutersAndMixers.SuspendLayout();
			tabPageLoadPilot.SuspendLayout();
			tabPageMains.SuspendLayout();
			tabPagePowerChannels.SuspendLayout();
			SuspendLayout();
		}

		/// <summary>
		/// Lays out the frame, mains and power channel pages, the frame preset page's naming group
		/// and the tab control.
		/// </summary>
		private void InitializeComponentPart2()
		{
			string[] fuseTypes = new string[] { "Conservative", "Fast", "Universal" };
			// Frame page
			tabControl1.Dock = DockStyle.Fill;
			tabControl1.Location = new System.Drawing.Point(0, 0);
			tabControl1.Name = "tabControl1";
			tabControl1.SelectedTabPage = tabPageFrame;
			tabControl1.Size = new System.Drawing.Size(933, 394);
			tabControl1.TabPages.AddRange(new XtraTabPage[] { tabPageFrame, tabPageMains, tabPagePowerChannels, tabPageFramePreset, tabPageInputRoutersAndMixers, tabPageLoadPilot });
			tabPageFrame.Controls.Add(panel3);
			tabPageFrame.Name = "tabPageFrame";
			tabPageFrame.Size = new System.Drawing.Size(927, 365);
			tabPageFrame.Text = "Frame";
			panel3.Dock = DockStyle.Fill;
			panel3.Controls.Add(groupControl15);
			groupControl15.Location = new System.Drawing.Point(6, 6);
			groupControl15.Size = new System.Drawing.Size(330, 170);
			groupControl15.Text = "Frame";
			AddRow(groupControl15, label1, "Frame ID", txtID, 0);
			AddRow(groupControl15, label2, "Label", txtLabel, 1);
			AddRow(groupControl15, label3, "IP Address", txtIP, 2);
			AddRow(groupControl15, label4, "Firmware", txtFirmwareVer, 3);
			AddRow(groupControl15, label5, "Status", txtStatus, 4);
			// Mains page
			tabPageMains.Controls.Add(panelControl1);
			tabPageMains.Name = "tabPageMains";
			tabPageMains.Size = new System.Drawing.Size(927, 365);
			tabPageMains.Text = "Mains";
			panelControl1.Dock = DockStyle.Fill;
			panelControl1.Controls.Add(groupControl1);
			panelControl1.Controls.Add(groupControl3);
			groupControl1.Location = new System.Drawing.Point(6, 6);
			groupControl1.Size = new System.Drawing.Size(330, 90);
			groupControl1.Text = "Mains";
			AddRow(groupControl1, label6, "Voltage (V RMS)", txtMainsVoltageRMS, 0);
			AddRow(groupControl1, label7, "Current (A RMS)", txtMainsCurrentRMS, 1);
			groupControl3.Location = new System.Drawing.Point(342, 6);
			groupControl3.Size = new System.Drawing.Size(330, 140);
			groupControl3.Text = "Breaker";
			comboFuseType.Properties.Items.AddRange(fuseTypes);
			comboFuseType.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			AddRow(groupControl3, label8, "Fuse Type", comboFuseType, 0);
			AddRow(groupControl3, label9, "Actual Fuse Type", txtActuralFuseType, 1);
			spinNominalCurrent.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
			spinNominalCurrent.Properties.MaxValue = 100;
			spinNominalCurrent.Properties.Mask.EditMask = "f1";
			AddRow(groupControl3, label10, "Nominal Current (A)", spinNominalCurrent, 2);
			AddRow(groupControl3, label11, "Actual Current (A)", txtActuralCurrent, 3);
			// Power channels page: one group per channel with its status and attenuation
			panel2.Dock = DockStyle.Top;
			panel2.Size = new System.Drawing.Size(927, 24);
			panel2.Controls.Add(label12);
			label12.Dock = DockStyle.Fill;
			label12.Text = "Channel status and attenuation (dB)";
			GroupControl[] channelGroups = new GroupControl[] { groupControl11, groupControl12, groupControl13, groupControl14 };
			TextEdit[] status = new TextEdit[] { tStatus1, tStatus2, tStatus3, tStatus4 };
			TrackBarControl[] attenuation = new TrackBarControl[] { tbAttenuation1, tbAttenuation2, tbAttenuation3, tbAttenuation4 };
			Label[] statusLabels = new Label[] { label13, label14, label15, label16 };
			for (int i = 0; i < 4; i++)
			{
				channelGroups[i].Location = new System.Drawing.Point(6 + 228 * i, 30);
				channelGroups[i].Size = new System.Drawing.Size(220, 120);
				channelGroups[i].Text = "Channel " + (i + 1);
				AddRow(channelGroups[i], statusLabels[i], "Status", status[i], 0);
				status[i].Properties.ReadOnly = true;
				attenuation[i].Location = new System.Drawing.Point(6, 56);
				attenuation[i].Size = new System.Drawing.Size(206, 45);
				attenuation[i].Properties.Minimum = -60;
				attenuation[i].Properties.Maximum = 0;
				channelGroups[i].Controls.Add(attenuation[i]);
			}
			// Frame preset page: recall (part 3) and naming a preset position
			tabPageFramePreset.Controls.Add(panelControl2);
			tabPageFramePreset.Name = "tabPageFramePreset";
			tabPageFramePreset.Size = new System.Drawing.Size(927, 365);
			tabPageFramePreset.Text = "Frame Presets";
			panelControl2.Dock = DockStyle.Fill;
			panelControl2.Controls.Add(groupControl10);
			panelControl2.Controls.Add(groupControl16);
			groupControl10.Location = new System.Drawing.Point(6, 6);
			groupControl10.Size = new System.Drawing.Size(290, 95);
			groupControl16.Location = new System.Drawing.Point(302, 6);
			groupControl16.Size = new System.Drawing.Size(290, 95);
			groupControl16.Text = "Preset Name";
			groupControl16.Controls.Add(label42);
			groupControl16.Controls.Add(comboSelectPosition);
			groupControl16.Controls.Add(label44);
			groupControl16.Controls.Add(txtPresetName);
			comboSelectPosition.Location = new System.Drawing.Point(120, 27);
			comboSelectPosition.Name = "comboSelectPosition";
			comboSelectPosition.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			comboSelectPreset.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
			foreach (TextEdit readOnly in new TextEdit[] { txtID, txtLabel, txtIP, txtFirmwareVer, txtStatus, txtMainsVoltageRMS, txtMainsCurrentRMS, txtActuralFuseType, txtActuralCurrent })
				readOnly.Properties.ReadOnly = true;
		}

		/// <summary>
		/// Places one label and editor pair at row row of a group. Both sit at y = 28 + 26 * row;
		/// for example, row 2 gives y = 80. The label starts at x = 6 and is 130 wide, leaving a
		/// 4-pixel gap before the editor at x = 140.
		/// </summary>
		private static void AddRow(Control parent, Label label, string text, Control editor, int row)
		{
			label.Location = new System.Drawing.Point(6, 28 + 26 * row);
			label.Size = new System.Drawing.Size(130, 20);
			label.Text = text;
			label.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			editor.Location = new System.Drawing.Point(140, 28 + 26 * row);
			editor.Size = new System.Drawing.Size(180, 20);
			// Both controls are added to the parent here, so callers need not add them again.
			parent.Controls.Add(label);
			parent.Controls.Add(editor);
		}

		/// <summary>
		/// Control fields created in InitializeComponentPart1. Each must be assigned there before
		/// any later part or the constructor's arrays use it.
		/// </summary>
		private SimpleButton btnRecall;
		private ControlBulb bulbPilotStatus;
		private ControlBulb bulbPilotStatus1;
		private ControlBulb bulbPilotStatus2;
		private ControlBulb bulbPilotStatus4;
		private ControlCheckButton chkPilotEnable1;
		private ControlCheckButton chkPilotEnable2;
		private ControlCheckButton chkPilotEnable3;
		private ControlCheckButton chkPilotEnable4;
		private ControlCheckButton chkRouterMute1;
		private ControlCheckButton chkRouterMute2;
		private ControlCheckButton chkRouterMute3;
		private ControlCheckButton chkRouterMute4;
		private ControlComboBoxEdit comboFuseType;
		private ControlComboBoxEdit comboSelectPosition;
		private ControlComboBoxEdit comboSelectPreset;
		private GroupControl groupControl1;
		private GroupControl groupControl2;
		private GroupControl groupControl3;
		private GroupControl groupControl4;
		private GroupControl groupControl5;
		private GroupControl groupControl6;
		private GroupControl groupControl7;
		private GroupControl groupControl8;
		private GroupControl groupControl9;
		private GroupControl groupControl10;
		private GroupControl groupControl11;
		private GroupControl groupControl12;
		private GroupControl groupControl13;
		private GroupControl groupControl14;
		private GroupControl groupControl15;
		private GroupControl groupControl16;
		private GroupControl groupControl17;
		private GroupControl groupControl18;
		private GroupControl groupControl19;
		private GroupControl groupControl20;
		private GroupControl groupControl21;
		private GroupControl groupControl22;
		private GroupControl groupControl23;
		private GroupControl groupControl24;
		private GroupControl groupControl25;
		private GroupControl groupControl26;
		private GroupControl groupControl27;
		private GroupControl groupControl28;
		private GroupControl groupControl29;
		private GroupControl groupControl30;
		private GroupControl groupControl31;
		private Label label42;
		private Label label43;
		private Label label44;
		private Label label45;
		private Label label46;
		private Label label47;
		private Label label48;
		private Label label49;
		private Label label50;
		private Label label51;
		private Label label52;
		private Label label53;
		private Label label54;
		private Label label55;
		private Label label56;
		private Label label57;
		private Label label58;
		private Label label59;
		private Label label60;
		private Label label61;
		private Label label62;
		private Label label63;
		private Label label64;
		private Label label65;
		private Label label66;
		private Label label67;
		private Label label68;
		private Label label69;
		private Label label70;
		private Label label71;
		private Label label72;
		private Label label73;
		private Label label74;
		private Label label75;
		private Label label76;
		private Label label77;
		private Label label78;
		private Label label79;
		private Label label80;
		private Label label81;
		private Label label82;
		private Label label83;
		private Label label84;
		private Label label85;
		private Label label86;
		private Label label87;
		private Label label88;
		private Label label89;
		private PanelControl panel1;
		private PanelControl panel2;
		private PanelControl panel3;
		private PanelControl panelControl1;
		private PanelControl panelControl2;
		private PanelControl panelControl3;
		private PanelControl panelControl4;
		private ControlSpinEdit spinMixerGainA1;
		private ControlSpinEdit spinMixerGainA2;
		private ControlSpinEdit spinMixerGainA3;
		private ControlSpinEdit spinMixerGainA4;
		private ControlSpinEdit spinMixerGainB1;
		private ControlSpinEdit spinMixerGainB2;
		private ControlSpinEdit spinMixerGainB3;
		private ControlSpinEdit spinMixerGainB4;
		private ControlSpinEdit spinMixerGainC1;
		private ControlSpinEdit spinMixerGainC2;
		private ControlSpinEdit spinMixerGainC3;
		private ControlSpinEdit spinMixerGainC4;
		private ControlSpinEdit spinMixerGainD1;
		private ControlSpinEdit spinMixerGainD2;
		private ControlSpinEdit spinMixerGainD3;
		private ControlSpinEdit spinMixerGainD4;
		private ControlSpinEdit spinNominalCurrent;
		private ControlSpinEdit spinRoutersPriority1;
		private ControlSpinEdit spinRoutersPriority2;
		private ControlSpinEdit spinRoutersPriority3;
		private ControlSpinEdit spinRoutersPriority4;
		private ControlSpinEdit spinThresholdT1L1;
		private ControlSpinEdit spinThresholdT1L2;
		private ControlSpinEdit spinThresholdT1L3;
		private ControlSpinEdit spinThresholdT1L4;
		private ControlSpinEdit spinThresholdT1U1;
		private ControlSpinEdit spinThresholdT1U2;
		private ControlSpinEdit spinThresholdT1U3;
		private ControlSpinEdit spinThresholdT1U4;
		private ControlSpinEdit spinThresholdT2L1;
		private ControlSpinEdit spinThresholdT2L2;
		private ControlSpinEdit spinThresholdT2L3;
		private ControlSpinEdit spinThresholdT2L4;
		private ControlSpinEdit spinThresholdT2U1;
		private ControlSpinEdit spinThresholdT2U2;
		private ControlSpinEdit spinThresholdT2U3;
		private ControlSpinEdit spinThresholdT2U4;
		private TextEdit tStatus1;
		private TextEdit tStatus2;
		private TextEdit tStatus3;
		private TextEdit tStatus4;
		private XtraTabControl tabControl1;
		private XtraTabPage tabPageFrame;
		private XtraTabPage tabPageFramePreset;
		private XtraTabPage tabPageInputRoutersAndMixers;
		private XtraTabPage tabPageLoadPilot;
		private XtraTabPage tabPageMains;
		private XtraTabPage tabPagePowerChannels;
		private TrackBarControl tbAttenuation1;
		private TrackBarControl tbAttenuation2;
		private TrackBarControl tbAttenuation3;
		private TrackBarControl tbAttenuation4;
		private TextEdit txtActuralCurrent;
		private TextEdit txtActuralFuseType;
		private TextEdit txtFirmwareVer;
		private TextEdit txtID;
		private TextEdit txtIP;
		private TextEdit txtLabel;
		private TextEdit txtMainsCurrentRMS;
		private TextEdit txtMainsVoltageRMS;
		private TextEdit txtPilotReading11;
		private TextEdit txtPilotReading12;
		private TextEdit txtPilotReading13;
		private TextEdit txtPilotReading14;
		private TextEdit txtPilotReading21;
		private TextEdit txtPilotReading22;
		private TextEdit txtPilotReading23;
		private TextEdit txtPilotReading24;
		private TextEdit txtPresetName;
		private TextEdit txtStatus;
		private Label label1;
		private Label label2;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
		private Label label12;
		private Label label13;
		private Label label14;
		private Label label15;
		private Label label16;

		/// <summary>
		/// Final layout step. Each threshold spin spans -60 to 24, because int.MinValue in the
		/// fourth decimal element sets the sign bit. Property settings must come before the closing
		/// EndInit and ResumeLayout calls.
		/// </summary>
		private void InitializeComponentPart4()
		{
			((Control)(object)spinThresholdT1L3).Location = new System.Drawing.Point(76, 54);
			((Control)(object)spinThresholdT1L3).Name = "spinThresholdT1L3";
			((RepositoryItemButtonEdit)(object)spinThresholdT1L3.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT1L3.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT1L3.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT1L3).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT1L3).TabIndex = 66;
			label78.Location = new System.Drawing.Point(6, 54);
			label78.Margin = new Padding(4, 0, 4, 0);
			label78.Name = "label78";
			label78.Size = new System.Drawing.Size(60, 20);
			label78.TabIndex = 64;
			label78.Text = "Tone 1";
			label78.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label79.Location = new System.Drawing.Point(6, 77);
			label79.Margin = new Padding(4, 0, 4, 0);
			label79.Name = "label79";
			label79.Size = new System.Drawing.Size(60, 20);
			label79.TabIndex = 65;
			label79.Text = "Tone 2";
			label79.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)groupControl28).Controls.Add((Control)(object)txtPilotReading23);
			((Control)(object)groupControl28).Controls.Add((Control)(object)txtPilotReading13);
			((Control)(object)groupControl28).Controls.Add((Control)(object)label80);
			((Control)(object)groupControl28).Controls.Add((Control)(object)label81);
			((Control)(object)groupControl28).Location = new System.Drawing.Point(6, 83);
			((Control)(object)groupControl28).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl28).Name = "groupControl28";
			((Control)(object)groupControl28).Size = new System.Drawing.Size(220, 94);
			((Control)(object)groupControl28).TabIndex = 68;
			((Control)(object)groupControl28).Text = "Reading";
			((Control)(object)txtPilotReading23).Location = new System.Drawing.Point(79, 55);
			((Control)(object)txtPilotReading23).Name = "txtPilotReading23";
			((Control)(object)txtPilotReading23).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading23).TabIndex = 67;
			((Control)(object)txtPilotReading13).Location = new System.Drawing.Point(79, 32);
			((Control)(object)txtPilotReading13).Name = "txtPilotReading13";
			((Control)(object)txtPilotReading13).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading13).TabIndex = 66;
			label80.Location = new System.Drawing.Point(6, 32);
			label80.Margin = new Padding(4, 0, 4, 0);
			label80.Name = "label80";
			label80.Size = new System.Drawing.Size(60, 20);
			label80.TabIndex = 64;
			label80.Text = "Tone 1";
			label80.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label81.Location = new System.Drawing.Point(6, 55);
			label81.Margin = new Padding(4, 0, 4, 0);
			label81.Name = "label81";
			label81.Size = new System.Drawing.Size(60, 20);
			label81.TabIndex = 65;
			label81.Text = "Tone 2";
			label81.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)chkPilotEnable3).Location = new System.Drawing.Point(6, 52);
			((Control)(object)chkPilotEnable3).Margin = new Padding(2, 1, 2, 1);
			((Control)(object)chkPilotEnable3).Name = "chkPilotEnable3";
			((Control)(object)chkPilotEnable3).Size = new System.Drawing.Size(79, 20);
			((Control)(object)chkPilotEnable3).TabIndex = 68;
			((Control)(object)chkPilotEnable3).Text = "Enable";
			((Control)(object)bulbPilotStatus).BackColor = System.Drawing.Color.Transparent;
			bulbPilotStatus.Caption = "";
			bulbPilotStatus.ControlBackColor = System.Drawing.Color.LightGray;
			bulbPilotStatus.ControlForeColor = System.Drawing.Color.DarkGray;
			((Control)(object)bulbPilotStatus).Location = new System.Drawing.Point(85, 24);
			((Control)(object)bulbPilotStatus).Margin = new Padding(9, 14, 9, 14);
			((Control)(object)bulbPilotStatus).Name = "bulbPilotStatus";
			((Control)(object)bulbPilotStatus).Size = new System.Drawing.Size(20, 20);
			bulbPilotStatus.State = BulbState.GreenOn;
			((Control)(object)bulbPilotStatus).TabIndex = 51;
			label82.Location = new System.Drawing.Point(9, 24);
			label82.Margin = new Padding(4, 0, 4, 0);
			label82.Name = "label82";
			label82.Size = new System.Drawing.Size(63, 20);
			label82.TabIndex = 50;
			label82.Text = "Status";
			label82.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)groupControl23).Controls.Add((Control)(object)groupControl24);
			((Control)(object)groupControl23).Controls.Add((Control)(object)groupControl25);
			((Control)(object)groupControl23).Controls.Add((Control)(object)chkPilotEnable2);
			((Control)(object)groupControl23).Controls.Add((Control)(object)bulbPilotStatus2);
			((Control)(object)groupControl23).Controls.Add((Control)(object)label75);
			((Control)(object)groupControl23).Dock = DockStyle.Left;
			((Control)(object)groupControl23).Location = new System.Drawing.Point(234, 2);
			((Control)(object)groupControl23).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl23).Name = "groupControl23";
			((Control)(object)groupControl23).Size = new System.Drawing.Size(232, 361);
			((Control)(object)groupControl23).TabIndex = 68;
			((Control)(object)groupControl23).Text = "Channel 2";
			((Control)(object)groupControl24).Controls.Add((Control)(object)spinThresholdT2U2);
			((Control)(object)groupControl24).Controls.Add((Control)(object)spinThresholdT2L2);
			((Control)(object)groupControl24).Controls.Add((Control)(object)label68);
			((Control)(object)groupControl24).Controls.Add((Control)(object)spinThresholdT1U2);
			((Control)(object)groupControl24).Controls.Add((Control)(object)label69);
			((Control)(object)groupControl24).Controls.Add((Control)(object)spinThresholdT1L2);
			((Control)(object)groupControl24).Controls.Add((Control)(object)label71);
			((Control)(object)groupControl24).Controls.Add((Control)(object)label72);
			((Control)(object)groupControl24).Location = new System.Drawing.Point(6, 183);
			((Control)(object)groupControl24).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl24).Name = "groupControl24";
			((Control)(object)groupControl24).Size = new System.Drawing.Size(220, 108);
			((Control)(object)groupControl24).TabIndex = 69;
			((Control)(object)groupControl24).Text = "Threshold";
			((BaseEdit)(object)spinThresholdT2U2).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT2U2).Location = new System.Drawing.Point(148, 77);
			((Control)(object)spinThresholdT2U2).Name = "spinThresholdT2U2";
			((RepositoryItemButtonEdit)(object)spinThresholdT2U2.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT2U2.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT2U2.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT2U2).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT2U2).TabIndex = 70;
			((BaseEdit)(object)spinThresholdT2L2).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT2L2).Location = new System.Drawing.Point(76, 77);
			((Control)(object)spinThresholdT2L2).Name = "spinThresholdT2L2";
			((RepositoryItemButtonEdit)(object)spinThresholdT2L2.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT2L2.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT2L2.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT2L2).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT2L2).TabIndex = 69;
			label68.Location = new System.Drawing.Point(148, 22);
			label68.Margin = new Padding(4, 0, 4, 0);
			label68.Name = "label68";
			label68.Size = new System.Drawing.Size(65, 20);
			label68.TabIndex = 68;
			label68.Text = "Upper";
			label68.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((BaseEdit)(object)spinThresholdT1U2).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT1U2).Location = new System.Drawing.Point(148, 54);
			((Control)(object)spinThresholdT1U2).Name = "spinThresholdT1U2";
			((RepositoryItemButtonEdit)(object)spinThresholdT1U2.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT1U2.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT1U2.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT1U2).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT1U2).TabIndex = 67;
			label69.Location = new System.Drawing.Point(76, 22);
			label69.Margin = new Padding(4, 0, 4, 0);
			label69.Name = "label69";
			label69.Size = new System.Drawing.Size(65, 20);
			label69.TabIndex = 66;
			label69.Text = "Lower";
			label69.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((BaseEdit)(object)spinThresholdT1L2).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT1L2).Location = new System.Drawing.Point(76, 54);
			((Control)(object)spinThresholdT1L2).Name = "spinThresholdT1L2";
			((RepositoryItemButtonEdit)(object)spinThresholdT1L2.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT1L2.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT1L2.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT1L2).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT1L2).TabIndex = 66;
			label71.Location = new System.Drawing.Point(6, 54);
			label71.Margin = new Padding(4, 0, 4, 0);
			label71.Name = "label71";
			label71.Size = new System.Drawing.Size(60, 20);
			label71.TabIndex = 64;
			label71.Text = "Tone 1";
			label71.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label72.Location = new System.Drawing.Point(6, 77);
			label72.Margin = new Padding(4, 0, 4, 0);
			label72.Name = "label72";
			label72.Size = new System.Drawing.Size(60, 20);
			label72.TabIndex = 65;
			label72.Text = "Tone 2";
			label72.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)groupControl25).Controls.Add((Control)(object)txtPilotReading22);
			((Control)(object)groupControl25).Controls.Add((Control)(object)txtPilotReading12);
			((Control)(object)groupControl25).Controls.Add((Control)(object)label73);
			((Control)(object)groupControl25).Controls.Add((Control)(object)label74);
			((Control)(object)groupControl25).Location = new System.Drawing.Point(6, 83);
			((Control)(object)groupControl25).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl25).Name = "groupControl25";
			((Control)(object)groupControl25).Size = new System.Drawing.Size(220, 94);
			((Control)(object)groupControl25).TabIndex = 68;
			((Control)(object)groupControl25).Text = "Reading";
			((Control)(object)txtPilotReading22).Location = new System.Drawing.Point(79, 55);
			((Control)(object)txtPilotReading22).Name = "txtPilotReading22";
			((Control)(object)txtPilotReading22).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading22).TabIndex = 67;
			((Control)(object)txtPilotReading12).Location = new System.Drawing.Point(79, 32);
			((Control)(object)txtPilotReading12).Name = "txtPilotReading12";
			((Control)(object)txtPilotReading12).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading12).TabIndex = 66;
			label73.Location = new System.Drawing.Point(6, 32);
			label73.Margin = new Padding(4, 0, 4, 0);
			label73.Name = "label73";
			label73.Size = new System.Drawing.Size(60, 20);
			label73.TabIndex = 64;
			label73.Text = "Tone 1";
			label73.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label74.Location = new System.Drawing.Point(6, 55);
			label74.Margin = new Padding(4, 0, 4, 0);
			label74.Name = "label74";
			label74.Size = new System.Drawing.Size(60, 20);
			label74.TabIndex = 65;
			label74.Text = "Tone 2";
			label74.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)chkPilotEnable2).Location = new System.Drawing.Point(6, 52);
			((Control)(object)chkPilotEnable2).Margin = new Padding(2, 1, 2, 1);
			((Control)(object)chkPilotEnable2).Name = "chkPilotEnable2";
			((Control)(object)chkPilotEnable2).Size = new System.Drawing.Size(79, 20);
			((Control)(object)chkPilotEnable2).TabIndex = 68;
			((Control)(object)chkPilotEnable2).Text = "Enable";
			((Control)(object)bulbPilotStatus2).BackColor = System.Drawing.Color.Transparent;
			bulbPilotStatus2.Caption = "";
			bulbPilotStatus2.ControlBackColor = System.Drawing.Color.LightGray;
			bulbPilotStatus2.ControlForeColor = System.Drawing.Color.DarkGray;
			((Control)(object)bulbPilotStatus2).Location = new System.Drawing.Point(85, 24);
			((Control)(object)bulbPilotStatus2).Margin = new Padding(9, 14, 9, 14);
			((Control)(object)bulbPilotStatus2).Name = "bulbPilotStatus2";
			((Control)(object)bulbPilotStatus2).Size = new System.Drawing.Size(20, 20);
			bulbPilotStatus2.State = BulbState.GreenOn;
			((Control)(object)bulbPilotStatus2).TabIndex = 51;
			label75.Location = new System.Drawing.Point(9, 24);
			label75.Margin = new Padding(4, 0, 4, 0);
			label75.Name = "label75";
			label75.Size = new System.Drawing.Size(63, 20);
			label75.TabIndex = 50;
			label75.Text = "Status";
			label75.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)groupControl20).Controls.Add((Control)(object)groupControl22);
			((Control)(object)groupControl20).Controls.Add((Control)(object)groupControl21);
			((Control)(object)groupControl20).Controls.Add((Control)(object)chkPilotEnable1);
			((Control)(object)groupControl20).Controls.Add((Control)(object)bulbPilotStatus1);
			((Control)(object)groupControl20).Controls.Add((Control)(object)label70);
			((Control)(object)groupControl20).Dock = DockStyle.Left;
			((Control)(object)groupControl20).Location = new System.Drawing.Point(2, 2);
			((Control)(object)groupControl20).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl20).Name = "groupControl20";
			((Control)(object)groupControl20).Size = new System.Drawing.Size(232, 361);
			((Control)(object)groupControl20).TabIndex = 67;
			((Control)(object)groupControl20).Text = "Channel 1";
			((Control)(object)groupControl22).Controls.Add((Control)(object)spinThresholdT2U1);
			((Control)(object)groupControl22).Controls.Add((Control)(object)spinThresholdT2L1);
			((Control)(object)groupControl22).Controls.Add((Control)(object)label67);
			((Control)(object)groupControl22).Controls.Add((Control)(object)spinThresholdT1U1);
			((Control)(object)groupControl22).Controls.Add((Control)(object)label65);
			((Control)(object)groupControl22).Controls.Add((Control)(object)spinThresholdT1L1);
			((Control)(object)groupControl22).Controls.Add((Control)(object)label58);
			((Control)(object)groupControl22).Controls.Add((Control)(object)label66);
			((Control)(object)groupControl22).Location = new System.Drawing.Point(6, 183);
			((Control)(object)groupControl22).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl22).Name = "groupControl22";
			((Control)(object)groupControl22).Size = new System.Drawing.Size(220, 108);
			((Control)(object)groupControl22).TabIndex = 69;
			((Control)(object)groupControl22).Text = "Threshold";
			((BaseEdit)(object)spinThresholdT2U1).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT2U1).Location = new System.Drawing.Point(148, 77);
			((Control)(object)spinThresholdT2U1).Name = "spinThresholdT2U1";
			((RepositoryItemButtonEdit)(object)spinThresholdT2U1.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT2U1.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT2U1.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT2U1).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT2U1).TabIndex = 70;
			((BaseEdit)(object)spinThresholdT2L1).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT2L1).Location = new System.Drawing.Point(76, 77);
			((Control)(object)spinThresholdT2L1).Name = "spinThresholdT2L1";
			((RepositoryItemButtonEdit)(object)spinThresholdT2L1.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT2L1.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT2L1.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT2L1).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT2L1).TabIndex = 69;
			label67.Location = new System.Drawing.Point(148, 22);
			label67.Margin = new Padding(4, 0, 4, 0);
			label67.Name = "label67";
			label67.Size = new System.Drawing.Size(65, 20);
			label67.TabIndex = 68;
			label67.Text = "Upper";
			label67.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((BaseEdit)(object)spinThresholdT1U1).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT1U1).Location = new System.Drawing.Point(148, 54);
			((Control)(object)spinThresholdT1U1).Name = "spinThresholdT1U1";
			((RepositoryItemButtonEdit)(object)spinThresholdT1U1.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT1U1.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT1U1.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT1U1).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT1U1).TabIndex = 67;
			label65.Location = new System.Drawing.Point(76, 22);
			label65.Margin = new Padding(4, 0, 4, 0);
			label65.Name = "label65";
			label65.Size = new System.Drawing.Size(65, 20);
			label65.TabIndex = 66;
			label65.Text = "Lower";
			label65.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			((BaseEdit)(object)spinThresholdT1L1).EditValue = (object)new decimal(new int[4]);
			((Control)(object)spinThresholdT1L1).Location = new System.Drawing.Point(76, 54);
			((Control)(object)spinThresholdT1L1).Name = "spinThresholdT1L1";
			((RepositoryItemButtonEdit)(object)spinThresholdT1L1.Properties).Buttons.AddRange(new EditorButton[1] { new EditorButton() });
			spinThresholdT1L1.Properties.MaxValue = new decimal(new int[4] { 24, 0, 0, 0 });
			spinThresholdT1L1.Properties.MinValue = new decimal(new int[4] { 60, 0, 0, int.MinValue });
			((Control)(object)spinThresholdT1L1).Size = new System.Drawing.Size(65, 20);
			((Control)(object)spinThresholdT1L1).TabIndex = 66;
			label58.Location = new System.Drawing.Point(6, 54);
			label58.Margin = new Padding(4, 0, 4, 0);
			label58.Name = "label58";
			label58.Size = new System.Drawing.Size(60, 20);
			label58.TabIndex = 64;
			label58.Text = "Tone 1";
			label58.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label66.Location = new System.Drawing.Point(6, 77);
			label66.Margin = new Padding(4, 0, 4, 0);
			label66.Name = "label66";
			label66.Size = new System.Drawing.Size(60, 20);
			label66.TabIndex = 65;
			label66.Text = "Tone 2";
			label66.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)groupControl21).Controls.Add((Control)(object)txtPilotReading21);
			((Control)(object)groupControl21).Controls.Add((Control)(object)txtPilotReading11);
			((Control)(object)groupControl21).Controls.Add((Control)(object)label63);
			((Control)(object)groupControl21).Controls.Add((Control)(object)label64);
			((Control)(object)groupControl21).Location = new System.Drawing.Point(6, 83);
			((Control)(object)groupControl21).Margin = new Padding(4, 3, 4, 3);
			((Control)(object)groupControl21).Name = "groupControl21";
			((Control)(object)groupControl21).Size = new System.Drawing.Size(220, 94);
			((Control)(object)groupControl21).TabIndex = 68;
			((Control)(object)groupControl21).Text = "Reading";
			((Control)(object)txtPilotReading21).Location = new System.Drawing.Point(79, 55);
			((Control)(object)txtPilotReading21).Name = "txtPilotReading21";
			((Control)(object)txtPilotReading21).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading21).TabIndex = 67;
			((Control)(object)txtPilotReading11).Location = new System.Drawing.Point(79, 32);
			((Control)(object)txtPilotReading11).Name = "txtPilotReading11";
			((Control)(object)txtPilotReading11).Size = new System.Drawing.Size(131, 20);
			((Control)(object)txtPilotReading11).TabIndex = 66;
			label63.Location = new System.Drawing.Point(6, 32);
			label63.Margin = new Padding(4, 0, 4, 0);
			label63.Name = "label63";
			label63.Size = new System.Drawing.Size(60, 20);
			label63.TabIndex = 64;
			label63.Text = "Tone 1";
			label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			label64.Location = new System.Drawing.Point(6, 55);
			label64.Margin = new Padding(4, 0, 4, 0);
			label64.Name = "label64";
			label64.Size = new System.Drawing.Size(60, 20);
			label64.TabIndex = 65;
			label64.Text = "Tone 2";
			label64.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)chkPilotEnable1).Location = new System.Drawing.Point(6, 52);
			((Control)(object)chkPilotEnable1).Margin = new Padding(2, 1, 2, 1);
			((Control)(object)chkPilotEnable1).Name = "chkPilotEnable1";
			((Control)(object)chkPilotEnable1).Size = new System.Drawing.Size(79, 20);
			((Control)(object)chkPilotEnable1).TabIndex = 68;
			((Control)(object)chkPilotEnable1).Text = "Enable";
			((Control)(object)bulbPilotStatus1).BackColor = System.Drawing.Color.Transparent;
			bulbPilotStatus1.Caption = "";
			bulbPilotStatus1.ControlBackColor = System.Drawing.Color.LightGray;
			bulbPilotStatus1.ControlForeColor = System.Drawing.Color.DarkGray;
			((Control)(object)bulbPilotStatus1).Location = new System.Drawing.Point(85, 24);
			((Control)(object)bulbPilotStatus1).Margin = new Padding(9, 14, 9, 14);
			((Control)(object)bulbPilotStatus1).Name = "bulbPilotStatus1";
			((Control)(object)bulbPilotStatus1).Size = new System.Drawing.Size(20, 20);
			bulbPilotStatus1.State = BulbState.GreenOn;
			((Control)(object)bulbPilotStatus1).TabIndex = 51;
			label70.Location = new System.Drawing.Point(9, 24);
			label70.Margin = new Padding(4, 0, 4, 0);
			label70.Name = "label70";
			label70.Size = new System.Drawing.Size(63, 20);
			label70.TabIndex = 50;
			label70.Text = "Status";
			label70.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			((Control)(object)tabPagePowerChannels).Controls.Add((Control)(object)groupControl14);
			((Control)(object)tabPagePowerChannels).Controls.Add((Control)(object)groupControl13);
			((Control)(object)tabPagePowerChannels).Controls.Add((Control)(object)groupControl12);
			((Control)(object)tabPagePowerChannels).Controls.Add((Control)(object)groupControl11);
			((Control)(object)tabPagePowerChannels).Controls.Add((Control)(object)panel2);
			((Control)(object)tabPagePowerChannels).Name = "tabPagePowerChannels";
			tabPagePowerChannels.Size = new System.Drawing.Size(927, 365);
			((Control)(object)tabPagePowerChannels).Text = "Power Channels";
			base.AutoScaleDimensions = new System.Drawing.SizeF(7f, 14f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(933, 394);
			base.Controls.Add((Control)(object)tabControl1);
			base.Margin = new Padding(2, 1, 2, 1);
			base.Name = "FormDSeriesLake";
			base.ShowIcon = false;
			base.ShowInTaskbar = false;
			Text = "Lab Gruppen D Series";
			Load += new System.EventHandler(FormDSeriesLake_Load);
			((System.ComponentModel.ISupportInitialize)groupControl15).EndInit();
			((Control)(object)groupControl15).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl5).EndInit();
			((Control)(object)groupControl5).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl7).EndInit();
			((Control)(object)groupControl7).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl6).EndInit();
			((Control)(object)groupControl6).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl4).EndInit();
			((Control)(object)groupControl4).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl2).EndInit();
			((Control)(object)groupControl2).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtFirmwareVer.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtID.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtLabel.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtStatus.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl8).EndInit();
			((Control)(object)groupControl8).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl9).EndInit();
			((Control)(object)groupControl9).ResumeLayout(false);
			((Control)(object)groupControl9).PerformLayout();
			((System.ComponentModel.ISupportInitialize)panel1).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl14).EndInit();
			((Control)(object)groupControl14).ResumeLayout(false);
			((Control)(object)groupControl14).PerformLayout();
			((System.ComponentModel.ISupportInitialize)tStatus4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation4).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl13).EndInit();
			((Control)(object)groupControl13).ResumeLayout(false);
			((Control)(object)groupControl13).PerformLayout();
			((System.ComponentModel.ISupportInitialize)tStatus3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation3).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl12).EndInit();
			((Control)(object)groupControl12).ResumeLayout(false);
			((Control)(object)groupControl12).PerformLayout();
			((System.ComponentModel.ISupportInitialize)tStatus2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation2).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl11).EndInit();
			((Control)(object)groupControl11).ResumeLayout(false);
			((Control)(object)groupControl11).PerformLayout();
			((System.ComponentModel.ISupportInitialize)tStatus1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)tbAttenuation1).EndInit();
			((System.ComponentModel.ISupportInitialize)panel2).EndInit();
			((Control)(object)panel2).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)tabControl1).EndInit();
			((Control)(object)tabControl1).ResumeLayout(false);
			((Control)(object)tabPageFrame).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panel3).EndInit();
			((Control)(object)panel3).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtIP.Properties).EndInit();
			((Control)(object)tabPageMains).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
			((Control)(object)panelControl1).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl3).EndInit();
			((Control)(object)groupControl3).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtActuralCurrent.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtActuralFuseType.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinNominalCurrent.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)comboFuseType.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
			((Control)(object)groupControl1).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtMainsCurrentRMS.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtMainsVoltageRMS.Properties).EndInit();
			((Control)(object)tabPageFramePreset).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl2).EndInit();
			((Control)(object)panelControl2).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl16).EndInit();
			((Control)(object)groupControl16).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)comboSelectPosition.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtPresetName.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl10).EndInit();
			((Control)(object)groupControl10).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)comboSelectPreset.Properties).EndInit();
			((Control)(object)tabPageInputRoutersAndMixers).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl3).EndInit();
			((Control)(object)panelControl3).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl19).EndInit();
			((Control)(object)groupControl19).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinMixerGainD4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainC4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainB4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainA4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainD3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainC3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainB3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainA3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainD2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainC2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainB2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainA2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainD1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainC1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainB1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinMixerGainA1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl18).EndInit();
			((Control)(object)groupControl18).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl17).EndInit();
			((Control)(object)groupControl17).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinRoutersPriority4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinRoutersPriority3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinRoutersPriority2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinRoutersPriority1.Properties).EndInit();
			((Control)(object)tabPageLoadPilot).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)panelControl4).EndInit();
			((Control)(object)panelControl4).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl29).EndInit();
			((Control)(object)groupControl29).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl30).EndInit();
			((Control)(object)groupControl30).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinThresholdT2U4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT2L4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1U4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1L4.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl31).EndInit();
			((Control)(object)groupControl31).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtPilotReading24.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtPilotReading14.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl26).EndInit();
			((Control)(object)groupControl26).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl27).EndInit();
			((Control)(object)groupControl27).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinThresholdT2U3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT2L3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1U3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1L3.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl28).EndInit();
			((Control)(object)groupControl28).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtPilotReading23.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtPilotReading13.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl23).EndInit();
			((Control)(object)groupControl23).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl24).EndInit();
			((Control)(object)groupControl24).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinThresholdT2U2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT2L2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1U2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1L2.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl25).EndInit();
			((Control)(object)groupControl25).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtPilotReading22.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtPilotReading12.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl20).EndInit();
			((Control)(object)groupControl20).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)groupControl22).EndInit();
			((Control)(object)groupControl22).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)spinThresholdT2U1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT2L1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1U1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)spinThresholdT1L1.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)groupControl21).EndInit();
			((Control)(object)groupControl21).ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)txtPilotReading21.Properties).EndInit();
			((System.ComponentModel.ISupportInitialize)txtPilotReading11.Properties).EndInit();
			((Control)(object)tabPagePowerChannels).ResumeLayout(false);
			((Control)(object)this).ResumeLayout(false);
		}
	}
}
