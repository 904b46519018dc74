using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    /// <summary>
    /// A factory auto test the tester judges by eye: RunTest drives the device (on a worker
    /// thread) when the dialog opens, then Pass closes with Yes and Fail with No; Repeat runs it
    /// again.
    /// </summary>
    public class FormTestLED : XtraForm
    {
        public CClient Client;
        public Action RunTest;

        private readonly LabelControl m_Label = new LabelControl();
        private readonly SimpleButton m_Pass = new SimpleButton(), m_Fail = new SimpleButton(), m_Repeat = new SimpleButton();

        public FormTestLED() : this("LED Test", "Did every LED light green and red in turn?")
        {
        }

        protected FormTestLED(string caption, string question)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 110);
            m_Label.Location = new Point(20, 20);
            m_Label.Tag = question;
            SetButton(m_Pass, "Pass", 106, (s, e) => DialogResult = DialogResult.Yes);
            SetButton(m_Fail, "Fail", 188, (s, e) => DialogResult = DialogResult.No);
            SetButton(m_Repeat, "Repeat", 270, (s, e) => Run());
            Controls.Add(m_Label);
            Shown += (s, e) => Run();
        }

        private void SetButton(SimpleButton b, string text, int left, EventHandler click)
        {
            b.Text = text;
            b.Location = new Point(left, 72);
            b.Size = new Size(75, 25);
            b.Click += click;
            Controls.Add(b);
        }

        private void Run()
        {
            m_Pass.Enabled = m_Fail.Enabled = m_Repeat.Enabled = false;
            m_Label.Text = "Testing, please watch the device...";
            Thread t = new Thread(() =>
            {
                if (RunTest != null && Client != null && !Client.TcpClosed) RunTest();
                BeginInvoke(new MethodInvoker(() =>
                {
                    m_Label.Text = (string)m_Label.Tag;
                    m_Pass.Enabled = m_Fail.Enabled = m_Repeat.Enabled = true;
                }));
            });
            t.IsBackground = true;
            t.Start();
        }
    }

    /// <summary>The GPIO output auto test, judged the same way.</summary>
    public class FormTestGpioOutput : FormTestLED
    {
        public FormTestGpioOutput() : base("GPIO Output Test", "Did every GPIO output go high and low in turn?")
        {
        }
    }
}
