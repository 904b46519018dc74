using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENRITIA.DrawLib.GraphControls;
using RENRITIA.DrawLib.GraphControls.RoomGrid;
using Xunit;

namespace Tests.Node
{
    public class RoomGridTests
    {
        private static MouseEventArgs At(Rectangle r, MouseButtons b = MouseButtons.Left)
        {
            return new MouseEventArgs(b, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
        }

        [Fact]
        public void DraggingAcrossCellsSelectsTheRangeAndReportsIt()
        {
            using (ControlRoomGrid control = new ControlRoomGrid())
            {
                control.Size = new Size(300, 200);
                control.CreateTestGrid();
                control.GridView.SelectionManager.MultiSelect = true;
                using (Bitmap bmp = new Bitmap(300, 200))
                    control.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200)); // lays the cells out
                int completed = 0;
                control.SelectionActionCompleted += (s, e) => completed++;
                CRoomGrid grid = control.Grid;

                grid.OnMouseDown(control, At(control.GridView.GetCellRectangle(1, 0)));
                grid.OnMouseMove(control, At(control.GridView.GetCellRectangle(2, 2)));
                grid.OnMouseUp(control, At(control.GridView.GetCellRectangle(2, 2)));

                string[] selected = control.GridView.Selection.Select(c => c.Text).OrderBy(t => t).ToArray();
                Assert.Equal(new[] { "1-0", "1-1", "1-2", "2-0", "2-1", "2-2" }, selected);
                Assert.Equal(1, completed);
                Assert.Equal("1-0", control.Grid.Focus.Cell.Text);
            }
        }

        [Fact]
        public void ClickingTheBorderBetweenTwoCellsCyclesTheWallBetweenThem()
        {
            using (ControlRoomGrid control = new ControlRoomGrid())
            {
                control.Size = new Size(300, 200);
                control.CreateTestGrid(); // borders are added and removed by clicking
                using (Bitmap bmp = new Bitmap(300, 200))
                    control.DrawToBitmap(bmp, new Rectangle(0, 0, 300, 200));
                int changed = 0;
                control.CellsBorderChanged += (s, e) => changed++;
                CRoomGrid grid = control.Grid;
                Rectangle left = control.GridView.GetCellRectangle(1, 0);
                MouseEventArgs onBorder = new MouseEventArgs(MouseButtons.None, 0, left.Right, left.Y + left.Height / 2, 0);

                Assert.False(grid.Cells(1, 0).RightWall.IsThickWall);
                grid.OnMouseMove(control, onBorder);
                grid.OnMouseDown(control, new MouseEventArgs(MouseButtons.Left, 1, onBorder.X, onBorder.Y, 0));
                grid.OnMouseUp(control, new MouseEventArgs(MouseButtons.Left, 1, onBorder.X, onBorder.Y, 0));

                Assert.Equal(1, changed);
                Assert.True(grid.Cells(1, 0).RightWall.IsThickWall);
                Assert.True(grid.Cells(1, 1).LeftWall.IsThickWall);
                Assert.False(grid.Cells(2, 0).RightWall.IsThickWall);
            }
        }
    }
}
