/*
 * Loads the skin icons, then switches the skin of the control, dialog and design views, then that
 * of the network map.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using log4net;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    partial class FormMain
    {
        void InitCfgAndIcon()
        {
            LoadSkinIcons();
            SwitchSkinOfControlDlgAndDesign();
            SwitchSkinOfNetworkMap();
        }
    }
}
