using System.Drawing;
using System.Linq;
using Node;
using Xunit;

namespace Tests.Node
{
    /// <summary>The diagram core: nodes linked through their ports, in a document shown by a view.</summary>
    public class DiagramCoreTests
    {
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
    }
}
