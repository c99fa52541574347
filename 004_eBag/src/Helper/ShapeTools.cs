/*
 * Computes placement and resizing for pictures and controls. The two getCenterRect overloads put a
 * rectangle of a given size at the centre of the screen or of a canvas. shrinkTo draws an image
 * into a transparent bitmap of a target size scaled by PrimaryScreen.Scale. With cutting false it
 * fits the whole picture inside; with cutting true it fills the bitmap and crops what overflows.
 */
using System.Drawing;
using eBagShare;

namespace eBag.Helper
{
    static class ShapeTools
    {
        /// <summary>
        /// 获得需要显示的图片或控件在主屏幕Canvas上显示的中心坐标
        /// </summary>
        /// <param name="rect"></param>
        public static System.Drawing.RectangleF getCenterRect(RectangleF rect)
        {
            System.Windows.Size s = eBagShare.Configuration.getScreenResolutionRect();//得到屏幕分辨率
            // Example: on a 1920x1080 screen a 400x300 rect is placed at (760, 390); the incoming
            // rect's X and Y are ignored.
            return new RectangleF((float)s.Width / 2 - rect.Width / 2, (float)s.Height / 2 - rect.Height / 2, rect.Width, rect.Height);
        }

        /// <summary>
        /// 获得需要显示的图片或控件在参数画布上显示的中心坐标
        /// </summary>
        public static System.Drawing.RectangleF getCenterRect(System.Drawing.RectangleF rect, System.Drawing.RectangleF canvasRect)
        {
            // The result is relative to the canvas origin, because canvasRect's own X and Y are
            // not added.
            return new RectangleF(canvasRect.Width / 2 - rect.Width / 2, canvasRect.Height / 2 - rect.Height / 2, rect.Width, rect.Height);
        }

        //缩小或扩大图片
        public static Bitmap shrinkTo(this Image pic, Size S, bool cutting)
        {
            S = new Size((int)(S.Width * PrimaryScreen.Scale), (int)(S.Height * PrimaryScreen.Scale));
            Bitmap objBmp = new Bitmap(S.Width, S.Height);
            Graphics g = Graphics.FromImage(objBmp);
            g.Clear(Color.FromArgb(0, 0, 0, 0));

            // True when the picture is relatively wider than the target, so fitting is limited by
            // width. Example: 800x400 into 200x200 compares 4 with 2 and gives true.
            bool yb = (float)pic.Width / (float)S.Width > (float)pic.Height / (float)S.Height;
            if (cutting)
            {   // 超出部分进行缩放
                yb = !yb;
            }
            if (yb)
            {   // 按新图的Width的比例进行缩小或扩大
                // Continuing the example: height becomes 400*200/800 = 100, so the picture is
                // drawn as 200x100 at (0, 50).
                S.Height = (int)(((float)pic.Height) * ((float)S.Width) / pic.Width);    // 按比例缩小或放大新图片的高度
            }
            else
            {   // 按新图的Height的比例进行缩小或扩大
                // With cutting, the 800x400 example takes this branch: width becomes 800*200/400 =
                // 400, drawn at (-100, 0), so the sides fall outside the bitmap.
                S.Width = (int)((float)(pic.Width) * (float)S.Height / pic.Height);    // 按比例缩小或放大新图片的宽度
            }

            Point P = new Point((objBmp.Width - S.Width) / 2
                , (objBmp.Height - S.Height) / 2);
            g.DrawImage(pic, new Rectangle(P, S));      // g 是新图，pic 是要处理的图

            return objBmp;
        }
    }
}
