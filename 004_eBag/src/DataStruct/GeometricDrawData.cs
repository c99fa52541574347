/*
 * Holds one drawn stroke: its own copy of the mouse points, an eraser flag, and the pen and eraser
 * widths and colours, with field defaults of a black pen of width 5 and a transparent eraser of
 * width 90. Both constructors overwrite every one of those defaults.
 */
using System.Collections.Generic;
using System.Drawing;

namespace eBag.DataStruct
{
    class GeometricDrawData
    {
        public bool _isEraser;
        public List<Point> _MousePoints = new List<Point>();
        public float _pathWidth = 5f;
        public Color _pathColor = Color.Black;
        public float _eraserWidth = 90f;
        public Color _earserColor = Color.Transparent;

        /// <summary>
        /// Copies the points through ToArray into this record's own list, so later edits to the
        /// caller's list do not reach the stroke; the eraser colour is always set to Transparent
        /// here.
        /// </summary>
        public GeometricDrawData(List<Point> MousePoints, bool isEraser, float pathWidth, Color pathColor, float eraserWidth)
        {
            _MousePoints.AddRange(MousePoints.ToArray());
            this._isEraser = isEraser;
            this._pathWidth = pathWidth;
            this._pathColor = pathColor;
            this._eraserWidth = eraserWidth;
            this._earserColor = Color.Transparent;
        }

        /// <summary>
        /// Same copy as the other constructor, but the eraser colour comes from the caller.
        /// </summary>
        public GeometricDrawData(List<Point> MousePoints, bool isEraser, float pathWidth, Color pathColor, float eraserWidth, Color earserColor)
        {
            _MousePoints.AddRange(MousePoints.ToArray());
            this._isEraser = isEraser;
            this._pathWidth = pathWidth;
            this._pathColor = pathColor;
            this._eraserWidth = eraserWidth;
            this._earserColor = earserColor;
        }
    }
}
