using System.Collections;

namespace eBag.DrawScreen
{
    /// <summary>
    /// The shapes of a drawing, in painting order.
    /// </summary>
    public class DrawCollection : CollectionBase
    {
        public DShape this[int shapeIndex]
        {
            get { return (DShape)List[shapeIndex]; }
            set { List[shapeIndex] = value; }
        }

        public void Add(DShape shape)
        {
            List.Add(shape);
        }
    }
}
