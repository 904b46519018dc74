/*
 * Edits an alpha value as a whole-number percentage through a trackbar and a numeric box that are
 * kept in step with each other. Value holds the percentage, and Alpha exposes it scaled to 0..1.
 * Changes from either child control, or from a caller setting Value or Alpha, all go through the
 * Value setter. That setter raises ValueChanged and then copies the value back into both children,
 * while a suspend flag stops the copy from re-entering through the children's own change handlers.
 * Pressing and releasing the mouse on the trackbar is reported as MouseScrollStart and
 * MouseScrollFinish, so a listener can group a whole drag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Node.Draw
{
    /**************************************************************************
     * Widget for picking values of alpha channel.  It is a trackbar along with
     * a numeric up-down control that displays the exact value selected.
     **************************************************************************/
    class CColorAlphaPanel : UserControl
    {
        //---------------------------------------------------------------------
        // Event implementation
        //---------------------------------------------------------------------

        public event EventHandler ValueChanged;
        public event EventHandler MouseScrollStart;
        public event EventHandler MouseScrollFinish;


        //---------------------------------------------------------------------
        // Properties
        //---------------------------------------------------------------------

        private bool mySuspendUpdates;
        /// <summary>
        /// Starts at 100, which matches the value both child controls are given in
        /// InitializeComponent.
        /// </summary>
        private decimal myValue = 100;

        /// <summary>
        /// Scales by 100: setting 0.5 stores Value 50, and a Value of 25 reads back as 0.25. A
        /// result outside the range that Value accepts is dropped by its setter.
        /// </summary>
        public float Alpha
        {
            get
            {
                return (float)(Value / 100);
            }
            set
            {
                Value = (decimal)(value * 100);
            }
        }

        public decimal Value
        {
            get
            {
                return myValue;
            }
            set
            {
                // An equal value, or one outside the numeric box's Minimum..Maximum, is ignored
                // with no error and no event. With the box's unset 0..100 range, setting 150 keeps
                // the old value.
                if (myValue != value && value >= myNumericUpDown.Minimum && value <= myNumericUpDown.Maximum)
                {
                    myValue = value;
                    OnValueChanged(EventArgs.Empty);
                }
            }
        }


        public CColorAlphaPanel()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            myTrackbar.MouseDown += new MouseEventHandler(myTrackbar_MouseDown);
            myTrackbar.MouseUp += new MouseEventHandler(myTrackbar_MouseUp);
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(this, e);
            }

            // Listeners are notified first, and the children are refreshed after them.
            UpdateControls();
        }


        //---------------------------------------------------------------------
        // UI handling
        //---------------------------------------------------------------------

        private void UpdateControls()
        {
            // Setting either child's Value below raises that child's ValueChanged handler. This
            // flag makes those handlers, and any nested call here, do nothing.
            if (mySuspendUpdates)
            {
                return;
            }
            mySuspendUpdates = true;

            myNumericUpDown.Value = myValue;
            // The trackbar holds only integers, so a value of 42.6 shows there as 43.
            myTrackbar.Value = (int)Math.Round(myValue);

            mySuspendUpdates = false;
        }

        private void myNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!mySuspendUpdates)
            {
                Value = myNumericUpDown.Value;
            }
        }

        private void myTrackbar_ValueChanged(object sender, EventArgs e)
        {
            if (!mySuspendUpdates)
            {
                Value = myTrackbar.Value;
            }
        }

        /// <summary>
        /// Only a press on the trackbar counts here; typing in the numeric box raises no start or
        /// finish event.
        /// </summary>
        private void myTrackbar_MouseDown(object sender, MouseEventArgs e)
        {
            if (MouseScrollStart != null)
            {
                MouseScrollStart(this, EventArgs.Empty);
            }
        }

        private void myTrackbar_MouseUp(object sender, MouseEventArgs e)
        {
            if (MouseScrollFinish != null)
            {
                MouseScrollFinish(this, EventArgs.Empty);
            }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.Windows.Forms.NumericUpDown myNumericUpDown;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TrackBar myTrackbar;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.myNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.myTrackbar = new System.Windows.Forms.TrackBar();
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTrackbar)).BeginInit();
            this.SuspendLayout();
            // 
            // myNumericUpDown
            // 
            this.myNumericUpDown.Anchor = AnchorStyles.Right;
            this.myNumericUpDown.Location = new System.Drawing.Point(152, 3);
            this.myNumericUpDown.Name = "myNumericUpDown";
            this.myNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.myNumericUpDown.TabIndex = 2;
            this.myNumericUpDown.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.myNumericUpDown.ValueChanged += new System.EventHandler(this.myNumericUpDown_ValueChanged);
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Left;
            this.label1.Location = new System.Drawing.Point(0, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(12, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "A";
            // 
            // myTrackbar
            // 
            this.myTrackbar.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
            this.myTrackbar.AutoSize = false;
            this.myTrackbar.Location = new System.Drawing.Point(6, 3);
            this.myTrackbar.Maximum = 100;
            this.myTrackbar.Name = "myTrackbar";
            this.myTrackbar.Size = new System.Drawing.Size(148, 20);
            this.myTrackbar.TabIndex = 1;
            this.myTrackbar.TickFrequency = 10;
            this.myTrackbar.Value = 100;
            this.myTrackbar.ValueChanged += new System.EventHandler(this.myTrackbar_ValueChanged);
            // 
            // CViewColorAlphaPanel
            // 
            this.Controls.Add(this.myNumericUpDown);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myTrackbar);
            this.Name = "CViewColorAlphaPanel";
            this.Size = new System.Drawing.Size(200, 24);
            ((System.ComponentModel.ISupportInitialize)(this.myNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTrackbar)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
