/*
 * Shape record with a bounding rectangle and arc start and sweep angles.
 */
namespace eBag.DataStruct
{
    internal class ImageShapeData : ShapeData
    {
        public int RectangleX;
        public int RectangleY;
        public int RectangleWidth;
        public int RectangleHeight;
        public float _startAngle;
        public float _sweepAngle;
    }
}
