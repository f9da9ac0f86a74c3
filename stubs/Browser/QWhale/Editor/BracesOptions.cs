/*
 * Stand-in for the QWhale syntax-highlighting editor (namespace QWhale.Editor), used by the HTML
 * editor's source tab: how matching braces are shown (not drawn by the stand-in).
 */
using System;

namespace QWhale.Editor
{
	[Flags]
	public enum BracesOptions
	{
		None = 0,
		ShowHighlightBraces = 1
	}
}
