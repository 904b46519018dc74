using DevExpress.XtraBars;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// Caller of control TControlMusicDirAndFiles.
    /// </summary>
    public interface IDirAndFileCaller
    {
        /// <summary>
        /// Support methods before showing the Popup Menu of such control.
        /// </summary>
        /// <param name="oPopupMenu">Popup menu</param>
        /// <param name="eDirType">Such type</param>
        /// <param name="bMainOrDetail">Main directory or detail</param>
        /// <param name="nRows">How many rows in the popup menu</param>
        /// <param name="bRootDir">The directory/dicrectories you chose are root dir or not</param>
        void DoBeforePopupMenu(PopupMenu oPopupMenu, 
        TControlMusicDirAndFiles.MyDirType eDirType, bool bMainOrDetail,
            int nRows, bool bRootDir);
    }
}
