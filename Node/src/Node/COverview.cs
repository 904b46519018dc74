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

  /// <summary>
  /// Keeps the tool forms of a view. A form minimized by its user, or placed by a loaded design,
  /// shows small inside the view at its place on the document and follows scrolling and zoom; a
  /// right click on it opens MenuManager's popup (Restore, Close). Restore brings it back to full
  /// size in a window of its own.
  /// </summary>
  public class CEmbedFormManager {
    /// <summary>Where on the view a form was minimized.</summary>
    public class CMinimumEventArgs : EventArgs {
      public CMinimumEventArgs(float x, float y) { X = x; Y = y; }
      public float X, Y;
    }

    private CView myView;
    private List<IEmbedForm> myForms = new List<IEmbedForm>();
    // The document point of each form shown in the view, and the border it has in a window.
    private Dictionary<Form, PointF> myPlaces = new Dictionary<Form, PointF>();
    private Dictionary<Form, FormBorderStyle> myBorders = new Dictionary<Form, FormBorderStyle>();
    public CEmbedFormManager(CView view) {
      myView = view;
      view.PropertyChanged += delegate(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
        if (e.PropertyName == "DocPosition" || e.PropertyName == "DocScale")
          foreach (KeyValuePair<Form, PointF> place in myPlaces) place.Key.Location = myView.ConvertDocToView(place.Value);
      };
    }
    public CView View { get { return myView; } }
    public CMenuManagerBase MenuManager { get; set; }
    public int Count { get { return myForms.Count; } }

    public void AddEmbedForm(IEmbedForm form) {
      if (form == null || myForms.Contains(form)) return;
      myForms.Add(form);
      Form f = form as Form;
      if (f == null) return;
      f.MinimumSizeChanged += OnFormMinimized;
      HookRightClick(f);
      f.FormClosed += delegate { myForms.Remove(form); myPlaces.Remove(f); myBorders.Remove(f); };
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
      if (myPlaces.Remove(form)) {
        Point screen = form.Parent.PointToScreen(form.Location);
        form.Visible = false;
        myView.Controls.Remove(form);
        form.TopLevel = true;
        // Mono leaves the window of a form taken out of a control under its hidden parking
        // window; ShowInTaskbar makes the window again, at the top level.
        form.ShowInTaskbar = !form.ShowInTaskbar;
        form.ShowInTaskbar = !form.ShowInTaskbar;
        form.FormBorderStyle = myBorders[form];
        form.Location = screen;
      }
      ef.NormalizeForm();
      EnVisibleEmbedForm(form);
    }
    public void MinimizeForm(Form form) {
      IEmbedForm ef = form as IEmbedForm;
      if (ef == null) return;
      AddEmbedForm(ef);
      ef.MinimizeForm();
    }

    /// <summary>
    /// The form was minimized: it is shown small in the view, at the point the event names (a
    /// loaded design) or else where its window was.
    /// </summary>
    private void OnFormMinimized(object sender, EventArgs e) {
      Form form = (Form)sender;
      if (myPlaces.ContainsKey(form)) return;
      CMinimumEventArgs at = e as CMinimumEventArgs;
      PointF place = at != null ? new PointF(at.X, at.Y) : myView.ConvertViewToDoc(myView.PointToClient(form.Location));
      myBorders[form] = form.FormBorderStyle;
      myPlaces[form] = place;
      form.Visible = false;
      form.TopLevel = false;
      form.FormBorderStyle = FormBorderStyle.None;
      form.Location = myView.ConvertDocToView(place);
      myView.Controls.Add(form);
      MinimizeForm(form);
      EnVisibleEmbedForm(form);
    }

    private void HookRightClick(Control control) {
      control.MouseUp += OnEmbeddedMouseUp;
      foreach (Control child in control.Controls) HookRightClick(child);
    }
    private void OnEmbeddedMouseUp(object sender, MouseEventArgs e) {
      Control control = (Control)sender;
      Form form = control.FindForm();
      if (e.Button == MouseButtons.Right && MenuManager != null && form != null && myPlaces.ContainsKey(form))
        MenuManager.ShowPopup(myView, form, control, e.Location);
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
