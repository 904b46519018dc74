/*
 * A composite text-properties panel that fans PropertyModifier, PropertyChoice and the update
 * calls out to five child editors: font, size, alignment, style and colour. The getters read from
 * myBasicAttributes alone and the setters assign all five children, so the children stay
 * consistent only when they are set through this class. ModifyObjects collects every child's write
 * into a single transaction. StartUpdate and FinishUpdate propagate update mode to all of the
 * children.
 */
namespace Node.Draw {
  using System.ComponentModel;
  using System.Drawing;
  using System.Windows.Forms;

  // @include .\\Doc\\Draw.xdoc#TextProperty
  [ToolboxItem(true)]
  public class CTextControl : CPropertyUserControl {
    private CFontSizeDropDown mySizeList;
    private CFontDropDown myFontList;
    private CTextAlignmentControl myAlignment;
    private CTextStyleControl myBasicAttributes;
    private CColorButton myColorButton;

    // @include .\\Doc\\Draw.xdoc#Modifier1Property
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override CPropertyModifier PropertyModifier {
      get {
        // Only myBasicAttributes is consulted, so it serves as the representative of all five
        // children.
        return myBasicAttributes.PropertyModifier;
      }
      set {
        myFontList.PropertyModifier = value;
        mySizeList.PropertyModifier = value;
        myAlignment.PropertyModifier = value;
        myBasicAttributes.PropertyModifier = value;
        myColorButton.PropertyModifier = value;
      }
    }

    // @include .\\Doc\\Draw.xdoc#PropertyChoiceProperty
    public CPropertyModifierChoice PropertyChoice {
      get {
        return myBasicAttributes.PropertyChoice;
      }
      set {
        // The comparison is made against myBasicAttributes only; the other children are assumed to
        // hold the same choice.
        if (myBasicAttributes.PropertyChoice!=value) {
          myFontList.PropertyChoice=value;
          mySizeList.PropertyChoice=value;
          myAlignment.PropertyChoice=value;
          myBasicAttributes.PropertyChoice=value;
          myColorButton.PropertyChoice=value;
        }
      }
    }

    // @include .\\Doc\\Draw.xdoc#ConstructorMethod
    public CTextControl() {
      // This call is to required by the Windows.Forms Designer.
      InitializeComponent();

      // These are set after InitializeComponent because the children exist only from that point;
      // 1504 also matches the alignment control's own default.
      myAlignment.Property = 1504;
      myColorButton.Property = 1505;
    }

    // @include .\\Doc\\Draw.xdoc#ModifyObjectsMethod
    public override void ModifyObjects() {
      if (PropertyModifier==null || IsUpdating || !Enabled || !Visible)
        return;
      
      PropertyModifier.StartTransaction();
      // This override puts the children into update mode as well, which guards against
      // UpdateControl re-entering while the children write.
      StartUpdate();
      // Each child leaves update mode just long enough for its own ModifyObjects, whose IsUpdating
      // guard would otherwise skip the write, and then re-enters it before the next child.
      myFontList.FinishUpdate(); myFontList.ModifyObjects(); myFontList.StartUpdate();
      mySizeList.FinishUpdate(); mySizeList.ModifyObjects(); mySizeList.StartUpdate();
      myAlignment.FinishUpdate(); myAlignment.ModifyObjects(); myAlignment.StartUpdate();
      myBasicAttributes.FinishUpdate(); myBasicAttributes.ModifyObjects(); myBasicAttributes.StartUpdate();
      myColorButton.FinishUpdate(); myColorButton.ModifyObjects(); myColorButton.StartUpdate();
      FinishUpdate();
      PropertyModifier.FinishTransaction("modified text properties");
    }
    
    // @include .\\Doc\\Draw.xdoc#UpdateControlMethod
    public override void UpdateControl() {
      if (PropertyModifier==null || IsUpdating || !Enabled)
        return;

      // base.StartUpdate is called rather than the override, so the children are not put into
      // update mode and their own UpdateControl guards still let them read.
      base.StartUpdate();
      myFontList.UpdateControl();
      mySizeList.UpdateControl();
      myAlignment.UpdateControl();
      myBasicAttributes.UpdateControl();
      myColorButton.UpdateControl();
      base.FinishUpdate();
    }

