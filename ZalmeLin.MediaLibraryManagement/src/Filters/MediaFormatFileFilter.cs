using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Filters {
	/// <summary>
	/// Lets through the files of one media format; its id is the format's id.
	/// </summary>
	public class MediaFormatFileFilter : IMediaFileFilter {
		private IMediaFormat format;

		public MediaFormatFileFilter(IMediaFormat format) {
			this.format = format;
		}

		public bool Match(MediaThumbnail mediaThumbnail) {
			return mediaThumbnail.File.MediaModel.Format.Id == format.Id;
		}

		public string Id {
			get { return format.Id; }
		}

		public string CreateOpenFileFilter() {
			return format.FileDialogFilter;
		}

		public override string ToString() {
			return format.ToString();
		}
	}
}
