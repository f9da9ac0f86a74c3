/*
 * Declares an owner of media usages, tied to a library and listing its alive usage ids.
 */
namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaOwner{
		string MediaOwnerId {get;}
		IMediaLibrary MediaLibrary {get;}
		MediaUsageIdCollection AliveMediaUsageIds {get;}
		void RemoveDeadUsages();
	}
}
