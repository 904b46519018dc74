/*
 * Text label for a UnitNodePort, hidden, unselectable and uneditable by default, whose text
 * changes are written back to the port's Name.
 */
using System;
using System.Drawing;
using Node.Comm;


namespace Node
{
    [Serializable()]
    public class UnitNodePortLabel : CText
    {
        private UnitNodePort myPort;
        public UnitNodePort Port
        {
            get{ return myPort; }
            set
            {
                myPort = value;
            }
        }//End Port.

        public override string Text
        {
            get { return base.Text;}
            set
            {
                // Numeric text keeps the default font size and any other text is two larger; the
                // constructor's smaller size lasts only until the first text change.
                if(Text != value)
                {
                    base.Text = value;
                     if (Port != null)
                     {
                       Port.Name = this.Text;
                  }

                    if(!UtilStrings.IsNumeric(value))
                      FontSize = CText.DefaultFontSize + 2;
                    else
                      FontSize = CText.DefaultFontSize;

                }
            }
        }//End Text.

        public UnitNodePortLabel() : base()
        {
            Selectable = false;
            Editable = false;
            FontSize = CText.DefaultFontSize - 2;
            Visible = false;
        }//End  Construtor.

        public override void Paint(Graphics g, CView view)
        {
          // With no view nothing is painted; when printing, hidden labels are skipped, while on
          // screen base.Paint is always called.
          if (view == null) return;
          
          if (view.IsPrinting)
          {
            if (Visible)
            {
              base.Paint(g, view);
            }
          }
          else
          {
            base.Paint(g, view);
          }
        }//End Paint.
    }//End Class UnitNodePortLabel.
}
