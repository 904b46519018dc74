using System.Linq;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Start
{
    public class DesignerSwitcherTests
    {
        [Fact]
        public void ChooseDesignerTypeReturnsTheModelPickedInItsDialog()
        {
            var switcher = new DesignerSwitcher();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (dialog == null)
                    return;
                timer.Stop();
                dialog.Controls.OfType<Button>().Single(b => b.Text == "GALRELOR").PerformClick();
            };
            timer.Start();
            Assert.Equal(DesignerType.GALRELOR, switcher.ChooseDesignerType(null));
            timer.Dispose();
        }
    }
}
