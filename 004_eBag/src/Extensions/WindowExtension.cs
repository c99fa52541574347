/*
 * Scales WPF windows and elements from a design size to the primary screen, and places windows in
 * the work area. GetScalingRadio turns an element's own Width and Height into one factor; each
 * AutoResize variant multiplies sizes, and in some overloads margins, by it, and the out overloads
 * hand the factor back for scaling other values alike.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shell;

namespace eBag.Extensions
{
	public static class WindowExtension
	{
		public static bool IsWin7 => Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1;

		public static bool IsWin10 => Environment.OSVersion.Version.Major == 10 || (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 2);

		public static void AutoResizeAndCenter(this Window window, out double radio, params FrameworkElement[] elements)
		{
			// The factor is taken from the current Width and Height, so a second call scales the
			// window again.
			radio = GetScalingRadio(window);
			window.Height *= radio;
			window.Width *= radio;
			// Centering uses only the work-area size, measuring from the screen's coordinate
			// origin.
			window.Left = (SystemParameters.WorkArea.Size.Width - window.Width) / 2.0;
			window.Top = (SystemParameters.WorkArea.Size.Height - window.Height) / 2.0;
			// Listed elements share the window's factor instead of computing their own, and their
			// margins stay unchanged.
			foreach (FrameworkElement element in elements)
			{
				element.Width *= radio;
				element.Height *= radio;
			}
		}

		public static void AutoResizeAndBottom(this Window window, out double radio, params FrameworkElement[] elements)
		{
			radio = GetScalingRadio(window);
			window.Height *= radio;
			window.Width *= radio;
			window.Left = (SystemParameters.WorkArea.Size.Width - window.Width) / 2.0;
			// The window's bottom edge meets the bottom of the work area.
			window.Top = SystemParameters.WorkArea.Size.Height - window.Height;
			foreach (FrameworkElement element in elements)
			{
				element.Width *= radio;
				element.Height *= radio;
			}
		}

		public static void AutoResizeAndCenter(this Window window, params FrameworkElement[] elements)
		{
			window.AutoResizeAndCenter(out var _, elements);
		}

		public static void AutoResizeAndBottom(this Window window, params FrameworkElement[] elements)
		{
			window.AutoResizeAndBottom(out var _, elements);
		}

		public static void AutoResize(this Window window, out double radio, params FrameworkElement[] elements)
		{
			radio = GetScalingRadio(window);
			window.Height *= radio;
			window.Width *= radio;
			Thickness margin = window.Margin;
			// This variant also scales the margin and leaves Left and Top alone.
			window.Margin = new Thickness(margin.Left * radio, margin.Top * radio, margin.Right * radio, margin.Bottom * radio);
			foreach (FrameworkElement element in elements)
			{
				element.Width *= radio;
				element.Height *= radio;
			}
		}

		public static void AutoResize(this Window window, params FrameworkElement[] elements)
		{
			window.AutoResize(out var _, elements);
		}

		public static void AutoResize(this Viewbox viewbox)
		{
			double radio = GetScalingRadio(viewbox);
			viewbox.Height *= radio;
			viewbox.Width *= radio;
			Thickness margin = viewbox.Margin;
			viewbox.Margin = new Thickness(margin.Left * radio, margin.Top * radio, margin.Right * radio, margin.Bottom * radio);
		}

		/// <summary>
		/// Not an extension method; nested panels recurse and take a factor from their own size,
		/// while other children use this panel's factor.
		/// </summary>
		public static void AutoResize(Panel element)
		{
			if (element == null)
			{
				return;
			}
			double radio = GetScalingRadio(element);
			element.Width *= radio;
			element.Height *= radio;
			Thickness margin = element.Margin;
			element.Margin = new Thickness(margin.Left * radio, margin.Top * radio, margin.Right * radio, margin.Bottom * radio);
			foreach (object item in element.Children)
			{
				Panel panel = item as Panel;
				if (panel != null)
				{
					AutoResize(panel);
					continue;
				}
				FrameworkElement frameworkElement = item as FrameworkElement;
				if (frameworkElement != null)
				{
					frameworkElement.Width *= radio;
					frameworkElement.Height *= radio;
					Thickness margin2 = frameworkElement.Margin;
					frameworkElement.Margin = new Thickness(margin2.Left * radio, margin2.Top * radio, margin2.Right * radio, margin2.Bottom * radio);
				}
			}
		}

		public static void AutoResize(FrameworkElement element)
		{
			if (element != null)
			{
				double radio = GetScalingRadio(element);
				element.Width *= radio;
				element.Height *= radio;
				Thickness margin = element.Margin;
				element.Margin = new Thickness(margin.Left * radio, margin.Top * radio, margin.Right * radio, margin.Bottom * radio);
			}
		}

		public static double GetScalingRadio(this FrameworkElement element)
		{
			double originWidth = element.Width;
			double originHeight = element.Height;
			double widthThreshold;
			double heightThreshold;
			// The aspect ratio must equal a case exactly to pick that reference resolution; any
			// other, such as 1366/768, falls to the 1920x1080 default.
			switch (SystemParameters.PrimaryScreenWidth / SystemParameters.PrimaryScreenHeight)
			{
				case 1.3333333333333333:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 1440.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1080.0;
					break;
				case 1.5:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 1500.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1000.0;
					break;
				case 1.6:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 1920.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1200.0;
					break;
				case 1.7777777777777777:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 1920.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1080.0;
					break;
				case 2.3703703703703702:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 2560.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1080.0;
					break;
				default:
					widthThreshold = SystemParameters.PrimaryScreenWidth * originWidth / 1920.0;
					heightThreshold = SystemParameters.PrimaryScreenHeight * originHeight / 1080.0;
					break;
			}
			double radio;
			// Since each threshold is the element's size times a screen-to-reference scale, this
			// test simply picks the smaller scale so the element fits both ways. Example at
			// 1366x768: the scales are 0.7115 and 0.7111, so the height scale wins and the factor
			// is about 0.711.
			if (widthThreshold / heightThreshold > originWidth / originHeight)
			{
				radio = heightThreshold / element.Height;
				if (double.IsNaN(radio))
				{
					radio = widthThreshold / element.Width;
				}
			}
			else
			{
				radio = widthThreshold / element.Width;
				// A NaN or zero Width makes this NaN, so the height is tried; a NaN threshold also
				// lands in this branch because the comparison above is then false.
				if (double.IsNaN(radio))
				{
					radio = heightThreshold / element.Height;
				}
			}
			// When neither axis gives a number the factor is 1.0, leaving sizes unchanged.
			if (double.IsNaN(radio))
			{
				return 1.0;
			}
			return radio;
		}

		public static void AutoFitTransparentBordersWindow(this Window window, bool isForced = false)
		{
			// AllowsTransparency can only be changed before the window is shown, so call this
			// beforehand; WPF also requires WindowStyle None for it to be true, which is set
			// first.
			window.SetValue(Window.WindowStyleProperty, WindowStyle.None);
			window.SetValue(Window.ResizeModeProperty, ResizeMode.NoResize);
			if (isForced || WindowExtension.IsWin10)
			{
				window.SetValue(Window.AllowsTransparencyProperty, value: false);
				// A glass frame thickness of -1 extends the frame over the whole window instead of
				// using layered transparency.
				window.SetValue(WindowChrome.WindowChromeProperty, new WindowChrome
				{
					GlassFrameThickness = new Thickness(-1.0)
				});
			}
			else
			{
				window.SetValue(Window.AllowsTransparencyProperty, value: true);
			}
		}
	}
}
