/*
 * Enumerates item ID lists produced by IShellFolder.EnumObjects.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/ifaces/ienumidlist/ienumidlist.asp
	[ComImport]
		[GuidAttribute("000214F2-0000-0000-C000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IEnumIDList
	{
		// S_OK, S_FALSE
		[PreserveSig]
		int Next(
			int celt,
			ref IntPtr rgelt,
			out int pceltFetched);

		/// <summary>
		/// Without PreserveSig, a failing HRESULT surfaces as a COMException.
		/// </summary>
		void Skip(int celt);

		void Reset();

		void Clone([In, Out] ref IEnumIDList ppenum);
	}
}
