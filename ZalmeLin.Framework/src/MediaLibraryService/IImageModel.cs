/*
 * Declares a media model for images that saves and loads an Image and exposes its image type and
 * size.
 */
using System.Drawing;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IImageModel : IMediaModel, IEntityObject{
		void SaveImage(System.Drawing.Image image);
		Image LoadImage();

		IImageType ImageType {get;}
		System.Drawing.Size Size{get;}
	}
}
