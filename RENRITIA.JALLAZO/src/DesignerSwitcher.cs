using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.Interfaces;

namespace RENRITIA.JALLAZO
{
    /// <summary>
    /// The program's IDesignerSwitcher: holds the designers the program adds, shows the chosen one and
    /// hides the others, and asks the user which model to design for.
    /// </summary>
    public class DesignerSwitcher : IDesignerSwitcher
    {
        readonly Dictionary<DesignerType, IDesigner> m_Designers = new Dictionary<DesignerType, IDesigner>();

        public void Add(DesignerType designerType, IDesigner designer)
        {
            m_Designers[designerType] = designer;
        }

        public void SwitchToDesigner(DesignerType designerType)
        {
            // The chosen designer is shown before the others hide, so a window stays on screen.
            m_Designers[designerType].OpenDesigner();
            foreach (KeyValuePair<DesignerType, IDesigner> pair in m_Designers)
            {
                if (pair.Key != designerType)
                    pair.Value.HideDesigner();
            }
        }

        public DesignerType ChooseDesignerType(IWin32Window owner)
        {
            DesignerType chosen = DesignerType.JALLAZO;
            using (Form form = new Form())
            {
                form.Text = "Choose Designer";
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MinimizeBox = false;
                form.MaximizeBox = false;
                form.ShowInTaskbar = false;
                form.ClientSize = new Size(320, 100);
                Label label = new Label();
                label.Text = "Which model do you design for?";
                label.SetBounds(12, 12, 296, 24);
                form.Controls.Add(label);
                int left = 12;
                foreach (DesignerType designerType in new[] { DesignerType.GALRELOR, DesignerType.JALLAZO })
                {
                    Button button = new Button();
                    button.Text = designerType.ToString();
                    button.SetBounds(left, 52, 140, 32);
                    DesignerType type = designerType;
                    button.Click += (s, e) => { chosen = type; form.DialogResult = DialogResult.OK; };
                    form.Controls.Add(button);
                    left += 156;
                }
                // Closing the dialog without a choice keeps the JALLAZO designer.
                form.ShowDialog(owner);
            }
            return chosen;
        }
    }
}
