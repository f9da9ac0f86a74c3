/*
 * Keeps media file filters in a dictionary keyed by each filter's Id. GetItemKey gives the base
 * class that key when Add stores a filter, and the indexer looks a filter up by the same Id.
 */
using System;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Filters {
	public class MediaThumbnailFilterCollection : AbstractDictionaryEntityObject, IMediaFileFilterCollection {

		public MediaThumbnailFilterCollection()
			: base(typeof(IMediaFileFilter), false) {
		}

		public void Add(IMediaFileFilter filter) {
			InternalAdd(filter);
		}

		public IMediaFileFilter this[string filterId] {
			get {
				IMediaFileFilter filter = (IMediaFileFilter) dictionary[filterId];
				// A null lookup result is turned into ArgumentOutOfRangeException, so the indexer
				// never hands back null.
				if(filter == null) {
					throw new ArgumentOutOfRangeException("id", filterId, "Filter not found");
				}
				return filter;
			}
		}

		protected override object GetItemKey(object item) {
			return ((IMediaFileFilter) item).Id;
		}
	}
}
