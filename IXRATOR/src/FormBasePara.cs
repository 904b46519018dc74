/*
 * Base for parameter dialogs. Escape closes the form. When the form implements IEmbedForm, a
 * window minimize only hides the form and raises UserMinimizeEvt.
 */
namespace IXRATOR
{
	using DevExpress.XtraEditors;
	using Node;
	using System;
	using System.Windows.Forms;

	public class FormBasePara : XtraForm
	{
		public event MinimizeEvent UserMinimizeEvt;

		protected int B;
		protected bool FireByCode;
		protected bool IsInserting;
		protected CModule Module;
		protected int N;
		protected int M;

		public FormBasePara()
		{
			// KeyPreview lets OnKeyDown see Escape before the focused control does.
			base.KeyPreview = true;
		}
		public FormBasePara(CModule module, bool inserting)
		{
			this.Module = module;
			this.IsInserting = inserting;
			base.KeyPreview = true;
		}

		public void FireMinimumEvent(int XPositionOnView, int YPositionOnView)
		{
			CEmbedFormManager.CMinimumEventArgs e = new CEmbedFormManager.CMinimumEventArgs((float) XPositionOnView, (float) YPositionOnView);
			this.OnMinimumSizeChanged(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				base.Close();
			}
			else
			{
				base.OnKeyDown(e);
			}
		}

		protected override void OnMinimumSizeChanged(EventArgs e)
		{
			// Both FireMinimumEvent and the intercepted minimize end here, so either one hides the
			// form.
			base.Visible = false;
			base.OnMinimumSizeChanged(e);
		}

		protected override void WndProc(ref Message m)
		{
			// 0x112 is WM_SYSCOMMAND and 0xF020 is SC_MINIMIZE.
			if ((m.Msg == 0x112) && ((int) m.WParam == 0xf020))
			{
				if (this is IEmbedForm)
				{
					this.OnMinimumSizeChanged(EventArgs.Empty);
					if (this.UserMinimizeEvt != null)
					{
						this.UserMinimizeEvt(this);
					}
					// Skipping base.WndProc swallows the message, so the window is never really
					// minimized.
					return;
				}
			}
			base.WndProc(ref m);
		}
	}
}
