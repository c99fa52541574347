/*
 * Shape record holding only the start and end point coordinates.
 */
namespace eBag.DataStruct
{
    internal class NormalShapeData : ShapeData
    {
        public int _startX;
        public int _startY;
        public int _endX;
        public int _endY;
    }
}
