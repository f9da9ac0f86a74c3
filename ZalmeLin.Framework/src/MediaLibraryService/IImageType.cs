/*
 * Declares an image type entity, initialized from image type information, that writes an Image to
 * a Stream.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using ZalmeLin.Framework.EntityFlow;

namespace ZalmeLin.Framework.MediaLibraryService {
	public interface IImageType : IEntityObject{
		IImageTypeInformation ImageTypeInformation {get;}

		void Initialize(IImageTypeInformation imageTypeInformation);
		void WriteImage(Image image, Stream stream);
	}
}
