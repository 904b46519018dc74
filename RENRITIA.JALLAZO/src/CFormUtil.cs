/*
 * Gives bulb indicator controls on a form one common font, color scheme, name and starting state.
 */
using System.Windows.Forms;

using RENRITIA.DrawLib.GraphControls;


namespace RENRITIA.JALLAZO
{
    public class CFormUtil
    {
        /// <summary>
        /// Maps the checked flag to a bulb state, true to ON and false to OFF, then hands it to the
        /// state overload.
        /// </summary>
        public static void gInitControlBolb(Form oForm,
                                        ControlBulb oBulb,
                                        string sBulbName,
                                        bool bChecked
                                        
                                        )
        {
            BulbState state = BulbState.OFF;
            if (bChecked)
                state = BulbState.ON;

            gInitControlBolb(oForm, oBulb, sBulbName, state);
        }

        public static void gInitControlBolb(Form oForm,
                                        ControlBulb oBulb,
                                        string sBulbName,
                                        BulbState state)
        {
            // Settings are batched between BeginUpdate and EndUpdate, so the bulb takes font,
            // colors, name, tab stop and state in one update.
            oBulb.BeginUpdate();

            oBulb.Font = oForm.Font;

            oBulb.BackColor = System.Drawing.Color.Transparent;
            oBulb.ControlBackColor = System.Drawing.Color.LightGray;
            oBulb.ControlForeColor = System.Drawing.Color.DarkGray;

            
            oBulb.Name = sBulbName;

            // The bulb is an indicator, so it is kept out of tab navigation.
            oBulb.TabStop = false;

            oBulb.State = state;

            oBulb.EndUpdate(false);
        }//gInitControlBolb


    }//CFormUtil
}
