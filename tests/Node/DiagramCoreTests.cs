using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Node;
using Xunit;

namespace Tests.Node
{
    /// <summary>The diagram core: nodes linked through their ports, in a document shown by a view.</summary>
    public class DiagramCoreTests
    {
        /// <summary>A view that takes mouse drags in document coordinates.</summary>
        private class MouseView : CView
        {
            public MouseView(CDocument doc) : base(doc) { Size = new Size(400, 300); }
            public void Drag(PointF from, PointF to)
            {
                Point a = ConvertDocToView(from), b = ConvertDocToView(to);
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, a.X, a.Y, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, a.X + 4, a.Y + 4, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, b.X, b.Y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, b.X, b.Y, 0));
            }
        }

        /// <summary>Two unit nodes in a document, the first's output linked to the second's input.</summary>
        private static CLink TwoLinkedNodes(CDocument doc, out UnitNode a, out UnitNode b)
        {
            a = new UnitNode();
            a.Initialize("A", 1, 2, 0, 0);
            b = new UnitNode();
            b.Initialize("B", 2, 1, 0, 0);
            a.Position = new PointF(20, 20);
            b.Position = new PointF(200, 60);
            doc.Add(a);
            doc.Add(b);
            CLink link = new CPolygonLink();
            link.FromPort = a.RightPorts[0];
            link.ToPort = b.LeftPorts[1];
            doc.Add(link);
            return link;
        }

        [Fact]
        public void LinkJoinsThePortsOfTwoNodes()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);
            Assert.Same(a, link.FromNode);
            Assert.Same(b, link.ToNode);
            Assert.Equal(1, a.RightPorts[0].LinksCount);
            Assert.Same(link, b.LeftPorts[1].Links.First());
            Assert.Same(a, ((INode)b).Sources.Single());
            Assert.False(b.LeftPorts[1].IsValidLink(a.RightPorts[1]));   // an input takes one link, from an output
            Assert.True(a.RightPorts[1].IsValidLink(b.LeftPorts[0]));
        }

        [Fact]
        public void MovingANodeMovesItsLinkEnds()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);
            PointF end = link.GetPoint(link.PointsCount - 1);
            Assert.Equal(b.LeftPorts[1].GetToLinkPoint(link), end);
            b.Position = new PointF(b.Left + 40, b.Top + 25);
            PointF moved = link.GetPoint(link.PointsCount - 1);
            Assert.Equal(end.X + 40, moved.X, 3);
            Assert.Equal(end.Y + 25, moved.Y, 3);
            Assert.Equal(a.RightPorts[0].GetFromLinkPoint(link), link.GetPoint(0));
        }

        [Fact]
        public void ViewPaintsTheDiagramIntoABitmap()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            TwoLinkedNodes(doc, out a, out b);
            using (CView view = new CView(doc))
            {
                view.Size = new Size(400, 200);
                using (Bitmap bmp = new Bitmap(400, 200))
                {
                    view.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 200));
                    Point inA = view.ConvertDocToView(new PointF(a.IconLeft + 3, a.IconTop + 3));
                    Assert.Equal(Color.LightYellow.ToArgb(), bmp.GetPixel(inA.X, inA.Y).ToArgb());
                    Point border = view.ConvertDocToView(new PointF(b.IconLeft, b.Icon.Center.Y + 3));
                    Assert.NotEqual(Color.White.ToArgb(), bmp.GetPixel(border.X, border.Y).ToArgb());
                    Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(390, 190).ToArgb());
                }
            }
        }

        [Fact]
        public void DeletingASelectedNodeRemovesItsLinksAndUndoBringsThemBack()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);
            using (CView view = new CView(doc))
            {
                view.Selection.Select(a);
                Assert.True(view.Selection.GetHandleCount(a) > 0);
                view.EditDelete();
                Assert.Null(a.Document);
                Assert.Null(link.Document);
                Assert.Equal(0, b.LeftPorts[1].LinksCount);
                Assert.True(view.Selection.IsEmpty);
                view.Undo();
                Assert.Same(doc, a.Document);
                Assert.Same(doc, link.Document);
                Assert.Same(link, b.LeftPorts[1].Links.First());
            }
        }

        [Fact]
        public void CopyThroughTheDocumentGivesAnEqualUnlinkedNode()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            TwoLinkedNodes(doc, out a, out b);
            CCopyDictionary env = doc.CopyFromCollection(new CObject[] { a }, new SizeF(0, 100), null);
            UnitNode copy = (UnitNode)env[a];
            Assert.Same(doc, copy.Document);
            Assert.Equal(a.Text, copy.Text);
            Assert.Equal(a.LeftPortsCount, copy.LeftPortsCount);
            Assert.Equal(a.RightPortsCount, copy.RightPortsCount);
            Assert.Equal(new RectangleF(a.Left, a.Top + 100, a.Width, a.Height), copy.Bounds);
            Assert.Equal(0, copy.RightPorts[0].LinksCount);
            Assert.Equal(1, a.RightPorts[0].LinksCount);
            Assert.NotSame(a.RightPorts[0], copy.RightPorts[0]);
            Assert.Same(copy, copy.RightPorts[0].Parent);
            Assert.Equal(4, doc.GetEnumerator().Count());
        }
    
        [Fact]
        public void TheMouseDragsANodeAndDrawsALinkBetweenFreePorts()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);
            using (MouseView view = new MouseView(doc))
            {
                view.DragsRealtime = true;
                PointF pos = b.Position, port = b.LeftPorts[0].Center;
                view.Drag(b.Icon.Center, new PointF(b.Icon.Center.X + 30, b.Icon.Center.Y + 20));
                Assert.Equal(new PointF(pos.X + 30, pos.Y + 20), b.Position);
                Assert.Equal(b.LeftPorts[1].GetToLinkPoint(link), link.GetPoint(link.PointsCount - 1));
                Assert.Same(b, view.Selection.Primary);

                view.Drag(a.RightPorts[1].Center, b.LeftPorts[1].Center);   // taken input: no link
                Assert.Equal(1, a.RightPorts[1].LinksCount + b.LeftPorts[1].LinksCount);
                view.Drag(a.RightPorts[1].Center, b.LeftPorts[0].Center);
                CLink drawn = (CLink)b.LeftPorts[0].Links.First();
                Assert.Same(a.RightPorts[1], drawn.FromPort);
                Assert.Same(doc, drawn.Document);
                Assert.Equal(0, view.Layers.Default.Count);   // the temporary ports and link are gone
                view.Undo();
                Assert.Null(drawn.Document);
                Assert.Equal(0, a.RightPorts[1].LinksCount);
                view.Undo();
                Assert.Equal(pos, b.Position);
                Assert.Equal(port, b.LeftPorts[0].Center);
                Assert.Equal(b.LeftPorts[1].GetToLinkPoint(link), link.GetPoint(link.PointsCount - 1));
            }
        }
    
        [Fact]
        public void CutAndPasteGoThroughTheClipboard()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);
            using (CView view = new CView(doc))
            {
                view.Selection.Select(b);
                view.EditCut();
                Assert.Null(b.Document);
                Assert.Null(link.Document);
                view.EditPaste();
                UnitNode pasted = (UnitNode)view.Selection.Single();
                Assert.Same(doc, pasted.Document);
                Assert.Equal("B", pasted.Text);
                Assert.Equal(new PointF(b.Left + 10, b.Top + 10), pasted.Position);
                Assert.Equal(0, pasted.LeftPorts[1].LinksCount);
            }
        }
    
        [Fact]
        public void PortsPickedTogetherAreLinkedAtOnce()
        {
            CDocument doc = new CDocument();
            UnitNode a = new UnitNode(), b = new UnitNode();
            a.Initialize("A", 0, 3, 0, 0);
            b.Initialize("B", 3, 0, 0, 0);
            b.Position = new PointF(220, 0);
            doc.Add(a);
            doc.Add(b);
            using (MouseView view = new MouseView(doc))
            {
                RectangleF strip = RectangleF.Union(a.RightPorts[0].Bounds, a.RightPorts[2].Bounds);
                strip.Inflate(3, 3);
                view.Drag(new PointF(strip.Right, strip.Bottom), strip.Location);   // a band around the ports only
                Assert.Equal(3, view.PortSelection.Count);
                Assert.True(view.Selection.IsEmpty);
                view.Drag(a.RightPorts[0].Center, b.LeftPorts[0].Center);
                for (int i = 0; i < 3; i++)
                    Assert.Same(b.LeftPorts[i], a.RightPorts[i].Links.Single().ToPort);
            }
        }
    
        [Fact]
        public void TheViewScrollsAndZoomsOverTheDocument()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            TwoLinkedNodes(doc, out a, out b);
            b.Position = new PointF(900, 700);
            using (CView view = new CView(doc))
            {
                view.Size = new Size(400, 300);
                Assert.True(view.HorizontalScrollBar.Visible && view.VerticalScrollBar.Visible);
                view.ScrollRectangleToVisible(b.Bounds);
                Rectangle shown = view.ConvertDocToView(b.Bounds);
                Assert.True(view.DisplayRectangle.Contains(shown));
                PointF center = view.DocExtentCenter;
                view.DocScale = 2;
                Assert.Equal(center.X, view.DocExtentCenter.X, 1);
                Assert.Equal(2 * b.Width, view.ConvertDocToView(b.Bounds).Width, 1);
                view.RescaleToFit();
                Assert.True(view.DisplayRectangle.Contains(view.ConvertDocToView(a.Bounds)));
                Assert.True(view.DisplayRectangle.Contains(view.ConvertDocToView(b.Bounds)));
            }
        }
    
        [Fact]
        public void OrderCommandsMoveTheSelectionInTheLayer()
        {
            CDocument doc = new CDocument();
            UnitNode a, b;
            CLink link = TwoLinkedNodes(doc, out a, out b);   // back to front: a, b, link
            using (CView view = new CView(doc))
            {
                view.Selection.Select(link);
                view.OrderSendToBack();
                Assert.Equal(new[] { 0, 1, 2 }, new[] { link.LayerIndex, a.LayerIndex, b.LayerIndex });
                view.OrderBringForward();
                Assert.Equal(new[] { 0, 1, 2 }, new[] { a.LayerIndex, link.LayerIndex, b.LayerIndex });
                view.Selection.Select(a);
                view.OrderBringToFront();
                Assert.Equal(2, a.LayerIndex);
                view.OrderSendBackward();
                Assert.Equal(new[] { 0, 1, 2 }, new[] { link.LayerIndex, a.LayerIndex, b.LayerIndex });
                Assert.Equal(1, a.RightPorts[0].LayerIndex);
            }
        }
    }
}
