using System.IO;
using Node.Comm;
using Xunit;

namespace Tests.Node
{
    public class FieldListTests
    {
        [Fact]
        public void DataTableDescribesAndStoresTheFieldsOfARecord()
        {
            TDataTable table = new TDataTable("Eq");
            TField gain = table.Fields.AddNumericField("Gain (dB)", "", MyNumericDataType.sng, -30, 15);
            table.Fields.AddTextField("Label", "", 20);
            table.Fields.InsertAfter("Gain (dB)", "Bypass", "", MyDataCategory.TNumeric, MyDataCategory.TNumeric).NumericDataType = MyNumericDataType.TBool;

            // Keys are found whatever their case; the inserted field sits after the one named.
            Assert.True(table.Fields.ContainsKey("GAIN (DB)"));
            Assert.Equal(3, table.Fields.Count);
            Assert.Equal(1, table.Fields.IndexOfKey("bypass"));
            Assert.Equal("Label", table.Fields[2].Name);
            Assert.Equal(MyNumericDataType.TSingle, gain.NumericDataType);
            Assert.Equal("Value between -30 and 15.", gain.GetPropertyDescription());

            gain.Value = -3.5f;
            table.Fields["Bypass"].Value = true;
            table.Fields["Label"].Value = "Main";
            TField stamp = table.Fields.AddDateTimeField("Stamp", "");
            stamp.Value = new System.DateTime(2024, 5, 17, 14, 30, 15);
            MemoryStream ms = new MemoryStream();
            table.Fields.WriteAll(new BinaryWriter(ms));

            table.Fields.EmptyValues();
            Assert.Null(gain.Value);
            ms.Position = 0;
            table.Fields.ReadAll(new BinaryReader(ms));
            Assert.Equal(-3.5f, gain.Value);
            Assert.Equal(true, table.Fields["Bypass"].Value);
            Assert.Equal("Main", table.Fields["Label"].Value);
            // The emptied date field is read back too, with its time of day.
            Assert.Equal(new System.DateTime(2024, 5, 17, 14, 30, 15), stamp.Value);
        }
    }
}
