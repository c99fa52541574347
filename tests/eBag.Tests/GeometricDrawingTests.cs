using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using eBag.GeometricDrawing;
using eBag.GeometricDrawing.Marks;
using eBag.GeometricDrawing.Shapes;
using eBag.GeometricDrawing.UserData;
using Newtonsoft.Json.Linq;
using Xunit;

namespace eBag.Tests
{
    /// <summary>
    /// Drives the drawing forms through their private event handlers and checks shapes, marks and
    /// rotation geometry.
    /// </summary>
    public class GeometricDrawingTests
    {
        /// <summary>
        /// libgdiplus writes Bitmap.Save paths as given, without MONO_IOMAP: removes such a file
        /// </summary>
        [System.Runtime.InteropServices.DllImport("libc")]
        private static extern int unlink(string path);

        /// <summary>
        /// Handlers are looked up by name at run time. A renamed handler makes GetMethod return
        /// null and the call throw, rather than failing to compile.
        /// </summary>
        private static object Call(object board, string handler, params object[] args)
        {
            return board.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(board, args);
        }

        /// <summary>
        /// Private fields are read by name, with the same runtime failure if one is renamed.
        /// </summary>
        private static T Field<T>(object board, string name)
        {
            return (T)board.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(board);
        }

        /// <summary>
        /// A single left click with no wheel delta; the sender is null.
        /// </summary>
        private static void Mouse(object board, string handler, int x, int y)
        {
            Call(board, handler, null, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.Left, 1, x, y, 0));
        }

