namespace Node.Draw {
    partial class CTextStyleControl {
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CTextStyleControl));
            this.myBoldCheckBox = new System.Windows.Forms.CheckBox();
            this.myItalicCheckBox = new System.Windows.Forms.CheckBox();
            this.myUnderlineCheckBox = new System.Windows.Forms.CheckBox();
            this.myStrikeThroughCheckBox = new System.Windows.Forms.CheckBox();
            this.myWrappingCheckBox = new System.Windows.Forms.CheckBox();
            this.myMultilineCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // myBoldCheckBox
            // 
            this.myBoldCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myBoldCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myBoldCheckBox.Location = new System.Drawing.Point(0, 0);
            this.myBoldCheckBox.Name = "myBoldCheckBox";
            this.myBoldCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myBoldCheckBox.TabIndex = 0;
            this.myBoldCheckBox.Tag = 0;
            this.myBoldCheckBox.Text = "B";
            this.myBoldCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // myItalicCheckBox
            // 
            this.myItalicCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myItalicCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myItalicCheckBox.Location = new System.Drawing.Point(24, 0);
            this.myItalicCheckBox.Name = "myItalicCheckBox";
            this.myItalicCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myItalicCheckBox.TabIndex = 1;
            this.myItalicCheckBox.Tag = 0;
            this.myItalicCheckBox.Text = "I";
            this.myItalicCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // myUnderlineCheckBox
            // 
            this.myUnderlineCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myUnderlineCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myUnderlineCheckBox.Location = new System.Drawing.Point(48, 0);
            this.myUnderlineCheckBox.Name = "myUnderlineCheckBox";
            this.myUnderlineCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myUnderlineCheckBox.TabIndex = 2;
            this.myUnderlineCheckBox.Tag = 0;
            this.myUnderlineCheckBox.Text = "U";
            this.myUnderlineCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // myStrikeThroughCheckBox
            // 
            this.myStrikeThroughCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myStrikeThroughCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Strikeout, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myStrikeThroughCheckBox.Location = new System.Drawing.Point(72, 0);
            this.myStrikeThroughCheckBox.Name = "myStrikeThroughCheckBox";
            this.myStrikeThroughCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myStrikeThroughCheckBox.TabIndex = 3;
            this.myStrikeThroughCheckBox.Tag = 0;
            this.myStrikeThroughCheckBox.Text = "S";
            this.myStrikeThroughCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // myWrappingCheckBox
            // 
            this.myWrappingCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myWrappingCheckBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myWrappingCheckBox.Location = new System.Drawing.Point(120, 0);
            this.myWrappingCheckBox.Name = "myWrappingCheckBox";
            this.myWrappingCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myWrappingCheckBox.TabIndex = 5;
            this.myWrappingCheckBox.Tag = 0;
            this.myWrappingCheckBox.Text = "W";
            this.myWrappingCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // myMultilineCheckBox
            // 
            this.myMultilineCheckBox.Appearance = System.Windows.Forms.Appearance.Button;
            this.myMultilineCheckBox.Image = ((System.Drawing.Image)(resources.GetObject("myMultilineCheckBox.Image")));
            this.myMultilineCheckBox.Location = new System.Drawing.Point(96, 0);
            this.myMultilineCheckBox.Name = "myMultilineCheckBox";
            this.myMultilineCheckBox.Size = new System.Drawing.Size(24, 24);
            this.myMultilineCheckBox.TabIndex = 4;
            this.myMultilineCheckBox.Tag = 0;
            this.myMultilineCheckBox.CheckedChanged += new System.EventHandler(this.CheckBox_Clicked);
            // 
            // CViewTextAttributesControl
            // 
            this.Controls.Add(this.myBoldCheckBox);
            this.Controls.Add(this.myItalicCheckBox);
            this.Controls.Add(this.myUnderlineCheckBox);
            this.Controls.Add(this.myStrikeThroughCheckBox);
            this.Controls.Add(this.myWrappingCheckBox);
            this.Controls.Add(this.myMultilineCheckBox);
            this.Name = "CViewTextAttributesControl";
            this.Size = new System.Drawing.Size(144, 24);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.CheckBox myBoldCheckBox;
        private System.Windows.Forms.CheckBox myItalicCheckBox;
        private System.Windows.Forms.CheckBox myUnderlineCheckBox;
        private System.Windows.Forms.CheckBox myStrikeThroughCheckBox;
        private System.Windows.Forms.CheckBox myWrappingCheckBox;
        private System.Windows.Forms.CheckBox myMultilineCheckBox;
    }
}
