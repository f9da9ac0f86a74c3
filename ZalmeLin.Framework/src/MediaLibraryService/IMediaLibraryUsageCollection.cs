/*
 * Declares library-wide usages, adding a query for one owner's usages.
 */
using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaLibraryUsageCollection : IMediaUsageCollection, IEnumerable{
		ICollection GetUsagesCopyForMediaOwner(IMediaOwner mediaOwner);
	}
}
