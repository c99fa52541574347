using System.Drawing;
using System.Drawing.Drawing2D;

namespace eBag.GeometricDrawing.UserData
{
    /// <summary>
    /// Matrix扩展类
    /// </summary>
    public static class MatrixExtension
    {
        /// <summary>
        /// 矩阵仿射
        /// </summary>
        /// <param name="this">Matrix</param>
        /// <param name="point">PointF</param>
        /// <returns>PointF</returns>
        public static PointF TransformPoint(this Matrix @this, PointF point)
        {
            // TransformPoints only takes an array and rewrites it in place. For example, with a
            // 10,5 translation, (1,1) becomes (11,6).
            PointF[] pts = { point };
            @this.TransformPoints(pts);
            return pts[0];
        }
    }
}
