using System;
using System.Drawing;
using System.Windows.Forms;
using eBag.GeometricDrawing.Shapes;

namespace eBag.GeometricDrawing.Marks
{
    /// <summary>
    /// A corner handle of a selected shape. Dragging it resizes the shape; the opposite corner
    /// stays where it was when the handle was picked, and a drag across it flips the shape's drag
    /// direction so lines and triangles keep their diagonal.
    /// </summary>
    public class Mark
    {
        public const int Size = 10;

        private readonly ContentAlignment corner;
        // Corners and drag points at pick time, in the shape's own frame
        private readonly Point corner0;
        private readonly Point anchor;
        private readonly Point start0;
        private readonly Point end0;

        public Mark(Shape shape, ContentAlignment corner)
        {
            Shape = shape;
            this.corner = corner;
            corner0 = cornerOf(shape.Rectangle, corner);
            anchor = new Point(shape.Rectangle.Left + shape.Rectangle.Right - corner0.X, shape.Rectangle.Top + shape.Rectangle.Bottom - corner0.Y);
            start0 = shape._start;
            end0 = shape._end;
        }

        public Shape Shape { get; private set; }

        public Cursor Cursor
        {
            get { return corner == ContentAlignment.TopLeft || corner == ContentAlignment.BottomRight ? Cursors.SizeNWSE : Cursors.SizeNESW; }
        }

        /// <summary>
        /// The handle on the board
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                Point c = Shape.ToBoard(cornerOf(Shape.Rectangle, corner));
                return new Rectangle(c.X - Size / 2, c.Y - Size / 2, Size, Size);
            }
        }

        public void Draw(Graphics g)
        {
            g.FillRectangle(Brushes.White, Bounds);
            g.DrawRectangle(Pens.DimGray, Bounds);
        }

        /// <summary>
        /// Puts this corner at p. Circles, squares, cubes and sine curves stay as tall as wide,
        /// equilateral triangles keep height = width · √3 / 2, as when they are drawn.
        /// </summary>
        public void MoveTo(Point p)
        {
            Point q = Shape.ToShapeFrame(p);
            Rectangle r = Rectangle.FromLTRB(Math.Min(anchor.X, q.X), Math.Min(anchor.Y, q.Y), Math.Max(anchor.X, q.X), Math.Max(anchor.Y, q.Y));
            int height = r.Height;
            if (Shape.imageType == DrawType.Circle || Shape.imageType == DrawType.Square || Shape.imageType == DrawType.Cube || Shape.imageType == DrawType.SinCurve)
            {
                height = r.Width;
            }
            else if (Shape.imageType == DrawType.EquilateralTriangle)
            {
                height = (int)(r.Width * Math.Sqrt(3) / 2);
            }
            if (q.Y < anchor.Y)
            {
                r.Y = anchor.Y - height;
            }
            r.Height = height;

            bool flipX = (q.X < anchor.X) != (corner0.X < anchor.X);
            bool flipY = (q.Y < anchor.Y) != (corner0.Y < anchor.Y);
            Shape._start = new Point(flipX ? end0.X : start0.X, flipY ? end0.Y : start0.Y);
            Shape._end = new Point(flipX ? start0.X : end0.X, flipY ? start0.Y : end0.Y);
            Shape.Rectangle = r;
        }

        private static Point cornerOf(Rectangle r, ContentAlignment corner)
        {
            switch (corner)
            {
                case ContentAlignment.TopLeft:
                    return new Point(r.Left, r.Top);
                case ContentAlignment.TopRight:
                    return new Point(r.Right, r.Top);
                case ContentAlignment.BottomLeft:
                    return new Point(r.Left, r.Bottom);
                default:
                    return new Point(r.Right, r.Bottom);
            }
        }
    }
}
