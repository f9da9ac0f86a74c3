/*
 * Selects which overlapping STRRET field holds the returned string.
 */
using System;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	/// <summary>
	/// Enumeration used in STRRET structure to indicate data type. 
	/// </summary>
	[Flags()]
	public enum ESTRRET
	{
		/// <summary>
		/// WSTR uses pOleStr, OFFSET uses uOffset, and CSTR uses the inline narrow buffer.
		/// </summary>
		STRRET_WSTR = 0,
		STRRET_OFFSET = 0x0001,
		STRRET_CSTR = 0x0002
	}
}
