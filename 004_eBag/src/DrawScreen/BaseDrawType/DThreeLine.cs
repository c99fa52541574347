/*
 * Shape that draws four horizontal lines across its bounds. The top line, the line one third down
 * and the bottom line use the caller's pen; the line at two thirds down is white and 4 pixels
 * wide. Empty bounds draw nothing, and Pointchange does nothing.
 */
using System.Drawing;

namespace eBag.DrawScreen.BaseDrawType
{
    class DThreeLine : DShape
    {
        public Rectangle _bounding;
        Pen _pen;
        public DThreeLine(Pen p, Rectangle bounding)
        {
            this._pen = p;
            this._bounding = bounding;
        }
        public override void Pointchange(Point[] p)
        {

        }
        public override void Draw(Graphics g)
        {
            if (_bounding.Width == 0 || _bounding.Height == 0)
            {
                return;
            }
            g.DrawLine(_pen, 
                new Point(_bounding.X, _bounding.Y), 
                new Point(_bounding.Right, _bounding.Top));
            // The offsets use integer division: a height of 100 puts the inner lines at Y+33 and
            // Y+66.
            g.DrawLine(_pen, 
                new Point(_bounding.X, _bounding.Y + _bounding.Height / 3), 
                new Point(_bounding.Right, _bounding.Top + _bounding.Height / 3));
            // Only the two-thirds line uses this fixed white 4-pixel pen, so it differs from the
            // other lines whatever pen the caller passed.
            Pen p = new Pen(Color.White, 4);
            g.DrawLine(p, 
                new Point(_bounding.X, _bounding.Y + _bounding.Height*2 / 3),
                new Point(_bounding.Right, _bounding.Top + _bounding.Height*2 / 3));
            g.DrawLine(_pen, 
                new Point(_bounding.X, _bounding.Bottom), 
                new Point(_bounding.Right, _bounding.Bottom));
        }
    }
}
