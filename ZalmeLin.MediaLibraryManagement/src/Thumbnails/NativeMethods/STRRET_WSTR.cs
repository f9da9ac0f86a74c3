/*
 * Bit flags for IShellFolder enumeration and naming, and for IExtractIcon's location query.
 */
using System;

namespace ZalmeLin.MediaLibraryManagement.Thumbnails.NativeMethods
{
	[Flags()]
	public enum ESHCONTF
	{
		/// <summary>
		/// These values combine; SHCONTF_FOLDERS | SHCONTF_NONFOLDERS is 96 and lists both kinds.
		/// </summary>
		SHCONTF_FOLDERS         = 32,       // only want folders enumerated (SFGAO_FOLDER)
		SHCONTF_NONFOLDERS      = 64,       // include non folders
		SHCONTF_INCLUDEHIDDEN   = 128,       // show items normally hidden
	}

	[Flags()]
	public enum ESHGDN
	{
		/// <summary>
		/// A placement value may be joined with a purpose value; SHGDN_INFOLDER | SHGDN_FORPARSING
		/// is 0x8001.
		/// </summary>
		SHGDN_NORMAL         = 0,          // default (display purpose)
		SHGDN_INFOLDER       = 0x0001,     // displayed under a folder (relative)
		SHGDN_FOREDITING     = 0x1000,     // for in-place editing
		SHGDN_FORADDRESSBAR  = 0x4000,     // UI friendly parsing name (remove ugly stuff)
		SHGDN_FORPARSING     = 0x8000      // works for ParseDisplayName()
	}

	/// <summary>
	/// Constants for IExtractIcon.Extract &amp; IExtractIcon.GetIconLocation
	/// </summary>
	[Flags()]
	public enum GIL_PWFLAGS
	{
		/// <summary>
		/// Returned through GetIconLocation's pwFlags.
		/// </summary>
		GIL_DONTCACHE = 0x0010,
		GIL_NOTFILENAME = 0x0008,
		GIL_PERCLASS = 0x0004,
		GIL_PERINSTANCE = 0x0002,
		GIL_SIMULATEDOC = 0x0001
	}

	[Flags()]
	public enum GIL_UFLAGS
	{
		/// <summary>
		/// Passed as GetIconLocation's uFlags.
		/// </summary>
		GIL_FORSHORTCUT = 0x0080,
		GIL_DEFAULTICON = 0x0040,
		GIL_ASYNC = 0x0020,
		GIL_FORSHELL  = 0x0002,
		GIL_OPENICON = 0x0001
	}
}
