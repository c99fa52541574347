using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using eBag.CaptureScreen.Controls;
using eBag.CaptureScreen.Enum;
using eBag.CaptureScreen.Forms;
using eBag.Curtaindraw;
using eBag.DrawScreen;
using eBag.Magnifier;
using Xunit;

namespace eBag.Tests
{
    /// <summary>
    /// Tool screens (WinForms, under Xvfb): capture question, curtain, spotlight, shape list. Run
    /// alone: Mono's WinForms has crashed the test host while another class started a process.
    /// </summary>
    [CollectionDefinition(nameof(ToolsTests), DisableParallelization = true)]
    [Collection(nameof(ToolsTests))]
    public class ToolsTests
    {
        /// <summary>
        /// Subclasses reach the protected mouse handlers, so no real pointer input is needed.
        /// </summary>
        private class Capture : CaturePictureForm
        {
            public Capture(bool streamingUnlinked, DrawStyle style) : base(streamingUnlinked, style) { }

            public void Mouse(MouseButtons button, int x1, int y1, int x2, int y2)
            {
                OnMouseDown(new MouseEventArgs(button, 1, x1, y1, 0));
                // Clicks 0 marks a move with the button held, between the down and the up.
                OnMouseMove(new MouseEventArgs(button, 0, x2, y2, 0));
                OnMouseUp(new MouseEventArgs(button, 1, x2, y2, 0));
            }
        }

        private class Curtain : CurtainScreen
        {
            public void Mouse(int x1, int y1, int x2, int y2)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
            }
        }

        private class Spotlight : MagnifierForm
        {
            public Spotlight() : base(1) { }

