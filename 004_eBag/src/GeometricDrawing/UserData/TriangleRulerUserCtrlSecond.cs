using System.Drawing;
using eBag.Helper;

namespace eBag.GeometricDrawing.UserData
{
    /// <summary>
    /// The second set square, the 45° one: legs of equal length. It handles, rotates, measures
    /// and draws lines like the 30°/60° set square.
    /// </summary>
    public class TriangleRulerUserCtrlSecond : TriangleRulerUserCtrl
    {
        public TriangleRulerUserCtrlSecond()
        {
            _rect = ShapeTools.getCenterRect(new RectangleF(0, 0, 360, 360));
        }
    }
}
