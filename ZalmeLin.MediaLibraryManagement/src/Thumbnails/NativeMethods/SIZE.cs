/*
 * Width and height pair, passed as the requested thumbnail size.
 */
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// Sequential layout matches the native pair of 32-bit ints, 8 bytes in all.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
		public struct SIZE
	{
		public int cx;
		public int cy;
	}
}
