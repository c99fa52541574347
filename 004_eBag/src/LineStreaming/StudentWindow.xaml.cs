/*
 * This window hosts the remote student video. It multiplies its XAML size by the ratio from
 * GetScalingRadio and places itself at the top of the work area, 600 scaled units from its right
 * edge. It exposes the HWND containing StudentView for the SDK renderer and drags when moved with
 * the left button held.
 */
using eBag.Extensions;
using System;
using System.Windows.Input;

namespace eBag.LineStreaming
{
	/// <summary>
	/// StudentWindow.xaml 的交互逻辑
	/// </summary>
	public partial class StudentWindow
	{
		public StudentWindow()
		{
			InitializeComponent();
			// 修正分辨率缩放
			double scaleRadio = this.GetScalingRadio();
			Width *= scaleRadio;
			Height *= scaleRadio;

			// 窗口定位,有效位置居顶部偏右
			var workArea = System.Windows.SystemParameters.WorkArea;
			// For example, a work area 1920 wide with a ratio of 1.5 gives Left = 1920 − 900 =
			// 1020.
			Left = workArea.Width - 600 * scaleRadio;
			Top = 0 * scaleRadio;
		}

		public IntPtr getStudentViewPtr()
		{
			// This returns the handle of the whole window containing StudentView, or IntPtr.Zero
			// before the window has an HwndSource.
			System.Windows.Interop.HwndSource hs = (System.Windows.Interop.HwndSource)System.Windows.PresentationSource.FromDependencyObject(StudentView);
			if (hs != null)
			{
				return hs.Handle;
			}
			return IntPtr.Zero;
		}

		private void Window_MouseMove(object sender, MouseEventArgs e)
		{
			if (e.LeftButton == MouseButtonState.Pressed) { DragMove(); }
		}
	}
}
