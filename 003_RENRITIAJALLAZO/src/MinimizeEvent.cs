namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The sender is the object that was minimized.
    /// </summary>
    public delegate void MinimizeEvent(object sender);
}
