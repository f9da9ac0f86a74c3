/*
 * Managed layouts of the shell's STRRET result, which GetDisplayNameOf fills.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	// http://msdn.microsoft.com/library/default.asp?url=/library/en-us/shellcc/platform/Shell/reference/structs/strret/strret.asp
	[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Auto, Pack=4)]
		public struct STRRET_CSTR
	{
		[MarshalAs(UnmanagedType.U4)] public ESTRRET uType;
		/// <summary>
		/// Fixed inline buffer of 520 bytes for the narrow string form.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValArray, SizeConst=520)] public byte[] cStr;
	}

	[StructLayout(LayoutKind.Explicit)]
		public struct STRRET
	{
		
		/// <summary>
		/// The four fields after uType overlap at offset 4; read only the one that uType selects.
		/// </summary>
		[FieldOffset(0)] public ESTRRET uType;
		[FieldOffset(4)] public IntPtr pOleStr;
		[FieldOffset(4)] public IntPtr pStr;
		[FieldOffset(4)] public uint uOffset;
		[FieldOffset(4)] public IntPtr cStr;
	}
}
