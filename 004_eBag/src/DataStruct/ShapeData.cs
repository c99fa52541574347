/*
 * Shape drawing settings with colours stored as ARGB integers, defaulting to a black pen of width
 * 2 with no fill.
 */
namespace eBag.DataStruct
{
    internal class ShapeData
    {
        public int type;
        public int penColor = System.Drawing.Color.Black.ToArgb();
        public int fillColor = System.Drawing.Color.Transparent.ToArgb();
        public float penWidth = 2f;
        public float angleSize;
        public int penStyle;
        public string _webPath;
    }
}
