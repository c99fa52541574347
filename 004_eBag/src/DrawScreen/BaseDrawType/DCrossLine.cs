/*
 * Shape that draws a square outline with the caller's pen and a white dashed cross through its
 * centre, joining the midpoints of opposite sides. Draw skips empty bounds and forces the height
 * to equal the width, which changes the stored _bounding. Pointchange does nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.DrawScreen.BaseDrawType
{
    class DCrossLine : DShape
    {
        public Rectangle _bounding;
        Pen _pen;
        public DCrossLine(Pen p, Rectangle bounding)
        {
            this._pen = p;
            this._bounding = bounding;
        }
        public override void Pointchange(Point[] p)
        {

        }
        public override void Draw(Graphics g)
        {
            if (_bounding.Width == 0 || _bounding.Height==0)
            {
                return;
            }
            // Example: bounds of 100×60 become 100×100, so the square grows downward from its
            // top-left corner and stays square on later draws.
            if (_bounding.Width != _bounding.Height)
            {
                _bounding.Height = _bounding.Width;
            }
            g.DrawRectangle(_pen, _bounding);
            Pen p = new Pen(Color.White, 2);
            p.DashStyle = DashStyle.Custom;
            // The dash is 3 and the gap 1, in units of the 2-pixel pen width, which gives 6-pixel
            // dashes with 2-pixel gaps.
            p.DashPattern = new float[] { 3, 1 };
            g.DrawLine(p, 
                new Point(_bounding.X, _bounding.Y + _bounding.Height / 2), 
                new Point(_bounding.Right, _bounding.Top + _bounding.Height / 2));
            g.DrawLine(p, 
                new Point(_bounding.X + _bounding.Width / 2, _bounding.Y),
                new Point(_bounding.X + _bounding.Width / 2, _bounding.Bottom));
        }
    }
}
