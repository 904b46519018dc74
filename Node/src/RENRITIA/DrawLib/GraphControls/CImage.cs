/*
 * Hands out two network-status images straight from the embedded resources, one for connected and
 * one for not connected.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using RENRITIA.DrawLib.lbnGraphic;

namespace RENRITIA.DrawLib.GraphControls
{
    public class CImage
    {
        public static System.Drawing.Image NetIsConnected()
        {
            return global::RENRITIA.DrawLib.Properties.Resources.NetIsConnected;
        }

        public static System.Drawing.Image NetNotConnected()
        {
            return global::RENRITIA.DrawLib.Properties.Resources.NetNotConnected;
        }

    }
}
