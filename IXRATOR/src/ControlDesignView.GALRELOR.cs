namespace IXRATOR
{
    /// <summary>
    /// What only the GALRELOR designer's view answers.
    /// </summary>
    public partial class ControlDesignView
    {
        /// <summary>The GALRELOR device sets no limit on command string modules.</summary>
        public bool CanAddCommandString(object arg)
        {
            return true;
        }
    }
}
