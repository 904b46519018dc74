/*
 * A tool window that shows a scrolling log and hides itself, rather than closing, when the user
 * closes it, so it can be shown again. Its button shifts the attached view 10 units to the right.
 * It only pans while the viewport still fits inside the document, and otherwise first widens the
 * document by 10.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using RENRITIA.DrawLib;

namespace Node
{
	internal class frmDebug : System.Windows.Forms.Form
	{
      private System.Windows.Forms.TextBox txtDebug;
      private System.Windows.Forms.Button button1;
      protected CView m_View = null;

      private System.ComponentModel.IContainer components = null;
	
		public frmDebug(CView oView)
		{		
			InitializeComponent();

         m_View = oView;
		}

      public frmDebug()
      {		
         InitializeComponent();

         m_View = null;
      }

      public void AddLog(string sLine)
      {
         // Once the box holds more than 500 lines it is wiped before the new line is appended,
         // which bounds its size.
         if (txtDebug.Lines.Length > 500)
            txtDebug.Text = "";
         txtDebug.AppendText(sLine + "\r\n");
         // Moving the caret to the end and scrolling to it keeps the newest line visible.
         txtDebug.SelectionStart  = txtDebug.Text.Length;
         txtDebug.SelectionLength = 0;
         txtDebug.ScrollToCaret();
      }

      public void Clear()
      {
         txtDebug.Text = "";
      }

      private void frmDebug_FormClosing(object sender, FormClosingEventArgs e)
      {
         switch (e.CloseReason)
         {
            // Only a close by the user is cancelled; other close reasons let the form close
            // normally.
            case CloseReason.UserClosing:
               this.Hide();
               e.Cancel = true;
               break;
         }
      }

      private void button1_Click(object sender, EventArgs e)
      {
         SizeF oDocSize = m_View.Document.Size;
         SizeF oNewSize = oDocSize;
         oNewSize.Width += 10;
         PointF oPos = m_View.DocPosition;
         System.Drawing.Rectangle oRect = m_View.DisplayRectangle;
         SizeF szDelta = SizeF.Empty;

         m_View.BeginUpdate();

         // Example: DocPosition.X 100, display width 300 and document width 500 give 400 < 500, so
         // the view pans to X 110.
         if ((oPos.X + oRect.Width) < oDocSize.Width)//Camera viewport is fully inside Document size: we just pan it and move selection
         {
            oPos = m_View.DocPosition;
            oPos.X += 10;
            m_View.DocPosition = oPos;

            szDelta = new SizeF(10, 0);
            m_View.MoveSelection(m_View.Selection, szDelta, false, false);
         }
         else
         {
            // When UpdateDocumentSize returns false nothing moves. On success the delta is (10, 0)
            // because only the width grew, and both the view position and the selection shift by
            // it.
            if (m_View.Document.UpdateDocumentSize(oNewSize))
            {
               szDelta = new SizeF(oNewSize.Width - oDocSize.Width, oNewSize.Height - oDocSize.Height);
               oPos = m_View.DocPosition;
               oPos.X += szDelta.Width;
               m_View.DocPosition = oPos;
               m_View.MoveSelection(m_View.Selection, szDelta, false, false);
               Text = m_View.DocPosition.ToString() ;
            }
         }

         m_View.EndUpdate();
      }

      #region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
      {
         this.txtDebug = new System.Windows.Forms.TextBox();
         this.button1 = new System.Windows.Forms.Button();
         this.SuspendLayout();
         // 
         // txtDebug
         // 
         this.txtDebug.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.txtDebug.Dock = System.Windows.Forms.DockStyle.Fill;
         this.txtDebug.Location = new System.Drawing.Point(0, 0);
         this.txtDebug.Multiline = true;
         this.txtDebug.Name = "txtDebug";
         this.txtDebug.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.txtDebug.Size = new System.Drawing.Size(661, 156);
         this.txtDebug.TabIndex = 0;
         // 
         // button1
         // 
         this.button1.Location = new System.Drawing.Point(397, 0);
         this.button1.Name = "button1";
         this.button1.Size = new System.Drawing.Size(115, 37);
         this.button1.TabIndex = 1;
         this.button1.Text = "button1";
         this.button1.UseVisualStyleBackColor = true;
         this.button1.Click += new System.EventHandler(this.button1_Click);
         // 
         // frmDebug
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(661, 156);
         this.Controls.Add(this.button1);
         this.Controls.Add(this.txtDebug);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
         this.Name = "frmDebug";
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
         this.Text = "Debug";
         this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDebug_FormClosing);
         this.ResumeLayout(false);
         this.PerformLayout();

      }
		#endregion
	}
}
