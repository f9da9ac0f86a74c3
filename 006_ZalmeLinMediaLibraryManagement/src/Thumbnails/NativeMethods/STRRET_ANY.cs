/*
 * Reduced STRRET layout exposing only the type tag and the wide string pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	[StructLayout(LayoutKind.Explicit,CharSet = CharSet.Auto)]
	public struct STRRET_ANY
	{
		[FieldOffset(0)]
		public ESTRRET uType;
		[FieldOffset(4)]
		public IntPtr pOLEString;
	}    
}
