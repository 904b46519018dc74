/*
 * Wraps a DSP module as a node on the design view. The constructor sizes the node's ports from the
 * module prototype. SetAdditionalLabel then decorates ports and the node according to the module
 * type, and for a room combiner it also groups the ports. Copying, reading and writing first run
 * the base node's step and then the module's. Port tooltips are built from the module's core data,
 * and TopWallsCount, set while labelling, is shared with the tooltip code. A double-click opens a
 * per-type control dialog, which is cached in the module's ControlDlg so later opens reuse it.
 */
using System;
using System.Windows.Forms;
using Node;
using System.Drawing;
using System.IO;
using log4net;

namespace IXRATOR
{
    /// <summary>
    /// This class is used as the device node in the DEsigner software.
    /// </summary>
    [Serializable]
    public class CModuleNode : BaseNode
    {
        public int Level;
        /// <summary>
        /// The wrapped module. Its prototype's ModuleType decides the port labels, the tooltips and
        /// which control dialog opens.
        /// </summary>
        public CModule Module;

        /// <summary>
        /// Number of leading top and bottom ports that are wall ports. It is written only by the
        /// room combiner branch of SetAdditionalLabel, so it stays 0 for other types, and also for
        /// a room combiner built with setLabels false until labels are set.
        /// </summary>
        public int TopWallsCount = 0;
		
		/// <summary>
		/// Module types whose parameters menu is enabled; IsEnabledParametersMenu does a linear
		/// Array.IndexOf lookup here, so a type added to this array turns the menu on for it.
		/// </summary>
		public static EnumModuleType[] ModuleTypesHasParameter =
            new EnumModuleType[]{
            EnumModuleType.DM_AEC,
            EnumModuleType.Mixer_Auto,
            EnumModuleType.Mixer_Auto_GainSharing,
            EnumModuleType.Mixer_Standard,
            EnumModuleType.Mixer_Matrix,
            EnumModuleType.Mixer_Matrix_wDelay,
            EnumModuleType.Mixer_Room_Combiner,
            EnumModuleType.Equalizer_Band_Parametric,
            EnumModuleType.Equalizer_Octave_1_3,
            EnumModuleType.Equalizer_Octave_2_3,
            EnumModuleType.Equalizer_Octave_1,
            EnumModuleType.Equalizer_Feedback_Suppressor,
            EnumModuleType.Filter_Band_All_Pass,
            EnumModuleType.Dynamic_AGC,
            EnumModuleType.Module_Router,
            EnumModuleType.Router_SourceSelection,
            EnumModuleType.Module_Delay,
            EnumModuleType.Control_Level,
            EnumModuleType.Control_Level_ganged,
            EnumModuleType.Control_Level_Inc_Dec,
            EnumModuleType.Control_Level_Inc_Dec_ganged,
            EnumModuleType.Control_Level_Ramp,
            EnumModuleType.Control_Level_Ramp_ganged,
            EnumModuleType.Control_Mute,
            EnumModuleType.Control_Mute_ganged,
            EnumModuleType.Control_Invert,
            EnumModuleType.Control_Invert_ganged,
            EnumModuleType.Control_Logic_NOT,
            EnumModuleType.Control_Logic_AND,
            EnumModuleType.Control_Logic_NAND,
            EnumModuleType.Control_Logic_OR,
            EnumModuleType.Control_Logic_NOR,
            EnumModuleType.Control_Logic_XOR,
            EnumModuleType.Control_Flip_Flop,
            EnumModuleType.Control_Logic_State,
            EnumModuleType.Control_Logic_Delay,
            EnumModuleType.Control_Preset_Button,
            EnumModuleType.GPIO_Volume,
            EnumModuleType.GPIO_Select,
            EnumModuleType.GPIO_Logic_Output,
            EnumModuleType.CP8000,
            EnumModuleType.CPE8000,
            EnumModuleType.CommandString,
            EnumModuleType.Meter_Sig_Present,
            EnumModuleType.Meter_RMS,
            EnumModuleType.Meter_Peak,
			EnumModuleType.Meter_Logic,
			EnumModuleType.PassThrough_Audio_In,
			EnumModuleType.PassThrough_Audio_Out,
			EnumModuleType.PassThrough_Logic_In,
			EnumModuleType.PassThrough_Logic_Out
                };

