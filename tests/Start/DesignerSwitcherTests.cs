using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using RENRITIA.Interfaces;
using RENRITIA.JALLAZO;
using Xunit;

namespace Tests.Start
{
    public class DesignerSwitcherTests
    {
        static bool ClickInDialog(string text)
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
            Button button = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(b => b.Text == text);
            if (button != null)
                button.PerformClick();
            return button != null;
        }

        [Fact]
        public void ChooseDesignerTypeReturnsTheModelPickedInItsDialog()
        {
            var switcher = new DesignerSwitcher();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                if (ClickInDialog("GALRELOR"))
                    timer.Stop();
            };
            timer.Start();
            Assert.Equal(DesignerType.GALRELOR, switcher.ChooseDesignerType(null));
            timer.Dispose();
        }

        /// <summary>
        /// As Program.Main joins them: the JALLAZO window asks for the model a second after it loads;
        /// GALRELOR picked shows the GALRELOR window and hides it, File > Designer there switches back.
        /// </summary>
        [Fact]
        public void EachSwitchShowsTheChosenDesignerAndHidesTheOther()
        {
            var switcher = new DesignerSwitcher();
            Global.DesignerSwitcher = switcher;
            var jallazo = new RENRITIA.JALLAZO.FormMain();
            var galrelor = new IXRATOR.FormMain();
            switcher.Add(DesignerType.JALLAZO, jallazo);
            switcher.Add(DesignerType.GALRELOR, galrelor);
            // The chooser is modal, so it is answered from a timer that ticks inside its loop.
            var answerer = new Timer { Interval = 50 };
            answerer.Tick += (s, e) =>
            {
                if (ClickInDialog("GALRELOR"))
                    answerer.Stop();
            };
            try
            {
                answerer.Start();
                jallazo.Show();
                // Each window opens its first design from a thread after it is shown; that is awaited too.
                Tests.Online.Online.PumpUntil(() => galrelor.Visible && galrelor.ActiveDesignView != null && jallazo.ActiveDesignView != null, 20000);
                Assert.False(jallazo.Visible);

                typeof(IXRATOR.FormMain).GetMethod("menuitemDM8500Designer_ItemClick", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(galrelor, new object[] { null, null });
                Assert.True(jallazo.Visible);
                Assert.False(galrelor.Visible);
            }
            finally
            {
                answerer.Dispose();
                jallazo.Dispose();
                galrelor.Dispose();
            }
        }
    }
}
