/*
 * Declares an enumerable classification that produces categories and gives the desired category id
 * for a usage.
 */
using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaClassification : IEnumerable{
		MediaCategoryCollection Classify();
		string GetDesiredCategoryId(IMediaUsage mediaUsage);
	}
}
