/*
 * Drives a vertical level meter made of a progress bar, a numeric readout and a column of scale
 * labels beside the bar. Init checks that the scale array is strictly descending, stores the
 * limits, then sets Scales (which builds the labels and the bar range) and then Value (which
 * clamps and shows the reading). A resize moves the existing labels to the bar's new bounds and
 * shows the reading again. The reading is clamped to Max/Min for the stored value and the readout,
 * and clamped again to the first and last scale for the bar position.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace IXRATOR
{
    public partial class ControlStatus : DevExpress.XtraEditors.XtraUserControl
    {
        private Label[] labelScales;

        /// <summary>
        /// Both limits stay 0 until Init runs, so any value assigned before then is stored as 0.
        /// </summary>
        private int Max;
        private int Min;

        private int[] _Scales;
        public int[] Scales
        {
            get
            {
                return _Scales;
            }
            set
            {
                _Scales = value;
                RecreateScales();
            }
        }

        private float _Value;
        public float Value
        {
            get
            {
                return _Value;
            }
            set
            {
                if (value > Max) 
                    _Value = Max; 
                else if (value < Min) 
                    _Value = Min; 
                else 
                    _Value = value;

                // Until scales exist, only the stored value changes and nothing on screen is
                // updated.
                if (_Scales != null)
                {
                    float v;
                    // With Max 36, Min -64 and scales {30, 0, -60}, a value of 33 is stored as 33:
                    // the bar sits at 30 and the readout shows "33.00".
                    if (_Value > _Scales[0]) 
                        v = _Scales[0]; 
                    else if (_Value < _Scales[_Scales.Length - 1]) 
                        v = _Scales[_Scales.Length - 1]; 
                    else 
                        v = _Value;

                    this.Progress.Position = (int)Math.Round(v);
                    this.labelStatus.Text = _Value.ToString("0.00");
                }
            }
        }

        public ControlStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 刻度值从大到小排列
        /// </summary>
        /// <param name="scales"></param>
        public void Init(int[] scales, int max, int min, float value)
        {
            // Null scales, fewer than two scales, or scales that are not strictly descending leave
            // every setting unchanged and raise no error.
            if (scales == null || scales.Length < 2) return;
            for (int i = 0; i <= scales.Length - 2; i++)
            {
                if (scales[i] <= scales[i + 1]) return;
            }

            // Max and Min must be set before Value clamps against them, and Scales before Value so
            // that the display gets updated.
            Max = max;
            Min = min;
            Scales = scales;
            Value = value;
        }

        private void RecreateScales()
        {
            DoScales(true); 
        }

        private void ControlStatus_Resize(object sender, EventArgs e)
        {
            // There is nothing to move until Scales has built the labels.
            if (labelScales == null || labelScales.Length == 0) return;
            DoScales(false);
        }

        private void DoScales(bool createNew)
        {
            if (_Scales == null) return;

            int n = _Scales.Length;

            this.SuspendLayout();

            Font font = new Font("Tahoma", 6, FontStyle.Regular, GraphicsUnit.Point, 0);

            int left;
            int top;
            int height;

            if (createNew)
            {
                // Old labels are removed first, so a new scale set leaves no stale labels behind.
                if (labelScales != null && labelScales.Length != 0)
                {
                    foreach (Label l in labelScales)
                    {
                        Controls.Remove(l);
                    }
                }
                labelScales = new Label[n];
            }

            left = Progress.Bounds.Right + 1;
            top = Progress.Location.Y;
            height = Progress.Size.Height;

            for (int i = 0; i < n; i++)
            {
                if (createNew) labelScales[i] = new Label();
                labelScales[i].Font = font;
                // Labels are spaced linearly, from the first scale at the top to the last at the
                // bottom, using integer division. With scales {36, 0, -64}, height 206 and top 8,
                // the 0 label gets 36*203/100 = 73, plus 8 - 4 = 77.
                labelScales[i].Top = (_Scales[0] - _Scales[i]) * (height - 3) / (_Scales[0] - _Scales[_Scales.Length - 1]) + top - 4;
                labelScales[i].Left = left;
                labelScales[i].AutoSize = true;
                labelScales[i].Text = _Scales[i].ToString();
                labelScales[i].TextAlign = ContentAlignment.MiddleLeft;
                if (createNew) this.Controls.Add(labelScales[i]);
            }
            // The bar range follows the first and last scale, replacing the designer values.
            Progress.Properties.Maximum = _Scales[0];
            Progress.Properties.Minimum = _Scales[_Scales.Length - 1];

            // After a rebuild the bar position is not refreshed here; Init assigns Value next,
            // which refreshes it.
            if (!createNew)
            {
                float v;
                if (_Value > _Scales[0])
                    v = _Scales[0];
                else if (_Value < _Scales[_Scales.Length - 1])
                    v = _Scales[_Scales.Length - 1];
                else
                    v = _Value;

                this.Progress.Position = (int)Math.Round(v);
                this.labelStatus.Text = _Value.ToString("0.00");
            }

            this.ResumeLayout(false);
        }
    }
}
