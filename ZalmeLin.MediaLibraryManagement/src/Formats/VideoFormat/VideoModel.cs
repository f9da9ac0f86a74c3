/*
 * Adds nothing to UnknownModel; video files get its behaviour under their own type.
 */
using ZalmeLin.MediaLibraryManagement.Formats.UnknownFormat;

namespace ZalmeLin.MediaLibraryManagement.Formats.VideoFormat {
	public class VideoModel : UnknownModel {
	}
}
