/*
 * A typed list of point arrays built on CollectionBase, with an indexer that casts stored items
 * back to Point[].
 */
using System.Collections.Generic;
using System.Drawing;
using System.Collections;

namespace eBag.DrawScreen
{
    public class PointArrayCollection : CollectionBase
    {

        public Point[] this[int pointIndex]
        {
            get { return (Point[])List[pointIndex]; }
            set { List[pointIndex] = value; }
        }

        public void Add(Point[] newPointArray)
        {
            List.Add(newPointArray);
        }

        public void RemoveRange(int x, int y)
        {
            // Removes the first y entries, counting down so the lower indices stay valid; for
            // example, y 3 removes indices 2, 1 and 0.
            for (int i = y - 1; i >= 0; i--)
            {
                List.RemoveAt(i);
            }
        }
    }
}
