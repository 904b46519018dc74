/*
 * Gives a bulb control one fixed look inside a BeginUpdate/EndUpdate pair and takes its font from
 * the host form; the bool overload maps checked to ok and unchecked to none.
 */
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
namespace IXRATOR
{
    public class CFormUtil
    {
        public static void gInitControlBolb(Form oForm, ControlBulb oBulb, string sBulbName, bool bChecked)
        {
            // False keeps none, so the bool overload yields only the ok and none states.
            BulbState state = BulbState.none;
            if (bChecked) state = BulbState.ok;
            gInitControlBolb(oForm, oBulb, sBulbName, state);
        }
        public static void gInitControlBolb(Form oForm, ControlBulb oBulb, string sBulbName, BulbState state)
        {
            oBulb.BeginUpdate();
            oBulb.Font = oForm.Font;
            oBulb.BackColor = System.Drawing.Color.Transparent;
            oBulb.ControlBackColor = System.Drawing.Color.LightGray;
            oBulb.ControlForeColor = System.Drawing.Color.DarkGray;
            oBulb.Name = sBulbName;
            oBulb.TabStop = false;
            oBulb.State = state;
            oBulb.EndUpdate(false);
        }
    }
}
