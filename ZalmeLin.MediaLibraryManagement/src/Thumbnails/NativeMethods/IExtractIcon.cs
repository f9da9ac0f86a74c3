/*
 * Shell icon extraction interface, inheriting the IUnknown declaration here.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/shell/reference/ifaces/iextracticon/iextracticon.asp
	[ComImport]
		[GuidAttribute("000214eb-0000-0000-c000-000000000046")]
		[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
		public interface IExtractIcon: IUnknown
	{
		/// <summary>
		/// Fills szIconFile, up to cchMax characters, with the icon's source and piIndex with its
		/// index; the raw HRESULT is returned because of PreserveSig.
		/// </summary>
		[PreserveSig]
		uint GetIconLocation(
			[MarshalAs(UnmanagedType.U4)] GIL_UFLAGS uFlags,
			[MarshalAs(UnmanagedType.LPStr)] StringBuilder szIconFile,
			[MarshalAs(UnmanagedType.I4)] int cchMax,
			ref int piIndex,
			[MarshalAs(UnmanagedType.U4)] ref GIL_PWFLAGS pwFlags);

		/// <summary>
		/// Takes the location from GetIconLocation and returns large and small icon handles through
		/// the ref parameters.
		/// </summary>
		[PreserveSig]
		int Extract(
			[MarshalAs(UnmanagedType.LPStr)] String pszFile,
			int nIconIndex,
			ref IntPtr phiconLarge,
			ref IntPtr phiconSmall,
			uint nIconSize);
	}
}
