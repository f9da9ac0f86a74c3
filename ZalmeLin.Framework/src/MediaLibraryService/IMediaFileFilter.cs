/*
 * Declares an identified thumbnail filter that also builds an open-file dialog filter string.
 */
using System.Windows.Forms;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaFileFilter {
		bool Match(MediaThumbnail mediaThumbnail);
		string Id{get;}
		string CreateOpenFileFilter();
	}
}
