/*
 * Base COM interface used as the parent of IExtractIcon and as an output type.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	[ComImport]
		[GuidAttribute("00000000-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IUnknown
	{
		/// <summary>
		/// All members return raw values; AddRef and Release return the new reference count.
		/// </summary>
		[PreserveSig]
		IntPtr QueryInterface(
			ref Guid riid,
			out IntPtr pVoid);

		[PreserveSig]
		IntPtr AddRef();

		[PreserveSig]
		IntPtr Release();
	}
}
