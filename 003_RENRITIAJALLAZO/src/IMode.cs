namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Implementers refresh their controls when the mode changes.
    /// </summary>
    public interface IMode
    {
        void UpdateUIForMode();
    }
}
