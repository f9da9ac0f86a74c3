/*
 * Declares Win32 shell, GDI, user and kernel entry points that are called directly through
 * P/Invoke, together with two helpers. GetDesktopFolder returns the root IShellFolder of the shell
 * namespace, and PathFromPidl turns an item ID list into a file-system path or an empty string.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	public class Api
	{
		/// <summary>
		/// Image Format option for drawning
		/// </summary>
		[FlagsAttribute]
  		public enum DI_FLAGS:int
		{
			DI_MASK = 0x0001,
			DI_IMAGE = 0x0002,
			/// <summary>
			/// DI_NORMAL combines the mask and image passes, so an icon is drawn with its
			/// transparency applied.
			/// </summary>
			DI_NORMAL = DI_MASK | DI_IMAGE,
			DI_COMPAT = 0x0004,
			DI_DEFAULTSIZE = 0x0008,
			DI_NOMIRROR = 0x0010,
		}

		[DllImport("shell32", CharSet=CharSet.Auto)]
		internal extern static int SHGetMalloc(out IMalloc ppMalloc);

		[DllImport("shell32", CharSet=CharSet.Auto)]
		internal extern static int SHGetDesktopFolder(
			out IShellFolder ppshf);

		[DllImport("shell32", CharSet=CharSet.Auto)]
		internal extern static int SHGetPathFromIDList(
			IntPtr pidl,
			StringBuilder pszPath);

		[DllImport("gdi32", CharSet=CharSet.Auto)]
		internal extern static int DeleteObject(
			IntPtr hObject);

		[System.Runtime.InteropServices.DllImport("kernel32.dll", ExactSpelling=true, CharSet=CharSet.Unicode)]
		public static extern int WideCharToMultiByte(
			int                 codePage,   // code page
			int                 flags,      // performance and mapping flags
			IntPtr               wideStr,     // wide-character string
			int                 chars,      // number of chars in string
			[In, Out] byte[]        pOutBytes,  // address of buffer for new string
			int                 bufferBytes,// size of buffer
			IntPtr               defaultChar,// default for unmappable chars
			IntPtr               pDefaultUsed// set when default char used
			);

		/// <summary>
		/// StrRetToBSTR turns the STRRET that shell folders return for display names into a managed
		/// string; the pidl is needed when the STRRET stores an offset into that ID list.
		/// </summary>
		[System.Runtime.InteropServices.DllImport("shlwapi.dll")]
		public static extern int
		StrRetToBSTR(
			ref STRRET	pstr,
			IntPtr	pidl,
			[MarshalAs(UnmanagedType.BStr)] out String pbstr);


		[DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
		public static extern bool DrawIcon(
			IntPtr	hDC,
			int	x,
			int	y,
			IntPtr	hIcon);

                [DllImport("user32.dll", ExactSpelling=true, CharSet=CharSet.Auto)]
                public static extern bool DrawIconEx(
                    IntPtr hDC, int x, int y, IntPtr hIcon, int width, int height, int iStepIfAniCursor, IntPtr hBrushFlickerFree,
                    [MarshalAs(UnmanagedType.I4)] DI_FLAGS diFlags);

		public static IShellFolder
		GetDesktopFolder()
		{
			IShellFolder folder;

			// The returned HRESULT is not examined; the caller receives whatever folder the call
			// wrote to the out parameter.
			SHGetDesktopFolder(out folder);

			return folder;
		}

		public static String
		PathFromPidl(
			IntPtr	pidl)
		{
			int	maxLen = NativeStructsConsts.MAX_PATH;
			// Capacity and maximum are both MAX_PATH, so the buffer the native call writes into
			// has a fixed size.
			StringBuilder path = new StringBuilder(maxLen, maxLen);

			int Result = SHGetPathFromIDList(pidl, path);
			// SHGetPathFromIDList returns zero when the ID list has no file-system path, such as a
			// virtual shell folder, and an empty string is returned in that case.
			if(Result == 0)
				return String.Empty;
			return path.ToString();
		}
	}
}
