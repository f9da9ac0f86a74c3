/*
 * Matches every thumbnail and builds a file-dialog filter from all formats in the given
 * collection, in collection order.
 */
using System.Text;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.MediaLibraryService.Descriptions;

namespace ZalmeLin.MediaLibraryManagement.Filters {
	/// <summary>
	/// Lets the files of every format through; its open file filter lists the formats in their order.
	/// </summary>
	public class AllMediaThumbnailFilter : IMediaFileFilter {
		private IMediaFormatCollection formats;

		public AllMediaThumbnailFilter(IMediaFormatCollection formats) {
			this.formats = formats;
		}

		public bool Match(MediaThumbnail mediaThumbnail) {
			return true;
		}

		public string Id {
			get { return MediaEditorConstrains.AllFilesFilterId; }
		}

		/// <summary>
		/// The formats' filters are joined with "|". For example, formats with "A|*.a" and "B|*.b"
		/// give "A|*.a|B|*.b", and an empty collection gives an empty string.
		/// </summary>
		public string CreateOpenFileFilter() {
			StringBuilder filter = new StringBuilder();
			foreach(IMediaFormat format in formats) {
				if(filter.Length > 0) {
					filter.Append("|");
				}
				filter.Append(format.FileDialogFilter);
			}
			return filter.ToString();
		}

		public override string ToString() {
			return ResourceMgr.GetRS(GetType(), "#all_media");
		}
	}
}
