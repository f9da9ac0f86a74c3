using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService {
	/// <summary>
	/// Collection of image links for one image.
	/// </summary>
	public interface IMediaFileUsageCollection : IMediaUsageCollection, IListEntityObject{
		IMediaFile MediaFile {get;}
		IMediaUsage AddNew(IMediaOwner mediaOwner);
		void Remove(IMediaUsage mediaUsage);
	}
}
