using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Node {
  /// <summary>A form that can be shown small inside a view and brought back to full size.</summary>
  public interface IEmbedForm {
    void MinimizeForm();
    void NormalizeForm();
  }

  /// <summary>Keeps the tool forms embedded in a view and shows them minimized or at full size.</summary>
  public class CEmbedFormManager {
    /// <summary>Where on the view a form was minimized.</summary>
    public class CMinimumEventArgs : EventArgs {
      public CMinimumEventArgs(float x, float y) { X = x; Y = y; }
      public float X, Y;
    }

    private CView myView;
    private List<IEmbedForm> myForms = new List<IEmbedForm>();
    public CEmbedFormManager(CView view) { myView = view; }
    public CView View { get { return myView; } }
    public CMenuManagerBase MenuManager { get; set; }
    public int Count { get { return myForms.Count; } }

    public void AddEmbedForm(IEmbedForm form) {
      if (form == null || myForms.Contains(form)) return;
      myForms.Add(form);
      Form f = form as Form;
      if (f != null) f.FormClosed += delegate { myForms.Remove(form); };
    }
    /// <summary>Shows the form again where it was.</summary>
    public void EnVisibleEmbedForm(Form form) {
      if (form == null) return;
      form.Visible = true;
      form.BringToFront();
    }
    /// <summary>Brings an embedded form back to its full size and shows it.</summary>
    public void NormalizeForm(Form form) {
      IEmbedForm ef = form as IEmbedForm;
      if (ef == null) return;
      AddEmbedForm(ef);
      ef.NormalizeForm();
      EnVisibleEmbedForm(form);
    }
    public void MinimizeForm(Form form) {
      IEmbedForm ef = form as IEmbedForm;
      if (ef == null) return;
      AddEmbedForm(ef);
      ef.MinimizeForm();
    }
  }

  /// <summary>
  /// A small view of the whole document of another view, with a frame around the part that view
  /// shows; clicking or dragging in it scrolls the other view there.
  /// </summary>
  public class COverview : CView {
    private CView myObserved;
    public COverview() { AllowMove = AllowCopy = AllowDelete = AllowInsert = AllowLink = AllowEdit = AllowResize = AllowSelect = false; ShowHorizontalScrollBar = ShowVerticalScrollBar = CViewScrollBarVisibility.Hide; }

    /// <summary>The view whose document this overview shows.</summary>
    public CView Observed {
      get { return myObserved; }
      set {
        if (myObserved == value) return;
        if (myObserved != null) { myObserved.PropertyChanged -= OnObservedChanged; myObserved.Resize -= OnObservedResize; }
        myObserved = value;
        if (value != null) {
          value.PropertyChanged += OnObservedChanged;
          value.Resize += OnObservedResize;
          Document = value.Document;
          RescaleToFit();
        }
        Invalidate();
      }
    }
    private void OnObservedChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
      if (e.PropertyName == "Document" && myObserved.Document != Document) Document = myObserved.Document;
      Invalidate();
    }
    private void OnObservedResize(object sender, EventArgs e) { Invalidate(); }

    protected override void OnResize(EventArgs e) { base.OnResize(e); if (myObserved != null) RescaleToFit(); }

    protected override void PaintObjects(Graphics g, RectangleF clip) {
      base.PaintObjects(g, clip);
      if (myObserved == null) return;
      PointF p = myObserved.DocPosition;
      SizeF s = myObserved.DocExtentSize;
      using (Pen pen = new Pen(Color.Magenta, 2 / DocScale)) g.DrawRectangle(pen, p.X, p.Y, s.Width, s.Height);
    }

    protected override void OnMouseDown(MouseEventArgs e) { Focus(); ScrollObservedTo(e.Location); }
    protected override void OnMouseMove(MouseEventArgs e) { if (e.Button == MouseButtons.Left) ScrollObservedTo(e.Location); }
    protected override void OnMouseUp(MouseEventArgs e) {}
    private void ScrollObservedTo(Point viewPoint) {
      if (myObserved == null) return;
      myObserved.DocExtentCenter = ConvertViewToDoc(viewPoint);
      Invalidate();
    }
  }
}
