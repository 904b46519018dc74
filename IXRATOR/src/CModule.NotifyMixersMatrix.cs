/*
 * Writes each edit made in the property grid into the module's data object, with one handler for
 * each kind of module data: auto, auto gain sharing, standard, matrix and matrix with delay. Each
 * handler casts CoreData to its own data class and dispatches on the descriptor's display name
 * through a chain of exact and prefix or suffix string tests. Selector properties such as
 * "Channel", "Bus" and "Gate" store a zero-based index parsed from the chosen text. They then push
 * the stored values at that index back into the grid. Per-item properties without their own number
 * are written at that stored index, so the selector decides which array slot an edit lands in.
 * Numbers in property names are one-based and are decremented before indexing.
 */
using System;
using System.ComponentModel;
using DevExpress.XtraVerticalGrid;

namespace IXRATOR
{
	public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
	{
		/// <summary>
		/// If the user modifies the properties, convert PropertyDescriptor into a useful value an save it in Data.
		/// </summary>
		public void NotifyPropertyChangedAuto(ModulePropertyDescriptor pd)
		{
			// The cast throws InvalidCastException unless CoreData really is a DataAuto, so this
			// handler must only be called for modules holding that data class.
			DataAuto db = (DataAuto)CoreData;

			// Index_By is stored before RebuildProperties runs, so the rebuild can read the new
			// value.
			if(pd.Name == "Index By") 
			{
				db.Index_By = (string)pd.Value; 
				RebuildProperties();
			}

			else if(pd.Name.StartsWith("Bus ")) 
			{
				// These "Bus ..." properties are written at the channel picked by the "Channel"
				// selector, and the number in the name is not parsed; for example, "Bus 1 Manual"
				// with ChannelIndex 2 sets Manual[2].
				int bus = db.ChannelIndex;
				// Boolean properties arrive as the strings "ON" or "OFF", and any other text
				// stores false; a name matching none of these suffixes changes nothing but still
				// refreshes the grid.
				if(pd.Name.EndsWith("Level State"))
					db.Level_State[bus] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("Direct Output"))
					db.Direct_Output[bus] = ((string)pd.Value);
				else if(pd.Name.EndsWith("Manual"))
					db.Manual[bus] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("NOM Gain Enable"))
					db.NOM_Gain_Enable[bus] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("Off Attenuation (dB)"))
					db.Off_Attenuation_dB[bus] = (decimal)pd.Value;
				else if(pd.Name.EndsWith("Gate Hold Time(ms)"))
					db.Gate_Hold_Time[bus] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}

			else if(pd.Name == "Channel") 
			{
				// The index comes from the selected text, not the property name: "Channel 3"
				// becomes Substring(8) = "3", then 3 - 1 = 2; non-numeric text makes Int32.Parse
				// throw FormatException.
				db.ChannelIndex = Int32.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
				int ch = db.ChannelIndex;
				// Loads the chosen channel's stored values into the same "Bus 1 ..." properties
				// that the branch above writes back from, so the grid shows and edits one channel
				// at a time.
				SetPropertyValue("Bus 1 Level State",db.Level_State[ch] ? "ON" : "OFF");
				SetPropertyValue("Bus 1 Direct Output", db.Direct_Output[ch]);
				SetPropertyValue("Bus 1 Manual", db.Manual[ch] ? "ON" : "OFF");
				SetPropertyValue("Bus 1 NOM Gain Enable", db.NOM_Gain_Enable[ch] ? "ON" : "OFF");
				SetPropertyValue("Bus 1 Off Attenuation (dB)", db.Off_Attenuation_dB[ch]);
				SetPropertyValue("Bus 1 Gate Hold Time(ms)", db.Gate_Hold_Time[ch]);
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ")) 
			{
				// The name is split on single spaces: "Channel 4 Manual" gives ["Channel", "4",
				// "Manual"], so fields[1] = "4" and ch = 3; a number beyond the array length
				// throws IndexOutOfRangeException.
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				if(pd.Name.EndsWith("Level State"))
					db.Level_State[ch] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("Direct Output"))
					db.Direct_Output[ch] = ((string)pd.Value);
				else if(pd.Name.EndsWith("Manual"))
					db.Manual[ch] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("NOM Gain Enable"))
					db.NOM_Gain_Enable[ch] = ((string)pd.Value == "ON");
				else if(pd.Name.EndsWith("Off Attenuation (dB)"))
					db.Off_Attenuation_dB[ch] = (decimal)pd.Value;
				else if(pd.Name.EndsWith("Gate Hold Time(ms)"))
					db.Gate_Hold_Time[ch] = (decimal)pd.Value;
				propertyGrid.Refresh();
			}


			else if(pd.Name == "Gate") {
				// Same parsing as the channel selector: "Gate 2" gives GateIndex 1, which the
				// "Logic" and "Inverted" branches below use as their write position.
				db.GateIndex = Int32.Parse(((string)pd.Value).Substring("Gate ".Length)) - 1;
				int g = db.GateIndex;
				SetPropertyValue("Logic",db.Logic_Output[g]);
				SetPropertyValue("Inverted",db.Inverted[g] ? "ON" : "OFF");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Input ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				// Three name shapes share this prefix: "Input 3" (two fields) is the mute flag,
				// "Input 3 Identifier" is the name text, and any other third word is treated as a
				// decimal level.
				if(fields.Length == 2) 
					db.Input[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					db.Input_Identifier[i] = ((string)pd.Value);
				else 
					db.Input_Level_dB[i] = (decimal)pd.Value;
			}


			else if(pd.Name.StartsWith("Mix ")) 
			{
				// "Level" and "Level(dB)" need separate suffix tests because "Level(dB)" does not
				// end with "Level"; the mute flag is true only for the exact text "Muted".
				if(pd.Name.EndsWith("Output")) 
					db.Mix_Output = ((string)pd.Value == "Muted");
				else if(pd.Name.EndsWith("Level") || pd.Name.EndsWith("Level(dB)")) 
					db.Mix_Level = (decimal)pd.Value;
				else if(pd.Name.EndsWith("Identifier")) 
					db.Mix_Identifier = ((string)pd.Value);
			}
			else if(pd.Name.StartsWith("Output ") && pd.Name.EndsWith("Identifier")) {
				// "Output 2 Identifier" gives fields[1] = "2", so the name goes into
				// Output_Identifier[1].
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;
				db.Output_Identifier[i] = ((string)pd.Value);
			}


			else if(pd.Name.StartsWith("Ctrl Out ") && pd.Name.EndsWith("Identifier")) {
				string[] fields = pd.Name.Split(new char[]{' '});
				// The prefix "Ctrl Out" is two words, so the number sits in fields[2]: "Ctrl Out 5
				// Identifier" writes Ctrl_Out_Identifier[4].
				int i = Int32.Parse(fields[2])-1;
				db.Ctrl_Out_Identifier[i] = ((string)pd.Value);
			}
			else if(pd.Name == "Mic Logic") 
				db.Mic_Logic = (string)pd.Value;
			else if(pd.Name == "Logic Outs Follow") 
				db.Logic_Outs_Follow = (((string)pd.Value == "YES"));

			else if(pd.Name == "OML Enabled")
			{
				// Only the exact text "YES" turns the flag on.
				db.OML_Enabled = (((string)pd.Value == "YES"));
				// The max-open-mics property is enabled or disabled to follow the new flag.
				EnableProperty("OML Max Open Mics", db.OML_Enabled);
			}

			else if(pd.Name == "OML Max Open Mics") 
				db.OML_Max_Open_Mics = (int)pd.Value;
			else if(pd.Name == "Logic") {
				// "Logic" and "Inverted" carry no gate number, so they are written at the gate
				// last picked by the "Gate" selector.
				db.Logic_Output[db.GateIndex] = (string)pd.Value;
			}

			else if(pd.Name == "Inverted") {
				db.Inverted[db.GateIndex] = ((string)pd.Value == "ON");
			}
		}

		/// <summary>
		/// Handles grid edits for DataAutoGainSharing. Mix and direct-output levels are kept
		/// between their minimum and maximum, and any value that gets clamped is written back to
		/// the grid so the display matches the stored data.
		/// </summary>
		public void NotifyPropertyChangedAutoGainSharing(ModulePropertyDescriptor pd) 
		{
			DataAutoGainSharing db = (DataAutoGainSharing) CoreData;

			if(pd.Name == "Gain Resp Time(ms)") 
				db.Gain_Resp_Time = Decimal.ToByte((byte)pd.Value);

			else if(pd.Name == "Mic Isolation") 
				db.Mic_Isolation = (decimal)pd.Value;

			else if(pd.Name.StartsWith("Mix ")) 
			{
				if(pd.Name.EndsWith("Muted")) 
					db.Mix_Muted = ((string)pd.Value == "Muted");

				else if(pd.Name.EndsWith("Level(dB)")) 
				{
					// An out-of-range level is clamped and echoed back: with Min -60 and Max 0,
					// entering 5 stores 0 and sets "Mix Level(dB)" to 0.
					decimal newValue = (decimal)pd.Value;
					if(newValue < db.Mix_LevelMin)
					{
						newValue =db.Mix_LevelMin;
						SetPropertyValue("Mix Level(dB)",newValue);
					}
					else if(newValue > db.Mix_LevelMax)
					{
						newValue =db.Mix_LevelMax;
						SetPropertyValue("Mix Level(dB)",newValue);
					}
					db.Mix_Level = newValue;
				}
				else if(pd.Name.EndsWith("Level Max(dB)")) 
				{
					decimal newValue = (decimal)pd.Value;
					// A maximum below the current minimum is raised to the minimum. If the level
					// now exceeds the new maximum, it is pulled down to it, keeping Min <= Level
					// <= Max.
					if(newValue < db.Mix_LevelMin)
					{
						newValue = db.Mix_LevelMin;
						SetPropertyValue("Mix Level Max(dB)",newValue);
					}
					db.Mix_LevelMax = newValue;
					if(db.Mix_Level > newValue)
					{
						db.Mix_Level = newValue;
						SetPropertyValue("Mix Level(dB)",newValue);
					}
				}
				else if(pd.Name.EndsWith("Level Min(dB)")) 
				{
					decimal newValue = (decimal)pd.Value;
					// Mirror of the maximum case: a minimum above the maximum is lowered to it. If
					// the level is below the new minimum, it is raised to it.
					if(newValue > db.Mix_LevelMax)
					{
						newValue = db.Mix_LevelMax;
						SetPropertyValue("Mix Level Min(dB)",newValue);
					}
					db.Mix_LevelMin = newValue;
					if(db.Mix_Level < newValue)
					{
						db.Mix_Level = newValue;
						SetPropertyValue("Mix Level(dB)",newValue);
					}
				}
				else if(pd.Name.EndsWith("Identifier")) 
					db.Mix_Identifier = ((string)pd.Value);
			}
			else if(pd.Name == "Index By") 
			{
				db.Index_By = (string)pd.Value; 
				RebuildProperties();
			}

			else if(pd.Name == "Channel") 
			{
				db.ChannelIndex = Int32.Parse(((string)pd.Value).Substring("Channel ".Length)) - 1;
				int ch = db.ChannelIndex;
				SetPropertyValue("Input Muted", db.InputMuted[ch] ? "Muted" : "Unmuted");
				SetPropertyValue("Input Identifier", db.Input_Identifier[ch]);
				SetPropertyValue("State", db.State[ch] ? "ON" : "OFF");
				// Direct-output properties are only pushed when EnableDirectOutputs is set.
				if(db.EnableDirectOutputs)
				{
					SetPropertyValue("Direct Output Muted", db.DirectOutput_Muted[ch] ? "Muted" : "Unmuted");
					SetPropertyValue("Direct Output Level(dB)", db.DirectOutput_Level[ch]);
					SetPropertyValue("Direct Output Level Max(dB)", db.DirectOutput_LevelMax[ch]);
					SetPropertyValue("Direct Output Level Min(dB)", db.DirectOutput_LevelMin[ch]);
					SetPropertyValue("Direct Output Identifier", db.DirectOutput_Identifier[ch]);
				}
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Input ")) 
			{
				// Names come with or without a number: "Input Muted" leaves one field and uses the
				// selected channel, while "Input 3 Muted" leaves ["3", "Muted"] and uses channel
				// index 2.
				string[] fields = pd.Name.Substring("Input ".Length).Split(new char[]{' '});
				int ch;
				string prop;
				if(fields.Length == 1)
				{
					ch = db.ChannelIndex;
					prop = fields[0];
				}
				else
				{
					ch = Int32.Parse(fields[0])-1;
					prop = fields[1];
				}

				if(prop == "Muted")
					db.InputMuted[ch] = ((string)pd.Value == "Muted");
				else if(prop == "Identifier")
					db.Input_Identifier[ch] = ((string)pd.Value);
			}
			else if(pd.Name.StartsWith("State")) 
			{
				// Stripping "State" from "State" leaves "", which splits to one field and uses the
				// selected channel; "State 3" leaves " 3", which splits to ["", "3"], so fields[1]
				// gives index 2.
				string[] fields = pd.Name.Substring("State".Length).Split(new char[]{' '});
				int ch;
				if(fields.Length == 1)
				{
					ch = db.ChannelIndex;
				}
				else
				{
					ch = Int32.Parse(fields[1])-1;
				}
				db.State[ch] = ((string)pd.Value == "ON");
			}
			else if(pd.Name.StartsWith("Direct Output ")) 
			{
				// Only the part after "Direct Output " is split, so its field count tells
				// unnumbered names, which use ChannelIndex, from numbered ones.
				string[] fields = pd.Name.Substring("Direct Output ".Length).Split(new char[]{' '});
				int ch;
				if(pd.Name.EndsWith("Muted")) 
				{
					// "Muted" is one word: one field means the unnumbered form, and two fields
					// means "n Muted".
					ch = fields.Length == 1 ? 
						db.ChannelIndex : 
						Int32.Parse(fields[0])-1;
					db.DirectOutput_Muted[ch] = ((string)pd.Value == "Muted");
				}
				else if(pd.Name.EndsWith("Level(dB)")) 
				{
					ch = fields.Length == 1 ? 
						db.ChannelIndex : 
						Int32.Parse(fields[0])-1;

					decimal newValue = (decimal)pd.Value;

					// The clamped value is echoed to whichever form of the name the edit came
					// from. Two fields means the numbered "Direct Output n Level(dB)", whose
					// number is rebuilt from ch + 1.
					if(newValue < db.DirectOutput_LevelMin[ch])
					{
						newValue = db.DirectOutput_LevelMin[ch];
						if(fields.Length == 2)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level(dB)", newValue);
					}
					else if(newValue > db.DirectOutput_LevelMax[ch])
					{
						newValue = db.DirectOutput_LevelMax[ch];
						if(fields.Length == 2)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level(dB)", newValue);
					}
					db.DirectOutput_Level[ch] = newValue;
				}
				else if(pd.Name.EndsWith("Level Max(dB)")) 
				{
					// "Level Max(dB)" is two words, so the unnumbered name splits into two fields
					// and the numbered one into three; the checks below use 3 for the same reason.
					ch = fields.Length == 2 ? 
						db.ChannelIndex : 
						Int32.Parse(fields[0])-1;
					decimal newValue = (decimal)pd.Value;
					if(newValue < db.DirectOutput_LevelMin[ch])
					{
						newValue = db.DirectOutput_LevelMin[ch];
						if(fields.Length == 3)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level Max(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level Max(dB)", newValue);
					}
					db.DirectOutput_LevelMax[ch] = newValue;
					// Lowering the maximum below the current level pulls the level down and
					// updates the matching level property.
					if(db.DirectOutput_Level[ch] > newValue)
					{
						db.DirectOutput_Level[ch] = newValue;
						if(fields.Length == 3)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level(dB)", newValue);
					}
				}
				else if(pd.Name.EndsWith("Level Min(dB)")) 
				{
					ch = fields.Length == 2 ? 
						db.ChannelIndex : 
						Int32.Parse(fields[0])-1;
					decimal newValue = (decimal)pd.Value;
					if(newValue > db.DirectOutput_LevelMax[ch])
					{
						newValue = db.DirectOutput_LevelMax[ch];
						if(fields.Length == 3)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level Min(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level Min(dB)", newValue);
					}
					db.DirectOutput_LevelMin[ch] = newValue;
					// Raising the minimum above the current level lifts the level and updates the
					// matching level property.
					if(db.DirectOutput_Level[ch] < newValue)
					{
						db.DirectOutput_Level[ch] = newValue;
						if(fields.Length == 3)
							SetPropertyValue("Direct Output "+(ch+1)+ " Level(dB)", newValue);
						else
							SetPropertyValue("Direct Output Level(dB)", newValue);
					}
				}
				else if(pd.Name.EndsWith("Identifier")) 
				{
					ch = fields.Length == 1 ? 
						db.ChannelIndex : 
						Int32.Parse(fields[0])-1;
					db.DirectOutput_Identifier[ch] = ((string)pd.Value);
				}
			}
		}
		/// <summary>
		/// Handles DataStandard, whose Level_State is a two-dimensional array indexed [channel,
		/// bus]. The "Bus" and "Channel" selectors each fix one dimension, and the numbered
		/// properties edit along the other.
		/// </summary>
		public void NotifyPropertyChangedStandard(ModulePropertyDescriptor pd) 
		{
			DataStandard ds = (DataStandard) CoreData;

			if(pd.Name == "Index By") 
			{
				ds.Index_By = (string)pd.Value; 
				RebuildProperties();
			}
			else if(pd.Name == "Bus") 
			{
				ds.Bus = (string)pd.Value; 
				ds.BusIndex = Int32.Parse(ds.Bus.Substring("Bus ".Length))-1;
				// Shows one column of the grid: for the chosen bus, each "Channel n Level State"
				// property is loaded from Level_State[n-1, BusIndex].
				for(int i = 0; i < ds.N; i++)
					SetPropertyValue("Channel "+(i+1)+" Level State", ds.Level_State[i,ds.BusIndex] ? "ON" : "OFF");
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Bus ")) 
			{
				// "Bus 2 Level State" sets the cell at the selected channel row and bus column 1.
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Level_State[ds.ChannelIndex,bus] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}

			else if(pd.Name == "Channel") 
			{
				ds.Channel = (string)pd.Value; 
				ds.ChannelIndex = Int32.Parse(ds.Channel.Substring("Channel ".Length))-1;
				for(int i = 0; i < ds.M; i++)
					SetPropertyValue("Bus "+(i+1)+" Level State", ds.Level_State[ds.ChannelIndex,i] ? "ON" : "OFF");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				// Edits at the selected bus column; "Channel 3 Level State" with BusIndex 0 sets
				// Level_State[2, 0].
				ds.Level_State[ch,ds.BusIndex] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Input ")) 
			{
				// Same three name shapes as the auto inputs: the bare "Input n" mute flag, an
				// identifier, or else a decimal level; the "Output" branch follows the same
				// pattern.
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				if(fields.Length == 2) 
					ds.Input_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Input_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Input_I_Level_dB[i] = (decimal)pd.Value;
			}
			else if(pd.Name.StartsWith("Output ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				if(fields.Length == 2) 
					ds.Output_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Output_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Output_I_Level_dB[i] = (decimal)pd.Value;
			}
		}

		/// <summary>
		/// Handles DataMatrix the same way as the standard handler, but every [channel, bus] cell
		/// also carries a decimal Level_dB, which is loaded and written alongside the on/off state.
		/// </summary>
		public void NotifyPropertyChangedMatrix(ModulePropertyDescriptor pd) 
		{
			DataMatrix ds = (DataMatrix) CoreData;

			if(pd.Name == "Index By") 
			{
				ds.Index_By = (string)pd.Value; 
				RebuildProperties();
			}
			else if(pd.Name == "Bus") 
			{
				ds.Bus = (string)pd.Value; 
				ds.BusIndex = Int32.Parse(ds.Bus.Substring("Bus ".Length))-1;
				for(int i = 0; i < ds.N; i++)
				{
					SetPropertyValue("Channel "+(i+1)+" Level State", ds.Level_State[i,ds.BusIndex] ? "ON" : "OFF");
					SetPropertyValue("Channel "+(i+1)+" Level (dB)", ds.Level_dB[i,ds.BusIndex]);
				}
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State")) 
			{
				// Both Level State and Level (dB) names share the "Bus " prefix, so the suffix
				// test picks the array; a "Bus ..." name with another suffix falls through to the
				// later branches.
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Level_State[ds.ChannelIndex,bus] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Level_dB[ds.ChannelIndex,bus] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}

			else if(pd.Name == "Channel") 
			{
				ds.Channel = (string)pd.Value; 
				ds.ChannelIndex = Int32.Parse(ds.Channel.Substring("Channel ".Length))-1;
				// The loop runs over every bus index of the selected channel row and fills both
				// the state and the level property for each bus.
				for(int i = 0; i < ds.M; i++)
				{
					SetPropertyValue("Bus "+(i+1)+" Level State", ds.Level_State[ds.ChannelIndex,i] ? "ON" : "OFF");
					SetPropertyValue("Bus "+(i+1)+" Level (dB)", ds.Level_dB[ds.ChannelIndex,i]);
				}
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				ds.Level_State[ch,ds.BusIndex] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				// "Channel 4 Level (dB)" writes Level_dB[3, BusIndex], the column chosen by the
				// "Bus" selector.
				ds.Level_dB[ch,ds.BusIndex] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Input ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				// A bare "Input n" is the mute flag, and any third word other than an identifier
				// means a decimal level.
				if(fields.Length == 2) 
					ds.Input_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Input_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Input_I_Level_dB[i] = (decimal)pd.Value;
			}
			else if(pd.Name.StartsWith("Output ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				if(fields.Length == 2) 
					ds.Output_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Output_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Output_I_Level_dB[i] = (decimal)pd.Value;
			}
		}

		/// <summary>
		/// Also works on DataMatrix, adding per-cell Delay_State and Delay to the matrix handler.
		/// The bus and channel selectors therefore push four properties per item instead of two.
		/// </summary>
		public void NotifyPropertyChangedMatrixDelay(ModulePropertyDescriptor pd) 
		{
			DataMatrix ds = (DataMatrix) CoreData;

			if(pd.Name == "Index By") 
			{
				ds.Index_By = (string)pd.Value; 
				RebuildProperties();
			}
			else if(pd.Name == "Bus") 
			{
				ds.Bus = (string)pd.Value; 
				ds.BusIndex = Int32.Parse(ds.Bus.Substring("Bus ".Length))-1;
				for(int i = 0; i < ds.N; i++)
				{
					SetPropertyValue("Channel "+(i+1)+" Level State", ds.Level_State[i,ds.BusIndex] ? "ON" : "OFF");
					SetPropertyValue("Channel "+(i+1)+" Level (dB)", ds.Level_dB[i,ds.BusIndex]);
					// Delay flags use the same "ON"/"OFF" text as the level flags.
					SetPropertyValue("Channel "+(i+1)+" Delay State", ds.Delay_State[i,ds.BusIndex] ? "ON" : "OFF");
					SetPropertyValue("Channel "+(i+1)+" Delay", ds.Delay[i,ds.BusIndex]);
				}
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level State")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Level_State[ds.ChannelIndex,bus] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Level (dB)")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Level_dB[ds.ChannelIndex,bus] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay State")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Delay_State[ds.ChannelIndex,bus] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Bus ") && pd.Name.EndsWith("Delay")) 
			{
				// A name ending in "Delay State" does not end in "Delay", so this branch only
				// takes plain names such as "Bus 2 Delay".
				string[] fields = pd.Name.Split(new char[]{' '});
				int bus = Int32.Parse(fields[1])-1;
				ds.Delay[ds.ChannelIndex,bus] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}

			else if(pd.Name == "Channel") 
			{
				ds.Channel = (string)pd.Value; 
				ds.ChannelIndex = Int32.Parse(ds.Channel.Substring("Channel ".Length))-1;
				for(int i = 0; i < ds.M; i++)
				{
					SetPropertyValue("Bus "+(i+1)+" Level State", ds.Level_State[ds.ChannelIndex,i] ? "ON" : "OFF");
					SetPropertyValue("Bus "+(i+1)+" Level (dB)", ds.Level_dB[ds.ChannelIndex,i]);
					SetPropertyValue("Bus "+(i+1)+" Delay State", ds.Delay_State[ds.ChannelIndex,i] ? "ON" : "OFF");
					SetPropertyValue("Bus "+(i+1)+" Delay", ds.Delay[ds.ChannelIndex,i]);
				}
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level State")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				ds.Level_State[ch,ds.BusIndex] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Level (dB)")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				ds.Level_dB[ch,ds.BusIndex] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay State")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				ds.Delay_State[ch,ds.BusIndex] = ((string)pd.Value == "ON");
				propertyGrid.Refresh(); 
			}
			else if(pd.Name.StartsWith("Channel ") && pd.Name.EndsWith("Delay")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int ch = Int32.Parse(fields[1])-1;
				ds.Delay[ch,ds.BusIndex] = (decimal)pd.Value;
				propertyGrid.Refresh(); 
			}


			else if(pd.Name.StartsWith("Input ")) 
			{
				// Input and output names follow the same shapes as in the other handlers: two
				// fields for the mute flag, "Identifier" for the name, and anything else for the
				// decimal level.
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				if(fields.Length == 2) 
					ds.Input_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Input_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Input_I_Level_dB[i] = (decimal)pd.Value;
			}
			else if(pd.Name.StartsWith("Output ")) 
			{
				string[] fields = pd.Name.Split(new char[]{' '});
				int i = Int32.Parse(fields[1])-1;

				if(fields.Length == 2) 
					ds.Output_I[i] = ((string)pd.Value == "Muted");
				else if(fields[2].StartsWith("Identifier")) 
					ds.Output_I_Identifier[i] = ((string)pd.Value);
				else 
					ds.Output_I_Level_dB[i] = (decimal)pd.Value;
			}
		}
	}
}
