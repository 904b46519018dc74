/*
 * Gives derived forms shared behaviour: Escape closes the form, a flag can cancel closing, and
 * minimizing is turned into hiding. For forms that implement Node.IEmbedForm, a user click on
 * minimize is caught in WndProc: the form is hidden and UserMinimizeEvt is raised instead of
 * Windows minimizing it. FireMinimumEvent hides the form from code and passes on a view position.
 */
using System;
using System.Windows.Forms;

namespace RENRITIA.JALLAZO
{
    public class FormBasePara : DevExpress.XtraEditors.XtraForm
    {
        protected CModule Module;
        protected bool IsInserting;
        protected int N,M,B;
        // 加进去的主要目的是解决通过程序跳转到本页面后,背景色不是白色的问题
        protected bool FireByCode = false;
        protected bool m_FormClosingCancel = false;//不允许窗口关闭

        public FormBasePara()
        {
            // KeyPreview lets the form see keys before the focused control does, so Escape closes
            // it from any child control.
            KeyPreview = true;
        }

        public FormBasePara(CModule module, bool inserting)
        {
            Module = module;
            IsInserting = inserting;
            KeyPreview = true;
        }

        // ESC键退出窗口
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                Close();
            else
                base.OnKeyDown(e);
        }

        //窗口自动最小化
        protected override void OnMinimumSizeChanged(EventArgs e)
        {
            // Hiding takes the place of a real minimize. The base call still raises
            // MinimumSizeChanged, so its handlers receive these args.
            this.Visible = false;
            base.OnMinimumSizeChanged(e);
        }

        public void FireMinimumEvent(int XPositionOnView, int YPositionOnView)
        {
            // The position is carried as floats inside the event args, so MinimumSizeChanged
            // handlers can read it.
            Node.CEmbedFormManager.CMinimumEventArgs m_Arg = new Node.CEmbedFormManager.CMinimumEventArgs((float)XPositionOnView, (float)YPositionOnView);
            this.OnMinimumSizeChanged(m_Arg);
        }

        public event MinimizeEvent UserMinimizeEvt = null;
        /// <summary>
        /// 用户手动点击了最小化的事件
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x0112:
                    int WPARAM = (int)m.WParam;
                    if (WPARAM == 0xF020) //点击最小化按钮
                    {
                        //只有嵌入式构件才会主动触发最小化事件
                        if (this is Node.IEmbedForm)
                        {
                            this.OnMinimumSizeChanged(EventArgs.Empty);
                            if (UserMinimizeEvt != null)
                            {
                                UserMinimizeEvt(this);
                            }
                            // Returning skips base.WndProc, so Windows never minimizes the window.
                            // Other forms fall through to the normal minimize.
                            return;
                        }
                    }
                    break;
            }
            base.WndProc(ref m);
        }
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // This is checked after the base call, so it overrides any Cancel value set by
            // FormClosing handlers.
            if (m_FormClosingCancel)
                e.Cancel = true;
        }
    }
}
