/*
 * Holds only public boolean flags, each named for a design-editor command with an _Enabled suffix.
 * They fall into groups: edit and clipboard actions, signal path, packing, alignment, centring,
 * spacing, sizing, z-order, and text and colour formatting. There is no logic here, so the code
 * that sets the flags decides what each one means.
 */
using System.Xml.Serialization;
using RENRITIA.Utils;

namespace RENRITIA.JALLAZO
{
    public class DesignSettings
    {
        /// <summary>
        /// Every flag starts false, as C# fields do, so a new instance reports nothing enabled
        /// until it is set.
        /// </summary>
        public bool Undo_Enabled;
        public bool Redo_Enabled;
        public bool Copy_Enabled;
        public bool Cut_Enabled;
        public bool CopyDSP_Enabled;
        public bool PasteDSP_Enabled;
        public bool Duplicate_Enabled;
        public bool Delete_Enabled;
        public bool EditText_Enabled;
        public bool Parameters_Enabled;
        public bool ControlDialog_Enabled;
        public bool SignalPath_Enabled;
        public bool PersistentSignalPath_Enabled;

        public bool PackLeft_Enabled;
        public bool PackRight_Enabled;
        public bool PackTop_Enabled;
        public bool PackBottom_Enabled;

        public bool AlignLeft_Enabled;
        public bool AlignRight_Enabled;
        public bool AlignTop_Enabled;
        public bool AlignBottom_Enabled;

        public bool HorzCenter_Enabled;
        public bool VertMiddle_Enabled;

        public bool SpaceAcross_Enabled;
        public bool SpaceDown_Enabled;
        public bool SpaceHorizontal_Enabled;
        public bool SpaceVertical_Enabled;

        /// <summary>
        /// These three centring flags are separate from HorzCenter and VertMiddle above and from
        /// the text Center flag below; each must be set on its own.
        /// </summary>
        public bool CenterBoth_Enabled;
        public bool CenterVertical_Enabled;
        public bool CenterHorizontal_Enabled;

        public bool SameBoth_Enabled;
        public bool SameWidth_Enabled;
        public bool SameHeight_Enabled;

        public bool BringFront_Enabled;
        public bool SendBack_Enabled;
        public bool BringForward_Enabled;
        public bool SendBackward_Enabled;

        public bool Font_Enabled;
        public bool FontSize_Enabled;
        public bool Bold_Enabled;
        public bool Italic_Enabled;
        public bool Underline_Enabled;
        public bool Left_Enabled;
        public bool Center_Enabled;
        public bool Right_Enabled;
        public bool BackgroundColor_Enabled;
        public bool ForeColor_Enabled;
        public bool TextColor_Enabled;
        public bool BorderColor_Enabled;
    }
}
