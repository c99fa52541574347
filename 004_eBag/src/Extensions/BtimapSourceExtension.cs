/*
 * Renders a WPF element to a bitmap and saves bitmaps to disk as PNG or JPEG.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace eBag.Extensions
{
	public static class BtimapSourceExtension
	{
		public static BitmapSource ToBitmapSource(this FrameworkElement element, int width = 0, int height = 0, int x = 0, int y = 0)
		{
			// A zero width or height falls back to the element's laid-out size, truncated to whole
			// pixels.
			if (width == 0)
			{
				width = (int)element.ActualWidth;
			}
			if (height == 0)
			{
				height = (int)element.ActualHeight;
			}
			RenderTargetBitmap bmp = new RenderTargetBitmap(width, height, (double)x, (double)y, PixelFormats.Default);
			bmp.Render(element);
			return bmp;
		}

		/// <summary>
		/// Any failure while encoding or creating the file returns false instead of throwing;
		/// FileMode.Create overwrites an existing file.
		/// </summary>
		public static bool SaveTo(this BitmapSource bitmap, string path)
		{
			bool result;
			try
			{
				BitmapEncoder bitmapEncoder = BtimapSourceExtension.GetBitmapEncoder(path);
				bitmapEncoder.Frames.Add(BitmapFrame.Create(bitmap));
				using (FileStream fileStream = new FileStream(path, FileMode.Create))
				{
					bitmapEncoder.Save(fileStream);
				}
				result = true;
			}
			catch (Exception)
			{
				result = false;
			}
			return result;
		}

		private static BitmapEncoder GetBitmapEncoder(string filePath)
		{
			// Only a .png extension, in any letter case, gives PNG; every other path, including
			// one without an extension, is saved as JPEG.
			if (Path.GetExtension(filePath).ToLower().Equals(".png"))
			{
				return new PngBitmapEncoder();
			}
			return new JpegBitmapEncoder();
		}
	}
}