        /// <summary>
        /// Passes the prototype's node text and its in, out, top and bottom port counts to the base
        /// node, so module and its ModuleProto must be non-null; with setLabels false the ports
        /// keep their plain base labels.
        /// </summary>
        public CModuleNode(CModule module, bool setLabels)
            : base(module.ModuleProto.NodeText, module.ModuleProto.nIn, module.ModuleProto.nOut, module.ModuleProto.nTop, module.ModuleProto.nBottom)
        {
            // Assigned before labelling because SetAdditionalLabel reads Module's prototype and
            // core data.
            this.Module = module;
            if (setLabels) SetAdditionalLabel();
        }

        /// <summary>
        /// Clears earlier decorations first, so repeated calls replace labels rather than stacking
        /// them. It then picks exactly one branch by module type, and types with no branch end up
        /// with only hidden port labels. Branches index fixed port positions, so the port counts
        /// from the prototype must be at least as large as those indices.
        /// </summary>
        public void SetAdditionalLabel()
        {
            // Removes labels added by earlier calls, such as the "G" mark or the pass-through ID,
            // so they are not added twice.
            this.ClearAddtionalLabels();

            //reset the port label
            foreach (UnitNodePort port in LeftPorts) port.Label.Visible = false;
            foreach (UnitNodePort port in RightPorts) port.Label.Visible = false;
            foreach (UnitNodePort port in TopPorts) port.Label.Visible = false;
			
			EnumModuleType ModuleType =  Module.ModuleProto.ModuleType;
			
			// Pass-through nodes show their PassThroughID in a bordered label in the middle of the
			// node; the direct cast requires CoreData to be a DataPassThrough, and a null CoreData
			// shows no label.
			if (UtilView.IsPassThroughNode(ModuleType))
			{
				DataPassThrough data = (DataPassThrough)Module.CoreData;
				if (data != null)
				{	
	                string passThroughID = data.PassThroughID.ToString();
	                UnitNodeLabel inputLabel = this.AddAddtionalLabel(NodeLabelPositon.Middle, passThroughID);
	                (inputLabel as CText).Bordered = true;
				}
			}
			else if (ModuleType == EnumModuleType.Mixer_Auto)
			{
				// Every output but the last is renamed with its 1-based number and the last shows
				// "M"; for example 5 right ports get names "1" to "4" and the fifth shows "M". At
				// least one right port is needed for the last index.
				for(int i = 0; i < RightPorts.Count - 1;i++)
					RightPorts[i].Name = (i+1).ToString();
				
				int last = RightPorts.Count - 1;
                RightPorts[last].Label.Text = "M";
				RightPorts[last].Label.Visible = true;
				RightPorts[last].Label.TextColor = this.Label.TextColor;
			}
            else if (ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
            {
                // Same output naming as the plain auto mixer: numbered channels, then "M" on the
                // last port.
                for(int i = 0; i < RightPorts.Count - 1;i++)
					RightPorts[i].Name = (i+1).ToString();
				
				int last = RightPorts.Count - 1;
                RightPorts[last].Label.Text = "M";
				RightPorts[last].Label.Visible = true;
				RightPorts[last].Label.TextColor = this.Label.TextColor;
            }									
            else if (ModuleType == EnumModuleType.Crossover_2_Way_24 ||
                ModuleType == EnumModuleType.Crossover_2_Way_48)                                                
            {
                // Two-way crossover outputs are marked L then H, so at least two right ports are
                // required.
                RightPorts[0].Label.Text = "L";
                RightPorts[0].Label.Visible = true;
                RightPorts[0].Label.TextColor = this.Label.TextColor;

                RightPorts[1].Label.Text = "H";
                RightPorts[1].Label.Visible = true;
                RightPorts[1].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Crossover_3_Way_24 ||
                ModuleType == EnumModuleType.Crossover_3_Way_48)
            {
                // Three-way crossover outputs read L, M, H from the first port down.
                RightPorts[0].Label.Text = "L";
                RightPorts[0].Label.Visible = true;
                RightPorts[0].Label.TextColor = this.Label.TextColor;

                RightPorts[1].Label.Text = "M";
                RightPorts[1].Label.Visible = true;
                RightPorts[1].Label.TextColor = this.Label.TextColor;

                RightPorts[2].Label.Text = "H";
                RightPorts[2].Label.Visible = true;
                RightPorts[2].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Crossover_4_Way_24 ||
                ModuleType == EnumModuleType.Crossover_4_Way_48)            
            {
                // Four-way crossover outputs read L, LM, MH, H in port order.
                RightPorts[0].Label.Text = "L";
                RightPorts[0].Label.Visible = true;
                RightPorts[0].Label.TextColor = this.Label.TextColor;

                RightPorts[1].Label.Text = "LM";
                RightPorts[1].Label.Visible = true;
                RightPorts[1].Label.TextColor = this.Label.TextColor;

                RightPorts[2].Label.Text = "MH";
                RightPorts[2].Label.Visible = true;
                RightPorts[2].Label.TextColor = this.Label.TextColor;

                RightPorts[3].Label.Text = "H";
                RightPorts[3].Label.Visible = true;
                RightPorts[3].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Dynamic_Ducker)
            {
                // Only the second input is labelled; port 0 keeps a hidden label.
                LeftPorts[1].Label.Text = "S";
                LeftPorts[1].Label.Visible = true;
                LeftPorts[1].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Dynamic_ANC)
            {
                LeftPorts[1].Label.Text = "A";
                LeftPorts[1].Label.Visible = true;
                LeftPorts[1].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Dynamic_AGC)
            {
                // The "SC" label on the second input appears only when the AGC has exactly two
                // inputs; a single-input AGC gets no label.
                if (LeftPorts.Count == 2)
                {
                    LeftPorts[1].Label.Text = "SC";
                    LeftPorts[1].Label.Visible = true;
                    LeftPorts[1].Label.TextColor = this.Label.TextColor;
                }
            }
            else if (ModuleType == EnumModuleType.Control_Level_ganged ||
                ModuleType == EnumModuleType.Control_Invert_ganged ||
                ModuleType == EnumModuleType.Control_Mute_ganged)
            {
                // Ganged controls are marked with a "G" at the node's bottom right corner.
                AddAddtionalLabel(NodeLabelPositon.RightBottom, "G");
            }
            else if (ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
                    ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
            {
                // Ganged increment/decrement and ramp controls get the "G" mark and only one +/-
                // pair, on top ports 0 and 1.
                AddAddtionalLabel(NodeLabelPositon.RightBottom, "G");
                TopPorts[0].Label.Text = "+";
                TopPorts[0].Label.Visible = true;
                TopPorts[0].Label.TextColor = this.Label.TextColor;

                TopPorts[1].Label.Text = "-";
                TopPorts[1].Label.Visible = true;
                TopPorts[1].Label.TextColor = this.Label.TextColor;
            }
            else if (ModuleType == EnumModuleType.Control_Level_Inc_Dec ||
                    ModuleType == EnumModuleType.Control_Level_Ramp)
            {
                // Non-ganged versions pair the top ports as +, -; for example 6 top ports give 0
                // "+", 1 "-", 2 "+", 3 "-", 4 "+", 5 "-". With an odd count the last port stays
                // unlabelled.
                for (int i = 0; i < TopPorts.Count / 2; i++)
                {
                    TopPorts[i * 2].Label.Text = "+";
                    TopPorts[i * 2].Label.Visible = true;
                    TopPorts[i * 2].Label.TextColor = this.Label.TextColor;

                    TopPorts[i * 2 + 1].Label.Text = "-";
                    TopPorts[i * 2 + 1].Label.Visible = true;
                    TopPorts[i * 2 + 1].Label.TextColor = this.Label.TextColor;
                }            
            }
			else if(ModuleType == EnumModuleType.Mixer_Room_Combiner)
            {
				// Wall channel count starts from the prototype's nPara and drops to 0 when the
				// room combiner data has WallLogic off; if CoreData is not a DataRoomCombiner,
				// nPara is kept.
				int numWallChls = Module.ModuleProto.nPara;
				DataRoomCombiner data = Module.CoreData as DataRoomCombiner;
				if(data != null)
					if (!data.WallLogic) numWallChls = 0;
				
				// Stored so that OnGetPortToolTip can tell wall ports from room ports with the
				// same split used below.
				this.TopWallsCount = numWallChls;
				
				// Each args array gives group sizes for one side under the by-line layout; a side
				// with no ports is passed as null.
				this.NodePortLayoutMode = NodePortLayoutMode.ByLine;
				int[] topArgs = null;
				int[] bottomArgs = null;
				int[] leftArgs = null;
				int[] rightArgs = null;
				
				// The last four inputs form a group of their own; for example 12 left ports give
				// groups [8, 4].
				if (base.LeftPortsCount >= 4)
				{
					leftArgs = new int[2];
					leftArgs[0] = base.LeftPortsCount - 4;
					leftArgs[1] = 4;
				}
				
				if (base.TopPortsCount > 0)
				{
					// Room ports come in groups of five after the wall ports, plus one group for
					// the walls; for example 13 top ports with 3 walls give (13 - 3) / 5 = 2, plus
					// 1, which makes [3, 5, 5]. Integer division leaves any remainder out of the
					// group sizes.
					int groupCount = (base.TopPortsCount - numWallChls) / 5;
					if(numWallChls > 0) groupCount += 1;
					
					topArgs = new int[groupCount];
					bottomArgs = new int[groupCount];
					int start = 0;
					if(numWallChls > 0)
					{
						topArgs[0] = numWallChls;
						// Bottom ports get the same group sizes as the top ports, so both sides
						// line up.
						bottomArgs[0] = topArgs[0];
						start = 1;
					}
					
					for(int i = start;i< topArgs.GetLength(0); i++)
					{
						topArgs[i] = 5;
						bottomArgs[i] = topArgs[i];
					}
				}
				
				if (base.RightPortsCount > 0)
				{
					// All outputs form a single group.
					rightArgs = new int[1];
					rightArgs[0] = base.RightPortsCount;
				}
				
				base.SetPortGroupByArgs(leftArgs,
                                topArgs,
                                rightArgs,
                                bottomArgs);
                                
                // Wall ports on top and bottom are numbered 1..numWallChls. Top labels are aligned
                // to the top edge and bottom labels to the bottom edge, and labels are written
                // only when both sides have enough ports.
                if(TopPorts.Count >= numWallChls && BottomPorts.Count >= numWallChls)
                {
	                for(int i = 0; i < numWallChls; i++)
	                {
	                	TopPorts[i].Label.Text = (i+1).ToString();
						TopPorts[i].Label.Visible = true;
						TopPorts[i].Label.TextColor = this.Label.TextColor;
						TopPorts[i].Label.TextVerticalAlignment = lbeTextVerticalAlignment.Top;
						
						BottomPorts[i].Label.Text = (i+1).ToString();
						BottomPorts[i].Label.Visible = true;
						BottomPorts[i].Label.TextColor = this.Label.TextColor;
						BottomPorts[i].Label.TextVerticalAlignment = lbeTextVerticalAlignment.Bottom;
	                }
                }
					
				// j counts room ports from 0 and k is the 1-based room. The first port of each
				// five is "NS", and the rest read "R{k} S{l}" with l = j % 5. With 3 walls, port 3
				// is "NS", port 4 is "R1 S1", port 8 is "NS" and port 9 is "R2 S1". The tooltip
				// code uses the same split.
				int j = 0;
				int k = 0;
				for(int i = numWallChls; i < TopPorts.Count; i++)
				{
					k = (int)Math.Floor((double)j / 5.0) + 1;
					
					if (j % 5 == 0)
					{
						TopPorts[i].Label.Text = "NS";
					}
					else
					{
						int l = j % 5;
						
						TopPorts[i].Label.Text = "R" + k.ToString()+" S"+ l.ToString();
					}
						
					TopPorts[i].Label.Visible = true;
					TopPorts[i].Label.TextColor = this.Label.TextColor;
					TopPorts[i].Label.TextVerticalAlignment = lbeTextVerticalAlignment.Top;
					j++;
				}

				// Bottom room ports repeat the top numbering, with j restarted at 0.
				j = 0;
				for(int i = numWallChls; i < BottomPorts.Count; i++)
				{
					k = (int)Math.Floor((double)j / 5.0) + 1;
					
					if (j % 5 == 0)
					{
						BottomPorts[i].Label.Text = "NS";
					}
					else
					{
						int l = j % 5;
						BottomPorts[i].Label.Text = l.ToString();
						BottomPorts[i].Label.Text = "R" + k.ToString()+" S"+ l.ToString();
					}
						
					BottomPorts[i].Label.Visible = true;
					BottomPorts[i].Label.TextColor = this.Label.TextColor;
					BottomPorts[i].Label.TextVerticalAlignment = lbeTextVerticalAlignment.Bottom;
					j++;
				}
				
				if (base.LeftPortsCount >= 4)
				{
					// The last four inputs, the same ones grouped above, are labelled S1 to S4.
					j = base.LeftPortsCount - 4;
					LeftPorts[j].Label.Text = "S1";
					LeftPorts[j].Label.Visible = true;
					LeftPorts[j].Label.TextColor = this.Label.TextColor;
					j++;
					LeftPorts[j].Label.Text = "S2";
					LeftPorts[j].Label.Visible = true;
					LeftPorts[j].Label.TextColor = this.Label.TextColor;
					j++;
					LeftPorts[j].Label.Text = "S3";
					LeftPorts[j].Label.Visible = true;
					LeftPorts[j].Label.TextColor = this.Label.TextColor;
					j++;
					LeftPorts[j].Label.Text = "S4";
					LeftPorts[j].Label.Visible = true;
					LeftPorts[j].Label.TextColor = this.Label.TextColor;
				}
				
				// The room combiner's many labels are drawn with a 7-point font on all four sides.
				for (int i = 0; i < base.LeftPortsCount; i++ )
				{
				    LeftPorts[i].Label.FontSize = 7.0f;
				}
				
				for (int i = 0; i < base.TopPortsCount; i++ )
				{
				    TopPorts[i].Label.FontSize = 7.0f;
				}
				
				for (int i = 0; i < base.RightPortsCount; i++ )
				{
				    RightPorts[i].Label.FontSize = 7.0f;
				}
				
				for (int i = 0; i < base.BottomPortsCount; i++ )
				{
				    BottomPorts[i].Label.FontSize = 7.0f;
				}
			}
        }

        /// <summary>
        /// After the base copy, the copy gets a new CModule built on a clone of the prototype and
        /// bound to the copy, so the two nodes do not share a prototype. DSP values are then copied
        /// from this module with the Device read/write type. A null base copy is returned as null.
        /// </summary>
        public override Node.CObject CopyObject(CCopyDictionary env)
        {
            CModuleNode p = (CModuleNode)base.CopyObject(env);
            if (p != null)
            {
                CModuleProto newModuleProto = p.Module.ModuleProto.Clone();
                p.Module = new CModule(newModuleProto, p);

                Node.CopyHelper.CopyDSPTo(this.Module, p.Module, lbeRWType.Device, env.View);
                // The rows were built before the values came over.
                p.Module.RebuildProperties();
            }
            return p;
        }

        /// <summary>
        /// Double-click opens, or brings forward, this module's control dialog.
        /// </summary>
        public override bool OnDoubleClick(Node.CInputEventArgs evt, CView view)
        {
            this.ShowControlDlg();
            return false;
        }

        /// <summary>
        /// Stream order is the base node's data, then the module's, matching WriteDSP. The module
        /// is read only if the base read succeeds. After a good read the properties and the
        /// parameter form are refreshed so the UI shows the loaded values, and either failure
        /// returns false.
        /// </summary>
        public override bool ReadDSP(BinaryReader rd,  CReadArgs e)
        {
            if (base.ReadDSP(rd, e))
            {
                if (Module.ReadDSP(rd, e))
                {
                    Module.RebuildProperties();
                    Module.RefreshParameterForm();
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Writes in the same order that ReadDSP expects: the base node first, then the module, and
        /// the module is skipped if the base write fails.
        /// </summary>
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            if (base.WriteDSP(wt, e))
                return Module.WriteDSP(wt, e);
            else
                return false;
        }

        /// <summary>
        /// Joins the base key and the core data's key with "_", so CoreData must be non-null; nodes
        /// with equal base keys but different DSP data get different keys.
        /// </summary>
        public override string DSPCheckingKey
        {
            get
            {
                return base.DSPCheckingKey + "_" + Module.CoreData.DSPCheckingKey();
            }
        }

        /// <summary>
        /// A tooltip comes from the side the port is on and its SideIndex; setting Cancel when the
        /// core data has no identifier shows no tooltip for that port.
        /// </summary>
        public override void OnGetPortToolTip(object sender, CGetToolTipArgs e)
        {
            // Use module Core's Identifier in the nodeport tip.
			if (e.WhichSideEnum == lbeWhichSide.Left)
            {                    
            	// The eight-channel AEC reference inputs get a fixed 1-based text; for example
            	// SideIndex 2 gives "AEC3 Ref".
            	if (this.Module.ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel)
            	{
            		
            		e.NewToolTip = "AEC" + (e.UnitNodePort.SideIndex + 1).ToString() + " Ref";
            		
            	}
            	else
            	{
	                string s = Module.CoreData.GetInputIdentifier(e.UnitNodePort.SideIndex);
	                if (s == null)
	                    e.Cancel = true;
	                else
	                    e.NewToolTip = s;
            	}
            }
			else if (e.WhichSideEnum == lbeWhichSide.Right)
            {
                string s = Module.CoreData.GetOutputIdentifier(e.UnitNodePort.SideIndex);
                if (s == null)
                    e.Cancel = true;
                else
                    e.NewToolTip = s;
            }
			else if (e.WhichSideEnum == lbeWhichSide.Top)
            {
                // Room combiner top ports follow the labelling split: indices below TopWallsCount
                // are walls, and the rest are room slots, five to a room. With TopWallsCount 2 and
                // SideIndex 8, roomIndex is 6, room 2 and source 1, which gives "Room: 2 Source
                // 1".
                if (IsRoomCombiner)
                {
                    if(e.UnitNodePort.SideIndex < TopWallsCount)
                    {
                        e.NewToolTip = "Wall: " + (e.UnitNodePort.SideIndex + 1).ToString();
                    }
                    else
                    {
                    int roomIndex = e.UnitNodePort.SideIndex - TopWallsCount;
                    int roomNumber = (int)Math.Floor((double)roomIndex / 5.0) + 1;
                    int sourceNumber = roomIndex % 5;
                    if (sourceNumber == 0)
                        e.NewToolTip = "Room: " +roomNumber.ToString() + " No Source";
                    else
                        e.NewToolTip = "Room: " + roomNumber.ToString() + " Source "+sourceNumber.ToString();
                    }
                }
                else
                {
                    string s = Module.CoreData.GetCtrlInIdentifier(e.UnitNodePort.SideIndex);
                    if (s == null)
                        e.Cancel = true;
                    else
                        e.NewToolTip = s;
                }
            }
			else
            {
                // Any side other than left, right and top lands here, which covers the bottom
                // ports. For a room combiner it reuses the top split with TopWallsCount, because
                // the bottom ports mirror the top ones.
                if (IsRoomCombiner)
                {
                    if(e.UnitNodePort.SideIndex < TopWallsCount)
                    {
                        e.NewToolTip = "Wall: " + (e.UnitNodePort.SideIndex + 1).ToString();
                    }
                    else
                    {
                    int roomIndex = e.UnitNodePort.SideIndex - TopWallsCount;
                    int roomNumber = (int)Math.Floor((double)roomIndex / 5.0) + 1;
                    int sourceNumber = roomIndex % 5;
                    if (sourceNumber == 0)
                        e.NewToolTip = "Room: " +roomNumber.ToString() + " No Source";
                    else
                        e.NewToolTip = "Room: " + roomNumber.ToString() + " Source "+sourceNumber.ToString();
                    }
                }
                else
                {
                    string s = Module.CoreData.GetCtrlOutIdentifier(e.UnitNodePort.SideIndex);
                    if (s == null)
                        e.Cancel = true;
                    else
                        e.NewToolTip = s;
                }
            }
        }

        /// <summary>
        /// Opens this node's module dialog as a normal window rather than minimized.
        /// </summary>
        public void ShowControlDlg()
        {
            ShowControlDlg(Module, false, PointF.Empty);
        }

        /// <summary>
        /// Reuses an existing dialog by making it visible in the view's embed manager and
        /// activating it. Otherwise it builds one. A non-minimized dialog is shown owned by the
        /// view's top-level control, so module.View must be set. A minimized request fires the
        /// minimum event at the given view point only for IEmbedForm dialogs, and other dialogs are
        /// left created but not shown.
        /// </summary>
        public static void ShowControlDlg(CModule module, bool minimized, PointF pointFOnView)
        {
            if (module.ControlDlg != null)
            {
                if (module.View != null)
                    module.View.EmbedFormManager.EnVisibleEmbedForm(module.ControlDlg);
                module.ControlDlg.Activate();
            }
            else
            {
                // Null means the type has no dialog, the view is in run mode for a flip-flop, or
                // the AEC reference case found no input module or reused its existing dialog.
                FormBaseCtrlDlg cplDlg = CreateControlDlg(module);
                if (cplDlg != null)
                {
                    cplDlg.ShowIcon = false;
                    if (!minimized)
                        cplDlg.Show(module.View.TopLevelControl);
                    else
                    {
                        if (cplDlg is IEmbedForm)
                        {
                            cplDlg.FireMinimumEvent(pointFOnView.X, pointFOnView.Y);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Maps the module type to its dialog form and returns null for types with no mapping. A
        /// new dialog is stored in module.ControlDlg so later opens reuse it, and an embeddable
        /// dialog is registered with the view's embed form manager.
        /// </summary>
        private static FormBaseCtrlDlg CreateControlDlg(CModule module)
        {
            FormBaseCtrlDlg cplDlg = null;

            string title = module.ModuleProto.ShortName;

            if (module.ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                cplDlg = new FormDmInput(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC_Ref_8_Channel)
            {
				// The AEC reference module has no dialog of its own and opens the dialog of the
				// first 10-channel input module found in the view instead. If that module's dialog
				// already exists, it is activated and null is returned so no second window opens.
				// With no input module, nothing opens.
				CModule[] m = module.View.FindModule(EnumModuleType.DM_Input_10_Channel);
				if (m != null && m.Length > 0)
				{
					if (m[0].ControlDlg != null)
					{
						m[0].ControlDlg.Activate();
						return null;
					}
					
	                cplDlg = new FormDmInput(m[0]);
	                // Cached on the input module, not on the reference module, so opening from
	                // either node finds the same dialog.
	                m[0].ControlDlg = cplDlg;
				}
            }
            else if (module.ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                cplDlg = new FormDmAec(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                cplDlg = new FormDmOutput(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Input)
                cplDlg = new FormUSBInput(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.USB_Output)
                cplDlg = new FormUSBOutput(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
                cplDlg = new FormAutoMixer(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                cplDlg = new FormAutoMixerGainSharing(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                cplDlg = new FormStandard(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                cplDlg = new FormMatrix(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                cplDlg = new FormMatrixDelay(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                cplDlg = new FormRoomCombiner(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                cplDlg = new FormEq(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                cplDlg = new FormOctave(module, module.ModuleProto.ModuleType);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                cplDlg = new FormFeedback(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                cplDlg = new FormHighLowPass(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf ||
                     module.ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                cplDlg = new FormShelf(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                cplDlg = new FormAllPass(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 ||
                     module.ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48 )
                cplDlg = new FormCrossover(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                cplDlg = new FormLeveler(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                cplDlg = new FormCompLimiter(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                cplDlg = new FormDucker(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                cplDlg = new FormNoiseGate(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                cplDlg = new FormAnc(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                cplDlg = new FormAgc(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Module_Router)
                cplDlg = new FormRouter(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                cplDlg = new FormSource(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                cplDlg = new FormDelay(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Level ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                cplDlg = new FormLevel(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Invert ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                cplDlg = new FormInvert(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Mute ||
                module.ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                cplDlg = new FormMute(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                cplDlg = new FormPresetBtn(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop)
            {
                // Flip-flops get a dialog only outside run mode; in run mode no window opens.
                if(!module.View.RunMode)
                    cplDlg = new FormLogicState(module);
            }
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                cplDlg = new FormLogicState(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                cplDlg = new FormLogicDelay(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.GPIO_Volume)
                cplDlg = new FormGpioVolume(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.CP8000)
                cplDlg = new FormCP8000(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.CPE8000)
                cplDlg = new FormCPE8000(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.CommandString)
                cplDlg = new FormCommand(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                cplDlg = new FormSignal(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                cplDlg = new FormPeak(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                cplDlg = new FormRMS(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                cplDlg = new FormLogicMeter(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                cplDlg = new FormTone(module);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_Pink)
                cplDlg = new FormNoise(module, true);
            else if (module.ModuleProto.ModuleType == EnumModuleType.Generator_White)
                cplDlg = new FormNoise(module, false);

            if (cplDlg != null)
            {
                // The reference module is skipped because its dialog already belongs to the input
                // module; each open from the reference node repeats the lookup.
                if (module.ModuleProto.ModuleType != EnumModuleType.DM_AEC_Ref_8_Channel)
                    module.ControlDlg = cplDlg;

                if (cplDlg is IEmbedForm)
                {
                    IEmbedForm embedFormDlg = cplDlg as IEmbedForm;
                    module.View.EmbedFormManager.AddEmbedForm(embedFormDlg);
                }
            }

            return cplDlg;
        }

        /// <summary>
        /// True when the module type appears in ModuleTypesHasParameter.
        /// </summary>
        public bool IsEnabledParametersMenu()
        {
            return Array.IndexOf(ModuleTypesHasParameter, Module.ModuleProto.ModuleType) >= 0;
        }
    }
}
