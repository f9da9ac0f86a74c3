/*
 * Shell thumbnail interface: GetLocation negotiates size and flags, then Extract produces the
 * bitmap.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/ifaces/iextractimage/iextractimage.asp
	[ComImport]
		[GuidAttribute("BB2E617C-0920-11d1-9A0B-00C04FC2D6C1")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IExtractImage
	{
		/// <summary>
		/// prgSize carries the requested thumbnail size; pdwFlags takes and returns EIEIFLAG bits
		/// as an int.
		/// </summary>
		void GetLocation(
			[Out(), MarshalAs(UnmanagedType.LPWStr)] StringBuilder pszPathBuffer,
			int cch,
			ref int pdwPriority,
			ref SIZE prgSize,
			int dwRecClrDepth,
			ref int pdwFlags);

		/// <summary>
		/// Returns an HBITMAP handle.
		/// </summary>
		void Extract(
			out IntPtr phBmpThumbnail);
	}
}
