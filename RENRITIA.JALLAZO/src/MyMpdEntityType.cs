namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Type of MPD Entities.
    /// </summary>
    public enum MyMpdEntityType : byte
    {
        /// <summary>
        /// Unknown type.
        /// </summary>
        MPD_ENTITY_TYPE_UNKNOWN = 0x00,

        /// <summary>
        /// Directory.
        /// </summary>
        MPD_ENTITY_TYPE_DIRECTORY = 0x01,

        /// <summary>
        /// Song.
        /// </summary>
        MPD_ENTITY_TYPE_SONG = 0x02,

        /// <summary>
        /// Playlist.
        /// </summary>
        MPD_ENTITY_TYPE_PLAYLIST = 0x03
    }
}
