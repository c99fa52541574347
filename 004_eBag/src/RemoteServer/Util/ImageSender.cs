using System.Drawing;
using System.Windows;
using System.Windows.Forms;

namespace eBag.RemoteServerWpf.Util
{
    /// <summary>
    /// 截图
    /// </summary>
    class ImageSender
    {
        /// <summary>
        /// 截取全屏
        /// </summary>
        /// <returns></returns>
        public Bitmap CaptureDesktop()
        {
            // The bitmap covers only the primary screen, so other monitors are left out. The
            // caller owns it and must dispose it.
            Bitmap image = new Bitmap(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height);
            Graphics g = Graphics.FromImage(image);
            g.CopyFromScreen(new System.Drawing.Point(0, 0), new System.Drawing.Point(0, 0), new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height));
            g.Dispose();
            return image;
        }
    }
}
