namespace ZalmeLin.Framework.MediaLibraryService {
	public enum LocationMode{
		Embedded,
		AbsoluteFolder
	}
}
