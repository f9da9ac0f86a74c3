/*
 * Declares enumerable usages looked up by usage id.
 */
using System.Collections;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaUsageCollection : IEnumerable{
		IMediaUsage this[string usageId] {get;}
		bool Contains(string usageId);
	}
}
