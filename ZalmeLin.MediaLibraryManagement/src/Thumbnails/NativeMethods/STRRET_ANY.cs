/*
 * Reduced STRRET layout exposing only the type tag and the wide string pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	[StructLayout(LayoutKind.Sequential,CharSet = CharSet.Auto)]
	public struct STRRET_ANY
	{
		public ESTRRET uType;
		public IntPtr pOLEString;
	}    
}
