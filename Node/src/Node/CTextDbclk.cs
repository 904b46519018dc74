/*
 * A serializable text element that starts in-place editing on double-click only while Control is
 * held.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Node
{
    [Serializable()]
    class CTextDbclk:CText
    {
        public override bool OnDoubleClick(CInputEventArgs evt, CView view)
        {
            // Without Control it returns false, reporting the double-click as unhandled.
            if (evt.Control)
            {
                DoBeginEdit(view);
                return true;
            }
            else return false;
        }
    }
}
