/*
 * Declares P/Invoke entry points into gdi32.dll for creating and freeing device contexts, creating
 * compatible bitmaps, selecting objects and copying pixel blocks with BitBlt.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.Framework.Components.TreeViewExSupport
{
	public class GdiApi
	{
		public const int SRCCOPY = 0x00CC0020; /* dest = source                   */

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateDC(IntPtr lpszDriver, string lpszDevice, IntPtr lpszOutput, IntPtr lpInitData);

		[DllImport("gdi32.dll")]
		public static extern IntPtr DeleteDC(IntPtr hDc);
		
		/// <summary>
		/// Frees a GDI object such as a bitmap from CreateCompatibleBitmap; the handle passed need
		/// not be a device context.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern IntPtr DeleteObject(IntPtr hDc);

		[DllImport("gdi32.dll")]
		public static extern bool BitBlt(IntPtr hdcDest, // Handle to destination
			int xDest,	// Destination upper-left x coordinate value
			int yDest,	// Destination upper-left y coordinate value
			int wDest,	// Destination rectangle width
			int hDest,	// Destination rectangle height
			IntPtr hdcSource, // Source DC handle
			int xSrc,	// Upper-left x value of source rectangle
			int ySrc,	// Upper-left y value of source rectangle
			int RasterOp); // Raster operation code

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int nWidth, int nHeight);

		[DllImport("gdi32.dll")]
		public static extern IntPtr CreateCompatibleDC(IntPtr hdc);

		/// <summary>
		/// Returns the previously selected object, which callers select back before deleting the
		/// one they put in.
		/// </summary>
		[DllImport("gdi32.dll")]
		public static extern IntPtr SelectObject(IntPtr hdc, IntPtr bmp);
	}
}