        [Fact]
        public void Board_DrawsStrokesAndShapes_UndoesAndClears()
        {
            var board = new GeometricBoard();
            // Recorded before the test creates SaveTmpPath, so finally deletes the folder only if
            // this run made it.
            bool madeTmp = !Directory.Exists(eBagShare.Configuration.SaveTmpPath);
            try
            {
                board.Show();
                // A new board starts with the pen tool.
                Assert.Equal(DrawType.Path, Field<DrawType>(board, "_imageType"));

                // a pen stroke
                Mouse(board, "pictureBox1_MouseDown", 10, 10);
                Mouse(board, "pictureBox1_MouseMove", 40, 30);
                Mouse(board, "pictureBox1_MouseUp", 60, 40);
                // One stroke, from down to up, makes one entry.
                Assert.Single(Field<System.Collections.IList>(board, "_PtsList"));

                // an eraser stroke follows it in the same list
                Call(board, "btnEraser_Click", null, EventArgs.Empty);
                Mouse(board, "pictureBox1_MouseDown", 10, 40);
                Mouse(board, "pictureBox1_MouseMove", 40, 10);
                Mouse(board, "pictureBox1_MouseUp", 60, 10);
                Assert.Equal(2, Field<System.Collections.IList>(board, "_PtsList").Count);

                // a square dragged out 100 x 60 is 100 x 100
                Call(board, "btnGraphicSquare_Click", null, EventArgs.Empty);
                // The drag is 100 wide and 60 high, so a square of side 100 shows the width wins.
                Mouse(board, "pictureBox1_MouseDown", 200, 200);
                Mouse(board, "pictureBox1_MouseMove", 300, 260);
                Mouse(board, "pictureBox1_MouseUp", 300, 260);
                Canvas canvas = Field<Canvas>(board, "canvas");
                Assert.Single(canvas.Shapes);
                Assert.Equal(canvas.Shapes[0].Rectangle.Width, canvas.Shapes[0].Rectangle.Height);

                // what the students' screens get when the board is sent: shapes and strokes in order
                Directory.CreateDirectory(eBagShare.Configuration.SaveTmpPath);
                // The sync data is written into SaveTmpPath, which is why the folder is created
                // first. The returned JSON must equal the saved file.
                JObject sync = JObject.Parse((string)Call(board, "SaveToSyncStudentScreen"));
                Assert.Equal((int)DrawType.Square, (int)sync["shapeDatas"][0]["type"]);
                Assert.False((bool)sync["pathDatas"][0]["_isEraser"]);
                Assert.True((bool)sync["pathDatas"][1]["_isEraser"]);
                // Both sides are reparsed and printed, so only content counts, not whitespace.
                Assert.Equal(sync.ToString(), JObject.Parse(File.ReadAllText(eBagShare.Configuration.SaveTmpPath + "\\投屏.json")).ToString());

                // undo takes the square back, clear the stroke
                Call(board, "btnUndo_Click", null, EventArgs.Empty);
                Assert.Empty(canvas.Shapes);
                Call(board, "btnClear_Click", null, EventArgs.Empty);
                Assert.Empty(Field<System.Collections.IList>(board, "_PtsList"));

                // with a square and an ellipse selected, 删除 in the square's menu removes the square
                Call(board, "btnGraphicSquare_Click", null, EventArgs.Empty);
                // A press and release with no move in between still makes a shape.
                Mouse(board, "pictureBox1_MouseDown", 200, 200);
                Mouse(board, "pictureBox1_MouseUp", 300, 300);
                Call(board, "btnGraphicEllipse_Click", null, EventArgs.Empty);
                Mouse(board, "pictureBox1_MouseDown", 400, 200);
                Mouse(board, "pictureBox1_MouseUp", 500, 260);
                Shape square = canvas.Shapes[0], ellipse = canvas.Shapes[1];
                // In this mode a click inside a shape adds it to the selection, since both shapes
                // are expected to be selected afterwards.
                Call(board, "btnCatch_Click", null, EventArgs.Empty);
                foreach (Shape shape in canvas.Shapes)
                {
                    // A point 5 px in from the left edge at mid-height lies inside both the square
                    // and the ellipse.
                    Point inside = new Point(shape.Rectangle.Left + 5, shape.Rectangle.Top + shape.Rectangle.Height / 2);
                    Mouse(board, "pictureBox1_MouseDown", inside.X, inside.Y);
                    Mouse(board, "pictureBox1_MouseUp", inside.X, inside.Y);
                }
                Assert.True(square.Selected && ellipse.Selected);
                // The delete mark sits 16 px right of and 16 px above the top-right corner. For
                // the square spanning x 200 to 300 and y 200 to 300, that is (316, 184).
                Mouse(board, "pictureBox1_MouseDown", square.Rectangle.Right + 16, square.Rectangle.Top - 16);
                Call(board, "btnRightMouseClickDelete_Click", null, EventArgs.Empty);
                Assert.Equal(new List<Shape> { ellipse }, canvas.Shapes);
            }
            finally
            {
                board.Dispose();
                // The libc import only resolves on Unix, so unlink is called only there.
                if (Path.DirectorySeparatorChar == '/')
                {
                    unlink(eBagShare.Configuration.SaveTmpPath + "\\投屏.jpg");
                }
                if (madeTmp && Directory.Exists(eBagShare.Configuration.SaveTmpPath))
                {
                    Directory.Delete(eBagShare.Configuration.SaveTmpPath, true);
                }
            }
        }

        /// <summary>
        /// Coordinates are rounded to whole pixels, so positions can be half a pixel off. The
        /// corner check below allows 1 px for that.
        /// </summary>
        private static void Mouse(object tool, string handler, System.Windows.Forms.MouseButtons button, PointF at)
        {
            Call(tool, handler, null, new System.Windows.Forms.MouseEventArgs(button, 1, (int)Math.Round(at.X), (int)Math.Round(at.Y), 0));
        }

