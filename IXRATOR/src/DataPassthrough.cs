/*
 * Holds the per-node data of a pass-through module: its total pin count, logic and input flags,
 * the ID and group that tie it to a ModuleGroup, and one name per channel that every identifier
 * getter returns. When pasted nodes arrive in lists, AssignNewPassThroughIDForPaste does one of
 * three things: builds a new group with a fresh ID, appends the nodes to the group they are linked
 * to, or removes them. WriteDSP stores the group's hash code and ReadDSP reads it back, which is
 * how a pasted node finds its group again, since the Group reference itself is not serialized.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Node;
using Node.Comm;
using RENRITIA.Interfaces;
using DevExpress.Utils;
using DevExpress.XtraVerticalGrid.Rows;
using System.Reflection;

namespace IXRATOR
{
    [Serializable]
    public class DataPassThrough : CDataBase
    {
        public int N;
        public bool IsLogic;
        public bool IsInput;
        public int PassThroughID; // Used to relate individual objects to their ModuleGroup
        public string[] Channel_Identifier;
        public int GroupHashCode; // to link up with the group of this node once the data is back in the data form

        /// <summary>
        /// NonSerialized keeps this reference out of binary serialization, so a deserialized copy
        /// starts with null until it is relinked through GroupHashCode.
        /// </summary>
        [NonSerialized]
        public ModuleGroup Group;

        public DataPassThrough(CModule module, bool isLogic, bool isInput)
            : base(module)
        {
            // N counts every pin of the prototype: inputs, outputs, top and bottom. Example: 2 in,
            // 2 out, 0 top and 1 bottom give 5 names, "1" to "5".
            N = Module.ModuleProto.nIn + Module.ModuleProto.nOut + Module.ModuleProto.nTop + Module.ModuleProto.nBottom;
            IsLogic = isLogic;
            IsInput = isInput;
            Channel_Identifier = new string[N];
            for (int i = 0; i < N; i++)
            {
                Channel_Identifier[i] = (i + 1).ToString();
            }
            CopyDSPable = false;
        }

        /// <summary>
        /// Acts only when the prototype's pin total differs from N; it calls ResizeTo with the new
        /// count and "X", then updates N.
        /// </summary>
        public override void ResizeCoreData()
        {
            int n = Module.ModuleProto.nIn + Module.ModuleProto.nOut + Module.ModuleProto.nTop + Module.ModuleProto.nBottom;
            if (N != n)
            {
                RENRITIA.Utils.Util.ResizeTo(ref Channel_Identifier, n, "X");
                N = n;
            }
        }

        /// <summary>
        /// Each dictionary value is one list of pasted nodes that is handled as a unit.
        /// </summary>
        public static void AssignNewPassThroughIDForPaste(Dictionary<int, List<CModuleNode>> pastedPassThroughGroups)
        {
            foreach (List<CModuleNode> listNodes in pastedPassThroughGroups.Values)
            {
                bool bIsInPassThroughGroup = false;
                foreach (CModuleNode cmn in listNodes)
                {
                    // Nodes with a view are relinked to the view group whose hash matches their
                    // stored GroupHashCode. The scan stops at the first pass-through-in node, so
                    // nodes after it keep their current Group.
                    if (cmn.Module.View != null)
                    {
                        DataPassThrough dpt1 = (DataPassThrough)cmn.Module.CoreData;
                        foreach (ModuleGroup mvg in cmn.Module.View.Groups)
                        {
                            if (mvg.GetHashCode() == dpt1.GroupHashCode)
                            {
                                dpt1.Group = mvg;
                                break;
                            }
                        }
                    }
                    if (UtilView.IsPassThroughInNode(cmn))
                    {
                        bIsInPassThroughGroup = true;
                        break;
                    }
                }
                // If a pass-through-in node is among the pasted ones, a fresh group is made. It
                // takes the next ID from the first node's view, and every pasted node joins it,
                // gets that ID and has its label refreshed.
                if (bIsInPassThroughGroup)
                {
                    int newPassThroughID = listNodes[0].Module.View.GetNextPassThroughID();
                    ModuleGroup newgroup = new ModuleGroup();
                    listNodes[0].Module.View.Groups.Add(newgroup);
                    newgroup.Modules = new CModule[listNodes.Count];
                    for (int i = 0; i < listNodes.Count; i++)
                    {
                        CModuleNode cmn = listNodes[i];
                        // add into group
                        newgroup.Modules[i] = cmn.Module;
                        DataPassThrough dpt = (DataPassThrough)cmn.Module.CoreData;
                        dpt.PassThroughID = newPassThroughID;
                        dpt.Group = newgroup;
                        cmn.Module.Group = newgroup;
                        cmn.SetAdditionalLabel();
                    }
                }
                else
                {
                    // Otherwise the first node decides. If it has no group, every pasted node in
                    // the list is removed; if it has one, the nodes are appended to that group.
                    DataPassThrough dataPassThroughTemp = (DataPassThrough)listNodes[0].Module.CoreData;
                    if (dataPassThroughTemp.Group == null)
                    {
                        for (int i = 0; i < listNodes.Count; i++)
                        {
                            listNodes[i].Remove();
                        }

                    }
                    else
                    {
                        // this designer has this Group

                        ModuleGroup existedGroup = dataPassThroughTemp.Group;
                        int nRowCount = existedGroup.Modules.Length;
                        int nNewRowCount = nRowCount + listNodes.Count;
                        // Grows Modules by copying into a larger array. Example: 3 existing and 2
                        // pasted modules give 5 slots, with the pasted ones at 3 and 4.
                        CModule[] dstModules = new CModule[nNewRowCount];
                        for (int i = 0; i < existedGroup.Modules.Length; i++) dstModules[i] = existedGroup.Modules[i];
                        existedGroup.Modules = dstModules;

                        for (int i = 0; i < listNodes.Count; i++)
                        {
                            CModule cm = listNodes[i].Module;
                            existedGroup.Modules[i + nRowCount] = cm;
                            cm.Group = existedGroup;
                        }
                    }
                }

            }
        }
        public override bool ReadDSP(System.IO.BinaryReader rd, CReadArgs e)
        {
            if (!base.ReadDSP(rd, e)) return false;

            // Don't save or read the 'DSP' values although they are the right value for the module
            // in the designer! It's so that two DSPs can share a common set of parameters and CoreData instances
            // and take the correct parts due to the linkages with the module - and 
            // in this case, the second module would overwrite the first module's number of input pins ready for module replacement!

            if (e.RWType == lbeRWType.Pst)
            {
                // Fields are read in the same order WriteDSP writes them.
                N = rd.ReadInt32();
                IsLogic = rd.ReadBoolean();
                IsInput = rd.ReadBoolean();
                PassThroughID = rd.ReadInt32();

                Channel_Identifier = Node.ReadWriteHelper.ReadStringArray(rd);

                GroupHashCode = rd.ReadInt32();
            }
            return true;
        }

        public override bool WriteDSP(System.IO.BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);

            if (e.RWType == lbeRWType.Pst)
            {
                wt.Write(N);
                wt.Write(IsLogic);
                wt.Write(IsInput);
                wt.Write(PassThroughID);

                Node.ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);

                // GroupHashCode is refreshed from the current group when there is one; otherwise
                // the last stored value is written.
                if (Module.Group != null)
                {
                    GroupHashCode = Module.Group.GetHashCode();
                }

                wt.Write(GroupHashCode);
            }
            return true;
        }

        //
        // Other fcts - these are overridden to provide the special DataPassThrough labels on the signal lines and pins outside connected modules
        //

        public override string GetInputIdentifier(int nIndex)
        {
            // The same Channel_Identifier entry names pin nIndex whichever getter asks, so nIndex
            // must be below N.
            return Channel_Identifier[nIndex];
        }

        public override string GetOutputIdentifier(int nIndex)
        {
            return Channel_Identifier[nIndex];
        }

        public override string GetCtrlInIdentifier(int nIndex)
        {
            return Channel_Identifier[nIndex];
        }
        public override string GetCtrlOutIdentifier(int nIndex)
        {
            return Channel_Identifier[nIndex];
        }
    }
}
