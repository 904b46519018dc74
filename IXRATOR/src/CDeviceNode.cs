using System;
using System.Media;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Text;

using Node;
using RENRITIA.DrawLib;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
	public class CDeviceNode : BaseNode
	{
		public String DeviceID;
        
        public CDeviceNode(String deviceID, String text, int nLeftPort, int nRightPort, int nTopPort, int nBottomPort)
            : base(text, nLeftPort, nRightPort, nTopPort, nBottomPort)
        {
            this.DeviceID = deviceID;
            // The device box stays fixed: it can be neither moved nor resized.
            this.Movable = false;
            this.Resizable = false;

            // Turns off every port as both source and target on all four sides, so no link can
            // start or end on this device box.
            foreach (CPort pt in this.LeftPorts)
            {
                pt.IsValidFrom = false;
                pt.IsValidTo = false;
            }
            foreach (CPort pt in this.TopPorts)
            {
                pt.IsValidFrom = false;
                pt.IsValidTo = false;
            }

            foreach (CPort pt in this.RightPorts)
            {
                pt.IsValidFrom = false;
                pt.IsValidTo = false;
            }
            foreach (CPort pt in this.BottomPorts)
            {
                pt.IsValidFrom = false;
                pt.IsValidTo = false;
            }
            this.Label.TextVerticalAlignment = lbeTextVerticalAlignment.Center;
            this.Label.IsDeviceNodeText = true;
        }

        /// <summary>
        /// Opens the design of this device by its ID; returns false after opening it.
        /// </summary>
        public override bool OnDoubleClick(CInputEventArgs evt, CView view)
        {
            FormMain form = FormMain.Instance;

            form.OpenDesign(this.DeviceID);
            return false;
        }

        protected override void LayoutLabels()
        {
            if (this.Label != null)
            {
                // Labels are repositioned only when the node has an icon; otherwise they stay
                // where they are.
                if (this.Icon != null)
                {
                    RectangleF b = this.GetEditorBounds(1f);

                    // Moves the label one unit left of the editor bounds.
                    b.X = b.Left - 1f;
                    this.Label.Bounds = b;
                }
            }

        }
	}
}
