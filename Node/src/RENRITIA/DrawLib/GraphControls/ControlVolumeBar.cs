/*
 * Windows Forms control that hosts one volume bar shape and exposes its value, limits, scales and
 * colors. The constructor attaches the shape with default color and value scales. Callers can
 * clear these and add new ones through the wrapper methods, which forward to the shape. Value and
 * ValueIsInverted call OnInvalidate only when the new value differs. The color and limit
 * properties forward without any invalidate call of their own.
 */
using System.Drawing;
using System.Windows.Forms; 
using RENRITIA.DrawLib.lbnGraphic; 

namespace RENRITIA.DrawLib.GraphControls
{ 
	public class ControlVolumeBar :  ControlBase
	{	
		private CVolumeBar m_VolumeBar; 

        public ControlVolumeBar()
        {
            InitializeComponent();
 
            this.BackColor = Color.Transparent;
 
            // The shape is created after InitializeComponent and BackColor are set, with this
            // control as its root.
            this.m_VolumeBar = new CVolumeBar(this);

            this.BeginUpdate();  

            // Default color bands start at scale values 0, 16 and 36, each given a predefined dark
            // and active fill pair.
            m_VolumeBar.AddColorScale(0, TColorPair.VolGreenColorPair);
            m_VolumeBar.AddColorScale(16, TColorPair.VolYellowColorPair);
            m_VolumeBar.AddColorScale(36, TColorPair.VolRedColorPair);
            m_VolumeBar.Text = "Vol Bar";
            // This uses the three-argument overload of AddValueScale; the control's own
            // AddValueScale forwards only the single-value overload.
            m_VolumeBar.AddValueScale(-64, 36, 5);
            this.AttachShape(m_VolumeBar);
            this.EndUpdate(false); 
        } 

		private void InitializeComponent()
		{ 
			this.SuspendLayout(); 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F); 
			this.Name = "ControlVolumeBar";  
			this.ResumeLayout(false);
		}

        public void AddColorScale(float fScaleValue, Color cFillColorDark, Color cFillColorActive)
        {
            m_VolumeBar.AddColorScale(fScaleValue, cFillColorDark, cFillColorActive); 
        }
        /// <summary>
        /// Splits the pair into its dark and active fill colors and forwards them, so it behaves
        /// like the three-color overload above.
        /// </summary>
        public void AddColorScale(float fScaleValue, TColorPair oColorPair)
        {
            m_VolumeBar.AddColorScale(fScaleValue, oColorPair.FillColorDark, oColorPair.FillColorActive); 
        }

        public void AddValueScale(float fValueScale)
        {
            m_VolumeBar.AddValueScale(fValueScale); 
        }
        /// <summary>
        /// params lets callers pass any number of scale values, including none, as one array.
        /// </summary>
        public void AddValueScales(params float[] arrValueScales)
        {
            m_VolumeBar.AddValueScales(arrValueScales);
        }

        public void ClearValueScales()
        {
            m_VolumeBar.ClearValueScales(); 
        }
        public Color ControlBackColor
        {
            get { return m_VolumeBar.BackColor; }
            set { m_VolumeBar.BackColor = value; }
        }
        public Color ControlForeColor
        {
            get { return m_VolumeBar.ForeColor; }
            set { m_VolumeBar.ForeColor = value; }
        }

        public void ClearColorScales()
        {
            m_VolumeBar.ClearColorScales(); 
        }

        /// <summary>
        /// The equality check skips both the shape update and the invalidate when the value is
        /// unchanged, such as when the same level is fed repeatedly.
        /// </summary>
        public float Value  
		{
			set
			{					
				if(m_VolumeBar.Value !=value)
				{
					m_VolumeBar.Value=value; 
					OnInvalidate();
				}
			}
			get{return m_VolumeBar.Value;}
		}

        public bool ValueIsInverted
        {
            set
            {
                if(m_VolumeBar.ValueIsInverted!=value)
                {
                    m_VolumeBar.ValueIsInverted = value;
                    OnInvalidate();
                }
            }
            get { return m_VolumeBar.ValueIsInverted; }
        }

        /// <summary>
        /// MinValue, MaxValue and Step below are read-only here, so this forwarding call is the
        /// control's only way to change range and step.
        /// </summary>
        public void SetScalesData(float fMinValue, float fMaxValue,float fStep)
        {
            m_VolumeBar.SetScalesData(fMinValue, fMaxValue, fStep);
        }

        /// <summary>
        /// Calls BeginUpdate, sets the four colors and ends the update with EndUpdate.
        /// </summary>
        public void SetColors(Color cControlBackColor,Color cScaleForeColor,Color cValueBackColor, Color cValueForeColor)
        {
            this.BeginUpdate(); 
            m_VolumeBar.BackColor = cControlBackColor;
            m_VolumeBar.ScaleForeColor = cScaleForeColor;
            m_VolumeBar.ValueBackColor = cValueBackColor;
            m_VolumeBar.ValueForeColor = cValueForeColor; 
            this.EndUpdate(false); 
        }


        public float MinValue
        { get { return m_VolumeBar.MinValue; } }
        public float MaxValue
        { get { return m_VolumeBar.MaxValue; } }

        /// <summary>
        /// Read and write straight through to the shape, with no invalidate requested here.
        /// </summary>
        public float ValueMinLtd
        {
            get { return m_VolumeBar.ValueMinLtd; }
            set { m_VolumeBar.ValueMinLtd = value; }
        }
        public float ValueMaxLtd
        {
            get { return m_VolumeBar.ValueMaxLtd; }
            set { m_VolumeBar.ValueMaxLtd = value; }
        }
        public float Step
        { get { return  m_VolumeBar.Step; } }

        public Color ValueBackColor
        {
            get{return m_VolumeBar.ValueBackColor;}
            set{m_VolumeBar.ValueBackColor=value; }
        }

        public Color ValueForeColor
        {
            get{return m_VolumeBar.ValueForeColor;}
            set{m_VolumeBar.ValueForeColor=value;}
        }

        public Color ScaleForeColor
        {
            get{ return m_VolumeBar.ScaleForeColor;}
            set{ m_VolumeBar.ScaleForeColor=value;} 
        }
	}
} 
