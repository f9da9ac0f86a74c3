/*
 * Carries the properties ImageTypeFactory reads from a decoded image, set once in the constructor
 * and exposed read-only, so a changed image needs a new instance.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat {
	/// <summary>
	/// Summary description for ImageTypeInformation.
	/// </summary>
	public class ImageTypeInformation : IImageTypeInformation {
		private System.Drawing.Imaging.ImageFormat rawFormat;
		private PixelFormat pixelFormat;
		private int paletteColorCount;
		private bool hasAlpha;
		private Color alphaColor;
		private bool animated;
		private string extension;

		/// <summary>
		/// The extension is kept as the caller passed it, because the factory lowercases only its
		/// own local copy for lookup.
		/// </summary>
		public ImageTypeInformation(
			System.Drawing.Imaging.ImageFormat rawFormat, 
			PixelFormat pixelFormat,  
			int paletteColorCount, 
			bool hasAlpha, 
			Color alphaColor,
			bool animated,
			string extension) {
			this.rawFormat = rawFormat;
			this.pixelFormat  = pixelFormat;
			this.paletteColorCount = paletteColorCount;
			this.hasAlpha = hasAlpha;
			this.alphaColor = alphaColor;
			this.animated = animated;
			this.extension = extension;
		}

		public System.Drawing.Imaging.ImageFormat RawFormat {
			get { return rawFormat; }
		}

		public PixelFormat PixelFormat {
			get { return pixelFormat; }
		}

		/// <summary>
		/// Taken from the entry count of the image palette.
		/// </summary>
		public int PaletteColorCount {
			get { return paletteColorCount; }
		}

		public bool HasAlpha {
			get { return hasAlpha; }
		}

		public Color AlphaColor {
			get { return alphaColor; }
		}

		/// <summary>
		/// ImageEditorTask.IsAllowEdit turns editing off when this is true.
		/// </summary>
		public bool Animated {
			get { return animated; }
		}

		public string Extension {
			get { return extension; }
		}
	}
}
