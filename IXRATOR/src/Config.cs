namespace IXRATOR
{
    /// <summary>
    /// Value sizes of the attribute records in a design (each record: int16 length, int16
    /// attribute, value); a byte value takes the size of a bool.
    /// </summary>
    public class Config
    {
        public const int DesignValTypeBytes_Bool = 1;
        public const int DesignValTypeBytes_Int16 = 2;
        public const int DesignValTypeBytes_Int = 4;
        public const int DesignValTypeBytes_Float = 4;
    }
}
