using System;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Forms;

namespace eBag.Forms
{
    /// <summary>
    /// Base for windows that can pair with a ControlWindow. The window starts hidden and is then
    /// placed on the primary screen by SetCenter, with the ControlWindow positioned relative to it.
    /// </summary>
    public class BaseWindow : Window
    {
        /// <summary>
        /// Stays null until InitControlWindow runs, and SetCenter and ShowControlWindow do nothing
        /// with it while it is null.
        /// </summary>
        protected ControlWindow _controlWindow;

        public BaseWindow()
        {
        }

        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // With Manual startup location, the Top and Left values that SetCenter assigns are
            // kept.
            WindowStartupLocation = WindowStartupLocation.Manual;
            // Hides the window right after initialization, so it stays hidden until a subclass
            // shows it.
            HideAll();
        }


        private void InitControlWindow()
        {
            // Creates the ControlWindow only once, so repeated calls reuse the same instance.
            if (_controlWindow == null)
            {
                _controlWindow = new ControlWindow();
            }


            _controlWindow.OnHideOrShowButtonClick(HideOrShow);
        }


        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
        }

        private void HideOrShow(object sender, RoutedEventArgs routedEventArgs)
        {
        }


        protected void SetCenter()
        {
            // Positioning is skipped while hidden; a subclass must show the window before calling
            // this.
            if (Visibility != Visibility.Visible) return;
            // Centers vertically on the primary screen in WPF units: for a screen height of 1080
            // and a Height of 600, Top is 240.
            Top = (SystemParameters.PrimaryScreenHeight - Height)/2;
            Left = Screen.PrimaryScreen.Bounds.Width/2d;
            if (_controlWindow != null)
            {
                _controlWindow.Show();
                _controlWindow.SetBtnStyle((Style) FindResource("BtnHide"));
                // Vertically centers the ControlWindow against this window: for Top 240, Height
                // 600 and a ControlWindow Height of 100, its top is 240 + 250 = 490.
                _controlWindow.SetPosition(Top + (Height - _controlWindow.Height)/2, Left - _controlWindow.Width + 298);
            }
        }

        protected void ShowControlWindow()
        {
            if (_controlWindow != null)
            {
                // Uses the BtnShow style, while SetCenter uses BtnHide; FindResource throws if the
                // key cannot be resolved.
                _controlWindow.SetBtnStyle((Style) FindResource("BtnShow"));
                _controlWindow.Show();
            }
        }

        protected void HideAll()
        {
            Hide();
        }


#region 获取屏幕大小
        /// <summary>
        /// Reads the cursor position in screen pixels into the sequential-layout POINT below.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool GetCursorPos(out POINT lpPoint);

        [StructLayout(LayoutKind.Sequential)]
        public struct POINT
        {
            public POINT(int x, int y)
            {
                X = x;
                Y = y;
            }

            public int X;
            public int Y;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetDC(IntPtr ptr);

        [DllImport("gdi32.dll")]
        private static extern int GetDeviceCaps(
            IntPtr hdc, // handle to DC
            int nIndex // index of capability
            );

        /// <summary>
        /// These are GDI GetDeviceCaps capability indices: screen size, logical DPI and physical
        /// desktop size.
        /// </summary>
        private const int HORZRES = 8;
        private const int VERTRES = 10;
        private const int LOGPIXELSX = 88;
        private const int LOGPIXELSY = 90;
        private const int DESKTOPVERTRES = 117;
        private const int DESKTOPHORZRES = 118;

        [DllImport("user32.dll")]
        private static extern IntPtr ReleaseDC(IntPtr hWnd, IntPtr hDc);

        /// <summary>
        /// 获取屏幕大小
        /// </summary>
        public static Size WorkingArea
        {
            get
            {
                // Passing a zero handle gets the DC for the whole screen. Each getter releases its
                // DC before returning, so no handle is held between calls.
                IntPtr hDc = GetDC(new IntPtr(0));
                Size sz = new Size();
                sz.Width = GetDeviceCaps(hDc, HORZRES);
                sz.Height = GetDeviceCaps(hDc, VERTRES);
                ReleaseDC(new IntPtr(0), hDc);
                return sz;
            }
        }

        /// <summary>
        /// 获取水平分辨率
        /// </summary>
        public static int DpiX
        {
            get
            {
                IntPtr hDc = GetDC(new IntPtr(0));
                int x = GetDeviceCaps(hDc, LOGPIXELSX);
                ReleaseDC(new IntPtr(0), hDc);
                return x;
            }
        }

        /// <summary>
        /// 获取垂直分辨率
        /// </summary>
        public static int DpiY
        {
            get
            {
                IntPtr hDc = GetDC(new IntPtr(0));
                int x = GetDeviceCaps(hDc, LOGPIXELSY);
                ReleaseDC(new IntPtr(0), hDc);
                return x;
            }
        }


        public static Size DESKTOP
        {
            get
            {
                IntPtr hDc = GetDC(new IntPtr(0));
                Size sz = new Size();
                sz.Width = GetDeviceCaps(hDc, DESKTOPHORZRES);
                sz.Height = GetDeviceCaps(hDc, DESKTOPVERTRES);
                ReleaseDC(new IntPtr(0), hDc);
                return sz;
            }
        }

        /// <summary>
        /// 获取缩放大小
        /// </summary>
        public static float ScaleX
        {
            get
            {
                IntPtr hDc = GetDC(new IntPtr(0));
                int horzSize = GetDeviceCaps(hDc, DESKTOPHORZRES);
                int logPixelsX = GetDeviceCaps(hDc, HORZRES);
                // The physical desktop width divided by the reported width gives the scale. For
                // example, 1920 / 1536 = 1.25 under 125% scaling, when the reported size is scaled
                // down.
                float ret = (float) GetDeviceCaps(hDc, DESKTOPHORZRES)/GetDeviceCaps(hDc, HORZRES);
                ReleaseDC(new IntPtr(0), hDc);
                return ret;
            }
        }

        public static float ScaleY
        {
            get
            {
                IntPtr hDc = GetDC(new IntPtr(0));
                // This is the same ratio as ScaleX but for height. For example, 1080 / 864 = 1.25.
                float ret = (float) GetDeviceCaps(hDc, DESKTOPVERTRES)/GetDeviceCaps(hDc, VERTRES);
                ReleaseDC(new IntPtr(0), hDc);
                return ret;
            }
        }

#endregion
    }
}
