/*
 * Draws an isosceles triangle outline inside a rectangle: the base runs along its bottom edge and
 * the apex sits at the top centre. Pointchange is empty, so the shape keeps the rectangle given at
 * construction.
 */
using System.Drawing;

namespace eBag.DrawScreen
{
    public class DTriangle : DShape
    {
        private Rectangle _bounding;
        private Pen _pen;

        public DTriangle(Pen p, Rectangle bounding)
        {
            _pen = p;
            _bounding = bounding;
        }
        public override void Pointchange(Point[] p)
        {
        }
        public override void Draw(Graphics g)
        {
            g.DrawLine(_pen, new Point(_bounding.X, _bounding.Bottom), new Point(_bounding.Right,
                       _bounding.Bottom));
            // The apex X uses integer division; for example, X 10 and Width 5 give an apex at 12.
            g.DrawLine(_pen, new Point(_bounding.X, _bounding.Bottom), new Point(_bounding.X +
                      _bounding.Width / 2, _bounding.Y));
            g.DrawLine(_pen, new Point(_bounding.Right, _bounding.Bottom), new Point(_bounding.X +
                       _bounding.Width / 2, _bounding.Y));
        }
    }
}
