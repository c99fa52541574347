using System.Drawing;
using System.Drawing.Drawing2D;
using eBag.CaptureScreen.Enum;

namespace eBag.CaptureScreen.Controls
{
    /// <summary>
    /// 圆角路径
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// The outline of rect with the corners named by style rounded in radius by radius squares,
        /// as the controls cut their regions. correction pulls the right and bottom edges in by one
        /// pixel, so a pen drawing the path stays inside the control.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction = false)
        {
            int shrink = correction ? 1 : 0;
            int left = rect.Left;
            int top = rect.Top;
            int right = rect.Right - shrink;
            int bottom = rect.Bottom - shrink;
            var path = new GraphicsPath();
            if (style == RoundStyle.None || radius <= 0)
            {
                path.AddRectangle(Rectangle.FromLTRB(left, top, right, bottom));
                return path;
            }
            bool roundTopLeft = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Top;
            bool roundTopRight = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Top;
            bool roundBottomRight = style == RoundStyle.All || style == RoundStyle.Right || style == RoundStyle.Bottom;
            bool roundBottomLeft = style == RoundStyle.All || style == RoundStyle.Left || style == RoundStyle.Bottom;

            AddCorner(path, roundTopLeft, left, top, left, top, radius, 180);
            AddCorner(path, roundTopRight, right - radius, top, right, top, radius, 270);
            AddCorner(path, roundBottomRight, right - radius, bottom - radius, right, bottom, radius, 0);
            AddCorner(path, roundBottomLeft, left, bottom - radius, left, bottom, radius, 90);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, bool round, int arcX, int arcY, int cornerX, int cornerY, int radius, float startAngle)
        {
            if (round)
            {
                path.AddArc(arcX, arcY, radius, radius, startAngle, 90);
            }
            else
            {
                path.AddLine(cornerX, cornerY, cornerX, cornerY);
            }
        }
    }
}
