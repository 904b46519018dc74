namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Control dialog of the stereo Source Selection block. DataSourceStereo is a DataSource whose
    /// sources are left/right pairs, so the source selection dialog edits it as it is.
    /// </summary>
    public class FormSourceStereo : FormSource
    {
        public FormSourceStereo(CModule module) : base(module)
        {
        }
    }
}