        [Fact]
        public void TurnedRulers_ResizedFromTheTopLeftHandleAfterARightClick_KeepTheOppositeCorner()
        {
            // the ruler turns about its top-left corner, the set square about its bottom-left one
            foreach (object tool in new object[] { new RulerUserCtrl(), new TriangleRulerUserCtrl() })
            {
                // A 400 x 200 rectangle, turned by the 30 degrees set below.
                RectangleF rect = new RectangleF(100, 100, 400, 200);
                Func<RectangleF, PointF> pivot = r => tool is RulerUserCtrl ? r.Location : new PointF(r.Left, r.Bottom);
                // Maps a point of the unturned rectangle to the screen. It must turn by the same
                // angle and about the same corner as the tool.
                Func<RectangleF, PointF, PointF> onScreen = (r, p) =>
                {
                    var turn = new System.Drawing.Drawing2D.Matrix();
                    turn.RotateAt(30, pivot(r));
                    PointF[] points = { p };
                    turn.TransformPoints(points);
                    return points[0];
                };
                // The private rectangle and angle are set directly instead of positioning the tool
                // with the mouse.
                tool.GetType().GetField("_rect", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tool, rect);
                tool.GetType().GetField("_rectRotation", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tool, 30f);
                PointF topLeft = onScreen(rect, rect.Location), bottomRight = onScreen(rect, new PointF(rect.Right, rect.Bottom));

                // (X + 200, Y + 100) is the centre of the 400 x 200 body. The right click lands
                // there before the resize.
                PointF body = onScreen(rect, new PointF(rect.X + 200, rect.Y + 100));
                Mouse(tool, "Form1_MouseDown", System.Windows.Forms.MouseButtons.Right, body);
                Mouse(tool, "Form1_MouseUp", System.Windows.Forms.MouseButtons.Right, body);
                // Pressing on the turned top-left handle and dragging it by (30, 40) shrinks the
                // rectangle.
                Mouse(tool, "Form1_MouseDown", System.Windows.Forms.MouseButtons.Left, topLeft);
                Mouse(tool, "Form1_MouseMove", System.Windows.Forms.MouseButtons.Left, new PointF(topLeft.X + 30, topLeft.Y + 40));
                Mouse(tool, "Form1_MouseUp", System.Windows.Forms.MouseButtons.Left, new PointF(topLeft.X + 30, topLeft.Y + 40));

                RectangleF resized = Field<RectangleF>(tool, "_rect");
                // The pivot moves with the rectangle, so the tool must shift the rectangle for the
                // bottom-right corner to stay put on screen.
                PointF corner = onScreen(resized, new PointF(resized.Right, resized.Bottom));
                Assert.True(resized.Width < rect.Width && resized.Height < rect.Height);
                Assert.InRange(corner.X, bottomRight.X - 1, bottomRight.X + 1);
                Assert.InRange(corner.Y, bottomRight.Y - 1, bottomRight.Y + 1);
            }
        }

        /// <summary>
        /// Records the rectangle and rotation the canvas draws with, instead of painting.
        /// </summary>
        private class Painter : IUserData
        {
            public bool Selected { get; set; }
            public double Angle { get; set; }
            public string WebPath { get; set; }
            public Rectangle DrawnRect;
            public float DrawnRotation;

            public void Draw(Graphics cavan, Rectangle rect, DrawType imageType, Point sPoint, Point ePoint, float startAngle = 0, float sweepAngle = 0)
            {
                DrawnRect = rect;
                // Elements[0] and [1] are cos and sin of the transform's rotation. At 90 degrees
                // they are 0 and 1, and atan2 gives 90.
                DrawnRotation = (float)(Math.Atan2(cavan.Transform.Elements[1], cavan.Transform.Elements[0]) * 180 / Math.PI);
            }
        }

        /// <summary>
        /// A box shape of type Line on page 0 unless a page is given.
        /// </summary>
        private static Shape box(int x, int y, int w, int h, int page = 0)
        {
            return new BoxWithoutOneAngle { Rectangle = new Rectangle(x, y, w, h), UserData = new Painter(), imageType = DrawType.Line, indexPage = page };
        }

