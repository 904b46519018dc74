using System.Windows.Forms;

namespace Node.Comm
{
    public class TControlBase
    {
        public object Value = null;
        public bool Enabled = false;
    }

    public class TDataTable : TTableBase
    {
        public TDataTable(string sTableName) : base(sTableName)
        {
        }

		protected override TRecordBase OnNewRecord()
		{
			return new TDataRow(this);
		}

		public override TTableBase NewTable()
		{
			return new TDataTable(this.TableName);
		}
    }

    public class TDataRow : TRecordBase
    {
        public TDataRow(TTableBase oTable) : base(oTable)
        {
        }
    }

	public class CActionResult
	{
		/// <summary>
		/// FieldIndex -1 and an empty FieldName mean no field is named.
		/// </summary>
		public int FieldIndex = -1;
		public string FieldName = "";
		// if return false, engine would not going on with the this action, and set field value to old value.
		public bool ReturnValue = false;

		public CActionResult()
		{ 
		}
	}
}
