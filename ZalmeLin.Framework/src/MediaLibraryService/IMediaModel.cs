/*
 * Declares a media file's model entity, with its format, an owning file reference and an
 * out-of-date check.
 */
using System.Drawing.Imaging;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.Relations;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IMediaModel : IEntityObject{
		void CheckOutOfData();

		[IgnoreStoring]
		IMediaFile MediaFileOwner {get; set;}
		IMediaFormat Format {get;}
	}
}
