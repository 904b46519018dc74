/*
 * Keeps a table of prototype module descriptions keyed by module type, and hands out clones of
 * them on request. The table is built by a static field initializer, so its entries exist before
 * the first call to Clone or the first read of the table. A caller passes an EnumModuleType, Clone
 * looks that key up and returns what the stored entry's own Clone produces, and the stored
 * prototype stays in the table for later requests. Paired entries mirror each other: PassThrough
 * Audio In and Out share the third string APT, with the 1 in the first or second integer slot. The
 * logic pair shares LPT, with the 1 in the third or fourth slot.
 */
using System;
using System.Collections.Generic;

namespace IXRATOR
{
    /// <summary>
    /// Has only static members, so it is used through the class name and is never instantiated.
    /// Clone reads DictModuleProtos, and nothing in this class writes to the table after it is
    /// built. The table is a public, mutable static field, so code elsewhere can add, replace or
    /// remove entries, and any such change alters what later Clone calls return for that module
    /// type.
    /// </summary>
    public class CModuleProtoLib
    {
        /// <summary>
        /// Clones the module proto of the reqested type.  This should never return null, but if the module type can't be found, it will probably throw an exception.
        /// </summary>
        public static CModuleProto Clone(EnumModuleType moduleType)
        {
            // The dictionary indexer throws KeyNotFoundException when the type has no entry, so a
            // missing type fails here, before any Clone call is made. If null were stored under a
            // key, the call would throw NullReferenceException instead. For example,
            // Clone(EnumModuleType.Dynamic_Ducker) finds the Ducker entry, which was built with
            // the strings "Ducker", null, null and the integers 2, 1, 1, 1, and returns whatever
            // that prototype's Clone gives. The caller never receives the dictionary entry itself
            // from this method.
            return DictModuleProtos[moduleType].Clone();
        }

