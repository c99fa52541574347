/*
 * Draws the outline of a right triangle spanning the box between two points. Draw chooses one of
 * four branches by whether the end point lies left or right of the start and above or below it. In
 * each branch, the right angle lands at the box's lower-left corner, meaning the smallest X and
 * the largest Y in screen coordinates. Pointchange is empty, so the points stay fixed.
 */
using System.Drawing;

namespace eBag.DrawScreen
{
   public class RightAngleTriangle : DShape
    {
        private Point _startPoint;
        private Point _endPoint;
        private Pen _pen;

        public RightAngleTriangle(Point startPoint, Point endPoint, Pen p)
        {
            _startPoint = startPoint;
            _endPoint = endPoint;
            _pen = p;
        }
        public override void Pointchange(Point[] p)
        {
        }
        public override void Draw(Graphics g)
        {
            // Equal X or Y values fall into this branch, which yields degenerate lines. Here end
            // is down and to the right, so the corner is (start.X, end.Y); for example, start
            // (10,10) and end (30,40) give a corner at (10,40).
            if (_endPoint.X >= _startPoint.X && _endPoint.Y >= _startPoint.Y)
            {
                g.DrawLine(_pen, _startPoint, _endPoint);
                g.DrawLine(_pen, _startPoint, new Point(_startPoint.X, _endPoint.Y));
                g.DrawLine(_pen, new Point(_startPoint.X, _endPoint.Y), _endPoint);
            }
            else if (_endPoint.X >= _startPoint.X && _endPoint.Y < _startPoint.Y)
            {
                // End is up and to the right, so start itself is the right-angle corner, and this
                // line is the hypotenuse.
                g.DrawLine(_pen, new Point(_startPoint.X, _endPoint.Y), new Point(_endPoint.X,
                     _startPoint.Y));
                g.DrawLine(_pen, _startPoint, new Point(_startPoint.X, _endPoint.Y));
                g.DrawLine(_pen, _startPoint, new Point(_endPoint.X, _startPoint.Y));
            }
            else if (_endPoint.X < _startPoint.X && _endPoint.Y >= _startPoint.Y)
            {
                // End is down and to the left, so end is the right-angle corner.
                g.DrawLine(_pen, new Point(_startPoint.X, _endPoint.Y), new Point(_endPoint.X,
                     _startPoint.Y));
                g.DrawLine(_pen, new Point(_startPoint.X, _endPoint.Y), _endPoint);
                g.DrawLine(_pen, _endPoint, new Point(_endPoint.X, _startPoint.Y));
            }
            else if (_endPoint.X < _startPoint.X && _endPoint.Y < _startPoint.Y)
            {
                // End is up and to the left, so the right-angle corner is (end.X, start.Y).
                g.DrawLine(_pen, _startPoint, _endPoint);
                g.DrawLine(_pen, _endPoint, new Point(_endPoint.X, _startPoint.Y));
                g.DrawLine(_pen, _startPoint, new Point(_endPoint.X, _startPoint.Y));
            }
        }
    }

}
