/*
 * A dialog that hosts one CTextControl and forwards PropertyModifier, PropertyChoice,
 * ModifyObjects and UpdateControl to it.
 */
namespace Node.Draw {
  using System.Drawing;
  using System.ComponentModel;
  using System.Windows.Forms;

  // @include .\\Doc\\Draw.xdoc#TextFormProperty
  [ToolboxItem(false)]
  public class CTextForm : CPropertyForm {
    private CTextControl myPropertyControl;

    // @include .\\Doc\\Draw.xdoc#PropertyControlProperty
    public CTextControl TextControl {
      get {
        return myPropertyControl;
      }
    }

    // @include .\\Doc\\Draw.xdoc#PropertyModifierProperty
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override CPropertyModifier PropertyModifier {
      get {
        // The form keeps no modifier of its own; the value lives on the hosted control.
        return myPropertyControl.PropertyModifier;
      }
      set {
        myPropertyControl.PropertyModifier=value;
      }
    }

    // @include .\\Doc\\Draw.xdoc#PropertyChoiceProperty
    public CPropertyModifierChoice PropertyChoice {
      get {
        return myPropertyControl.PropertyChoice;
      }
      set {
        myPropertyControl.PropertyChoice=value;
      }
    }

    // @include .\\Doc\\Draw.xdoc#ConstructorMethod
    public CTextForm() {
      InitializeComponent();
    }

    // @include .\\Doc\\Draw.xdoc#ModifyObjectsMethod
    protected override void ModifyObjects() {
       // The hosted control applies its own guards and opens the single transaction for all of the
       // text properties.
       myPropertyControl.ModifyObjects();
    }

    // @include .\\Doc\\Draw.xdoc#UpdateControlMethod
    protected override void UpdateControl() {
      // The refresh is delegated to the hosted control, which skips it when there is no modifier
      // or when it is disabled.
      myPropertyControl.UpdateControl();
    }

#region Component Designer generated code
    private void InitializeComponent() {
      this.myPropertyControl = new CTextControl();
      this.SuspendLayout();
      // 
      // myPropertyControl
      // 
      this.myPropertyControl.Location = new System.Drawing.Point(2, 2);
      this.myPropertyControl.Name = "myPropertyControl";
      this.myPropertyControl.Size = new System.Drawing.Size(272, 50);
      this.myPropertyControl.TabIndex = 0;
      // 
      // AutoScaleBaseSize
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(266, 55);
      this.Controls.Add(this.myPropertyControl);
      this.Name = "CViewTextForm";
      this.Text = "Choose Text Properties";
      this.Controls.SetChildIndex(this.myPropertyControl, 0);
      this.ResumeLayout(false);

    }
#endregion
  }
}
