/*
 * Handles edits to module properties. An edit to InstanceTag is checked, cleaned and made unique
 * before it is stored. Every other property is sent to the extend database or to a handler chosen
 * by the module type, and then PropertyChanged is raised. In both cases the module's design view
 * is told that the document changed. ActionManager holds callbacks per device ID for devices that
 * are not yet connected. CClient.CheckConnectedState runs them once the device connects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENRITIA.DrawLib;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO.Net;
using RENRITIA.Utils;
using Node;

namespace RENRITIA.JALLAZO
{
    public partial class CModule : ICustomTypeDescriptor, Node.IReadWriteDSP
    {
        /// <summary>
        /// Runs after a property descriptor has taken a new value. For InstanceTag no
        /// PropertyChanged event is raised; only the design view is notified.
        /// </summary>
        public void NotifyPropertyChanged(ModulePropertyDescriptor pd)
        {
            if (pd.Name == "InstanceTag")
            {
                string new_tag = (string)pd.Value;
                bool changed = false;

                //verify InstanceTag
                string pattern = @"^[0-9A-Za-z\-_\.\(\)\[\]]{1,32}$";
                // The pattern allows 1 to 32 characters from digits, letters and -_.()[]. A valid
                // 40-character tag still fails on length: the error box shows, Replace removes
                // nothing, and the cut below reduces it to 32.
                bool isMatch = System.Text.RegularExpressions.Regex.IsMatch(new_tag, pattern);
                if (!isMatch)
                {
                    CMsgBox.MsgBoxErr("InstanceTag can only contains at most 32 characters in 0~9, A~Z, a~z, or \"-_.()[]\" ");
                    // Removes every character outside the allowed set; for example, "Mic #1 (L)"
                    // becomes "Mic1(L)".
                    new_tag = System.Text.RegularExpressions.Regex.Replace(new_tag, @"[^0-9A-Za-z\-_\.\(\)\[\]]", "");
                    changed = true;
                }
                if(new_tag.Length >32 ){
                    new_tag = new_tag.Substring(0, 32);
                    changed = true;
                }
                // A tag that is empty after cleaning, such as "###", is rejected by writing the
                // current InstanceTag back to the property.
                if(new_tag.Length == 0)
                    SetPropertyValue("InstanceTag", InstanceTag);
                else
                {
                    // CheckTagUnique may return a different tag. In that case it, or any earlier
                    // cleaning, is written back through SetPropertyValue.
                    String new_tag1 = CheckTagUnique(new_tag);
                    if (new_tag1 != new_tag)
                    {
                        new_tag = new_tag1;
                        changed = true;
                    }
                    if (changed)
                        SetPropertyValue("InstanceTag", new_tag);
                    // The field is set from the descriptor's current value, not from the local
                    // new_tag.
                    InstanceTag = (string)pd.Value;
                }
            }
            else
            {
                // An extend database takes precedence over every module type. Module types with no
                // branch below skip the type handler and only raise PropertyChanged.
                if (CoreData != null && CoreData.IsExtendDatabase)
                {//for extend design
                    CoreData.RaiseNotifyPropertyChanged(pd);
                }
                else if (ModuleProto.ModuleType == EnumModuleType.DM_Input_10_Channel)
                    NotifyPropertyChangedDmInput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.DM_Output_6_Channel)
                    NotifyPropertyChangedDmOutput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.DM_AEC)
                    this.NotifyPropertyChangedDmAec(pd);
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
                    this.NotifyPropertyChangedAuto(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Auto_GainSharing)
                    this.NotifyPropertyChangedAutoGainSharing(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Standard)
                    this.NotifyPropertyChangedStandard(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix)
                    this.NotifyPropertyChangedMatrix(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay)
                    this.NotifyPropertyChangedMatrixDelay(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_Stereo)
                    this.NotifyPropertyChangedMatrixStereo(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo)
                    this.NotifyPropertyChangedMatrixDelayStereo(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Mixer_Room_Combiner)
                    this.NotifyPropertyChangedRoomCombiner(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Band_Parametric)
                    this.NotifyPropertyChangedEq(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1_3 ||
                    ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_2_3 ||
                    ModuleProto.ModuleType == EnumModuleType.Equalizer_Octave_1)
                    this.NotifyPropertyChangedOctave(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Equalizer_Feedback_Suppressor)
                    this.NotifyPropertyChangedFeedback(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_24 ||
                    ModuleProto.ModuleType == EnumModuleType.Filter_LowPass_48 ||
                    ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_24 ||
                    ModuleProto.ModuleType == EnumModuleType.Filter_HighPass_48)
                    this.NotifyPropertyChangedHighLowPass(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Filter_HighShelf ||
                    ModuleProto.ModuleType == EnumModuleType.Filter_LowShelf)
                    this.NotifyPropertyChangedShelf(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Filter_Band_All_Pass)
                    this.NotifyPropertyChangedAllPass(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_24 ||
                    ModuleProto.ModuleType == EnumModuleType.Crossover_2_Way_48 ||
                    ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_24 ||
                    ModuleProto.ModuleType == EnumModuleType.Crossover_3_Way_48 ||
                    ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_24 ||
                    ModuleProto.ModuleType == EnumModuleType.Crossover_4_Way_48)
                    this.NotifyPropertyChangedCrossover(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Leveler)
                    this.NotifyPropertyChangedLeveler(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_CompLimiter)
                    this.NotifyPropertyChangedComplimiter(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Ducker)
                    this.NotifyPropertyChangedDucker(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_Noise_Gate)
                    this.NotifyPropertyChangedNoiseGate(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_ANC)
                    this.NotifyPropertyChangedAnc(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Dynamic_AGC)
                    this.NotifyPropertyChangedAgc(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Module_Router)
                    this.NotifyPropertyChangedRouter(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection)
                    this.NotifyPropertyChangedSource(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Router_SourceSelection_Stereo)
                    this.NotifyPropertyChangedSourceStereo(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Module_Delay)
                    this.NotifyPropertyChangedDelay(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Level ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Level_ganged ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Level_Inc_Dec_ganged ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Level_Ramp_ganged)
                    this.NotifyPropertyChangedLevel(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Mute ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Mute_ganged)
                    this.NotifyPropertyChangedMute(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Invert ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Invert_ganged)
                    this.NotifyPropertyChangedInvert(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOT ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_AND ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_NAND ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_OR ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_NOR ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_XOR ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Flip_Flop ||
                    ModuleProto.ModuleType == EnumModuleType.Control_Logic_State)
                    this.NotifyPropertyChangedLogicGate(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Logic_Delay)
                    this.NotifyPropertyChangedLogicDelay(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Control_Preset_Button)
                    this.NotifyPropertyChangedPresetBtn(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Select)
                    this.NotifyPropertyChangedSelect(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.GPIO_Logic_Output)
                    this.NotifyPropertyChangedLogicOutput(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.CP8000)
                    this.NotifyPropertyChangedCP8000(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.CPE8000)
                    this.NotifyPropertyChangedCPE8000(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.CommandString)
                    this.NotifyPropertyChangedCommand(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Sig_Present)
                    this.NotifyPropertyChangedSignal(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Peak)
                    this.NotifyPropertyChangedPeak(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_RMS)
                    this.NotifyPropertyChangedRMS(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Meter_Logic)
                    this.NotifyPropertyChangedLogicMeter(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Generator_Tone)
                    this.NotifyPropertyChangedTone(pd);
                else if (ModuleProto.ModuleType == EnumModuleType.Generator_Pink ||
                    ModuleProto.ModuleType == EnumModuleType.Generator_White)
                    this.NotifyPropertyChangedNoise(pd);
                // Raised with the descriptor as sender, after the type-specific handler has run.
                if (PropertyChanged != null)
                    PropertyChanged(pd, new EventArgs());
            }
            // Runs for InstanceTag and for every other property, so the design view learns of each
            // change.
            if (this.CoreData.Module.View != null)
            {
                ControlDesignView view = this.CoreData.Module.View;
                view.OnDocumentChanged();
            }
        }
    }

    public class ActionManager
    {
        /// <summary>
        /// Keyed by DeviceID. The HashSet means adding the same delegate instance twice for a
        /// device queues it only once. All access takes a lock on this dictionary.
        /// </summary>
        static Dictionary<string, HashSet<CDelegate.delegateV1Client>> Actions = new Dictionary<string, HashSet<CDelegate.delegateV1Client>>();

        /// <summary>
        /// A connected client runs the callback at once on the caller's thread. An online or ready
        /// client has it queued and a broadcast reply sent through the UdpServer. In any other
        /// state, or for a null client, the callback is dropped.
        /// </summary>
        public static void TryAction(CClient client, CDelegate.delegateV1Client actionCallback)
        {
            if (client == null)
                return;
            if (client.DeviceState.IsConnected)
                actionCallback(client);
            else if (client.DeviceState.IsOnlineOrReady)
            {
                AddAction(client.DeviceID, actionCallback);
                NetService.Instance.UdpServer.SendBroadcastReply(client);
            }
        }

        static void AddAction(string deviceID, CDelegate.delegateV1Client actionCallback)
        {
            lock (Actions)
            {
                if (!Actions.ContainsKey(deviceID))
                    Actions.Add(deviceID, new HashSet<CDelegate.delegateV1Client>());
                Actions[deviceID].Add(actionCallback);
            }
        }

        /// <summary>
        /// Starts each queued callback on its own task, so they run in no set order and may still
        /// run after the lock is released. The device's entry is removed after the loop, which
        /// never changes the set while it is being read, so each callback runs once per connection.
        /// </summary>
        public static void PerformClientAllActions(CClient client)
        {
            lock (Actions)
            {
                if (Actions.ContainsKey(client.DeviceID))
                {
                    foreach (var actionCallback in Actions[client.DeviceID])
                    {
                        var callback = actionCallback;
                        System.Threading.Tasks.Task.Factory.StartNew(() =>
                        {
                            callback(client);
                        });
                    }
                    Actions.Remove(client.DeviceID);
                }
            }
        }
    }
}
