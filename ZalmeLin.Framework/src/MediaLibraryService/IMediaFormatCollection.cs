/*
 * Declares a list entity of media formats found by file extension or descriptor id.
 */
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaFormatCollection : IListEntityObject{
		IMediaFormat FindByExtension(string extension);
		IMediaFormat this[string descriptorId] {get;}
	}
}
