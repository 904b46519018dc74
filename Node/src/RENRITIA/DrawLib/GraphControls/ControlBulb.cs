/*
 * Windows Forms control that hosts one bulb shape and passes state, caption, colors and images
 * through to it. Each property setter compares first and invalidates the control only on change;
 * SetChecked maps true to On and false to Off.
 */
using System.Drawing;
using System.Windows.Forms; 
using RENRITIA.DrawLib.lbnGraphic; 

namespace RENRITIA.DrawLib.GraphControls
{ 
	public class ControlBulb :  ControlBase
	{	
		private CBulb m_Bulb=null;
        public ControlBulb()
        {
             
            // Created before InitializeComponent, with this control passed as the shape's root.
            m_Bulb=new CBulb(this);
            
			 
			InitializeComponent();

            // BeginUpdate and EndUpdate(false) bracket the setup, so the background color and the
            // shape attachment are applied as one batch.
            this.BeginUpdate();  
			 
			this.BackColor=Color.Transparent;
			 
			this.AttachShape(m_Bulb);
			 
            this.EndUpdate(false); 
        } 

		private void InitializeComponent()
		{ 
			this.SuspendLayout(); 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
            this.Name = "ControlBulb"; 
			this.Size = new System.Drawing.Size(130,34);
			this.ResumeLayout(false);
		}

		public BulbState State
		{
			set	
			{
				if(m_Bulb.State!=value)
				{
					m_Bulb.State=value;
					this.Invalidate();
				}
			}
			get{return m_Bulb.State;}
		}
        /// <summary>
        /// Forwards to the bulb, whose images are static, so this changes the images of every bulb
        /// in the process.
        /// </summary>
        public void SetImages(Image imgLight_Off, Image imgLight_On,
            Image imgLight_Peak, Image imgLight_Warning)
        {
            m_Bulb.SetImages(imgLight_Off, imgLight_On, imgLight_Peak, imgLight_Warning);
        }
		public void SetChecked(bool bChecked)
		{	
			if(bChecked)
            { 
				State=BulbState.On;
			}
            else
            { 
				State=BulbState.Off;
			}
		}
		public string Caption
		{
			set
			{
				if(m_Bulb.Text!=value)
				{
					m_Bulb.Text=value;
					this.Invalidate();
				}
			}
			get{return m_Bulb.Text;}
		}
        public Color ControlBackColor
        {
            get{return m_Bulb.BackColor;}
            set
            {
                if(m_Bulb.BackColor!=value)
                {
                    m_Bulb.BackColor=value;
                    this.Invalidate();
                }
            }
        }
        public Color ControlForeColor
        {
            get{return m_Bulb.ForeColor;}
            set
            {
                if(m_Bulb.ForeColor!=value)
                {
                    m_Bulb.ForeColor=value;
                    this.Invalidate();
                }
            }
        } 
	}
} 
