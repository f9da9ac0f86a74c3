/*
 * Flags for editor parts: AllParts is 0x1 + 0x2 = 3, both button bar and right part, and the
 * remaining names are aliases for 1, 2 or 3.
 */
using System;

namespace ZalmeLin.Framework.MediaLibraryService {
	[Flags]
	public enum MediaEditorStyle{
		NoBars			= 0x0,
		WithButtonBar	= 0x1,
		WithRightPart	= 0x2,
		AllParts		= 0x1 + 0x2,
		HorizontalStyle	= WithButtonBar,
		VerticalStyle	= WithRightPart,
		Simple			= WithButtonBar,
		EditorWithThumbnailOnly	= WithButtonBar,
		ImagesLibrary	= AllParts
	}
}
