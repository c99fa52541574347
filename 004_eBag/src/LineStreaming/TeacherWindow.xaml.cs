/*
 * This window hosts the local preview. It scales its XAML size by the ratio from GetScalingRadio
 * and sits at the top of the work area, 350 scaled units from its right edge. It exposes the HWND
 * containing LocalView for the SDK and drags when moved with the left button held.
 */
using eBag.Extensions;
using System;
using System.Windows.Input;
using System.Windows.Interop;

namespace eBag.LineStreaming
{
	/// <summary>
	/// TeacherWindow.xaml 的交互逻辑
	/// </summary>
	public partial class TeacherWindow
	{
		public TeacherWindow()
		{
			InitializeComponent();
			// 修正分辨率缩放
			double scaleRadio = this.GetScalingRadio();
			Width *= scaleRadio;
			Height *= scaleRadio;

			// 窗口定位,有效位置居顶部偏右
			var workArea = System.Windows.SystemParameters.WorkArea;
			// For example, a ratio of 1.25 places the left edge 437.5 units before the right end
			// of the work area.
			Left = workArea.Width - 350 * scaleRadio;
			Top = 0 * scaleRadio;

		}

		/// <summary>
		/// 获取本地视频区域所在的窗口句柄，用于设置本地视频窗口
		/// </summary>
		/// <returns></returns>
		public IntPtr getLocalViewPtr()
		{
			// The cast fails with an InvalidCastException if LocalView is hosted by a
			// PresentationSource other than HwndSource. A null source yields IntPtr.Zero.
			HwndSource hs = (HwndSource)System.Windows.PresentationSource.FromDependencyObject(LocalView);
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
