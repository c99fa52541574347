using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using eBag.GeometricDrawing.UserData;

namespace eBag.GeometricDrawing.Shapes
{
    /// <summary>
    /// One object on a board canvas: its box, its kind, the drag points it was drawn with and the
    /// page it belongs to. UserData (Tools) holds pen and fill and paints it. Protractor arcs and
    /// angles keep their unrotated geometry and are turned by angleSize degrees about rotatePoint.
    /// </summary>
    public abstract class Shape
    {
        /// <summary>
        /// How far outside its box a press still picks a shape, so thin lines can be caught
        /// </summary>
        public const int HitTolerance = 5;

        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        public Rectangle Rectangle { get; set; }
        public IUserData UserData { get; set; }
        public bool Selected { get; set; }
        public DrawType imageType;
        /// <summary>
        /// Layout of the board's edit menu: 0 closed shape, 1 line-like, 2 solid or picture
        /// </summary>
        public int panelRightMouseClickType;
        public Point _start;
        public Point _end;
        public float _startAngle;
        public float _sweepAngle;
        public float angleSize;
        public PointF rotatePoint;
        public int indexPage;

        /// <summary>
        /// The rotation from the shape's own frame to the board
        /// </summary>
        public Matrix Transform()
        {
            Matrix m = new Matrix();
            if (angleSize != 0)
            {
                m.RotateAt(angleSize, rotatePoint);
            }
            return m;
        }

        /// <summary>
        /// A board point in the shape's own (unrotated) frame
        /// </summary>
        public Point ToShapeFrame(Point p)
        {
            return transform(p, true);
        }

        /// <summary>
        /// A point of the shape's own frame on the board
        /// </summary>
        public Point ToBoard(Point p)
        {
            return transform(p, false);
        }

        private Point transform(Point p, bool inverse)
        {
            if (angleSize == 0)
            {
                return p;
            }
            using (Matrix m = Transform())
            {
                if (inverse)
                {
                    m.Invert();
                }
                PointF[] pts = { p };
                m.TransformPoints(pts);
                return Point.Round(pts[0]);
            }
        }

        public bool Contains(int x, int y)
        {
            Rectangle r = Rectangle;
            r.Inflate(HitTolerance, HitTolerance);
            return r.Contains(ToShapeFrame(new Point(x, y)));
        }

        public virtual void Draw(Graphics g)
        {
            GraphicsState state = g.Save();
            using (Matrix m = Transform())
            {
                g.MultiplyTransform(m);
            }
            UserData.Draw(g, Rectangle, imageType, _start, _end, _startAngle, _sweepAngle);
            g.Restore(state);
        }

        /// <summary>
        /// Moves the top-left corner to p; drag points and pivot move along.
        /// </summary>
        public void MoveTo(Point p)
        {
            int dx = p.X - Rectangle.X;
            int dy = p.Y - Rectangle.Y;
            Rectangle = new Rectangle(p, Rectangle.Size);
            _start.Offset(dx, dy);
            _end.Offset(dx, dy);
            rotatePoint = new PointF(rotatePoint.X + dx, rotatePoint.Y + dy);
        }

        /// <summary>
        /// A copy for drag-to-clone, with its own UserData so its pen, fill and flags change apart
        /// from the original's.
        /// </summary>
        public Shape dragClone()
        {
            Shape clone = (Shape)MemberwiseClone();
            if (UserData != null)
            {
                clone.UserData = (IUserData)memberwiseClone.Invoke(UserData, null);
            }
            return clone;
        }
    }
}
