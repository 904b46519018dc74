namespace RENRITIA.Utils
{
    /// <summary>
    /// A device user's privilege, as the device sends it in one byte: a lower value means more rights.
    /// The GALRELOR designer names the four levels Administrator..Viewer, the JALLAZO designer Admin..Guest.
    /// </summary>
    public enum EnumPrivilege : byte
    {
        Administrator = 0, Designer = 1, Controller = 2, Viewer = 3,
        Admin = Administrator, Operator = Designer, User = Controller, Guest = Viewer
    }
}
