/*
 * Lists media size kinds; All shares Default's value, 0.
 */
namespace ZalmeLin.Framework.MediaLibraryService {
	public enum MediaSizeType{
		Default,
		Thumbnail,
		FullSize,
		All = Default
	}
}
