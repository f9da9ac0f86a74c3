/*
 * Lists two location modes; the other four names are aliases for them.
 */
namespace ZalmeLin.Framework.MediaLibraryService {
	public enum LocationMode{
		Embedded,
		AbsoluteFolder,
		Embeded = Embedded,
		Absolute = AbsoluteFolder,
		AbsolutePath = AbsoluteFolder,
		External = AbsoluteFolder
	}
}
