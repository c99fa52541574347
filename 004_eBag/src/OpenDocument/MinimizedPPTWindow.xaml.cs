/*
 * A small draggable window stands in for a hidden slide show: dragging it moves it, while a plain
 * click restores the slide-show window whose handle it was given and then closes itself. The
 * pressed flag tells the two apart, because movement with the left button down marks a drag so the
 * following release does not restore.
 */
using eBag.Helper;
using eBagShare;
using System;
using System.Windows;
using System.Windows.Input;

namespace eBag.OpenDocument
{
    /// <summary>
    /// 这是ppt播放器隐藏窗口的窗口类
    /// </summary>
    public partial class MinimizedPPTWindow : Window
    {
        private IntPtr _pptHandle;

        public MinimizedPPTWindow(IntPtr pptHandle)
        {
            InitializeComponent();
            _pptHandle = pptHandle;
        }

        //拖动鼠标
        private bool pressed;
        private void resumeBtn_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                    pressed = true;
                }
                else
                {
                    pressed = false;
                }
            }
            catch (Exception exception)
            {
                AppEn.Log(exception);
            }
        }

        /// <summary>
        /// A release without a preceding drag clears Topmost, calls ShowWindow on the stored handle
        /// with 3, clears GlobalUse.isHidePPTWindow as PPTWindow.showPPTWindowMax does, and closes.
        /// </summary>
        private void resumeBtn_MouseUp(object sender, MouseButtonEventArgs e)
        {
            //如果为点击事件，而不是拖动鼠标产生的

            if (!pressed)
            {
                Topmost = false;
                Win32Api.ShowWindow(_pptHandle, 3);
                GlobalUse.isHidePPTWindow = false;
                Close();
            }
        }
    }
}
