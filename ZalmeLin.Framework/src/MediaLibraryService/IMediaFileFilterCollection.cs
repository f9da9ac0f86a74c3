/*
 * Declares a set of file filters added and looked up by filter id.
 */
namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaFileFilterCollection{
		void Add(IMediaFileFilter filter);
		IMediaFileFilter this[string filterId] {get;}
	}
}
