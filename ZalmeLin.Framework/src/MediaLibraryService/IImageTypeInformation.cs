/*
 * Declares image format facts: raw and pixel formats, palette color count, alpha presence and
 * color, an animation flag and the file extension.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.Framework.MediaLibraryService{
	public interface IImageTypeInformation {
		ImageFormat RawFormat {get;}
		PixelFormat PixelFormat {get;}
        int PaletteColorCount { get;}
		
		bool HasAlpha {get;}
		Color AlphaColor {get;}

		bool Animated {get;}

		string Extension {get;}
	}
}
