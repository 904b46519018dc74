// Stand-in for DevExpress (DevExpress.XtraSplashScreen and DevExpress.XtraWaitForm): SplashScreen, a
// borderless XtraForm that shows its image (Image mode) and child controls; SplashScreenManager, which shows
// one splash form at a time and closes it (closing with none open does nothing); ProgressPanel, a caption and
// description beside a running marquee bar.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace DevExpress.XtraSplashScreen
{
    public enum ShowMode { Form, Image }

    public class SplashScreen : XtraForm
    {
        Image splashImage;
        public SplashScreen()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
        }
        public ShowMode ShowMode { get; set; }
        public bool AllowControlsInImageMode { get; set; } = true;
        public bool AutoFitImage { get; set; } = true;
        public Image SplashImage
        {
            get { return splashImage; }
            set { splashImage = value; if (AutoFitImage && value != null) ClientSize = value.Size; Invalidate(); }
        }

        /// <summary>Handles a command sent with SplashScreenManager.SendCommand.</summary>
        public virtual void ProcessCommand(Enum cmd, object arg) { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ShowMode == ShowMode.Image && splashImage != null) e.Graphics.DrawImage(splashImage, 0, 0, splashImage.Width, splashImage.Height);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            foreach (Control c in Controls) c.Visible = ShowMode != ShowMode.Image || AllowControlsInImageMode;
        }
    }

    public class SplashScreenManager : Component
    {
        static Form current;

        public SplashScreenManager() { }
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            ParentForm = parentForm;
            SplashFormType = splashFormType;
        }

        public Form ParentForm { get; set; }
        public Type SplashFormType { get; set; }
        public static SplashScreenManager Default { get; private set; }

        /// <summary>Shows a new splash form of the type, closing one that is open.</summary>
        public static void ShowForm(Type splashFormType) { ShowForm(null, splashFormType, true, true); }
        public static void ShowForm(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
            CloseForm();
            current = (Form)Activator.CreateInstance(splashFormType);
            Default = new SplashScreenManager(parentForm, splashFormType, useFadeIn, useFadeOut);
            current.Show();
            current.Refresh();
        }


        public static void CloseForm() { CloseForm(false); }
        public static void CloseForm(bool throwExceptionIfAlreadyClosed)
        {
            Form f = current;
            current = null;
            if (f == null || f.IsDisposed)
            {
                if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form is already closed.");
                return;
            }
            f.Close();
            f.Dispose();
        }

        public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form parentForm) { CloseForm(throwExceptionIfAlreadyClosed); parentForm?.Activate(); }

        /// <summary>Passes a command to the open splash screen.</summary>
        public void SendCommand(Enum cmd, object arg) { (current as SplashScreen)?.ProcessCommand(cmd, arg); }
    }
}

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Control
    {
        readonly ProgressBar bar = new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 50, Width = 40, Height = 12 };
        string description = "Loading ...";
        bool showDescription = true;

        public ProgressPanel()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Text = "Please Wait";
            Controls.Add(bar);
            Appearance.Changed += (s, e) => { Appearance.ApplyTo(this); Invalidate(); };
            AppearanceCaption.Changed += (s, e) => Invalidate();
            AppearanceDescription.Changed += (s, e) => Invalidate();
            Size = new Size(246, 66);
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public string Caption { get { return Text; } set { Text = value; } }
        public string Description { get { return description; } set { description = value ?? ""; Invalidate(); } }
        public bool ShowDescription { get { return showDescription; } set { showDescription = value; Invalidate(); } }
        public bool ShowCaption { get; set; } = true;

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            bar.Location = new Point(8, (Height - bar.Height) / 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int x = bar.Right + 10;
            Font cf = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font.FontFamily, Font.Size + 3);
            int top = showDescription ? Height / 2 - cf.Height : (Height - cf.Height) / 2;
            if (ShowCaption) TextRenderer.DrawText(e.Graphics, Text, cf, new Point(x, top), ForeColor);
            if (showDescription)
                TextRenderer.DrawText(e.Graphics, description, AppearanceDescription.Options.UseFont ? AppearanceDescription.Font : Font, new Point(x, Height / 2 + 2), ForeColor);
        }
    }
}