        [Fact]
        public void Canvas_PicksTheTopmostShapeOfThePage_AndHandlesOnlyOfSelectedShapes()
        {
            Canvas canvas = new Canvas();
            // line has height 0. other has the same rectangle as under, but sits on page 1.
            Shape under = box(100, 100, 100, 50), over = box(150, 120, 100, 50), line = box(400, 300, 100, 0), other = box(100, 100, 100, 50, 1);
            canvas.Shapes.AddRange(new List<Shape> { under, over, line, other });

            // (160, 130) lies in both under and over. The one added later is on top and wins.
            Assert.Same(over, canvas.GetShape(160, 130, 0));
            Assert.Same(under, canvas.GetShape(110, 110, 0));
            // A zero-height shape is still hit 3 px off its line.
            Assert.Same(line, canvas.GetShape(450, 303, 0));
            Assert.Same(other, canvas.GetShape(110, 110, 1));
            Assert.Null(canvas.GetShape(300, 250, 0));

            // Marks exist only on selected shapes.
            Assert.Null(canvas.GetMark(100, 100, 0));
            under.Selected = true;
            Assert.NotNull(canvas.GetMark(100, 100, 0));
            // (100, 100) is under's top-left resize mark, not its delete mark.
            Assert.Null(canvas.CheckRemoveShape(100, 100, 0));
            // The delete mark is at the right edge + 16 and the top - 16: 200 + 16 = 216 and 100 -
            // 16 = 84.
            Assert.Same(under, canvas.CheckRemoveShape(216, 84, 0));
            canvas.ClearSelection();
            Assert.Null(canvas.CheckRemoveShape(216, 84, 0));

            // Only page 0's three shapes are counted and cleared; page 1's shape stays.
            Assert.Equal(3, canvas.getPageShapesCount(0));
            canvas.clearPageShapes(0);
            Assert.Equal(new List<Shape> { other }, canvas.Shapes);
        }

        [Fact]
        public void Mark_ResizesFromTheOppositeCorner_KeepsCirclesRound_AndFlipsTheDragAcrossIt()
        {
            Shape line = box(100, 100, 100, 50);
            line._start = new Point(100, 100);
            line._end = new Point(200, 150);
            Mark mark = new Mark(line, ContentAlignment.BottomRight);

            // The top-left corner (100, 100) stays, so the new size is 250 - 100 by 200 - 100 =
            // 150 x 100.
            mark.MoveTo(new Point(250, 200));
            Assert.Equal(new Rectangle(100, 100, 150, 100), line.Rectangle);
            // Dragging past the fixed corner to (50, 60) gives 100 - 50 by 100 - 60 = 50 x 40 and
            // reverses the direction from start to end.
            mark.MoveTo(new Point(50, 60));
            Assert.Equal(new Rectangle(50, 60, 50, 40), line.Rectangle);
            Assert.True(line._end.X < line._start.X && line._end.Y < line._start.Y);

            Shape circle = box(0, 0, 50, 50);
            circle.imageType = DrawType.Circle;
            // With the bottom-right (50, 50) fixed, the drag gives 80 x 30. The larger side 80 is
            // kept for both, so the top is 50 - 80 = -30.
            new Mark(circle, ContentAlignment.TopLeft).MoveTo(new Point(-30, 20));
            Assert.Equal(new Rectangle(-30, -30, 80, 80), circle.Rectangle);
        }

