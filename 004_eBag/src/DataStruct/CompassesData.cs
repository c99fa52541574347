/*
 * Shape record with a bounding rectangle, arc start and sweep angles, and a radius kept as a
 * string.
 */
namespace eBag.DataStruct
{
    internal class CompassesData : ShapeData
    {
        public int RectangleX;
        public int RectangleY;
        public int RectangleWidth;
        public int RectangleHeight;
        public float _startAngle;
        public float _sweepAngle;
        public string _radiusValue;
    }
}
