/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: what the gutter shows (not drawn by the stand-in).
 */
using System;

namespace QWhale.Editor
{
	[Flags]
	public enum GutterOptions
	{
		None = 0,
		ShowLineNumbers = 1,
		ShowBookmarks = 2,
		AllowBookmarkDrag = 4,
		AllowBookmarkDrop = 8
	}
}
