/*
 * Sorts module types into audio and logic categories (begin, end, pure logic, pass-through) and
 * walks the links between module nodes so that results name the real blocks on each side of any
 * pass-through pair. An output pass-through is mapped back to the input pass-through of the same
 * kind in the same group, and an input pass-through is fanned out to every output pass-through of
 * that group, always matching channels by port SideIndex. Audio follows left (input) and right
 * (output) ports, and logic follows top (input) and bottom (output) ports. The traversals fill
 * FlowNodes, raise node levels downstream, and gather linked signal paths, asking each module
 * through CheckingLinkSignal whether a hop may be taken. Every method of UtilView is static and
 * keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Node;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// A holder of static helpers only; no fields, so calls may come in any order and from any
    /// caller without setup.
    /// </summary>
    public class UtilView
    {
        #region IsAncestor

        /// <summary>
        /// Depth-first search up the Sources chain of nodeChild. The result is true as soon as
        /// nodeAncestor appears at any depth. A node with no Sources returns false, and a node
        /// counts as its own ancestor only if it turns up in its own source chain.
        /// </summary>
        public static bool IsAncestor(INode nodeAncestor, INode nodeChild)
        {
            foreach (INode node in nodeChild.Sources)
            {
                if (node == nodeAncestor)
                    return true;
                else if (IsAncestor(nodeAncestor, node))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Tells whether toNode lies upstream of fromNode, following the real wiring. For an
        /// ordinary node it checks every left (audio) and top (logic) input. For a pass-through
        /// output it jumps to the matching input pass-through channel. The indices matter only at
        /// pass-throughs; between ordinary nodes any port reaching toNode counts.
        /// </summary>
        public static bool IsAncestor(CModuleNode toNode, int toIndex, CModuleNode fromNode, int fromIndex)
        {

            // An output pass-through has no inputs of its own; the signal on its output channel k
            // comes from channel k of the paired input pass-through in the same group.
            if (IsPassThroughNode(fromNode))
            {//如果源是一个 PassThrough
                CModuleNode inNode = FindPassThroughInByOut(fromNode);
                // Reaching the input pass-through on the same channel ends the search. Example:
                // toNode is the input pass-through with toIndex 2; fromIndex 2 gives true, while
                // fromIndex 3 carries on upward through that node's channel 3 feeder.
                if (inNode == toNode && fromIndex == toIndex)//如果目标 节点 通道 都相等
                    return true;
                CPortLinkEnumerator it;
                // Audio pass-through channels enter on the left side and logic ones on the top
                // side, so the side is picked by kind.
                if (IsAudioPassThroughNode(fromNode))
                    it = inNode.LeftPorts[fromIndex].Links;
                else
                    it = inNode.TopPorts[fromIndex].Links;

                // Only the first link on the channel is examined, and an unlinked channel ends
                // this branch with false.
                if (it.MoveNext())
                {
                    CLink link = it.Current as CLink;
                    CModuleNode fm = link.FromNode as CModuleNode;
                    // The SideIndex of the upstream output port becomes the next fromIndex, so a
                    // further pass-through hop picks the matching channel.
                    int n = (link.FromPort as UnitNodePort).SideIndex;
                    if (IsAncestor(toNode, toIndex, fm, n))
                        return true;
                }
            }
            else
            {
                // An ordinary node matches on identity alone, whatever port toIndex names.
                if (fromNode == toNode)
                    return true;
                // check left ports
                foreach (UnitNodePort port in fromNode.LeftPorts)
                {
                    // Each left port is a possible audio feeder; only its first link is followed,
                    // and the recursion continues from that link's source node.
                    CPortLinkEnumerator it = port.Links;
                    if (it.MoveNext())
                    {
                        CLink link = it.Current as CLink;
                        CModuleNode fm = link.FromNode as CModuleNode;
                        int n = (link.FromPort as UnitNodePort).SideIndex;
                        if (IsAncestor(toNode, toIndex, fm, n))
                            return true;
                    }
                }
                // check top ports
                foreach (UnitNodePort port in fromNode.TopPorts)
                {
                    // Top ports are scanned as well, so a logic feeder can also make toNode an
                    // ancestor.
                    CPortLinkEnumerator it = port.Links;
                    if (it.MoveNext())
                    {
                        CLink link = it.Current as CLink;
                        CModuleNode fm = link.FromNode as CModuleNode;
                        int n = (link.FromPort as UnitNodePort).SideIndex;
                        if (IsAncestor(toNode, toIndex, fm, n))
                            return true;
                    }
                }
            }


            // Reached when no followed feeder leads back to toNode.
            return false;
        }
        #endregion

        /// <summary>
        /// Membership test over a fixed list of every module type that carries audio, including
        /// sources, sinks, mixers, EQs, filters, crossovers, dynamics, routers, delay and level
        /// controls. Any type not listed, such as pure logic modules, pass-throughs or text, gives
        /// false. Some types here, such as the auto mixer and the ducker, also appear in the logic
        /// lists, so the categories overlap.
        /// </summary>
        public static bool IsAudioNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.DM_Input_10_Channel
                || moduleType == EnumModuleType.Generator_Tone
                || moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White
                || moduleType == EnumModuleType.UltraNet_In
                || moduleType == EnumModuleType.USB_Input
                || moduleType == EnumModuleType.Dante_In

                || moduleType == EnumModuleType.DM_Output_6_Channel
                || moduleType == EnumModuleType.DM_AEC_Ref_8_Channel
                || moduleType == EnumModuleType.Meter_Sig_Present
                || moduleType == EnumModuleType.Meter_Peak
                || moduleType == EnumModuleType.Meter_RMS
                || moduleType == EnumModuleType.UltraNet_Out
                || moduleType == EnumModuleType.USB_Output
                || moduleType == EnumModuleType.Dante_Out

                || moduleType == EnumModuleType.DM_AEC

                || moduleType == EnumModuleType.Mixer_Auto
                || moduleType == EnumModuleType.Mixer_Standard
                || moduleType == EnumModuleType.Mixer_Matrix
                || moduleType == EnumModuleType.Mixer_Matrix_wDelay
                || moduleType == EnumModuleType.Mixer_Matrix_Stereo
                || moduleType == EnumModuleType.Mixer_Matrix_wDelay_Stereo
                || moduleType == EnumModuleType.Mixer_Room_Combiner
                || moduleType == EnumModuleType.Mixer_Auto_GainSharing

                || moduleType == EnumModuleType.Equalizer_Band_Parametric
                || moduleType == EnumModuleType.Equalizer_Octave_1_3
                || moduleType == EnumModuleType.Equalizer_Octave_2_3
                || moduleType == EnumModuleType.Equalizer_Octave_1
                || moduleType == EnumModuleType.Equalizer_Feedback_Suppressor

                || moduleType == EnumModuleType.Filter_HighPass_24
                || moduleType == EnumModuleType.Filter_HighPass_48
                || moduleType == EnumModuleType.Filter_LowPass_24
                || moduleType == EnumModuleType.Filter_LowPass_48
                || moduleType == EnumModuleType.Filter_HighShelf
                || moduleType == EnumModuleType.Filter_LowShelf
                || moduleType == EnumModuleType.Filter_Band_All_Pass

                || moduleType == EnumModuleType.Crossover_2_Way_24
                || moduleType == EnumModuleType.Crossover_2_Way_48
                || moduleType == EnumModuleType.Crossover_3_Way_24
                || moduleType == EnumModuleType.Crossover_3_Way_48
                || moduleType == EnumModuleType.Crossover_4_Way_24
                || moduleType == EnumModuleType.Crossover_4_Way_48

                || moduleType == EnumModuleType.Dynamic_Leveler
                || moduleType == EnumModuleType.Dynamic_CompLimiter
                || moduleType == EnumModuleType.Dynamic_Ducker
                || moduleType == EnumModuleType.Dynamic_Noise_Gate
                || moduleType == EnumModuleType.Dynamic_ANC
                || moduleType == EnumModuleType.Dynamic_AGC

                || moduleType == EnumModuleType.Module_Router
                || moduleType == EnumModuleType.Router_SourceSelection
                || moduleType == EnumModuleType.Router_SourceSelection_Stereo

                || moduleType == EnumModuleType.Module_Delay

                || moduleType == EnumModuleType.Control_Level
                || moduleType == EnumModuleType.Control_Level_ganged
                || moduleType == EnumModuleType.Control_Level_Inc_Dec
                || moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                || moduleType == EnumModuleType.Control_Level_Ramp
                || moduleType == EnumModuleType.Control_Level_Ramp_ganged
                || moduleType == EnumModuleType.Control_Invert
                || moduleType == EnumModuleType.Control_Invert_ganged
                || moduleType == EnumModuleType.Control_Mute
                || moduleType == EnumModuleType.Control_Mute_ganged

                || moduleType == EnumModuleType.AudioPlayer
                || moduleType == EnumModuleType.AudioRecorder
                ;
        }

        /// <summary>
        /// The same set as the union of IsAudioBeginNode and IsAudioEndNode, kept as its own list;
        /// a type added to either of those must be added here too or the answers drift apart.
        /// </summary>
        public static bool IsAudioBeginOrEndNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.DM_Input_10_Channel
                || moduleType == EnumModuleType.Generator_Tone
                || moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White
                || moduleType == EnumModuleType.UltraNet_In
                || moduleType == EnumModuleType.USB_Input
                || moduleType == EnumModuleType.Dante_In

                || moduleType == EnumModuleType.DM_Output_6_Channel
                || moduleType == EnumModuleType.DM_AEC_Ref_8_Channel
                || moduleType == EnumModuleType.Meter_Sig_Present
                || moduleType == EnumModuleType.Meter_Peak
                || moduleType == EnumModuleType.Meter_RMS
                || moduleType == EnumModuleType.UltraNet_Out
                || moduleType == EnumModuleType.USB_Output
                || moduleType == EnumModuleType.Dante_Out

                || moduleType == EnumModuleType.AudioPlayer
                || moduleType == EnumModuleType.AudioRecorder
                ;
        }

        /// <summary>
        /// The node overloads read node.Module.ModuleProto.ModuleType, so the node, its module and
        /// its prototype must be set.
        /// </summary>
        public static bool IsAudioBeginOrEndNode(CModuleNode node)
        {
            return IsAudioBeginOrEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Types that start an audio path (inputs, generators and the player); they have no audio
        /// feeder to trace.
        /// </summary>
        public static bool IsAudioBeginNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.DM_Input_10_Channel
                || moduleType == EnumModuleType.Generator_Tone
                || moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White
                || moduleType == EnumModuleType.UltraNet_In
                || moduleType == EnumModuleType.USB_Input
                || moduleType == EnumModuleType.Dante_In
                || moduleType == EnumModuleType.AudioPlayer
                ;
        }

        public static bool IsAudioBeginNode(CModuleNode node)
        {
            return IsAudioBeginNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Types that end an audio path (outputs, meters, the AEC reference and the recorder).
        /// Meter_Sig_Present is also a logic begin node, so it can sit at the end of audio and the
        /// start of logic at once.
        /// </summary>
        public static bool IsAudioEndNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.DM_Output_6_Channel
                || moduleType == EnumModuleType.DM_AEC_Ref_8_Channel
                || moduleType == EnumModuleType.Meter_Sig_Present
                || moduleType == EnumModuleType.Meter_Peak
                || moduleType == EnumModuleType.Meter_RMS
                || moduleType == EnumModuleType.UltraNet_Out
                || moduleType == EnumModuleType.USB_Output
                || moduleType == EnumModuleType.Dante_Out
                || moduleType == EnumModuleType.AudioRecorder
                ;
        }

        public static bool IsAudioEndNode(CModuleNode node)
        {
            return IsAudioEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Types that handle logic only: gates, state, delay, flip-flop, logic meter, GPIO, command
        /// strings and calendar. The audio player and recorder are logic end nodes but are not
        /// listed here.
        /// </summary>
        public static bool IsPureLogicNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.Control_Logic_AND
                   || moduleType == EnumModuleType.Control_Logic_NAND
                   || moduleType == EnumModuleType.Control_Logic_NOR
                   || moduleType == EnumModuleType.Control_Logic_NOT
                   || moduleType == EnumModuleType.Control_Logic_OR
                   || moduleType == EnumModuleType.Control_Logic_State
                   || moduleType == EnumModuleType.Control_Logic_XOR
                   || moduleType == EnumModuleType.Control_Logic_Delay
                   || moduleType == EnumModuleType.Control_Flip_Flop
                   || moduleType == EnumModuleType.Meter_Logic
                   || moduleType == EnumModuleType.GPIO_Select
                   || moduleType == EnumModuleType.GPIO_Logic_Output
                   || moduleType == EnumModuleType.CommandString
                   || moduleType == EnumModuleType.CommandStringExtend
                   || moduleType == EnumModuleType.Calendar
                   ;
        }
        /// <summary>
        /// Types whose bottom ports emit logic. Ducker, room combiner, CommandStringExtend and one
        /// amplifier type are also in IsLogicEndNode, so they can be both a start and an end of a
        /// logic flow.
        /// </summary>
        public static bool IsLogicBeginNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.Mixer_Auto
                   || moduleType == EnumModuleType.Control_Logic_State
                   || moduleType == EnumModuleType.Dynamic_Ducker
                   || moduleType == EnumModuleType.GPIO_Select
                   || moduleType == EnumModuleType.Dynamic_AGC
                   || moduleType == EnumModuleType.CP8000
                   || moduleType == EnumModuleType.CPE8000
                   || moduleType == EnumModuleType.Mixer_Room_Combiner
                   || moduleType == EnumModuleType.CommandStringExtend
                   || moduleType == EnumModuleType.Calendar
                   || moduleType == EnumModuleType.Amplifiers_D_Series_Lake//D系列不包含DSP
                   || moduleType == EnumModuleType.Meter_Sig_Present;// 增加 Meter_Sig_Present 作为逻辑端 方便计算级联公式
        }

        public static bool IsLogicBeginNode(CModuleNode node)
        {
            return IsLogicBeginNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Types whose top ports take logic in, closing a logic flow.
        /// </summary>
        public static bool IsLogicEndNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.Control_Level_Inc_Dec
                   || moduleType == EnumModuleType.Control_Level_Inc_Dec_ganged
                   || moduleType == EnumModuleType.Control_Level_Ramp
                   || moduleType == EnumModuleType.Control_Level_Ramp_ganged
                   || moduleType == EnumModuleType.Control_Mute
                   || moduleType == EnumModuleType.Control_Mute_ganged
                   || moduleType == EnumModuleType.Dynamic_Ducker
                   || moduleType == EnumModuleType.Meter_Logic
                   || moduleType == EnumModuleType.Control_Preset_Button
                   || moduleType == EnumModuleType.GPIO_Logic_Output
                   || moduleType == EnumModuleType.Mixer_Room_Combiner
                   || moduleType == EnumModuleType.CommandString
                   || moduleType == EnumModuleType.CommandStringExtend
                   || moduleType == EnumModuleType.Amplifiers_D_Series_Lake
                   || moduleType == EnumModuleType.AudioPlayer
                   || moduleType == EnumModuleType.AudioRecorder;
        }

        public static bool IsLogicEndNode(CModuleNode node)
        {
            return IsLogicEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// True only for a type that is both logic-only and a logic begin or end. Example:
        /// Control_Logic_State is a begin node and pure, so true; Mixer_Auto is a begin node but
        /// not pure, so false; Control_Logic_AND is pure but neither begin nor end, so false.
        /// </summary>
        public static bool IsPureLogicBeginOrEndNode(EnumModuleType moduleType)
        {
            return (IsLogicBeginNode(moduleType) || IsLogicEndNode(moduleType))
                    && IsPureLogicNode(moduleType);
        }

        /// <summary>
        /// Types treated on their own. Several also sit in the logic lists (Control_Preset_Button
        /// and CommandString as ends, the CP types as begins), so callers that test this first see
        /// them as independent.
        /// </summary>
        public static bool IsIndepentNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.Control_Preset_Button
                || moduleType == EnumModuleType.Module_Text
                || moduleType == EnumModuleType.GPIO_Volume
                || moduleType == EnumModuleType.CP8000
                || moduleType == EnumModuleType.CPE8000
                || moduleType == EnumModuleType.CommandString;
        }

        /// <summary>
        /// The four pass-through types, audio and logic, input and output; the narrower checks
        /// below split this set by side and by kind.
        /// </summary>
        public static bool IsPassThroughModule(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_In
                || moduleType == EnumModuleType.PassThrough_Audio_Out
                || moduleType == EnumModuleType.PassThrough_Logic_In
                || moduleType == EnumModuleType.PassThrough_Logic_Out;
        }

        /// <summary>
        /// Input-side pass-throughs, which receive the signal entering a group.
        /// </summary>
        public static bool IsPassThroughInModule(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_In
                || moduleType == EnumModuleType.PassThrough_Logic_In;
        }

        /// <summary>
        /// Output-side pass-throughs, which hand the group's signal onward.
        /// </summary>
        public static bool IsPassThroughOutNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_Out
            || moduleType == EnumModuleType.PassThrough_Logic_Out;
        }

        /// <summary>
        /// Resolves through the node's module; all the node overloads below need Module and
        /// ModuleProto to be set.
        /// </summary>
        public static bool IsPassThroughNode(CModuleNode node)
        {
            return IsPassThroughModule(node.Module);
        }

        public static bool IsPassThroughModule(CModule module)
        {
            return IsPassThroughModule(module.ModuleProto.ModuleType);
        }

        public static bool IsPassThroughInModule(CModule module)
        {
            return IsPassThroughInModule(module.ModuleProto.ModuleType);
        }

        public static bool IsPassThroughInNode(CModuleNode node)
        {
            return IsPassThroughInModule(node.Module);
        }

        public static bool IsPassThroughOutNode(CModuleNode node)
        {
            return IsPassThroughOutNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Audio pass-throughs of either side; the walks use this to choose left/right ports over
        /// top/bottom ones.
        /// </summary>
        public static bool IsAudioPassThroughNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_In
                || moduleType == EnumModuleType.PassThrough_Audio_Out;
        }

        public static bool IsAudioPassThroughNode(CModuleNode node)
        {
            return IsAudioPassThroughNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Logic pass-throughs of either side, routed through top and bottom ports.
        /// </summary>
        public static bool IsLogicPassThroughNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Logic_In
                   || moduleType == EnumModuleType.PassThrough_Logic_Out;
        }

        public static bool IsLogicPassThroughNode(CModuleNode node)
        {
            return IsLogicPassThroughNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// True for the two module types it lists and for no other.
        /// </summary>
        public static bool IsDanteModule(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.Dante_In
                   || moduleType == EnumModuleType.Dante_Out;
        }

        /// <summary>
        /// Walks upstream through real left-side feeders. Every visited node goes into middleNodes,
        /// and each node with no real feeder is added to listFirstNodes. The set removes repeats,
        /// but the list does not: a source reached by two paths, for example feeding two inputs of
        /// one mixer, is added twice. A start node with no feeder is its own first node.
        /// </summary>
        public static void GetAudioFirstAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            middleNodes.Add(node);
            List<CModuleNode> listFirst = GetLeftRealFromNodes(node);
            if (listFirst.Count == 0)
                listFirstNodes.Add(node);
            else
            {
                foreach (var first in listFirst)
                    GetAudioFirstAndMiddleRealNodes(first, listFirstNodes, middleNodes);
            }
        }
        /// <summary>
        /// Audio search runs upstream only, so LastNodes stays empty and AllNodes holds the search
        /// node and everything feeding it.
        /// </summary>
        public static FlowNodes GetAudioFlowNodes(CModuleNode node)
        {
            FlowNodes flowNodes = new FlowNodes()
                                  {
                                      SearchNode = node
                                  };
            GetAudioFirstAndMiddleRealNodes(node, flowNodes.FirstNodes, flowNodes.AllNodes);
            return flowNodes;
        }
        /// <summary>
        /// Logic search runs both ways. Both walks add into the same AllNodes set, so the search
        /// node, visited by both, is kept once.
        /// </summary>
        public static FlowNodes GetLogicFlowNodes(CModuleNode node)
        {
            FlowNodes flowNodes = new FlowNodes()
            {
                SearchNode = node
            };
            GetLogicFirstAndMiddleRealNodes(node, flowNodes.FirstNodes, flowNodes.AllNodes);
            GetLogicLastAndMiddleRealNodes(node, flowNodes.LastNodes, flowNodes.AllNodes);
            return flowNodes;
        }
        /// <summary>
        /// Like the audio walk but through top ports, using GetTopRealFromNodes for real logic
        /// feeders.
        /// </summary>
        public static void GetLogicFirstAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            middleNodes.Add(node);
            List<CModuleNode> listFirst = GetTopRealFromNodes(node);
            if (listFirst.Count == 0)
                listFirstNodes.Add(node);
            else
            {
                foreach (var first in listFirst)
                    GetLogicFirstAndMiddleRealNodes(first, listFirstNodes, middleNodes);
            }
        }

        /// <summary>
        /// Starts from a link instead of a node. A non-logic link is skipped, and so is one whose
        /// real source resolves to null (for example through an unlinked pass-through channel), so
        /// both lists are left unchanged.
        /// </summary>
        public static void GetLogicFirstAndMiddleRealNodes(CLink link, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            if (!IsLogicLink(link))
                return;
            CModuleNode fromNode = GetRealFromNodeOfLink(link);
            if (fromNode == null)
                return;
            GetLogicFirstAndMiddleRealNodes(fromNode, listFirstNodes, middleNodes);
        }

        /// <summary>
        /// Downstream counterpart through bottom ports: nodes with no real logic target become last
        /// nodes, and every node passed is added to middleNodes.
        /// </summary>
        public static void GetLogicLastAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listLastNodes, HashSet<CModuleNode> middleNodes)
        {
            middleNodes.Add(node);
            List<CModuleNode> listLast = GetBottomRealToNodes(node);
            if (listLast.Count == 0)
                listLastNodes.Add(node);
            else
            {
                foreach (var last in listLast)
                    GetLogicLastAndMiddleRealNodes(last, listLastNodes, middleNodes);
            }
        }
        /// <summary>
        /// Collects the leaf logic targets reached from a link without gathering middle nodes. A
        /// non-logic link adds nothing; each real target with no bottom output is itself a last
        /// node.
        /// </summary>
        public static void GetLogicLastRealNodes(CLink link, List<CModuleNode> listLastRealNodes)
        {
            if (!IsLogicLink(link))
                return;
            List<CModuleNode> toNodes = new List<CModuleNode>();
            GetRealToNodesOfLink(link, toNodes);
            foreach (CModuleNode toRealNode in toNodes)
            {
                GetLogicLastRealNodes(toRealNode, listLastRealNodes);
            }
        }
        /// <summary>
        /// Recursive step: a node with no real bottom target is a leaf; otherwise each target is
        /// explored. Repeats are kept.
        /// </summary>
        public static void GetLogicLastRealNodes(CModuleNode realNode, List<CModuleNode> listLastRealNodes)
        {
            List<CModuleNode> listRealLast = GetBottomRealToNodes(realNode);
            if (listRealLast.Count == 0)
                listLastRealNodes.Add(realNode);
            else
            {
                foreach (var last in listRealLast)
                    GetLogicLastRealNodes(last, listLastRealNodes);
            }
        }
        /// <summary>
        /// One entry per incoming link on the left ports, after resolving pass-throughs; a source
        /// is listed again for each link it has into this node, and links whose source resolves to
        /// null are dropped.
        /// </summary>
        public static List<CModuleNode> GetLeftRealFromNodes(CModuleNode node)
        {
            List<CModuleNode> lstNodes = new List<CModuleNode>();
            foreach (UnitNodePort port in node.LeftPorts)
            {//逐个判断输入端口
                CPortFilteredLinkEnumerator it = port.SourceLinks;//回溯所有输入端
                while (it.MoveNext())//逐个便利
                {
                    CLink link = it.Current;
                    CModuleNode fromNode = GetRealFromNodeOfLink(link);
                    if (fromNode != null)
                        lstNodes.Add(fromNode);
                }
            }
            return lstNodes;
        }
        /// <summary>
        /// Real targets of every outgoing right-port link; a link into an input pass-through can
        /// add several nodes, one for each real block behind the group's outputs.
        /// </summary>
        public static List<CModuleNode> GetRightRealToNodes(CModuleNode node)
        {
            List<CModuleNode> lstNodes = new List<CModuleNode>();
            foreach (UnitNodePort port in node.RightPorts)
            {
                CPortFilteredLinkEnumerator it = port.DestinationLinks;
                while (it.MoveNext())
                {
                    CLink link = it.Current;
                    GetRealToNodesOfLink(link, lstNodes);
                }
            }
            return lstNodes;
        }
        /// <summary>
        /// A node counts as an audio head when none of its left-port links leads to a real source,
        /// which also holds when it is fed only through an unlinked pass-through channel.
        /// </summary>
        public static bool IsAudioFirstRealNode(CModuleNode node)
        {//如果左端没有，就是音频的头结点
            List<CModuleNode> lstNodes = GetLeftRealFromNodes(node);
            return lstNodes.Count == 0;
        }

        /// <summary>
        /// 根据直通输出找直通输入(逻辑，音频共用)
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static CModuleNode FindPassThroughInByOut(CModuleNode node)
        {
            // Returns the first pass-through input of the same kind in the group, not one matched by
            // index. This assumes a group holds one input pass-through of each kind. The result is null
            // when there is none, and callers dereference it without a check.
            foreach (CModule m in node.Module.Group.Modules)
                if (IsPassThroughInModule(m)
                   && IsAudioPassThroughNode(m.ModuleProto.ModuleType) == IsAudioPassThroughNode(node))
                    return m.Node;
            return null;
        }
        /// <summary>
        /// 根据直通输入找多个直通输出直接(逻辑，音频共用)
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private static CModuleNode[] FindPassThroughOutsByIn(CModuleNode node)
        {
            // Gathers every output pass-through in the group, audio and logic alike, without
            // comparing kind with the input node; the callers pick each output's ports from that
            // output's own kind.
            List<CModuleNode> nodeList = new List<CModuleNode>();
            foreach (CModule m in node.Module.Group.Modules)
            {
                if (m.ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out
                    || m.ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
                {
                    nodeList.Add(m.Node);
                }
            }
            return nodeList.ToArray();
        }

        /// <summary>
        /// Resolves where a link's signal really comes from, skipping any chain of pass-throughs.
        /// For a pass-through output, channel k maps to channel k of the paired input (left side
        /// for audio, top for logic), and the first link there is followed recursively. Example:
        /// block B feeds a group's audio input channel 1, and the output channel 1 feeds C; for the
        /// link into C, SideIndex 1 leads to B. The result is null when FromPort is not a
        /// UnitNodePort, its node is not a CModuleNode, or the paired channel has no link.
        /// </summary>
        public static CModuleNode GetRealFromNodeOfLink(CLink link)
        {
            UnitNodePort uport = link.FromPort as UnitNodePort;
            if (uport != null)
            {
                CModuleNode fromNode = uport.Node as CModuleNode;
                if (fromNode != null)
                {
                    if (IsAudioPassThroughNode(fromNode))
                    {
                        CModuleNode mateInNode = FindPassThroughInByOut(fromNode);
                        // Only the first link on the paired channel is used; further links on that
                        // channel are not considered.
                        CPortLinkEnumerator it3 = mateInNode.LeftPorts[uport.SideIndex].Links;
                        if (it3.MoveNext())
                        {
                            var fromLink = it3.Current as CLink;
                            return GetRealFromNodeOfLink(fromLink);
                        }
                    }
                    else if (IsLogicPassThroughNode(fromNode))
                    {
                        CModuleNode mateInNode = FindPassThroughInByOut(fromNode);
                        CPortLinkEnumerator it3 = mateInNode.TopPorts[uport.SideIndex].Links;
                        if (it3.MoveNext())
                        {
                            var fromLink = it3.Current as CLink;
                            return GetRealFromNodeOfLink(fromLink);
                        }
                    }
                    else
                        return fromNode;
                }
            }
            return null;
        }
        /// <summary>
        /// Same walk as GetRealFromNodeOfLink, but returns the real source port, so callers also
        /// get that port's SideIndex and side; null in the same cases.
        /// </summary>
        public static UnitNodePort GetRealFromPortOfLink(CLink link)
        {
            UnitNodePort uport = link.FromPort as UnitNodePort;
            if (uport != null)
            {
                CModuleNode fromNode = uport.Node as CModuleNode;
                if (fromNode != null)
                {
                    if (IsAudioPassThroughNode(fromNode))
                    {
                        CModuleNode mateInNode = FindPassThroughInByOut(fromNode);
                        CPortLinkEnumerator it3 = mateInNode.LeftPorts[uport.SideIndex].Links;
                        if (it3.MoveNext())
                        {
                            var fromLink = it3.Current as CLink;
                            return GetRealFromPortOfLink(fromLink);
                        }
                    }
                    else if (IsLogicPassThroughNode(fromNode))
                    {
                        CModuleNode mateInNode = FindPassThroughInByOut(fromNode);
                        CPortLinkEnumerator it3 = mateInNode.TopPorts[uport.SideIndex].Links;
                        if (it3.MoveNext())
                        {
                            var fromLink = it3.Current as CLink;
                            return GetRealFromPortOfLink(fromLink);
                        }
                    }
                    else
                        return uport;
                }
            }
            return null;
        }
        /// <summary>
        /// 取得某个线头端子连接的所有目标端口
        /// </summary>
        public static void GetRealToNodesOfLink(CLink link, List<CModuleNode> listToNodes)
        {
            // Appends rather than returns, so one list can gather the targets of many links. A
            // link into a pass-through input is expanded through every output pass-through of the
            // group on the same channel, following all links there, since one output may fan out.
            // A target that is not a UnitNodePort on a CModuleNode adds nothing.
            UnitNodePort uport = link.ToPort as UnitNodePort;
            if (uport != null)
            {
                CModuleNode toNode = uport.Node as CModuleNode;
                if (toNode != null)
                {

                    if (IsPassThroughNode(toNode))
                    {
                        CModuleNode[] outNodes = FindPassThroughOutsByIn(toNode);
                        foreach (var outNode in outNodes)//注：直通输入直接输出的方法不行，类型没有区分（音频，逻辑）,要找具体的直通输出节点
                        {
                            CPortLinkEnumerator it2;
                            // The side is chosen per output node, so a logic output is read on its
                            // bottom ports and an audio one on its right ports.
                            if (IsLogicPassThroughNode(outNode))
                                // LogicPassThrough
                                it2 = outNode.BottomPorts[uport.SideIndex].Links;
                            else
                                // AudioPassThrough
                                it2 = outNode.RightPorts[uport.SideIndex].Links;

                            while (it2.MoveNext())
                            {
                                CLink toLink = it2.Current as CLink;
                                GetRealToNodesOfLink(toLink, listToNodes);
                            }
                        }
                    }
                    else
                    {
                        listToNodes.Add(toNode);
                    }
                }
            }
        }
        /// <summary>
        /// Port version of GetRealToNodesOfLink with the same expansion, adding the real input
        /// ports so callers know which channel of each target is reached.
        /// </summary>
        public static void GetRealToPortsOfLink(CLink link, List<UnitNodePort> listToPorts)
        {
            UnitNodePort uport = link.ToPort as UnitNodePort;
            if (uport != null)
            {
                CModuleNode toNode = uport.Node as CModuleNode;
                if (toNode != null)
                {

                    if (IsPassThroughNode(toNode))
                    {
                        CModuleNode[] outNodes = FindPassThroughOutsByIn(toNode);
                        foreach (var outNode in outNodes)
                        {
                            CPortLinkEnumerator it2;
                            if (IsLogicPassThroughNode(outNode))
                                // LogicPassThrough
                                it2 = outNode.BottomPorts[uport.SideIndex].Links;
                            else
                                // AudioPassThrough
                                it2 = outNode.RightPorts[uport.SideIndex].Links;

                            while (it2.MoveNext())
                            {
                                CLink toLink = it2.Current as CLink;
                                GetRealToPortsOfLink(toLink, listToPorts);
                            }
                        }
                    }
                    else
                    {
                        listToPorts.Add(uport);
                    }
                }
            }
        }

        /// <summary>
        /// Wrapper giving a fresh list for a single link.
        /// </summary>
        public static List<UnitNodePort> GetRealToPortsOfLink(CLink link)
        {
            List<UnitNodePort> listToPorts = new List<UnitNodePort>();
            GetRealToPortsOfLink(link, listToPorts);
            return listToPorts;
        }


        /// <summary>
        /// Gathers the real target ports of every destination link of one output port, fanning out
        /// through pass-throughs.
        /// </summary>
        public static List<UnitNodePort> GetRealToPortsOfFromPort(UnitNodePort fromPort)
        {
            List<UnitNodePort> listToPorts = new List<UnitNodePort>();
            CPortFilteredLinkEnumerator it = fromPort.DestinationLinks;
            while (it.MoveNext())
            {
                var link = it.Current;
                GetRealToPortsOfLink(link, listToPorts);
            }
            return listToPorts;
        }

        /// <summary>
        /// 取得与上边端口直接连接的逻辑模块节点集
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static List<CModuleNode> GetTopRealFromNodes(CModuleNode node)
        {
            // Real logic feeders of the node, one entry per incoming top-port link, resolved
            // through pass-throughs; null sources are dropped.
            List<CModuleNode> lstNodes = new List<CModuleNode>();
            foreach (UnitNodePort port in node.TopPorts)
            {
                CPortFilteredLinkEnumerator it = port.SourceLinks;
                while (it.MoveNext())
                {
                    CLink link = it.Current;
                    CModuleNode fromNode = GetRealFromNodeOfLink(link);
                    if (fromNode != null)
                        lstNodes.Add(fromNode);
                }
            }
            return lstNodes;
        }
        /// <summary>
        /// 取得与下边端口直接连接的逻辑模块节点集
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static List<CModuleNode> GetBottomRealToNodes(CModuleNode node)
        {
            // Real logic targets of every bottom-port link, expanded through pass-throughs; one
            // pass-through link can add several nodes.
            List<CModuleNode> lstNodes = new List<CModuleNode>();
            foreach (UnitNodePort port in node.BottomPorts)
            {
                CPortFilteredLinkEnumerator it = port.DestinationLinks;
                while (it.MoveNext())
                {
                    CLink link = it.Current;
                    GetRealToNodesOfLink(link, lstNodes);
                }
            }
            return lstNodes;
        }
        /// <summary>
        /// 上面的端口有接线
        /// </summary>
        public static bool IsTopPortLinked(CModuleNode node)
        {
            // Looks only at incoming links on top ports; outgoing links are ignored.
            foreach (UnitNodePort port in node.TopPorts)
            {
                if (port.SourceLinksCount > 0)
                    return true;
            }
            return false;
        }
        /// <summary>
        /// Looks only at outgoing links on bottom ports; the counterpart of IsTopPortLinked for
        /// logic output.
        /// </summary>
        public static bool IsBottomPortLinked(CModuleNode node)
        {
            foreach (UnitNodePort port in node.BottomPorts)
            {
                if (port.DestinationLinksCount > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the node's level and pushes each real audio target downstream to at least one more,
        /// recursing only where a target's level has to rise; levels are never lowered here.
        /// Example: A set to 3 with B at 2 and C at 5 downstream: B becomes 4 and its targets are
        /// checked in turn, while C stays at 5 and its branch is not visited.
        /// </summary>
        public static void ChangeNodeLevel(CModuleNode srcNode, int level)
        {
            srcNode.Level = level;
            List<CModuleNode> lstNodes = GetRightRealToNodes(srcNode);
            foreach (CModuleNode toNode in lstNodes)
            {
                // A null entry in the target list is skipped.
                if (toNode == null)
                {
                    continue;
                }
                if (srcNode.Level >= toNode.Level)
                {
                    ChangeNodeLevel(toNode, srcNode.Level + 1);
                }
            }
        }

        /// <summary>
        /// Counts only UnitNode entries; links and any other selected objects are not counted.
        /// </summary>
        public static int GetNodesCount(CSelection sel)
        {
            int count = 0;
            foreach (CObject obj in sel)
            {
                if (obj is UnitNode)
                    count++;
            }
            return count;
        }

        /// <summary>
        /// 判断是否复制选中的模块节点集
        /// </summary>
        /// <param name="sel"></param>
        /// <returns></returns>
        public static bool IsAllNodesCopyable(CSelection sel)
        {//选中的集体中不能有PassThrough 
            // Every selected object raises count, nodes or not, so a selection of links only gives
            // true and an empty one gives false. Any UnitNode whose Copyable is false makes the
            // whole selection uncopyable.
            int count = 0;
            foreach (CObject obj in sel)
            {
                count++;
                if (obj is UnitNode)
                {
                    if (((UnitNode)obj).Copyable == false)
                        return false;
                }
            }
            return count > 0;
        }
        /// <summary>
        /// Returns the first CModuleNode in the selection's enumeration order, or null if there is
        /// none.
        /// </summary>
        public static CModuleNode GetFirstModule(CSelection sel)
        {
            foreach (CObject o in sel)
            {
                if (o is CModuleNode)
                    return o as CModuleNode;
            }
            return null;
        }

        /// <summary>
        /// 是否选中了一个连接线
        /// </summary>
        public static bool OneHorizontalLinkSelected(CSelection sel)
        {
            // True only for a selection of exactly one link whose source port is on the left or
            // right side, that is a horizontal audio link; logic links leave from top or bottom
            // and give false.
            if (sel.Count == 1)
            {
                CObject obj = sel.First;
                if (obj is CLink)
                {
                    CLink link = obj as CLink;
                    if (link != null)
                    {
                        lbeWhichSide whichSider = link.FromPort.WhichSideEnum;
                        if (whichSider == lbeWhichSide.eFrom_Left
                            || whichSider == lbeWhichSide.eFrom_Right)
                            return true;
                    }
                }
            }
            return false;
        }

        #region 组组合标记

        /// <summary>
        /// A link is logic when it leaves from a top or bottom port; OneHorizontalLinkSelected
        /// tests the left/right case.
        /// </summary>
        public static bool IsLogicLink(CLink link)
        {
            lbeWhichSide whichSide = link.FromPort.WhichSideEnum;
            return whichSide == lbeWhichSide.eFrom_Bottom
                || whichSide == lbeWhichSide.eFrom_Top;
        }

        /// <summary>
        /// Collects into oList the chain of links feeding oStartLink, walking upstream. The start
        /// link is added only when the list is empty, so the first call seeds it and the recursive
        /// calls, which pass a filled list, do not add it again. From an audio output pass-through
        /// it jumps to the first link on the paired input channel without asking any module.
        /// Otherwise each link on each linked left port of the source node is offered to the module
        /// through the check event and followed unless cancelled.
        /// </summary>
        public static void PickSignalLinksToLeft(CView oView, ILink oStartLink, List<ILink> oList)
        {
            if (oList.Count < 1)
                oList.Add(oStartLink);

            CModuleNode fromNode = oStartLink.FromNode as CModuleNode;
            int fromPort = (oStartLink.FromPort as UnitNodePort).SideIndex;
            if (IsAudioPassThroughNode(fromNode))
            {//直通 输出包直通输入
                CModuleNode inNode = FindPassThroughInByOut(fromNode);
                CPortLinkEnumerator it = inNode.LeftPorts[fromPort].Links;
                if (it.MoveNext())
                {
                    CLink link = it.Current as CLink;
                    oList.Add(link);
                    PickSignalLinksToLeft(oView, link, oList);
                }
            }
            else
            {
                // The port index i is passed into the event args so the module can judge which of
                // its inputs the signal would come through.
                for (int i = 0; i < fromNode.LeftPortsCount; i++)
                {
                    UnitNodePort portInst = fromNode.LeftPorts[i];
                    if (portInst.LinksCount > 0)
                    {//先检查自定义
                        foreach (ILink link in portInst.Links)
                        {
                            // The candidate link and its port come first and the start link and
                            // its port second; the final false marks the leftward search, while
                            // the rightward search passes true and swaps the order.
                            CCheckingSignalArgs e = new CCheckingSignalArgs(link, i, oStartLink, fromPort, false);
                            DesignView_CheckingLinkSignalEvent(e);
                            if (!e.Cancel)
                            {
                                oList.Add(link);
                                PickSignalLinksToLeft(oView, link, oList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downstream counterpart of PickSignalLinksToLeft, seeded the same way. When the target is
        /// a pass-through input, every output pass-through of the group is read on its right port
        /// with the same channel index, and all links there are taken without a check. Otherwise
        /// each link on each linked right port of the target node is offered to the check event.
        /// </summary>
        public static void PickSignalLinksToRight(CView oView, ILink oStartLink, List<ILink> oList)
        {

            if (oList.Count < 1)
                oList.Add(oStartLink);

            CModuleNode toNode = oStartLink.ToNode as CModuleNode;
            UnitNodePort uport = oStartLink.ToPort as UnitNodePort;
            int toFromPort = uport.SideIndex;
            if (IsPassThroughNode(toNode))
            {//找包裹
                CModuleNode[] outNodes = FindPassThroughOutsByIn(toNode);
                foreach (var outNode in outNodes)
                {
                    //比较端子号
                    CPortLinkEnumerator it = outNode.RightPorts[toFromPort].Links;
                    while (it.MoveNext())
                    {
                        CLink link = it.Current as CLink;
                        oList.Add(link);
                        PickSignalLinksToRight(oView, link, oList);
                    }
                }
            }
            else
            {
                for (int i = 0; i < toNode.RightPortsCount; i++)
                {
                    UnitNodePort portInst = toNode.RightPorts[i];
                    if (portInst.LinksCount > 0)
                    {
                        foreach (ILink link in portInst.Links)
                        {
                            // The start link and its port go first and the candidate second, so
                            // the module always sees the upstream link before the downstream one.
                            CCheckingSignalArgs e = new CCheckingSignalArgs(oStartLink, toFromPort, link, i, true);
                            DesignView_CheckingLinkSignalEvent(e);
                            if (!e.Cancel)
                            {
                                oList.Add(link);
                                PickSignalLinksToRight(oView, link, oList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 自定义 检查 串连信息履行框。
        /// </summary>
        private static void DesignView_CheckingLinkSignalEvent(Node.CCheckingSignalArgs e)
        {
            // Wraps the node-level event args in the module-level form. Only when IsValid holds is
            // the module asked; otherwise e.Cancel keeps whatever the constructor set.
            CCheckSignalArgs args = new CCheckSignalArgs(e);
            if (args.IsValid)
            {
                args.Module.CheckingLinkSignal(null, args);
                // Copies the module's decision back, so the caller skips the link when the module
                // cancels.
                e.Cancel = args.Cancel;
            }
        }

        #endregion

    }

    /// <summary>
    /// The blocks a signal flow through SearchNode reaches: where it starts, where it ends, and
    /// every block on the way (GetAudioFlowNodes, GetLogicFlowNodes).
    /// </summary>
    public class FlowNodes
    {
        /// <summary>
        /// The node the search started from; it is also present in AllNodes.
        /// </summary>
        public CModuleNode SearchNode;
        /// <summary>
        /// Upstream heads. This is a list, so a head reached by more than one path appears more
        /// than once.
        /// </summary>
        public List<CModuleNode> FirstNodes = new List<CModuleNode>();
        /// <summary>
        /// Downstream leaves; filled only by GetLogicFlowNodes, so it stays empty for an audio
        /// search.
        /// </summary>
        public List<CModuleNode> LastNodes = new List<CModuleNode>();
        /// <summary>
        /// Every node visited, each kept once, including the search node and both ends.
        /// </summary>
        public HashSet<CModuleNode> AllNodes = new HashSet<CModuleNode>();
    }
}
