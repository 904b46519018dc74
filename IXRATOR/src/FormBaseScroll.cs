using System.Windows.Forms;
using DevExpress.XtraEditors;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
  /// <summary>
  /// Dialog base whose content scrolls inside scrollControl, which fills the fixed-border form.
  /// </summary>
  public class FormBaseScroll : FormBaseCtrlDlg
  {
    protected DevExpress.XtraEditors.XtraScrollableControl scrollControl;

    private System.ComponentModel.IContainer components = null;

    public FormBaseScroll()
    {
      InitializeComponent();

      // Set after InitializeComponent so the form itself never scrolls and scrolling is left to
      // scrollControl.
      this.AutoScroll = false;
    }

    public FormBaseScroll(CModule module) : base(module) 
    {
      InitializeComponent();

      this.AutoScroll = false;
    }

    /// <summary>The largest bounds the dialog may take: the working area of its screen.</summary>
    protected System.Drawing.Rectangle GetMaxFormBounds()
    {
      return Screen.GetWorkingArea(this);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.scrollControl = new DevExpress.XtraEditors.XtraScrollableControl();
      this.SuspendLayout();
      // 
      // scrollControl
      // 
      this.scrollControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.scrollControl.Location = new System.Drawing.Point(0, 0);
      this.scrollControl.Name = "scrollControl";
      this.scrollControl.Size = new System.Drawing.Size(159, 182);
      this.scrollControl.TabIndex = 0;
      // 
      // FormBaseScroll
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(159, 182);
      this.Controls.Add(this.scrollControl);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Name = "FormBaseScroll";
      this.Text = "FormBaseScroll";
      this.ResumeLayout(false);

    }

    #endregion


  }
}