            public void Mouse(int x1, int y1, int x2, int y2)
            {
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x1, y1, 0));
                OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x2, y2, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x2, y2, 0));
            }
        }

        private static T Find<T>(Control parent, string name = null) where T : Control
        {
            // Searches all descendants by name, by default the type name; First throws when
            // nothing matches.
            return parent.Controls.Find(name ?? typeof(T).Name, true).OfType<T>().First();
        }

        private static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        [Fact]
        public void CaptureForm_SendsTheRegionWithKindAndCounts()
        {
            using (var form = new Capture(true, DrawStyle.SingleTopic))
            {
                form.Show();
                // The drag from (20, 30) to (120, 90) selects a 100 × 60 region, the image size
                // checked below.
                form.Mouse(MouseButtons.Left, 20, 30, 120, 90);
                // The kind changes after selecting; the multiple-choice kind shows the option
                // counter.
                Find<ToolsControls>(form, "toolsControls").InitDrawStyle(DrawStyle.MutipleTopic);
                var counts = Find<CheckItemMulti>(form, "checkItemMulti");
                Assert.True(counts.Visible);
                Click(counts, "addbtn");
                Click(counts, "subaddbtn");
                Click(form, "toolStripButtonAccept");

                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new Size(100, 60), form.Image.Size);
                Assert.Equal(5, form.QuestionType);
                Assert.Equal(5, form.QuestionCheckOption);
                Assert.Equal(2, form.QuestionNum);
            }
        }

        [Fact]
        public void CaptureForm_KindsWithoutOptionsAndTheShareButton()
        {
            using (var form = new Capture(false, DrawStyle.DecideTopic))
            {
                form.Show();
                form.Mouse(MouseButtons.Left, 10, 10, 60, 60);
                Assert.False(Find<CheckItemMulti>(form, "checkItemMulti").Visible);
                Click(Find<CheckItem>(form, "checkItem"), "addbtn");
                Click(form, "toolStripButtonAccept");
                Assert.Equal(4, form.QuestionType);
                Assert.Equal(0, form.QuestionCheckOption);
                Assert.Equal(2, form.QuestionNum);

                // offered only while streaming: one screenshot question
                Assert.True(Find<SendScreen>(form, "sendScreen").Visible);
                // The share button replaces the kind and count with a single screenshot question.
                Click(form, "sendScreenClick");
                Assert.Equal(6, form.QuestionType);
                Assert.Equal(1, form.QuestionNum);
            }
            // A first argument of true hides the share button.
            using (var form = new Capture(true, DrawStyle.Question))
            {
                form.Show();
                form.Mouse(MouseButtons.Left, 10, 10, 60, 60);
                Assert.False(Find<SendScreen>(form, "sendScreen").Visible);
            }
        }

        [Fact]
        public void CaptureForm_TinyDragsSelectNothingAndRightClickDropsTheRegion()
        {
            using (var form = new Capture(true, DrawStyle.Question))
            {
                form.Show();
                var tools = Find<ToolsControls>(form, "toolsControls");
                // A region 5 px wide counts as nothing, so the tools stay hidden.
                form.Mouse(MouseButtons.Left, 10, 10, 15, 60);
                Assert.False(tools.Visible);

                // Dragging right to left still gives a 50 × 50 region because the corners are put
                // in order.
                form.Mouse(MouseButtons.Left, 60, 10, 10, 60);
                Assert.True(tools.Visible);
                // moving the region by its inside
                form.Mouse(MouseButtons.Left, 30, 30, 40, 35);
                Click(form, "toolStripButtonAccept");
                // Moving the region kept its size at 50 × 50.
                Assert.Equal(new Size(50, 50), form.Image.Size);

                // The first right-click drops the region but leaves the form open; the second,
                // with no region, cancels it.
                form.Mouse(MouseButtons.Right, 30, 30, 30, 30);
                Assert.False(tools.Visible);
                Assert.NotEqual(DialogResult.Cancel, form.DialogResult);
                form.Mouse(MouseButtons.Right, 30, 30, 30, 30);
                Assert.Equal(DialogResult.Cancel, form.DialogResult);
            }
        }

        [Fact]
        public void Curtain_CornerResizeKeepsItsCursorAndStopsAt200()
        {
            using (var curtain = new Curtain())
            {
                curtain.Show();
                // The resize follows the real pointer, not the event points. The curtain is placed
                // with the pointer 300 px right of and below its top-left, and the size comes out
                // 300 × 300.
                Point mouse = Control.MousePosition;
                curtain.Location = new Point(mouse.X - 300, mouse.Y - 300);
                curtain.Mouse(curtain.Width - 10, curtain.Height - 10, curtain.Width - 5, curtain.Height - 5);
                Assert.Equal(new Size(300, 300), curtain.Size);
                Assert.Equal(Cursors.SizeNWSE, curtain.Cursor);

                // Here the pointer is 150 px right of the left edge; that width is refused and the
                // size stays 300 × 300.
                curtain.Location = new Point(mouse.X - 150, mouse.Y - 300);
                curtain.Mouse(curtain.Width - 10, curtain.Height - 10, curtain.Width - 5, curtain.Height - 5);
                Assert.Equal(new Size(300, 300), curtain.Size);
            }
        }

        [Fact]
        public void Spotlight_ExitFollowsTheDraggedLight()
        {
            using (var spotlight = new Spotlight())
            {
                spotlight.Show();
                // the light starts at (300, 300, 210, 210), the exit 25 px to its right
                spotlight.Mouse(400, 400, 450, 400);
                spotlight.Mouse(560, 320, 560, 320);
                Assert.True(spotlight.Visible);
                spotlight.Mouse(610, 320, 610, 320);
                Assert.False(spotlight.Visible);
            }
        }

        [Fact]
        public void ShapeList_HitsTheFirstShapeAndDrawsFills()
        {
            var list = new DShapeList();
            // Corners given in reverse still cover (20, 20). GetShape returns the first shape in
            // the list that is hit.
            list.Add(new DFilledRectangle(new[] { new Point(40, 40), new Point(10, 10) }, Color.Black, 1, Color.Red));
            list.Add(new DHollowRectangle(new[] { new Point(0, 0), new Point(50, 50) }, Color.Blue, 1));
            Assert.IsType<DFilledRectangle>(list.GetShape(20, 20));
            // (45, 45) lies only in the larger rectangle.
            Assert.IsType<DHollowRectangle>(list.GetShape(45, 45));

            using (var bitmap = new Bitmap(60, 60))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                list.DrawList(g);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(20, 20).ToArgb());
            }
            list.RemoveAt(0);
            Assert.Equal(1, list.Count);
            // With the filled shape gone, the hollow rectangle is hit at an inner point too.
            Assert.IsType<DHollowRectangle>(list.GetShape(20, 20));
        }
    }
}
