/*
 * Holds one eraser position and its rectangle; each Add call overwrites all three values, so only
 * the most recent call is kept.
 */
using System.Drawing;

namespace eBag.DrawScreen
{
    /// <summary>
    /// 橡皮擦
    /// </summary>
   public class EraserRec
    {
        private int x;
        private int y;
        private Rectangle _rectangle;

        public int X { get { return x; } }
        public int Y { get { return y; } }
        public Rectangle Rectangle { get { return _rectangle; } }

        public void Add(int x, int y,Rectangle rectangle)
        {
            this.x = x;
            this.y = y;
            _rectangle = rectangle;
        }
    }
}
