using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// Centred text box that can reject chosen characters typed by the user.
    /// </summary>
    public class ControlTextEdit : TextEdit
    {
        /// <summary>
        /// Stays null until a blocked character is added; only the keys are used.
        /// </summary>
        private Dictionary<char, char> m_ExceptDict = null;

        public ControlTextEdit()
        {
            this.Properties.Appearance.Options.UseTextOptions = true;
            this.Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);

            // A null dictionary fails this test, so every key passes through.
            if (m_ExceptDict is Dictionary<char, char>)
            { 
                if (m_ExceptDict.ContainsKey(e.KeyChar))
                {
                    // Marking the key handled drops the character; text pasted in is not filtered
                    // here.
                    e.Handled = true;
                }
            }
        }

        public void AddExceptChar(char cChar)
        {
            if (m_ExceptDict==null) m_ExceptDict = new Dictionary<char, char>();
            // Duplicate characters are ignored, so adding one twice does nothing.
            if (!m_ExceptDict.ContainsKey(cChar)) m_ExceptDict.Add(cChar, cChar);
        }
    }
}
