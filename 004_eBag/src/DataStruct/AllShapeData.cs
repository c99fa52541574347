/*
 * Holds every shape field in one record: line endpoints, a bounding rectangle, arc start and sweep
 * angles, and two string values.
 */
namespace eBag.DataStruct
{
    internal class AllShapeData : ShapeData
    {
        public int _startX;
        public int _startY;
        public int _endX;
        public int _endY;
        public int RectangleX;
        public int RectangleY;
        public int RectangleWidth;
        public int RectangleHeight;
        public float _startAngle;
        public float _sweepAngle;
        public string _radiusValue;
        public string _webPath;
    }
}