        [Fact]
        public void RotatedShape_IsDrawnHitAndMovedInItsOwnFrame()
        {
            // Turned 90 degrees about (0, 0), screen point (x, y) of the box goes to (-y, x). So
            // the box covers x from -20 to 0 and y from 0 to 100.
            Shape arc = box(0, 0, 100, 20);
            arc.angleSize = 90;
            arc.rotatePoint = new PointF(0, 0);
            Canvas canvas = new Canvas();
            canvas.Shapes.Add(arc);

            // (-10, 50) is the turned image of (50, 10). (50, 10) itself maps back to (10, -50),
            // which is outside the box.
            Assert.Same(arc, canvas.GetShape(-10, 50, 0));
            Assert.Null(canvas.GetShape(50, 10, 0));
            arc.MoveTo(new Point(10, 10));
            // Holds only if the pivot moves with the shape. (0, 60) turned back about (10, 10) is
            // (60, 20), which lies inside (10, 10, 100, 20).
            Assert.Same(arc, canvas.GetShape(0, 60, 0));

            using (Bitmap bmp = new Bitmap(10, 10))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                canvas.Draw(g, 0);
                // Draw must undo the rotation it applies for each shape.
                Assert.True(g.Transform.IsIdentity);
            }
            Painter painter = (Painter)arc.UserData;
            Assert.Equal(new Rectangle(10, 10, 100, 20), painter.DrawnRect);
            // The rectangle reaches the painter unturned; the 90 degrees come only through the
            // Graphics transform.
            Assert.Equal(90f, painter.DrawnRotation, 3);
        }

        [Fact]
        public void DragClone_HasItsOwnUserDataAndPlace()
        {
            Shape origin = box(10, 10, 40, 40);
            ((Painter)origin.UserData).WebPath = "/material/1/2.png";

            // The clone gets its own UserData. Changing its path or place must leave the original
            // as it was.
            Shape clone = origin.dragClone();
            clone.UserData.WebPath = "/material/1/3.png";
            clone.MoveTo(new Point(100, 100));

            Assert.NotSame(origin.UserData, clone.UserData);
            Assert.Equal("/material/1/2.png", origin.UserData.WebPath);
            Assert.Equal(new Point(10, 10), origin.Rectangle.Location);
            Assert.Equal(DrawType.Line, clone.imageType);
        }

        [Fact]
        public void ToolsAngle_OfOppositeRaysIs180Degrees()
        {
            // Tools is not public, so it is looked up by name.
            Type tools = typeof(DrawType).Assembly.GetType("eBag.GeometricDrawing.Tools");
            MethodInfo getAngle = tools.GetMethod("getAngle", BindingFlags.Instance | BindingFlags.NonPublic);
            object t = Activator.CreateInstance(tools);

            // The first point is the vertex. Rays towards (10, 0) and (-10, 0) are a straight
            // angle.
            Assert.Equal(180.0, getAngle.Invoke(t, new object[] { new PointF(0, 0), new PointF(10, 0), new PointF(-10, 0) }));
            // The result is signed: rays towards (10, 0) and (10, -10) give -45, not 45.
            Assert.Equal(-45.0, (double)getAngle.Invoke(t, new object[] { new PointF(0, 0), new PointF(10, 0), new PointF(10, -10) }), 6);
        }

        [Fact]
        public void RequestSign_SignsTheSortedParameters_AndTheQueryCarriesTheSign()
        {
            // The same pairs in a different insertion order must give the same sign, so the keys
            // are sorted before signing.
            var first = new Dictionary<string, string> { { "F_subject_id", "2" }, { "F_accesstoken", "a b" } };
            var second = new Dictionary<string, string> { { "F_accesstoken", "a b" }, { "F_subject_id", "2" } };
            string expected;
            using (MD5 md5 = MD5.Create())
            {
                // The sign is the lower-case hex MD5 of "key=value" pairs joined by "&", with the
                // values not URL-encoded. BitConverter puts dashes between the bytes, so they are
                // removed.
                expected = BitConverter.ToString(md5.ComputeHash(Encoding.UTF8.GetBytes("F_accesstoken=a b&F_subject_id=2"))).Replace("-", "").ToLower();
            }

            string sign = RequestSign.ReqSign(first);

            Assert.Equal(expected, sign);
            Assert.Equal(sign, RequestSign.ReqSign(second));
            // Only the query string percent-encodes values (the space becomes %20). F_sign is
            // appended last.
            Assert.Equal("F_accesstoken=a%20b&F_subject_id=2&F_sign=" + sign, RequestSign.getParamStr(first, sign));
        }
    }
}
