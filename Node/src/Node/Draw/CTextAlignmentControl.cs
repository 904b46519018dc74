/*
 * A row of three button-style radio buttons that edits one integer alignment property of the
 * objects behind PropertyModifier. A click sets Alignment, which raises AlignmentChanged, syncs
 * the buttons and writes the value back in one transaction through ModifyObjects. UpdateControl
 * goes the other way: it reads the property between StartUpdate and FinishUpdate, and
 * ModifyObjects returns early while IsUpdating is true. Each button's Tag, set in the constructor,
 * holds the alignment integer it stands for.
 */
namespace Node.Draw {
  using System;
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  // @include .\\Doc\\Draw.xdoc#AlignmentProperty
  internal class CTextAlignmentControl : CPropertyUserControl {
    private RadioButton myCenterRadioButton;
    private RadioButton myRightRadioButton;
    private RadioButton myLeftRadioButton;
    public event EventHandler AlignmentChanged;

    // @include .\\Doc\\Draw.xdoc#DefinitionProperty
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Property {
      get {return myProperty;}
      set {
        if (myProperty!=value) {
          myProperty=value;
          UpdateControl();
        }
      }
    }
    /// <summary>
    /// Property number that UpdateControl reads and ModifyObjects writes; changing it re-reads the
    /// current value.
    /// </summary>
    private int myProperty=1504;

    // @include .\\Doc\\Draw.xdoc#PropertyChoiceProperty
    public CPropertyModifierChoice PropertyChoice {
      get {return myPropertyChoice;}
      set {
        if (myPropertyChoice!=value) {
          myPropertyChoice=value;
          UpdateControl();
        }
      }
    }
    private CPropertyModifierChoice myPropertyChoice = CPropertyModifierChoice.All;

    // @include .\\Doc\\Draw.xdoc#AlignmentProperty
    private const int defaultAlignment=0;
    /// <summary>
    /// Starts at 0, the same as defaultAlignment, so a first read that yields no int leaves the
    /// setter with nothing to do.
    /// </summary>
    private int myAlignment;
    public int Alignment {
      get {return myAlignment;}
      set {
        int oldValue = myAlignment;
        // This check also ends recursion: SelectButton sets Checked, which fires
        // Button_CheckedChanged, which assigns the same value again and stops here.
        if (oldValue!=value) {
          myAlignment = value;
          OnAlignmentChanged(EventArgs.Empty);
          SelectButton();
          ModifyObjects();
        }
      }
    }

    // @include .\\Doc\\Draw.xdoc#ConstructorMethod
    public CTextAlignmentControl() {
      InitializeComponent();

      // Tags hold the enum as a boxed int, so Button_CheckedChanged and SelectButton can unbox and
      // compare them without a mapping table.
      myLeftRadioButton.Tag = (int)CTextInfo.Align.Left;
      myCenterRadioButton.Tag = (int)CTextInfo.Align.Center;
      myRightRadioButton.Tag = (int)CTextInfo.Align.Right;
    }

    // @include .\\Doc\\Draw.xdoc#OnAlignmentChangedMethod
    protected void OnAlignmentChanged(EventArgs e) {
      if (AlignmentChanged!=null)
        AlignmentChanged(this,e);
    }

    // @include .\\Doc\\Draw.xdoc#ModifyObjectsMethod
    public override void ModifyObjects() {
      // Skips the write when there is no modifier, during an update, or while the control is
      // disabled or hidden.
      if (PropertyModifier==null || IsUpdating || !Enabled || !Visible)
        return;
      
      PropertyModifier.StartTransaction();
      PropertyModifier.ModifyProperty(Property, PropertyChoice, Alignment);
      PropertyModifier.FinishTransaction("modified alignment properties");
    }

    // @include .\\Doc\\Draw.xdoc#UpdateControlMethod
    public override void UpdateControl() {
      // Unlike ModifyObjects, there is no Visible check here, so a hidden control still refreshes
      // its value.
      if (PropertyModifier==null || IsUpdating || !Enabled)
        return;
    
      StartUpdate();
      object alignment = PropertyModifier.FindProperty(Property, PropertyChoice);
      // Any non-int result, including null, falls back to defaultAlignment.
      if (alignment is int)
        Alignment = (int)alignment;
      else
        Alignment = defaultAlignment;
      FinishUpdate();
    }

    private void Button_CheckedChanged(object sender, System.EventArgs e) {
      RadioButton b = (RadioButton)sender;
      // Checking one radio button unchecks another, and both raise this event; only the newly
      // checked one sets Alignment.
      if (b.Checked)
        Alignment = (int)b.Tag;
    }

    private void SelectButton() {
      int align = Alignment;

      if (align == (int)myLeftRadioButton.Tag)
        myLeftRadioButton.Checked = true;
      else if (align == (int)myCenterRadioButton.Tag)
        myCenterRadioButton.Checked = true;
      else if (align == (int)myRightRadioButton.Tag)
        myRightRadioButton.Checked = true;
      else {
        // A value that matches none of the tags leaves all three buttons unchecked.
        myLeftRadioButton.Checked = false;
        myCenterRadioButton.Checked = false;
        myRightRadioButton.Checked = false;
      }
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CTextAlignmentControl));
      this.myCenterRadioButton = new System.Windows.Forms.RadioButton();
      this.myRightRadioButton = new System.Windows.Forms.RadioButton();
      this.myLeftRadioButton = new System.Windows.Forms.RadioButton();
      this.SuspendLayout();
      // 
      // myCenterRadioButton
      // 
      this.myCenterRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.myCenterRadioButton.Image = (System.Drawing.Image)resources.GetObject("myCenterRadioButton.Image");
      this.myCenterRadioButton.Location = new System.Drawing.Point(24, 0);
      this.myCenterRadioButton.Name = "myCenterRadioButton";
      this.myCenterRadioButton.Size = new System.Drawing.Size(23, 24);
      this.myCenterRadioButton.TabIndex = 1;
      this.myCenterRadioButton.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
      // 
      // myRightRadioButton
      // 
      this.myRightRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.myRightRadioButton.Image = (System.Drawing.Image)resources.GetObject("myRightRadioButton.Image");
      this.myRightRadioButton.Location = new System.Drawing.Point(48, 0);
      this.myRightRadioButton.Name = "myRightRadioButton";
      this.myRightRadioButton.Size = new System.Drawing.Size(24, 24);
      this.myRightRadioButton.TabIndex = 2;
      this.myRightRadioButton.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
      // 
      // myLeftRadioButton
      // 
      this.myLeftRadioButton.Appearance = System.Windows.Forms.Appearance.Button;
      this.myLeftRadioButton.Image = (System.Drawing.Image)resources.GetObject("myLeftRadioButton.Image");
      this.myLeftRadioButton.Location = new System.Drawing.Point(0, 0);
      this.myLeftRadioButton.Name = "myLeftRadioButton";
      this.myLeftRadioButton.Size = new System.Drawing.Size(24, 24);
      this.myLeftRadioButton.TabIndex = 0;
      this.myLeftRadioButton.CheckedChanged += new System.EventHandler(this.Button_CheckedChanged);
      // 
      // CViewTextAlignmentControl
      // 
      this.Controls.Add(this.myCenterRadioButton);
      this.Controls.Add(this.myRightRadioButton);
      this.Controls.Add(this.myLeftRadioButton);
      this.Name = "CViewTextAlignmentControl";
      this.Size = new System.Drawing.Size(72, 24);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
