/*
 * Handles a user edit to a module property. An InstanceTag edit is checked against the allowed
 * characters, stripped of others and cut to 32 characters. An empty result restores the current
 * tag, and a clash with another module in the document gets a numbered suffix. Any other property
 * goes to the handler for the module's type and then raises PropertyChanged. In both cases the
 * module view is told that the document changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENRITIA.Interfaces;
using RENRITIA;
using DevExpress.XtraBars;
using System.Windows.Forms;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraGrid.Columns;
using Node;

namespace IXRATOR
{
	#region CModule

	public partial class CModule : ICustomTypeDescriptor, IReadWriteDSP
	{
		#region Properties

		/// <summary>
		/// Collects the tag of every module node in the document, including this module's current
		/// tag. A clash gets the lowest free suffix from 2 upward. For example, with "Mix" and
		/// "Mix-2" taken, "Mix" becomes "Mix-3".
		/// </summary>
		private string CheckTagUnique(string tag)
		{
			List<string> tags = new List<string>();
			foreach (object obj in View.Document)
			{
				CModuleNode node = obj as CModuleNode;
				if (node != null)
				{
					var i = node.Module;
					if (i != null)
					{
						tags.Add(i.InstanceTag);
					}
				}
			}
			if (tags.Contains(tag)) // Repeated, rename it
			{
				int suffix = 2;
				string newTag = tag + "-" + suffix;
				while (tags.Contains(newTag))
				{
					++suffix;
					newTag = tag + "-" + suffix;
				}

				CMsgBox.MsgBoxErr("InstanceTag repeated, rename to " + newTag);
				return newTag;
			}
			else
				return tag;
		}

		#endregion

		#region 修改模块属性

		public void NotifyPropertyChanged(ModulePropertyDescriptor pd)
		{
			if (pd.Name == "InstanceTag")
			{
				string tag = (string)pd.Value;
				bool changed = false;

				// The pattern accepts 1 to 32 characters from digits, letters and -_.()[]. An
				// empty tag or one over 32 characters fails even if every character is allowed.
				string pattern = @"^[0-9A-Za-z\-_\.\(\)\[\]]{1,32}$";
				bool isMatch = System.Text.RegularExpressions.Regex.IsMatch(tag, pattern);
				if (!isMatch)
				{
					CMsgBox.MsgBoxErr("InstanceTag can only contains at most 32 characters in 0~9, A~Z, a~z, or \"-_.()[]\" ");
					// Only disallowed characters are removed. For example, "Gain Stage#1" becomes
					// "GainStage1".
					tag = System.Text.RegularExpressions.Regex.Replace(tag, @"[^0-9A-Za-z\-_\.\(\)\[\]]", "");
					changed = true;
				}

				// Stripping cannot make a tag longer, but an all-valid tag over 32 characters
				// reaches this step and is cut to its first 32.
				if (tag.Length > 32)
				{
					tag = tag.Substring(0, 32);
					changed = true;
				}
				// When nothing usable is left, the property is set back to the module's current
				// tag.
				if (tag.Length == 0)
					SetPropertyValue("InstanceTag", InstanceTag);
				else
				{
					string uniqueTag = CheckTagUnique(tag);
					if (uniqueTag != tag)
					{
						tag = uniqueTag;
						changed = true;
					}

					// The corrected tag is written back to the property only when some step
					// changed it.
					if (changed)
						SetPropertyValue("InstanceTag", tag);

					InstanceTag = (string)pd.Value;
				}
			}
			else
			{
				#region 修改模块属性

				// One branch per module type, tested in order. A type not listed calls no handler,
				// but PropertyChanged below is still raised.
				if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
					NotifyPropertyChangedDmInput(pd);
				else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
					NotifyPropertyChangedDmOutput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                    NotifyPropertyChangedDmAec(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.USB_Input)
                    NotifyPropertyChangedUSBInput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.USB_Output)
                    NotifyPropertyChangedUSBOutput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_In ||
					ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out || 
					ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_In ||
					ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
					NotifyPropertyChangedPassThrough(pd);
				else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto)
					NotifyPropertyChangedAuto(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                    NotifyPropertyChangedAutoGainSharing(pd);          
				else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
					NotifyPropertyChangedStandard(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                    NotifyPropertyChangedMatrix(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                    NotifyPropertyChangedMatrixDelay(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                    NotifyPropertyChangedRoomCombiner(pd);
     

          
				else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
					NotifyPropertyChangedEq(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 ||
					ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 ||
					ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
					NotifyPropertyChangedOctave(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                    NotifyPropertyChangedFeedback(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 ||
					ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 ||
					ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 ||
					ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
					NotifyPropertyChangedHighLowPass(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf ||
					ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
					NotifyPropertyChangedShelf(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
					NotifyPropertyChangedAllPass(pd);

                else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 ||
					ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 ||
					ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 ||
					ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 ||
					ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 ||
					ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
					NotifyPropertyChangedCrossover(pd);

                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                    NotifyPropertyChangedLeveler(pd);
				else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
					NotifyPropertyChangedComplimiter(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
					NotifyPropertyChangedDucker(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
					NotifyPropertyChangedNoiseGate(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                    NotifyPropertyChangedAnc(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                    NotifyPropertyChangedAgc(pd);

                else if (ModuleProto.ModuleType == EnumModuleType.Module_Router)
                    NotifyPropertyChangedRouter(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                    NotifyPropertyChangedSource(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                    NotifyPropertyChangedDelay(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Control_Level ||
					ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged ||
					ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec ||
					ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
					ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp ||
					ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
					NotifyPropertyChangedLevel(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute ||
					ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
					NotifyPropertyChangedMute(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert ||
					ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
					NotifyPropertyChangedInvert(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR ||
					ModuleProto.ModuleType == EnumModuleType.Control_Logic_State ||
					ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop)
					NotifyPropertyChangedLogicGate(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                    NotifyPropertyChangedLogicDelay(pd);
             
				else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
					NotifyPropertyChangedPresetBtn(pd);

				else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Select)
					NotifyPropertyChangedSelect(pd);
				else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output )
					NotifyPropertyChangedLogicOutput(pd);

                else if (ModuleProto.ModuleType == EnumModuleType.CP8000)
                    NotifyPropertyChangedCP8000(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.CPE8000)
                    NotifyPropertyChangedCPE8000(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.CommandString)
                    NotifyPropertyChangedCommand(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                    NotifyPropertyChangedSignal(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                    NotifyPropertyChangedPeak(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                    NotifyPropertyChangedRMS(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                    NotifyPropertyChangedLogicMeter(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                    NotifyPropertyChangedTone(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink ||
                    ModuleProto.ModuleType == EnumModuleType.Generator_White)
                    NotifyPropertyChangedNoise(pd);

				#endregion

				// The descriptor is passed as the sender. InstanceTag edits do not reach this
				// point, so they raise no PropertyChanged.
				if (PropertyChanged != null)
					PropertyChanged(pd, new EventArgs());
			}

			// This runs for both branches, so a tag edit also marks the document as changed.
			if (CoreData.Module.View != null)
			{
				CoreData.Module.View.OnDocumentChanged();
			}
		}
		#endregion
    }
	#endregion
}
