/*
 * Declares one usage of a media file by an owner, which can be removed or duplicated for another
 * owner.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IMediaUsage : IEntityObject{
		string Id{get;}
		IMediaFile File{get;}
		string MediaOwnerId {get;}
		void Remove();
		IMediaUsage Duplicate(IMediaOwner mediaOwner);
	}
}