    // @include .\\Doc\\Draw.xdoc#StartUpdateMethod
    public override bool StartUpdate() {
      // If the base refuses, for example when it is already updating, the children are left alone
      // and false propagates to the caller.
      if (!base.StartUpdate())
        return false;
      
      myFontList.StartUpdate();
      mySizeList.StartUpdate();
      myAlignment.StartUpdate();
      myBasicAttributes.StartUpdate();
      myColorButton.StartUpdate();

      return true;
    }

    // @include .\\Doc\\Draw.xdoc#FinishUpdateMethod
    public override bool FinishUpdate() {
      // Mirrors StartUpdate, releasing the children only after the base has accepted.
      if (!base.FinishUpdate())
        return false;
      
      myFontList.FinishUpdate();
      mySizeList.FinishUpdate();
      myAlignment.FinishUpdate();
      myBasicAttributes.FinishUpdate();
      myColorButton.FinishUpdate();

      return true;
    }

    #region Component Designer generated code
    private void InitializeComponent() {
      this.myColorButton = new CColorButton();
      this.myAlignment = new CTextAlignmentControl();
      this.myFontList = new CFontDropDown();
      this.mySizeList = new CFontSizeDropDown();
      this.myBasicAttributes = new CTextStyleControl();
      this.SuspendLayout();
      // 
      // myColorButton
      //
      this.myColorButton.BackColor = System.Drawing.SystemColors.Control;
      this.myColorButton.Color = System.Drawing.Color.Black;
      this.myColorButton.Location = new System.Drawing.Point(144, 24);
      this.myColorButton.Name = "myColorButton";
      this.myColorButton.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
      this.myColorButton.PropertyPart = Node.Draw.CPropertyModifierPart.All;
      this.myColorButton.Size = new System.Drawing.Size(50, 24);
      this.myColorButton.TabIndex = 2;
      this.myColorButton.View = null;
      // 
      // myAlignment
      // 
      this.myAlignment.Alignment = 0;
      this.myAlignment.Location = new System.Drawing.Point(192, 24);
      this.myAlignment.Name = "myAlignment";
      this.myAlignment.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
      this.myAlignment.Size = new System.Drawing.Size(72, 24);
      this.myAlignment.TabIndex = 4;
      this.myAlignment.View = null;
      // 
      // myFontList
      // 
      this.myFontList.DisplayMember = "Name";
      this.myFontList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.myFontList.ItemHeight = 18;
      this.myFontList.Location = new System.Drawing.Point(0, 0);
      this.myFontList.Name = "myFontList";
      this.myFontList.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
      this.myFontList.PropertyPart = Node.Draw.CPropertyModifierPart.All;
      this.myFontList.Size = new System.Drawing.Size(205, 24);
      this.myFontList.Styled = true;
      this.myFontList.TabIndex = 0;
      this.myFontList.View = null;
      // 
      // mySizeList
      // 
      this.mySizeList.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
      this.mySizeList.ItemHeight = 18;
      this.mySizeList.Location = new System.Drawing.Point(208, 0);
      this.mySizeList.Name = "mySizeList";
      this.mySizeList.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
      this.mySizeList.PropertyPart = Node.Draw.CPropertyModifierPart.All;
      this.mySizeList.Size = new System.Drawing.Size(54, 24);
      this.mySizeList.TabIndex = 1;
      this.mySizeList.View = null;
      // 
      // myBasicAttributes
      // 
      this.myBasicAttributes.Bold = false;
      this.myBasicAttributes.Italic = false;
      this.myBasicAttributes.Location = new System.Drawing.Point(0, 24);
      this.myBasicAttributes.Multiline = false;
      this.myBasicAttributes.Name = "myBasicAttributes";
      this.myBasicAttributes.PropertyChoice = Node.Draw.CPropertyModifierChoice.All;
      this.myBasicAttributes.Size = new System.Drawing.Size(144, 24);
      this.myBasicAttributes.StrikeThrough = false;
      this.myBasicAttributes.TabIndex = 5;
      this.myBasicAttributes.Underline = false;
      this.myBasicAttributes.View = null;
      this.myBasicAttributes.Wrapping = false;
      // 
      // CViewTextControl
      // 
      this.Controls.Add(this.myBasicAttributes);
      this.Controls.Add(this.myAlignment);
      this.Controls.Add(this.myFontList);
      this.Controls.Add(this.mySizeList);
      this.Controls.Add(this.myColorButton);
      this.Name = "CViewTextControl";
      this.Size = new System.Drawing.Size(264, 48);
      this.ResumeLayout(false);

    }
    #endregion
  }
}
