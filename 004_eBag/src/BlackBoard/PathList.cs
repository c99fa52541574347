/*
 * Keeps GraphicsPath objects in an ordered list, with typed adding and removal by index.
 */
using System.Collections;
using System.Drawing.Drawing2D;

namespace eBag.BlackBoard
{
    class PathList : CollectionBase
    {
        public void Add(GraphicsPath d)
        {
            List.Add(d);
        }

        public void RemoveAt(int i)
        {
            List.RemoveAt(i);
        }
    }
}
