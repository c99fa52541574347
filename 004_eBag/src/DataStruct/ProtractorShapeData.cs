/*
 * Shape record with start and end points and an arc whose start angle defaults to 180.
 */
namespace eBag.DataStruct
{
    internal class ProtractorShapeData : ShapeData
    {
        public int _startX;
        public int _startY;
        public int _endX;
        public int _endY;
        public float _sweepAngle;
        public float _startAngle = 180;
    }
}
