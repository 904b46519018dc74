using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

#if JALLAZO
namespace RENRITIA.JALLAZO
#else
namespace IXRATOR
#endif
{
    public class FormDiagram : Form
    {
        private FormMain mainForm = null;

        private const int WM_NCPAINT = 0x85;
        private const int WM_SIZE = 0x5;

        private ControlDesign ControlDesignMain = null;

        public FormDiagram(FormMain form)
        {
            mainForm = form;

            InitializeComponent();

            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Backgrounds are erased inside WM_PAINT together with the rest of the painting, which
            // avoids a separate erase pass that would flicker.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        }

        private XMdiTabPageDocument m_Document = null;
        private bool m_IsUpdating = false;
        /// <summary>
        /// The flag is a plain bool, not a count, so calls do not nest. The first EndUpdate lets
        /// messages through again.
        /// </summary>
        public void BeginUpdate()
        {
            m_IsUpdating = true;
        }
        public void EndUpdate()
        {
            m_IsUpdating = false;
        }
        public XMdiTabPageDocument Document
        {
            get
            {
                return m_Document;
            }
            set
            {
                // Only the reference is stored. Nothing is notified of the change.
                if (m_Document != value)
                {
                    m_Document = value;
                }
            }
        }
        public ControlDesign Diagram
        {
            get
            {
                return this.ControlDesignMain;
            }
            set
            {
                // The design handed in takes the place of the form's own empty one.
                this.ControlDesignMain.Dispose();
                this.ControlDesignMain = value;
                this.ControlDesignMain.Dock = DockStyle.Fill;
                this.Controls.Add(this.ControlDesignMain);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
        }

        private void FormDiagram_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Returning before base.WndProc drops the message. While updating or maximized, frame
        /// repaints and size changes never reach the form, so the docked canvas is not laid out
        /// again until a later WM_SIZE gets through.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == WM_NCPAINT)
            {
                if (this.m_IsUpdating) return;
                if (this.WindowState == FormWindowState.Maximized) return;
            }
            if (m.Msg == WM_SIZE)
            {
                if (this.m_IsUpdating) return;
                if (this.WindowState == FormWindowState.Maximized) return;
            }

            base.WndProc(ref m);
        }

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.ControlDesignMain = new ControlDesign();
            this.SuspendLayout();
            // 
            // ControlDesignMain
            // 
            this.ControlDesignMain.BackColor = System.Drawing.Color.White;
            this.ControlDesignMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ControlDesignMain.Location = new System.Drawing.Point(0, 0);
            this.ControlDesignMain.Name = "ControlDesignMain";
            this.ControlDesignMain.Size = new System.Drawing.Size(1453, 835);
            this.ControlDesignMain.TabIndex = 0;
            // 
            // FormDiagram
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.DimGray;
            this.ClientSize = new System.Drawing.Size(1453, 835);
            this.Controls.Add(this.ControlDesignMain);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDiagram";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FormDiagram";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.Load += new System.EventHandler(this.FormDiagram_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
