#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// One row of the grid's test data source (SetDevGrid.CreateTestDataSource).
    /// </summary>
    public class CRecord
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public bool State { get; set; }
    }
}
