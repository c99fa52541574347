/*
 * Lists visible, titled top-level windows through EnumWindows and hands them to a caller one at a
 * time, then brings a chosen one to the front. Callback fills the shared _windows list during
 * enumeration; GetWindows reports from it and remembers the desktop handle that ActivateWindow
 * later compares against. GetWindows must therefore run before the desktop entry can be activated,
 * and two enumerations must not overlap.
 */
using eBag.Helper;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace eBag.Forms.WindowSwitch
{
	/// <summary>
	/// Setters are internal, so only this assembly fills in the title and handle.
	/// </summary>
	internal class Window : IWindow
	{
		public string Title
		{
			get;
			internal set;
		}

		public int WindowHandle
		{
			get;
			internal set;
		}
	}

	public class WindowSwitcher : IWindowSwitcher
	{
		private List<Window> _windows = new List<Window>();
		private int _desktopHandle;

		public void ActivateWindow(IWindow window_in)
		{
			// Only Window objects from this class with a nonzero handle are acted on.
			if (window_in is Window && window_in.WindowHandle != 0)
			{
				if (window_in.WindowHandle != _desktopHandle)
				{
					// A minimized window is passed to ShowWindowAsync before being brought
					// forward.
					if (DWMApi.IsIconic(window_in.WindowHandle) != 0)
					{
						DWMApi.ShowWindowAsync(window_in.WindowHandle, 9);
						DWMApi.SetForegroundWindow(window_in.WindowHandle);
					}
					DWMApi.SetForegroundWindow(window_in.WindowHandle);
				}
				else
				{
					// For the desktop entry a Win+D keystroke is sent: both keys down, then
					// released in reverse order.
					Win32Api.KeybdEvent(Keys.LWin, 0, 0, 0);
					Win32Api.KeybdEvent(Keys.D, 0, 0, 0);
					Win32Api.KeybdEvent(Keys.D, 0, 2, 0);
					Win32Api.KeybdEvent(Keys.LWin, 0, 2, 0);
				}
			}
		}

		/// <summary>
		/// Reports the desktop entry first, then titles starting with "aldalix", then the rest
		/// except the listed titles. _windows is empty again afterwards.
		/// </summary>
		public void GetWindows(Action<IWindow> callback)
		{
			DWMApi.EnumWindows(Callback, 0);
			Window desktop = this._windows.Find(delegate (Window item)
			{
				return item.Title == "Program Manager";
			});
			this._desktopHandle = desktop.WindowHandle;
			callback(new Window
			{
				Title = "桌面",
				WindowHandle = this._desktopHandle
			});
			this._windows.Remove(desktop);
			List<Window> cowindows = this._windows.Where((Window w) => w.Title.StartsWith("aldalix") && w.Title != "读书郎智慧课堂控件").ToList();
			foreach (Window window in cowindows)
			{
				callback(window);
				this._windows.Remove(window);
			}
			foreach (Window window2 in _windows)
			{
				switch (window2.Title)
				{
					case "Microsoft Edge":
					case "设置":
					case "计算器":
					case "电影与电视":
					case "电影和电视":
					case "Microsoft Store":
					case "Microsoft Text Input Application":
					case "读书郎智慧课堂控件":
					case "读书郎屏幕广播":
					case "小火箭通用加速":
					case "画笔":
					case "开始":
					case "照片":
					case "微信":
					case "企业微信":
						break;
					default:
						callback(window2);
						break;
				}
			}
			this._windows.Clear();
		}

		private bool Callback(IntPtr hwnd, int lParam)
		{
			int temp = DWMApi.GetWindowLongA(hwnd, DWMApi.GWL_STYLE);
			if ((temp & DWMApi.WS_VISIBLE) == DWMApi.WS_VISIBLE)
			{
				// Titles longer than this 100-character buffer are cut short.
				StringBuilder title = new StringBuilder(100);
				DWMApi.GetWindowText(hwnd, title, title.Capacity);
				if (title.Length > 0)
				{
					Window _window = new Window
					{
						WindowHandle = hwnd.ToInt32(),
						Title = title.ToString()
					};
					this._windows.Add(_window);
				}
			}
			// Returning true keeps the enumeration going over every window.
			return true;
		}
	}
}
