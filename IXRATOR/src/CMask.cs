using System.Collections.Generic;
using RENRITIA.Utils;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// The check-box tables of a preset mask dialog: one group per table. Each group edits a copy
    /// (MaskValues) of the module's mask arrays (MaskValuesOrg); OK copies it back.
    /// </summary>
    public class CMask
    {
        public List<CMaskAttrGroup> Groups = new List<CMaskAttrGroup>();

        public CMaskAttrGroup AddGroup()
        {
            CMaskAttrGroup group = new CMaskAttrGroup();
            Groups.Add(group);
            return group;
        }

        /// <summary>Starts the editing copies from the module's mask values.</summary>
        public void CopyValues()
        {
            foreach (CMaskAttrGroup group in Groups)
                group.MaskValues = group.MaskValuesOrg == null ? null : Util.CloneBoolss(group.MaskValuesOrg);
        }
    }

    /// <summary>
    /// One table: a row per attribute (RowNames) and a column per channel (ColNames).
    /// </summary>
    public class CMaskAttrGroup
    {
        public string RowHead = "";
        public string ColHead = "";
        public string[] RowNames;
        public string[] ColNames;
        public bool[][] MaskValuesOrg;
        public bool[][] MaskValues;
        public ControlTableCheck[][] Checks;

        public int NRow
        {
            get { return MaskValuesOrg == null ? 0 : MaskValuesOrg.Length; }
        }

        public int NCol
        {
            get { return MaskValuesOrg == null || MaskValuesOrg.Length == 0 ? 0 : MaskValuesOrg[0].Length; }
        }
    }

    /// <summary>
    /// Tag of a cell or header of a mask table; Row or Col is -1 for a column or row header.
    /// </summary>
    public class CMaskTag
    {
        public CMaskAttrGroup Group;
        public int Row;
        public int Col;

        public CMaskTag(CMaskAttrGroup group, int row, int col)
        {
            Group = group;
            Row = row;
            Col = col;
        }
    }
}
