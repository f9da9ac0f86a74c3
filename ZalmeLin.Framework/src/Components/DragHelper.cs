/*
 * Wraps six comctl32 image list drag functions in public static methods named after their exports,
 * and each wrapper calls its native entry point only when the platform is Win32NT. On any other
 * platform the bool wrappers return true, so callers testing for success carry on as usual, and
 * ImageList_EndDrag does nothing. The wrappers keep no state of their own, so any order of calls
 * comes from comctl32 itself.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.Framework.Components
{
	/// <summary>
	/// Shows the image of a dragged item with the image list drag functions of comctl32. Where
	/// Windows isn't there, no drag image is shown and the drag goes on without it.
	/// </summary>
	public class DragHelper
	{
		#region comctl32

		/// <summary>
		/// EntryPoint binds these private Native names to the comctl32 exports, which leaves the
		/// export names free for the public wrappers below.
		/// </summary>
		[DllImport("comctl32.dll", EntryPoint = "ImageList_BeginDrag")]
		private static extern bool NativeBeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_EndDrag")]
		private static extern void NativeEndDrag();

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragEnter")]
		private static extern bool NativeDragEnter(IntPtr hwndLock, int x, int y);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragLeave")]
		private static extern bool NativeDragLeave(IntPtr hwndLock);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragMove")]
		private static extern bool NativeDragMove(int x, int y);

		[DllImport("comctl32.dll", EntryPoint = "ImageList_DragShowNolock")]
		private static extern bool NativeDragShowNolock(bool fShow);

		#endregion

		/// <summary>
		/// This is read again on every call and never cached. Win32NT is the only value that counts
		/// as Windows here, so Win32Windows and Win32S also take the non-native path.
		/// </summary>
		private static bool IsWindows
		{
			get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
		}

		public static bool ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
		{
			// Off Windows this reports success without touching the image list, so the handle and
			// index are never checked there.
			return IsWindows ? NativeBeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot) : true;
		}

		public static void ImageList_EndDrag()
		{
			if (IsWindows)
				NativeEndDrag();
		}

		public static bool ImageList_DragEnter(IntPtr hwndLock, int x, int y)
		{
			return IsWindows ? NativeDragEnter(hwndLock, x, y) : true;
		}

		public static bool ImageList_DragLeave(IntPtr hwndLock)
		{
			return IsWindows ? NativeDragLeave(hwndLock) : true;
		}

		public static bool ImageList_DragMove(int x, int y)
		{
			return IsWindows ? NativeDragMove(x, y) : true;
		}

		public static bool ImageList_DragShowNolock(bool fShow)
		{
			return IsWindows ? NativeDragShowNolock(fShow) : true;
		}
	}
}
