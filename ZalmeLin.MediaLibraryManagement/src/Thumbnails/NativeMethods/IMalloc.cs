/*
 * COM task allocator used to free memory the shell hands back, such as item ID lists.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/ifaces/imalloc/imalloc.asp
	[ComImport]
		[GuidAttribute("00000002-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IMalloc
	{
		/// <summary>
		/// Every method keeps its native signature, so none of them throws on failure.
		/// </summary>
		[PreserveSig]
		IntPtr Alloc(int cb);

		[PreserveSig]
		IntPtr Realloc(IntPtr pv, int cb);

		[PreserveSig]
		void Free(IntPtr pv);

		[PreserveSig]
		int GetSize(IntPtr pv);

		[PreserveSig]
		int DidAlloc(IntPtr pv);

		[PreserveSig]
		void HeapMinimize();
	}
}
