/*
 * Static queries over a diagram of module nodes linked port to port: links whose from-port is on
 * the left or right side carry audio, and links from the top or bottom side carry logic. Module
 * types are sorted into overlapping sets (audio, begin, end, logic, pass-through). Most graph
 * walks resolve pass-through modules so that callers see the real modules on either side. Going
 * upstream, a link leaving a pass-through module continues from the In module of the same kind in
 * that group, at the same side index. Going downstream, a link entering a pass-through module fans
 * out to every Out module of that group at the same index. On top of these sit recursive
 * collectors of first, middle and last nodes, a level propagator, selection checks, and
 * signal-link pickers that ask each module through CheckingLinkSignal whether a path continues.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Node;

namespace IXRATOR
{
    /// <summary>
    /// All members are static and keep no state between calls, so each query reads the current
    /// diagram afresh.
    /// </summary>
    public class UtilView
    {
        /// <summary>
        /// Depth-first search over the Sources chain of nodeChild: true as soon as nodeAncestor
        /// appears as a direct source or as an ancestor of any source, false once every branch is
        /// exhausted.
        /// </summary>
        public static bool IsAncestor(INode nodeAncestor, INode nodeChild)
        {
            foreach (INode n in nodeChild.Sources)
            {
                if (n == nodeAncestor)
                    return true;
                // Recursing here makes the test transitive: with A as a source of B and B as a
                // source of C, IsAncestor(A, C) returns true through B.
                if (IsAncestor(nodeAncestor, n))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Port-aware upstream search that asks whether port toIndex of toNode feeds fromNode. The
        /// port index only matters when crossing a pass-through module. For ordinary modules,
        /// reaching toNode on any port counts.
        /// </summary>
        public static bool IsAncestor(CModuleNode toNode, int toIndex, CModuleNode fromNode, int fromIndex)
        {
            // Crossing a pass-through keeps the channel: an Out port at fromIndex maps to the In
            // module's input at the same index, and only that one input is followed.
            if (IsPassThroughNode(fromNode))
            {
                CModuleNode fromInNode = FindPassThroughInByOut(fromNode);
                // The In module itself can be the target, but only for the matching index. With
                // toIndex 2 and fromIndex 3, this test fails and the search continues further
                // upstream.
                if (fromInNode == toNode && fromIndex == toIndex)
                    return true;
                CPortLinkEnumerator portEnum;
                // Audio pass-throughs take their input on the left side and logic ones on the top
                // side.
                if (IsAudioPassThroughNode(fromNode))
                    portEnum = fromInNode.LeftPorts[fromIndex].Links;
                else
                    portEnum = fromInNode.TopPorts[fromIndex].Links;
                // Only the first link enumerated on the port is followed. Its from-port SideIndex
                // becomes the index for the next step, so a chain of pass-throughs keeps tracking
                // a single channel.
                if (portEnum.MoveNext())
                {
                    CLink link = portEnum.Current as CLink;
                    CModuleNode n = link.FromNode as CModuleNode;
                    int portIndex = (link.FromPort as UnitNodePort).SideIndex;
                    if (IsAncestor(toNode, toIndex, n, portIndex))
                        return true;
                }
            }
            else
            {
                // For an ordinary module, the port index is ignored: reaching toNode on any path
                // counts as a match.
                if (fromNode == toNode)
                    return true;
                // Every input port, left (audio) and then top (logic), is searched, each through
                // the first link its enumerator yields.
                foreach (UnitNodePort p in fromNode.LeftPorts)
                {
                    CPortLinkEnumerator portEnum = p.Links;
                    if (portEnum.MoveNext())
                    {
                        CLink link = portEnum.Current as CLink;
                        CModuleNode n = link.FromNode as CModuleNode;
                        int portIndex = (link.FromPort as UnitNodePort).SideIndex;
                        if (IsAncestor(toNode, toIndex, n, portIndex))
                            return true;
                    }
                }
                foreach (UnitNodePort p in fromNode.TopPorts)
                {
                    CPortLinkEnumerator portEnum = p.Links;
                    if (portEnum.MoveNext())
                    {
                        CLink link = portEnum.Current as CLink;
                        CModuleNode n = link.FromNode as CModuleNode;
                        int portIndex = (link.FromPort as UnitNodePort).SideIndex;
                        if (IsAncestor(toNode, toIndex, n, portIndex))
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Membership test over a fixed list of types. It contains every type in IsAudioBeginNode
        /// and IsAudioEndNode, plus the mixers, equalizers, filters, crossovers, dynamics, routers,
        /// delay and level/mute/invert controls.
        /// </summary>
        public static bool IsAudioNode(EnumModuleType moduleType) {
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
                || moduleType == EnumModuleType.Control_Mute_ganged;
        }

        /// <summary>
        /// Exactly the union of the IsAudioBeginNode and IsAudioEndNode lists (7 begin types plus 8
        /// end types), written out in full. Any type added to either of those must be added here
        /// too to keep them consistent.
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
                || moduleType == EnumModuleType.Dante_Out;
        }

        /// <summary>
        /// Reads the type from node.Module.ModuleProto, as do every CModuleNode overload in this
        /// class.
        /// </summary>
        public static bool IsAudioBeginOrEndNode(CModuleNode node)
        {
            return IsAudioBeginOrEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// The seven input and generator types. Inside the GetAudio* collectors, a chain begins
        /// wherever a node has no real left-side source, whatever its type.
        /// </summary>
        public static bool IsAudioBeginNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.DM_Input_10_Channel
                || moduleType == EnumModuleType.Generator_Tone
                || moduleType == EnumModuleType.Generator_Pink
                || moduleType == EnumModuleType.Generator_White
                || moduleType == EnumModuleType.UltraNet_In
                || moduleType == EnumModuleType.USB_Input
                || moduleType == EnumModuleType.Dante_In;
        }

        public static bool IsAudioBeginNode(CModuleNode node)
        {
            return IsAudioBeginNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// The eight output and meter types. None of them appears in IsAudioBeginNode.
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
                || moduleType == EnumModuleType.Dante_Out;
        }

        public static bool IsAudioEndNode(CModuleNode node)
        {
            return IsAudioEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Logic-only types. Several also belong to other sets: Control_Logic_State and GPIO_Select
        /// are logic begin types, Meter_Logic and GPIO_Logic_Output are logic end types, and
        /// CommandString is a logic end type and an independent type as well.
        /// </summary>
        public static bool IsPureLogicNode(EnumModuleType moduleType) {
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
                || moduleType == EnumModuleType.CommandString;
        }

        /// <summary>
        /// The sets overlap: Mixer_Auto and Dynamic_AGC are also audio types, CP8000 and CPE8000
        /// are also independent types, and Dynamic_Ducker and Mixer_Room_Combiner are logic end
        /// types too. No caller can treat begin and end as exclusive.
        /// </summary>
        public static bool IsLogicBeginNode(EnumModuleType moduleType) {
            return moduleType == EnumModuleType.Mixer_Auto
                || moduleType == EnumModuleType.Control_Logic_State
                || moduleType == EnumModuleType.Dynamic_Ducker
                || moduleType == EnumModuleType.GPIO_Select
                || moduleType == EnumModuleType.Dynamic_AGC
                || moduleType == EnumModuleType.CP8000
                || moduleType == EnumModuleType.CPE8000
                || moduleType == EnumModuleType.Mixer_Room_Combiner;
        }

        public static bool IsLogicBeginNode(CModuleNode node) {
            return IsLogicBeginNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Besides the pure logic types listed here, this set holds audio control types (level
        /// increment/decrement, ramp and mute, with their ganged forms), and Dynamic_Ducker and
        /// Mixer_Room_Combiner, which are also logic begin types.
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
                || moduleType == EnumModuleType.CommandString;
        }

        public static bool IsLogicEndNode(CModuleNode node)
        {
            return IsLogicEndNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// Fixed list of six types. Control_Preset_Button, CP8000, CPE8000 and CommandString also
        /// appear in the logic sets above.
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
        /// All four pass-through types, In and Out, audio and logic. The In/Out and audio/logic
        /// tests below each split this set in two.
        /// </summary>
        public static bool IsPassThroughNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_In
                || moduleType == EnumModuleType.PassThrough_Audio_Out
                || moduleType == EnumModuleType.PassThrough_Logic_In
                || moduleType == EnumModuleType.PassThrough_Logic_Out;
        }

        /// <summary>
        /// In modules are the entry points that FindPassThroughInByOut searches a group for.
        /// </summary>
        public static bool IsPassThroughInNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_In
                || moduleType == EnumModuleType.PassThrough_Logic_In;
        }

        public static bool IsPassThroughOutNode(EnumModuleType moduleType)
        {
            return moduleType == EnumModuleType.PassThrough_Audio_Out
                || moduleType == EnumModuleType.PassThrough_Logic_Out;
        }

        public static bool IsPassThroughNode(CModuleNode node)
        {
            return IsPassThroughNode(node.Module.ModuleProto.ModuleType);
        }

        public static bool IsPassThroughInNode(CModuleNode node)
        {
            return IsPassThroughInNode(node.Module.ModuleProto.ModuleType);
        }

        public static bool IsPassThroughOutNode(CModuleNode node)
        {
            return IsPassThroughOutNode(node.Module.ModuleProto.ModuleType);
        }

        /// <summary>
        /// The kind test that decides the sides used when crossing a pass-through: left/right for
        /// audio, top/bottom for logic.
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
        /// Walks upstream over left (audio) ports through real source modules, ignoring
        /// pass-throughs. Each visited node goes into middleNodes, and each node without a real
        /// left source goes into listFirstNodes. For a chain A→B→C started at C, middleNodes ends
        /// as {C, B, A} and listFirstNodes as [A].
        /// </summary>
        public static void GetAudioFirstAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            // The start node itself counts as a middle node, and if it has no source it is also
            // the only first node.
            middleNodes.Add(node);
            List<CModuleNode> listFroms = GetLeftRealFromNodes(node);
            // Because middleNodes is a set, a node reached over two paths is stored there once.
            // listFirstNodes is a list, so a first node reached over two paths is added twice.
            if (listFroms.Count == 0)
            {
                listFirstNodes.Add(node);
            }
            else
            {
                foreach (CModuleNode n in listFroms)
                    GetAudioFirstAndMiddleRealNodes(n, listFirstNodes, middleNodes);
            }
        }

        /// <summary>
        /// The same walk as the audio version, but it follows top (logic) ports through
        /// GetTopRealFromNodes.
        /// </summary>
        public static void GetLogicFirstAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            middleNodes.Add(node);
            List<CModuleNode> listFroms = GetTopRealFromNodes(node);
            if (listFroms.Count == 0)
            {
                listFirstNodes.Add(node);
            }
            else
            {
                foreach (CModuleNode n in listFroms)
                    GetLogicFirstAndMiddleRealNodes(n, listFirstNodes, middleNodes);
            }
        }

        /// <summary>
        /// Entry point for a link: returns without touching either collection unless the link
        /// leaves a top or bottom port and resolves to a real source module.
        /// </summary>
        public static void GetLogicFirstAndMiddleRealNodes(CLink link, List<CModuleNode> listFirstNodes, HashSet<CModuleNode> middleNodes)
        {
            if (!IsLogicLink(link))
                return;
            // Starting from the link's real source means that, when the link leaves a pass-through
            // Out, the walk starts at the module feeding the matching In port.
            CModuleNode start = GetRealFromNodeOfLink(link);
            if (start == null)
                return;
            GetLogicFirstAndMiddleRealNodes(start, listFirstNodes, middleNodes);
        }

        /// <summary>
        /// Downstream counterpart of the logic collector: it follows bottom ports through
        /// GetBottomRealToNodes. A node with no real bottom destination lands in listLastNodes.
        /// </summary>
        public static void GetLogicLastAndMiddleRealNodes(CModuleNode node, List<CModuleNode> listLastNodes, HashSet<CModuleNode> middleNodes)
        {
            middleNodes.Add(node);
            List<CModuleNode> listFroms = GetBottomRealToNodes(node);
            if (listFroms.Count == 0)
            {
                listLastNodes.Add(node);
            }
            else
            {
                foreach (CModuleNode n in listFroms)
                    GetLogicLastAndMiddleRealNodes(n, listLastNodes, middleNodes);
            }
        }

        /// <summary>
        /// Finds the logic end points reached through a link. A link entering a pass-through can
        /// resolve to several real targets, and each target is then followed to its own leaves.
        /// </summary>
        public static void GetLogicLastRealNodes(CLink link, List<CModuleNode> listLastRealNodes)
        {
            if (!IsLogicLink(link))
                return;
            // GetRealToNodesOfLink appends to this list rather than returning one, so a fresh list
            // keeps the starting targets apart from the result list.
            List<CModuleNode> listStart = new List<CModuleNode>();
            GetRealToNodesOfLink(link, listStart);
            foreach(CModuleNode realNode in listStart)
            {
                GetLogicLastRealNodes(realNode, listLastRealNodes);
            }
        }

        /// <summary>
        /// Like GetLogicLastAndMiddleRealNodes without the middle set: only nodes with no real
        /// bottom destination are added, and a leaf reached along two paths is added twice.
        /// </summary>
        public static void GetLogicLastRealNodes(CModuleNode realNode, List<CModuleNode> listLastRealNodes)
        {
            List<CModuleNode> listFroms = GetBottomRealToNodes(realNode);
            if (listFroms.Count == 0)
            {
                listLastRealNodes.Add(realNode);
            }
            else
            {
                foreach (CModuleNode n in listFroms)
                    GetLogicLastRealNodes(n, listLastRealNodes);
            }
        }

        /// <summary>
        /// Collects the real source module of every incoming link on every left port, so one node
        /// is returned per resolvable link. A source feeding two left ports appears twice, and
        /// links whose source cannot be resolved add nothing.
        /// </summary>
        public static List<CModuleNode> GetLeftRealFromNodes(CModuleNode node)
        {
            List<CModuleNode> listFrom = new List<CModuleNode>();
            foreach (UnitNodePort p in node.LeftPorts)
            {
                // SourceLinks on an input port are the links arriving at it. These links, and not
                // the port itself, are resolved through any pass-through.
                CPortFilteredLinkEnumerator links = p.SourceLinks;
                while (links.MoveNext())
                {
                    CLink link = links.Current;
                    CModuleNode n = GetRealFromNodeOfLink(link);
                    if (n != null)
                        listFrom.Add(n);
                }
            }
            return listFrom;
        }

        /// <summary>
        /// Downstream counterpart over right ports. Each outgoing link can add several nodes, one
        /// for each real target behind a pass-through fan-out.
        /// </summary>
        public static List<CModuleNode> GetRightRealToNodes(CModuleNode node)
        {
            List<CModuleNode> listTo = new List<CModuleNode>();
            foreach (UnitNodePort p in node.RightPorts)
            {
                CPortFilteredLinkEnumerator links = p.DestinationLinks;
                while (links.MoveNext())
                {
                    CLink link = links.Current;
                    GetRealToNodesOfLink(link, listTo);
                }
            }
            return listTo;
        }

        /// <summary>
        /// True when no left-port link resolves to a real source. That covers a node with no audio
        /// input, and also one fed only through pass-throughs whose In ports are unlinked.
        /// </summary>
        public static bool IsAudioFirstRealNode(CModuleNode node)
        {
            List<CModuleNode> listFrom = GetLeftRealFromNodes(node);
            return listFrom.Count == 0;

        }

        /// <summary>
        /// Returns the first PassThrough_Audio_In or PassThrough_Logic_In module in the node's
        /// group of the node's own kind (audio or logic), so each group is expected to hold one
        /// such entry point per kind. The result is null when the group holds no such In module.
        /// </summary>
        private static CModuleNode FindPassThroughInByOut(CModuleNode node)
        {
            // Matching is by kind and In-ness only, not by port. If node is itself an In module,
            // the result is the first In of its kind in the group, which can be node itself.
            CModule[] modules = node.Module.Group.Modules;
            foreach (CModule m in modules)
                if (IsPassThroughInNode(m.ModuleProto.ModuleType)
                    && IsAudioPassThroughNode(m.ModuleProto.ModuleType) == IsAudioPassThroughNode(node))
                    return m.Node;
            return null;
        }

        /// <summary>
        /// Returns every PassThrough_Audio_Out and PassThrough_Logic_Out module in the node's
        /// group, in group order, whatever the kind of node. The result is an empty array when the
        /// group has none.
        /// </summary>
        private static CModuleNode[] FindPassThroughOutsByIn(CModuleNode node)
        {
            List<CModuleNode> list = new List<CModuleNode>();
            CModule[] modules = node.Module.Group.Modules;
            foreach (CModule m in modules)
            {
                if (m.ModuleProto.ModuleType == EnumModuleType.PassThrough_Audio_Out
                    || m.ModuleProto.ModuleType == EnumModuleType.PassThrough_Logic_Out)
                    list.Add(m.Node);
            }
            return list.ToArray();
        }

        /// <summary>
        /// Resolves the real module that drives a link, following pass-throughs back to the module
        /// that feeds them. Returns null when the from-port is not a UnitNodePort or its node is
        /// not a CModuleNode, and also when the matching In port has no incoming link.
        /// </summary>
        public static CModuleNode GetRealFromNodeOfLink(CLink link)
        {
            UnitNodePort fromPort = link.FromPort as UnitNodePort;
            if (fromPort != null)
            {
                CModuleNode n = fromPort.Node as CModuleNode;
                if (n != null)
                {
                    // An audio pass-through forwards its In module's left port at the same
                    // SideIndex. For a link leaving Out right port 1, the search continues from
                    // the first link on In left port 1, and recurses until it lands on an ordinary
                    // module.
                    if (IsAudioPassThroughNode(n))
                    {
                        CModuleNode fromInNode = FindPassThroughInByOut(n);
                        CPortLinkEnumerator portEnum = fromInNode.LeftPorts[fromPort.SideIndex].Links;
                        if (portEnum.MoveNext())
                        {
                            CLink inLink = portEnum.Current as CLink;
                            return GetRealFromNodeOfLink(inLink);
                        }
                    }
                    else if (IsLogicPassThroughNode(n))
                    {
                        // Logic pass-throughs work the same way, using the In module's top port at
                        // the same index.
                        CModuleNode fromInNode = FindPassThroughInByOut(n);
                        CPortLinkEnumerator portEnum = fromInNode.TopPorts[fromPort.SideIndex].Links;
                        if (portEnum.MoveNext())
                        {
                            CLink inLink = portEnum.Current as CLink;
                            return GetRealFromNodeOfLink(inLink);
                        }
                    }
                    else
                        return n;
                }
            }
            return null;
        }

        /// <summary>
        /// Same resolution as GetRealFromNodeOfLink, but it returns the exact output port on the
        /// real module, which keeps the channel index that the node alone would lose.
        /// </summary>
        public static UnitNodePort GetRealFromPortOfLink(CLink link)
        {
            UnitNodePort fromPort = link.FromPort as UnitNodePort;
            if (fromPort != null)
            {
                CModuleNode n = fromPort.Node as CModuleNode;
                if (n != null)
                {
                    if (IsAudioPassThroughNode(n))
                    {
                        CModuleNode fromInNode = FindPassThroughInByOut(n);
                        CPortLinkEnumerator portEnum = fromInNode.LeftPorts[fromPort.SideIndex].Links;
                        if (portEnum.MoveNext())
                        {
                            CLink inLink = portEnum.Current as CLink;
                            return GetRealFromPortOfLink(inLink);
                        }
                    }
                    else if (IsLogicPassThroughNode(n))
                    {
                        CModuleNode fromInNode = FindPassThroughInByOut(n);
                        CPortLinkEnumerator portEnum = fromInNode.TopPorts[fromPort.SideIndex].Links;
                        if (portEnum.MoveNext())
                        {
                            CLink inLink = portEnum.Current as CLink;
                            return GetRealFromPortOfLink(inLink);
                        }
                    }
                    else
                        return fromPort;
                }
            }
            return null;
        }

        /// <summary>
        /// Appends the real destination modules of a link to listToNodes. Entering a pass-through
        /// fans out to every Out module in the group, and every link on each matching output is
        /// followed, so one link can yield many nodes. The list is not de-duplicated.
        /// </summary>
        public static void GetRealToNodesOfLink(CLink link, List<CModuleNode> listToNodes)
        {
            UnitNodePort toPort = link.ToPort as UnitNodePort;
            if (toPort != null)
            {
                CModuleNode n = toPort.Node as CModuleNode;
                if (n != null)
                {
                    // Any pass-through type, In or Out, triggers the fan-out, because the test
                    // used is IsPassThroughNode.
                    if (IsPassThroughNode(n))
                    {
                        CModuleNode[] outNodes = FindPassThroughOutsByIn(n);
                        foreach (CModuleNode outNode in outNodes)
                        {
                            CPortLinkEnumerator portEnum;
                            // Each Out module is read on its own side: bottom ports for logic Outs
                            // and right ports for audio Outs, both at the side index of the port
                            // the link entered.
                            if (IsLogicPassThroughNode(outNode))
                                portEnum = outNode.BottomPorts[toPort.SideIndex].Links;
                            else
                                portEnum = outNode.RightPorts[toPort.SideIndex].Links;
                            // Unlike the upstream walk, which only takes the first link, every
                            // outgoing link is followed here, because one output may feed several
                            // inputs.
                            while (portEnum.MoveNext())
                            {
                                CLink outLink = portEnum.Current as CLink;
                                GetRealToNodesOfLink(outLink, listToNodes);
                            }
                        }
                    }
                    else
                        listToNodes.Add(n);
                }
            }
        }

        /// <summary>
        /// Port-level twin of GetRealToNodesOfLink: it appends the actual input ports reached, so
        /// callers know which channel of each real module receives the signal.
        /// </summary>
        public static void GetRealToPortsOfLink(CLink link, List<UnitNodePort> listToPorts)
        {
            UnitNodePort toPort = link.ToPort as UnitNodePort;
            if (toPort != null)
            {
                CModuleNode n = toPort.Node as CModuleNode;
                if (n != null)
                {
                    if (IsPassThroughNode(n))
                    {
                        CModuleNode[] outNodes = FindPassThroughOutsByIn(n);
                        foreach (CModuleNode outNode in outNodes)
                        {
                            CPortLinkEnumerator portEnum;
                            if (IsLogicPassThroughNode(outNode))
                                portEnum = outNode.BottomPorts[toPort.SideIndex].Links;
                            else
                                portEnum = outNode.RightPorts[toPort.SideIndex].Links;
                            while (portEnum.MoveNext())
                            {
                                CLink outLink = portEnum.Current as CLink;
                                GetRealToPortsOfLink(outLink, listToPorts);
                            }
                        }
                    }
                    else
                        listToPorts.Add(toPort);
                }
            }
        }

        /// <summary>
        /// Convenience overload that collects into a new list.
        /// </summary>
        public static List<UnitNodePort> GetRealToPortsOfLink(CLink link)
        {
            List<UnitNodePort> listPorts = new List<UnitNodePort>();
            GetRealToPortsOfLink(link, listPorts);
            return listPorts;
        }

        /// <summary>
        /// Resolves every outgoing link of one output port, with results for all links appended to
        /// a single list in enumeration order.
        /// </summary>
        public static List<UnitNodePort> GetRealToPortsOfFromPort(UnitNodePort fromPort)
        {
            List<UnitNodePort> listPorts = new List<UnitNodePort>();
            CPortFilteredLinkEnumerator links = fromPort.DestinationLinks;
            while (links.MoveNext())
            {
                CLink link = links.Current as CLink;
                GetRealToPortsOfLink(link, listPorts);
            }
            return listPorts;
        }

        /// <summary>
        /// Top-port (logic input) counterpart of GetLeftRealFromNodes, with the same
        /// one-entry-per-resolvable-link rule.
        /// </summary>
        public static List<CModuleNode> GetTopRealFromNodes(CModuleNode node)
        {
            List<CModuleNode> listFrom = new List<CModuleNode>();
            foreach (UnitNodePort p in node.TopPorts)
            {
                CPortFilteredLinkEnumerator links = p.SourceLinks;
                while (links.MoveNext())
                {
                    CLink link = links.Current;
                    CModuleNode n = GetRealFromNodeOfLink(link);
                    if (n != null)
                        listFrom.Add(n);
                }
            }
            return listFrom;
        }

        /// <summary>
        /// Bottom-port (logic output) counterpart of GetRightRealToNodes, used by the logic
        /// last-node walks.
        /// </summary>
        public static List<CModuleNode> GetBottomRealToNodes(CModuleNode node)
        {
            List<CModuleNode> listTo = new List<CModuleNode>();
            foreach (UnitNodePort p in node.BottomPorts)
            {
                CPortFilteredLinkEnumerator links = p.DestinationLinks;
                while (links.MoveNext())
                {
                    CLink link = links.Current;
                    GetRealToNodesOfLink(link, listTo);
                }
            }
            return listTo;
        }

        /// <summary>
        /// Counts direct links only, without resolving pass-throughs: a top port linked to a
        /// pass-through Out still counts as linked.
        /// </summary>
        public static bool IsTopPortLinked(CModuleNode node)
        {
            foreach (UnitNodePort p in node.TopPorts)
            {
                if (p.SourceLinksCount > 0)
                    return true;
            }
            return false;
        }

        public static bool IsBottomPortLinked(CModuleNode node)
        {
            foreach (UnitNodePort p in node.BottomPorts)
            {
                if (p.DestinationLinksCount > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Sets srcNode.Level and pushes every real downstream module (reached through right ports)
        /// to at least one level deeper. Starting A at 3, a successor at level 2 or 3 becomes 4 and
        /// the push recurses from it, while a successor already at 5 is left as it is and the walk
        /// stops there. Levels of downstream nodes only ever increase.
        /// </summary>
        public static void ChangeNodeLevel(CModuleNode srcNode, int level)
        {
            srcNode.Level = level;
            List<CModuleNode> listTo = GetRightRealToNodes(srcNode);
            foreach (CModuleNode n in listTo)
            {
                if (n == null)
                    continue;
                // Stopping when the successor is already deeper ends the recursion on branches
                // that are already ordered, and keeps a node reached twice from being lowered.
                if (srcNode.Level < n.Level)
                    continue;
                ChangeNodeLevel(n, srcNode.Level + 1);
            }
        }

        /// <summary>
        /// Counts only UnitNode entries. Links and any other selected objects are skipped.
        /// </summary>
        public static int GetNodesCount(CSelection sel)
        {
            int nCount = 0;
            foreach (CObject o in sel)
            {
                if (o is UnitNode)
                    nCount++;
            }
            return nCount;
        }

        /// <summary>
        /// False for an empty selection. Otherwise false only if some selected UnitNode is not
        /// Copyable. Non-node objects count toward the total but are not checked, so a selection
        /// holding only links returns true.
        /// </summary>
        public static bool IsAllNodesCopyable(CSelection sel)
        {
            int nCount = 0;
            foreach (CObject o in sel)
            {
                nCount++;
                if (o is UnitNode)
                    if (!((UnitNode)o).Copyable)
                        return false;
            }
            return nCount > 0;
        }

        /// <summary>
        /// Returns the first CModuleNode in the selection's enumeration order, or null if none is
        /// selected.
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
        /// True only when the selection holds exactly one object, and that object is a link leaving
        /// a left or right port, which is the audio side by the convention in IsLogicLink.
        /// </summary>
        public static bool OneHorizontalLinkSelected(CSelection sel)
        {
            if (sel.Count == 1)
            {
                CObject o = sel.First;
                if (o is CLink)
                {
                    CLink link = o as CLink;
                    if (link != null)
                    {
                        lbeWhichSide ws = link.FromPort.WhichSideEnum;
                        if (ws == lbeWhichSide._LEFT || ws == lbeWhichSide._RIGHT)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only the from-port's side is checked: top or bottom means logic. The to-port is not
        /// examined.
        /// </summary>
        public static bool IsLogicLink(CLink link)
        {
            lbeWhichSide ws = link.FromPort.WhichSideEnum;
            return ws == lbeWhichSide._TOP || ws == lbeWhichSide._BOTTOM;
        }

        /// <summary>
        /// Gathers into oList every link upstream of oStartLink through which the signal is judged
        /// to flow. The start link is added only when the list is empty, so recursive calls never
        /// add it again. Each accepted link is appended and then explored further.
        /// </summary>
        public static void PickSignalLinksToLeft(CView oView, ILink oStartLink, List<ILink> oList) {
            if (oList.Count < 1)
                oList.Add(oStartLink);

            // nFromPortIdx is the output channel on the current module that the start link leaves
            // from. It is passed to each module check so that the module can decide which inputs
            // feed that output.
            CModuleNode nd = oStartLink.FromNode as CModuleNode;
            int nFromPortIdx = ((Node.UnitNodePort)oStartLink.FromPort).SideIndex;

            // An audio pass-through is crossed without any module check: the first link on the In
            // module's left port with the same index is taken and followed.
            if (IsAudioPassThroughNode(nd)) {
                CModuleNode oPTInNode = FindPassThroughInByOut(nd);
                CPortLinkEnumerator iter = oPTInNode.LeftPorts[nFromPortIdx].Links;
                if (iter.MoveNext()) {
                    CLink oInLink = iter.Current as CLink;
                    oList.Add(oInLink);
                    PickSignalLinksToLeft(oView, oInLink, oList);
                }
            } else {
                // For an ordinary module, each link on each left port is offered to the module's
                // CheckingLinkSignal, and only links it does not cancel are kept and followed
                // upstream.
                for (int i = 0; i < nd.LeftPortsCount; i++) {
                    UnitNodePort p = nd.LeftPorts[i];
                    if (p.LinksCount > 0) {
                        foreach (ILink link in p.Links) {
                            // In both directions the arguments put the input-side link and port
                            // index first and the output-side link and port index second. The
                            // final flag is false here and true in PickSignalLinksToRight.
                            CCheckingSignalArgs eventArgs = new CCheckingSignalArgs(link, i, oStartLink, nFromPortIdx, false);
                            DesignView_CheckingLinkSignalEvent(eventArgs);
                            if (eventArgs.Cancel == false) {
                                oList.Add(link);
                                PickSignalLinksToLeft(oView, link, oList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Downstream mirror of PickSignalLinksToLeft: it seeds oList with the start link when
        /// empty, then follows links leaving the module that the start link enters.
        /// </summary>
        public static void PickSignalLinksToRight(CView oView, ILink oStartLink, List<ILink> oList) {
            if (oList.Count < 1)
                oList.Add(oStartLink);

            CModuleNode nd = oStartLink.ToNode as CModuleNode;
            UnitNodePort oToPort = oStartLink.ToPort as UnitNodePort;
            // nToPortIdx is the input channel that the signal arrives on. It selects the matching
            // output on pass-through Outs and is passed to the module check.
            int nToPortIdx = oToPort.SideIndex;

            // Any pass-through type here fans out to all Out modules in the group, and each Out's
            // right port at the same index is taken. Every link there is added and followed, with
            // no module check.
            if (IsPassThroughNode(nd)) {
                CModuleNode[] aoPTOutNodes = FindPassThroughOutsByIn(nd);
                foreach (CModuleNode ndOut in aoPTOutNodes) {
                    CPortLinkEnumerator iter = ndOut.RightPorts[nToPortIdx].Links;
                    while (iter.MoveNext()) {
                        CLink oOutLink = iter.Current as CLink;
                        oList.Add(oOutLink);
                        PickSignalLinksToRight(oView, oOutLink, oList);
                    }
                }
            } else {
                // For an ordinary module, each link on each right port is kept only if the
                // module's check does not cancel the path from input nToPortIdx to output i.
                for (int i = 0; i < nd.RightPortsCount; i++) {
                    UnitNodePort p = nd.RightPorts[i];
                    if (p.LinksCount > 0) {
                        foreach (ILink link in p.Links) {
                            CCheckingSignalArgs eventArgs = new CCheckingSignalArgs(oStartLink, nToPortIdx, link, i, true);
                            DesignView_CheckingLinkSignalEvent(eventArgs);
                            if (eventArgs.Cancel == false) {
                                oList.Add(link);
                                PickSignalLinksToRight(oView, link, oList);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Bridges the view-level check to the module: it wraps the arguments in CCheckSignalArgs
        /// and, when that object is valid, lets its Module decide, then copies the module's Cancel
        /// back.
        /// </summary>
        static void DesignView_CheckingLinkSignalEvent(CCheckingSignalArgs e)
        {
            CCheckSignalArgs args2CMD = new CCheckSignalArgs(e);
            // When the wrapper is not valid, e.Cancel keeps the value it already had, and the
            // caller decides with that value.
            if (args2CMD.IsValid)
            {
                args2CMD.Module.CheckingLinkSignal(null, args2CMD);
                e.Cancel = args2CMD.Cancel;
            }
        }

    }
}