        /// <summary>
        /// Each entry repeats its key as the first constructor argument, and the two should stay
        /// equal when a type is added. The lookup goes by the key, while the prototype carries its
        /// own type value. The collection initializer calls Add, so a duplicated key throws
        /// ArgumentException while the static initializer runs; this surfaces as
        /// TypeInitializationException on first use of the class. The name strings hold brace
        /// tokens such as {I}, {IxO}, {OxP}, {P}, {T} and {B} that this class never fills in. Most
        /// entries pass four integers, but Parametric EQ, Feedback Suppressor and All Pass pass a
        /// fifth value of 1, and Delay passes 5.
        /// </summary>
        public static Dictionary<EnumModuleType, CModuleProto> DictModuleProtos = new Dictionary<EnumModuleType, CModuleProto>
        {
            # region Input/Output

            { EnumModuleType.DM_Input_10_Channel, new CModuleProto(EnumModuleType.DM_Input_10_Channel, "GALRELOR - Input 10 Channel", null, null, 0, 10, 0, 0) },
            { EnumModuleType.DM_Output_6_Channel, new CModuleProto(EnumModuleType.DM_Output_6_Channel, "GALRELOR - Output 6 Channel", null, null, 6, 0, 0, 0) },

            { EnumModuleType.DM_AEC, new CModuleProto(EnumModuleType.DM_AEC, "AEC {I}", "AEC {I} Channels", "AEC", 1, 1, 0, 0) },
            { EnumModuleType.DM_AEC_Ref_8_Channel, new CModuleProto(EnumModuleType.DM_AEC_Ref_8_Channel, "GALRELOR - AEC Ref 8 Channel", null, null, 8, 0, 0, 0) },

            { EnumModuleType.UltraNet_In, new CModuleProto(EnumModuleType.UltraNet_In, "UltraNet Input", null, null, 0, 16, 0, 0) },
            { EnumModuleType.UltraNet_Out, new CModuleProto(EnumModuleType.UltraNet_Out, "UltraNet Output", null, null, 16, 0, 0, 0) },

            { EnumModuleType.USB_Input, new CModuleProto(EnumModuleType.USB_Input, "USB Input", null, null, 0, 2, 0, 0) },
            { EnumModuleType.USB_Output, new CModuleProto(EnumModuleType.USB_Output, "USB Output", null, null, 2, 0, 0, 0) },

            { EnumModuleType.PassThrough_Audio_In, new CModuleProto(EnumModuleType.PassThrough_Audio_In, "PassThrough Audio In", null, "APT", 1, 0, 0, 0) },
            { EnumModuleType.PassThrough_Audio_Out, new CModuleProto(EnumModuleType.PassThrough_Audio_Out, "PassThrough Audio Out", null, "APT", 0, 1, 0, 0) },
            { EnumModuleType.PassThrough_Logic_In, new CModuleProto(EnumModuleType.PassThrough_Logic_In, "PassThrough Logic In", null, "LPT", 0, 0, 1, 0) },
            { EnumModuleType.PassThrough_Logic_Out, new CModuleProto(EnumModuleType.PassThrough_Logic_Out, "PassThrough Logic Out", null, "LPT", 0, 0, 0, 1) },

            { EnumModuleType.GPIO_Volume, new CModuleProto(EnumModuleType.GPIO_Volume, "GPIO Volume", null, null, 0, 0, 0, 0) },
            { EnumModuleType.GPIO_Select, new CModuleProto(EnumModuleType.GPIO_Select, "GPIO Select", null, null, 0, 0, 0, 8) },
            { EnumModuleType.GPIO_Logic_Output, new CModuleProto(EnumModuleType.GPIO_Logic_Output, "GPIO Logic Output", null, null, 0, 0, 1, 0) },

            { EnumModuleType.CP8000, new CModuleProto(EnumModuleType.CP8000, "CP8000", null, null, 0, 0, 0, 6) },
            { EnumModuleType.CPE8000, new CModuleProto(EnumModuleType.CPE8000, "CPE8000", null, null, 0, 0, 0, 8) },

            #endregion

            # region Mixers

            { EnumModuleType.Mixer_Auto, new CModuleProto(EnumModuleType.Mixer_Auto, "Auto {I}", "Auto Mixer {I}", null, 4, 1, 0, 0) },
            { EnumModuleType.Mixer_Auto_GainSharing, new CModuleProto(EnumModuleType.Mixer_Auto_GainSharing, "Gain Sharing Auto {I}", "Gain Sharing Auto Mixer {I}", null, 4, 1, 0, 0) },
            { EnumModuleType.Mixer_Standard, new CModuleProto(EnumModuleType.Mixer_Standard, "Standard {IxO}", "Standard Mixer {IxO}", null, 4, 2, 0, 0) },
            { EnumModuleType.Mixer_Matrix, new CModuleProto(EnumModuleType.Mixer_Matrix, "Matrix {IxO}", "Matrix Mixer {IxO}", null, 4, 4, 0, 0) },
            { EnumModuleType.Mixer_Matrix_wDelay, new CModuleProto(EnumModuleType.Mixer_Matrix_wDelay, "Matrix {IxO} w/Delay", "Matrix Mixer {IxO} w/Delay", null, 4, 4, 0, 0) },
            { EnumModuleType.Mixer_Room_Combiner, new CModuleProto(EnumModuleType.Mixer_Room_Combiner, "Room Combiner", "Room Combiner {OxP}", null, 0, 0, 0, 0) },

            # endregion

            # region Signal Processing

            { EnumModuleType.Equalizer_Band_Parametric, new CModuleProto(EnumModuleType.Equalizer_Band_Parametric, "{P} Band Parametric", "Parametric EQ {P} Band", null, 1, 1, 0, 0, 1) },
            { EnumModuleType.Equalizer_Octave_1_3, new CModuleProto(EnumModuleType.Equalizer_Octave_1_3, "1/3 Octave Graphic", "1/3 Octave Graphic EQ", null, 1, 1, 0, 0) },
            { EnumModuleType.Equalizer_Octave_2_3, new CModuleProto(EnumModuleType.Equalizer_Octave_2_3, "2/3 Octave Graphic", "2/3 Octave Graphic EQ", null, 1, 1, 0, 0) },
            { EnumModuleType.Equalizer_Octave_1, new CModuleProto(EnumModuleType.Equalizer_Octave_1, "1 Octave Graphic", "1 Octave Graphic EQ", null, 1, 1, 0, 0) },
            { EnumModuleType.Equalizer_Feedback_Suppressor, new CModuleProto(EnumModuleType.Equalizer_Feedback_Suppressor, "Feedback Suppressor {P}", "Feedback Suppressor {P} Band", null, 1, 1, 0, 0, 1) },

            { EnumModuleType.Filter_HighPass_24, new CModuleProto(EnumModuleType.Filter_HighPass_24, "High Pass 6-24 dB/Oct", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_HighPass_48, new CModuleProto(EnumModuleType.Filter_HighPass_48, "High Pass 6-48 dB/Oct", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_LowPass_24, new CModuleProto(EnumModuleType.Filter_LowPass_24, "Low Pass 6-24 dB/Oct", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_LowPass_48, new CModuleProto(EnumModuleType.Filter_LowPass_48, "Low Pass 6-48 dB/Oct", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_HighShelf, new CModuleProto(EnumModuleType.Filter_HighShelf, "High Shelf", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_LowShelf, new CModuleProto(EnumModuleType.Filter_LowShelf, "Low Shelf", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Filter_Band_All_Pass, new CModuleProto(EnumModuleType.Filter_Band_All_Pass, "{P} Band All Pass", null, null, 1, 1, 0, 0, 1) },

            { EnumModuleType.Crossover_2_Way_24, new CModuleProto(EnumModuleType.Crossover_2_Way_24, "2-Way 6-24 dB/Oct", null, null, 1, 2, 0, 0) },
            { EnumModuleType.Crossover_2_Way_48, new CModuleProto(EnumModuleType.Crossover_2_Way_48, "2-Way 6-48 dB/Oct", null, null, 1, 2, 0, 0) },
            { EnumModuleType.Crossover_3_Way_24, new CModuleProto(EnumModuleType.Crossover_3_Way_24, "3-Way 6-24 dB/Oct", null, null, 1, 3, 0, 0) },
            { EnumModuleType.Crossover_3_Way_48, new CModuleProto(EnumModuleType.Crossover_3_Way_48, "3-Way 6-48 dB/Oct", null, null, 1, 3, 0, 0) },
            { EnumModuleType.Crossover_4_Way_24, new CModuleProto(EnumModuleType.Crossover_4_Way_24, "4-Way 6-24 dB/Oct", null, null, 1, 4, 0, 0) },
            { EnumModuleType.Crossover_4_Way_48, new CModuleProto(EnumModuleType.Crossover_4_Way_48, "4-Way 6-48 dB/Oct", null, null, 1, 4, 0, 0) },

            { EnumModuleType.Dynamic_Leveler, new CModuleProto(EnumModuleType.Dynamic_Leveler, "Leveler", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Dynamic_CompLimiter, new CModuleProto(EnumModuleType.Dynamic_CompLimiter, "CompLimiter", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Dynamic_Ducker, new CModuleProto(EnumModuleType.Dynamic_Ducker, "Ducker", null, null, 2, 1, 1, 1) },
            { EnumModuleType.Dynamic_Noise_Gate, new CModuleProto(EnumModuleType.Dynamic_Noise_Gate, "Noise Gate", null, null, 1, 1, 0, 0) },
            { EnumModuleType.Dynamic_ANC, new CModuleProto(EnumModuleType.Dynamic_ANC, "ANC", null, null, 2, 1, 0, 0) },
            { EnumModuleType.Dynamic_AGC, new CModuleProto(EnumModuleType.Dynamic_AGC, "AGC", null, null, 1, 1, 0, 1) },

            # endregion

            # region Routing/Delay

            { EnumModuleType.Module_Router, new CModuleProto(EnumModuleType.Module_Router, "{IxO}", "Router {IxO}", null, 2, 4, 0, 0) },
            { EnumModuleType.Router_SourceSelection,new CModuleProto(EnumModuleType.Router_SourceSelection,"Source Selection {I}", null, null, 2, 1,0, 0) },
            { EnumModuleType.Module_Delay, new CModuleProto(EnumModuleType.Module_Delay, "{P} ms", "{P}ms Delay", null, 1, 1, 0, 0, 5) },

            # endregion

            # region Control

            { EnumModuleType.Control_Level, new CModuleProto(EnumModuleType.Control_Level, "Level {I}", "Level Control {I} Channels", "Level Control", 2, 2, 0, 0) },
            { EnumModuleType.Control_Level_ganged, new CModuleProto(EnumModuleType.Control_Level_ganged, "Level ganged {I}", "Level Control ganged {I} Channels", "Level ganged", 4, 4, 0, 0) },
            { EnumModuleType.Control_Level_Inc_Dec, new CModuleProto(EnumModuleType.Control_Level_Inc_Dec, "Level Inc/Dec {I}", "Level Inc/Dec {I} Channels", "Level Inc/Dec", 2, 2, 4, 0) },
            { EnumModuleType.Control_Level_Inc_Dec_ganged, new CModuleProto(EnumModuleType.Control_Level_Inc_Dec_ganged, "Level Inc/Dec ganged {I}", "Level Inc/Dec ganged {I}", "Level Inc/Dec ganged", 4, 4, 2, 0) },
            { EnumModuleType.Control_Level_Ramp, new CModuleProto(EnumModuleType.Control_Level_Ramp, "Level +/- Ramp {I}", "Level +/- Ramp {I} Channels", "Level +/- Ramp", 2, 2, 4, 0) },
            { EnumModuleType.Control_Level_Ramp_ganged, new CModuleProto(EnumModuleType.Control_Level_Ramp_ganged, "Level +/- Ramp ganged {I}", "Level +/- Ramp ganged {I} Channels", "Level +/- Ramp ganged", 4, 4, 2, 0) },
            { EnumModuleType.Control_Invert, new CModuleProto(EnumModuleType.Control_Invert, "Invert {I}", "Invert Control {I} Channels", "Invert Control", 2, 2, 0, 0) },
            { EnumModuleType.Control_Invert_ganged, new CModuleProto(EnumModuleType.Control_Invert_ganged, "Invert ganged {I}", "Invert Control ganged {I} Channels", "Invert ganged", 4, 4, 0, 0) },
            { EnumModuleType.Control_Mute, new CModuleProto(EnumModuleType.Control_Mute, "Mute {I}", "Mute Control {I} Channels", "Mute Control", 2, 2, 0, 0) },
            { EnumModuleType.Control_Mute_ganged,  new CModuleProto(EnumModuleType.Control_Mute_ganged, "Mute ganged {I}", "Mute Control ganged {I} Channels", "Mute ganged", 4, 4, 0, 0) },

            { EnumModuleType.Control_Logic_NOT, new CModuleProto(EnumModuleType.Control_Logic_NOT,"Logic NOT {T}", "Logic NOT Gate {T} Channels", "NOT Gate", 0, 0, 2, 2) },
            { EnumModuleType.Control_Logic_AND, new CModuleProto(EnumModuleType.Control_Logic_AND,"Logic AND {T} Inputs", "Logic AND Gate {T} Inputs", "AND Gate",  0, 0, 2, 1) },
            { EnumModuleType.Control_Logic_NAND, new CModuleProto(EnumModuleType.Control_Logic_NAND, "Logic NAND {T} Inputs", "Logic NAND Gate {T} Inputs", "NAND Gate", 0, 0, 2, 1) },
            { EnumModuleType.Control_Logic_OR, new CModuleProto(EnumModuleType.Control_Logic_OR, "Logic OR {T} Inputs", "Logic OR Gate {T} Inputs", "OR Gate", 0, 0, 2, 1) },
            { EnumModuleType.Control_Logic_NOR, new CModuleProto(EnumModuleType.Control_Logic_NOR, "Logic NOR {T} Inputs", "Logic NOR Gate {T} Inputs", "NOR Gate", 0, 0, 2, 1) },
            { EnumModuleType.Control_Logic_XOR, new CModuleProto(EnumModuleType.Control_Logic_XOR, "Logic XOR {T} Inputs", "Logic XOR Gate {T} Inputs", "XOR Gate", 0, 0, 2, 1) },
            { EnumModuleType.Control_Flip_Flop, new CModuleProto(EnumModuleType.Control_Flip_Flop, "Flip Flop {T}", "Flip Flop {T} Channels", "Flip Flop Gate", 0, 0, 2, 2) },
            { EnumModuleType.Control_Logic_State, new CModuleProto(EnumModuleType.Control_Logic_State, "Logic State {B} Outputs", "Logic State {B} Outputs", "Logic State", 0, 0, 0, 2) },
            { EnumModuleType.Control_Logic_Delay, new CModuleProto(EnumModuleType.Control_Logic_Delay, "Logic Delay {T}", "Logic Delay {T} Channels", "Logic Delay", 0, 0, 2, 2) },

            { EnumModuleType.Control_Preset_Button, new CModuleProto(EnumModuleType.Control_Preset_Button, "Preset Button {T}", null, null, 0, 0, 1, 0) },
            { EnumModuleType.CommandString, new CModuleProto(EnumModuleType.CommandString,  "Command String", null, null, 0, 0, 1, 0)},

            # endregion

            # region Meters

            { EnumModuleType.Meter_Sig_Present, new CModuleProto(EnumModuleType.Meter_Sig_Present, "Sig Present {I}", "Sig Present Meter {I} Channel", "Signal Present Meter", 1, 0, 0, 0) },
            { EnumModuleType.Meter_Peak, new CModuleProto(EnumModuleType.Meter_Peak, "Peak {I}", "Peak Meter {I} Channel", "Peak Meter", 1, 0, 0, 0) },
            { EnumModuleType.Meter_RMS, new CModuleProto(EnumModuleType.Meter_RMS, "RMS {I}", "RMS Meter {I} Channel", "RMS Meter", 1, 0, 0, 0) },
            { EnumModuleType.Meter_Logic,  new CModuleProto(EnumModuleType.Meter_Logic, "Logic Meter {T}", "Logic Meter {T} Channel", "Logic Meter", 0, 0, 1, 0) },

            # endregion

            # region Generators

            { EnumModuleType.Generator_Tone, new CModuleProto(EnumModuleType.Generator_Tone, "Tone", null, null, 0, 1, 0, 0) },
            { EnumModuleType.Generator_Pink, new CModuleProto(EnumModuleType.Generator_Pink, "Pink", null, null, 0, 1, 0, 0) },
            { EnumModuleType.Generator_White, new CModuleProto(EnumModuleType.Generator_White, "White", null, null, 0, 1, 0, 0) },

            # endregion

            { EnumModuleType.Module_Text, new CModuleProto(EnumModuleType.Module_Text, "Text", null, null, 0, 0, 0, 0) },

            # region Dante

            { EnumModuleType.Dante_In, new CModuleProto(EnumModuleType.Dante_In, "Dante Input", null, null, 0, 16, 0, 0) },
            { EnumModuleType.Dante_Out, new CModuleProto(EnumModuleType.Dante_Out, "Dante Output", null, null, 16, 0, 0, 0) },

            # endregion
        };
    }
}
