/*
 * Stroke record like the drawing one, but with colours kept as ARGB integers; it defaults to a
 * black pen of width 5 and a transparent eraser of width 90.
 */
using System.Collections.Generic;
using System.Drawing;

namespace eBag.DataStruct
{
    class GeometricPathData
    {
        public bool _isEraser;
        public List<Point> _MousePoints = new List<Point>();
        public float _pathWidth = 5f;
        public int _pathColor = Color.Black.ToArgb();
        public float _eraserWidth = 90f;
        public int _earserColor = Color.Transparent.ToArgb();
    }
}
