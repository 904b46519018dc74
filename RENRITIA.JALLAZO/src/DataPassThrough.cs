using System;
using System.Collections.Generic;
using System.IO;
using RENRITIA.Upgrade;
using RENRITIA.Utils;
using Node;
using BinaryReader = System.IO.BinaryReader;
using BinaryWriter = System.IO.BinaryWriter;

namespace RENRITIA.JALLAZO
{
    [Serializable]
    public class DataPassThrough : CDataBase
    {
        /// <summary>
        /// N is the module's total channel count (nIn + nOut + nTop + nBottom) and is kept equal to
        /// Channel_Identifier's length by the constructor and ResizeCoreData.
        /// </summary>
        public int N;
        public bool IsLogic;
        public bool IsInput;
        /// <summary>
        /// Shared by every module in a pasted pass-through group; AssignNewPassThroughIDForPaste
        /// takes it from the view's GetNextPassThroughID.
        /// </summary>
        public int PassThroughID;
        public string[] Channel_Identifier;
        /// <summary>
        /// Written by WriteDSP from Module.Group's hash code, then matched against each group's
        /// GetHashCode in the view after paste to find Group again.
        /// </summary>
        public int GroupHashCode;

        /// <summary>
        /// Not serialized, so after a paste it must be rebound through GroupHashCode or given a new
        /// ModuleGroup.
        /// </summary>
        [NonSerialized]
        public ModuleGroup Group;
        public DataPassThrough(CModule module, bool isLogic, bool isInput)
            : base(module)
        {
            N = Module.ModuleProto.nIn + Module.ModuleProto.nOut + Module.ModuleProto.nTop + Module.ModuleProto.nBottom;
            IsLogic = isLogic;
            IsInput = isInput;
            Channel_Identifier = new string[N];
            for (int n = 0; n < N; n++)
            {
                // Identifiers default to one-based numbers: with 2 inputs and 2 outputs, N is 4
                // and the names are "1" to "4".
                Channel_Identifier[n] = (n + 1) + "";
            }
            CopyDSPable = false;
        }
        public override void ResizeCoreData()
        {
            int MaxCount = Module.ModuleProto.nIn + Module.ModuleProto.nOut + Module.ModuleProto.nTop + Module.ModuleProto.nBottom;
            // The array is resized only when the channel count changed; for example N of 4 on a
            // module that now has 6 channels calls ResizeTo with 6 and "X", then N becomes 6.
            if (N != MaxCount)
            {
                RENRITIA.Utils.Util.ResizeTo(ref this.Channel_Identifier, MaxCount, "X");
                N = MaxCount;
            }
        }

        /// <summary>
        /// Each dictionary entry is handled on its own: nodes with a View first get Group rebound
        /// by hash, then the entry either becomes a new pass-through group with a fresh ID, is
        /// removed, or joins the group that was found.
        /// </summary>
        public static void AssignNewPassThroughIDForPaste(Dictionary<int, List<CModuleNode>> pastedPassThroughGroups)
        {
            foreach (List<CModuleNode> moduleNodes in pastedPassThroughGroups.Values)
            {
                bool isContainPassThrough = false;
                
                // The scan stops at the first node that holds a pass-through, so later nodes are
                // not rebound; that branch builds a new group for all of them anyway.
                foreach (CModuleNode node in moduleNodes)
                {
                    if (node.Module.View != null)
                    {
                        DataPassThrough rmDataPassThrough = (DataPassThrough)node.Module.CoreData;
                        foreach (ModuleGroup group in node.Module.View.Groups)
                        {
                            if (group.GetHashCode() == rmDataPassThrough.GroupHashCode)
                            {
                                rmDataPassThrough.Group = group;
                                break;
                            }
                        }
                    }
                    if (UtilView.IsPassThroughInNode(node))
                    {
                        isContainPassThrough = true;
                        break;
                    }
                }

                if (isContainPassThrough) //passthrough group paste
                {
                    // assign new PassThroughID
                    int newPassThroughID = moduleNodes[0].Module.View.GetNextPassThroughID();
                    CModule[] passthroughModules = new CModule[moduleNodes.Count];
                    List<DataPassThrough> lstDataPassThroughs = new List<DataPassThrough>();
                    for (int n = 0; n < moduleNodes.Count; n++)
                    {
                        CModuleNode moduleNode = moduleNodes[n];
                        passthroughModules[n] = moduleNode.Module;
                        DataPassThrough dataPassThrough = (DataPassThrough)moduleNode.Module.CoreData;
                        dataPassThrough.PassThroughID = newPassThroughID;
                        lstDataPassThroughs.Add(dataPassThrough);

                        moduleNode.SetAdditionalLabel();
                    }

                    // The new group holds every module in the entry, is appended to the first
                    // node's view, and becomes Group of each DataPassThrough.
                    ModuleGroup group = new ModuleGroup(passthroughModules);
                    moduleNodes[0].Module.View.Groups.Add(group);
                    lstDataPassThroughs.ForEach(pt => pt.Group = group);
                }
                else
                {
                    DataPassThrough dataPassThrough = (DataPassThrough)moduleNodes[0].Module.CoreData;
                    // Only the first node's Group is checked; if its hash matched no group in the
                    // view, every node of the entry is removed.
                    if (dataPassThrough.Group == null)
                    {
                        for (int n = 0; n < moduleNodes.Count; n++) moduleNodes[n].Remove();
                    }
                    else
                    {
                        ModuleGroup group = dataPassThrough.Group;
                        for (int n = 0; n < moduleNodes.Count; n++)
                        {
                            group.AddModule(moduleNodes[n].Module);
                        }                        
                    }
                }
            }
        }

        public override bool ReadDSP(BinaryReader rd, CReadArgs e)
        {
            // A failing base read returns false before any of this class's fields are read.
            if (!base.ReadDSP(rd, e)) return false;
            // The fields are read only for CreateCode, in the exact order WriteDSP writes them;
            // reordering one side requires the same change on the other.
            if (e.RWType == lbeRWType.CreateCode)
            {
                N = rd.ReadInt32();
                IsLogic = rd.ReadBoolean();
                IsInput = rd.ReadBoolean();
                PassThroughID = rd.ReadInt32();
                Channel_Identifier = ReadWriteHelper.ReadStringArray(rd);
                GroupHashCode = rd.ReadInt32();                
            }
            return true;
        }
        public override bool WriteDSP(BinaryWriter wt, CWriteArgs e)
        {
            base.WriteDSP(wt, e);
            if (e.RWType == lbeRWType.CreateCode)
            {
                wt.Write(N);
                wt.Write(IsLogic);
                wt.Write(IsInput);
                wt.Write(PassThroughID);
                ReadWriteHelper.WriteStringArray(wt, Channel_Identifier);
                // GroupHashCode is refreshed only when the module has a group; otherwise the last
                // stored value is written.
                if (this.Module.Group != null)
                {
                    GroupHashCode = Module.Group.GetHashCode();
                }
                wt.Write(GroupHashCode); 
            }
            return true;
        }

        /// <summary>
        /// All four identifier lookups index the same array with no per-side offset, so nIndex must
        /// be below N.
        /// </summary>
        public override string GetInputIdentifier(int nIndex)
        {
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
