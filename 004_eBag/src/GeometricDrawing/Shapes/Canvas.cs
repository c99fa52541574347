using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using eBag.GeometricDrawing.Marks;

namespace eBag.GeometricDrawing.Shapes
{
    /// <summary>
    /// The shapes of a board, by page. A selected shape shows a dashed frame, a handle at each
    /// corner and, off its top-right corner, the menu mark that opens the edit menu (the
    /// blackboard deletes the shape there).
    /// </summary>
    public class Canvas
    {
        private const int MenuMarkSize = 20;

        private static readonly ContentAlignment[] corners =
        {
            ContentAlignment.TopLeft, ContentAlignment.TopRight, ContentAlignment.BottomLeft, ContentAlignment.BottomRight
        };

        public List<Shape> Shapes { get; } = new List<Shape>();

        /// <summary>
        /// Size of the drawing area, set by the blackboard once it is laid out
        /// </summary>
        public int pictureBox1Width { get; set; }
        public int pictureBox1Height { get; set; }

        /// <summary>
        /// Paints the shapes of the page in list order, then the marks of the selected ones.
        /// </summary>
        public void Draw(Graphics g, int page)
        {
            foreach (Shape shape in Shapes)
            {
                if (shape.indexPage == page)
                {
                    shape.Draw(g);
                }
            }
            foreach (Shape shape in Shapes)
            {
                if (shape.indexPage != page || !shape.Selected)
                {
                    continue;
                }
                GraphicsState state = g.Save();
                using (Matrix m = shape.Transform())
                using (Pen frame = new Pen(Color.DodgerBlue, 1) { DashStyle = DashStyle.Dash })
                {
                    g.MultiplyTransform(m);
                    g.DrawRectangle(frame, shape.Rectangle);
                }
                g.Restore(state);
                foreach (ContentAlignment corner in corners)
                {
                    new Mark(shape, corner).Draw(g);
                }
                Rectangle menu = menuMarkOf(shape);
                g.FillEllipse(Brushes.OrangeRed, menu);
                for (int i = 0; i < 3; i++)
                {
                    g.FillEllipse(Brushes.White, menu.X + 4 + i * 5, menu.Y + menu.Height / 2 - 1, 3, 3);
                }
            }
        }

        /// <summary>
        /// The topmost shape of the page at (x, y), or null
        /// </summary>
        public Shape GetShape(int x, int y, int page)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                if (Shapes[i].indexPage == page && Shapes[i].Contains(x, y))
                {
                    return Shapes[i];
                }
            }
            return null;
        }

        /// <summary>
        /// The corner handle of a selected shape of the page at (x, y), or null
        /// </summary>
        public Mark GetMark(int x, int y, int page)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                if (Shapes[i].indexPage != page || !Shapes[i].Selected)
                {
                    continue;
                }
                foreach (ContentAlignment corner in corners)
                {
                    Mark mark = new Mark(Shapes[i], corner);
                    if (mark.Bounds.Contains(x, y))
                    {
                        return mark;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The selected shape of the page whose menu mark is at (x, y), or null
        /// </summary>
        public Shape CheckRemoveShape(int x, int y, int page)
        {
            for (int i = Shapes.Count - 1; i >= 0; i--)
            {
                if (Shapes[i].indexPage == page && Shapes[i].Selected && menuMarkOf(Shapes[i]).Contains(x, y))
                {
                    return Shapes[i];
                }
            }
            return null;
        }

        public void ClearSelection()
        {
            foreach (Shape shape in Shapes)
            {
                shape.Selected = false;
            }
        }

        /// <summary>
        /// Where a writing grid placed at p goes: a 120 px 田字格 square from p, or a 90 px high
        /// pinyin or English four-line band across the whole drawing area. Other kinds get an
        /// empty box.
        /// </summary>
        public Rectangle getDefaultRectType(Point p, DrawType type)
        {
            switch (type)
            {
                case DrawType.CrossLine:
                    return new Rectangle(p.X, p.Y, 120, 120);
                case DrawType.Pingyin:
                case DrawType.EnglishLine:
                    return new Rectangle(0, p.Y, pictureBox1Width, 90);
                default:
                    return new Rectangle(p, Size.Empty);
            }
        }

        public int getPageShapesCount(int page)
        {
            return Shapes.FindAll(s => s.indexPage == page).Count;
        }

        public void clearPageShapes(int page)
        {
            Shapes.RemoveAll(s => s.indexPage == page);
        }

        private static Rectangle menuMarkOf(Shape shape)
        {
            Point corner = shape.ToBoard(new Point(shape.Rectangle.Right, shape.Rectangle.Top));
            return new Rectangle(corner.X + 6, corner.Y - 6 - MenuMarkSize, MenuMarkSize, MenuMarkSize);
        }
    }
}
