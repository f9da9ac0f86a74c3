/*
 * Keeps a two-way mapping between GDI+ image formats and normalized file extensions, exposed as a
 * lazily created single instance. Several extensions can map to one format, but each format maps
 * back to only the last extension registered for it. So Jpeg yields "jpg" and Tiff yields "tif",
 * the extensions AttachedImagesStore uses for newly added files.
 */
using System;
using System.Collections;
using System.Drawing.Imaging;
using ZalmeLin.Framework.CommonUtils.Files;

namespace ZalmeLin.Framework.AttachedImages
{
	/// <summary>
	/// Maps image formats to file extensions and back.
	/// </summary>
	public class ImageExtensionChecker
	{
		#region Singleton implementation
		private static ImageExtensionChecker singletonInstance = null;

		/// <summary>
		/// The instance is created on the first call, and the same one is returned afterwards.
		/// </summary>
		public static ImageExtensionChecker GetInstance()
		{
			if (singletonInstance == null)
				singletonInstance = new ImageExtensionChecker();
			return singletonInstance;
		}
		#endregion

		/// <summary>
		/// Keys are normalized extensions; Hashtable.Add throws if the same normalized extension is
		/// registered twice.
		/// </summary>
		private Hashtable extensiontToFormat = new Hashtable();
		/// <summary>
		/// Indexer assignment overwrites, so the last extension added for a format wins.
		/// </summary>
		private Hashtable formatToExtension = new Hashtable();

		#region Construction
		private ImageExtensionChecker()
		{
			Init();
		}

		private void Init()
		{
			Add(ImageFormat.Bmp, "bmp");
			Add(ImageFormat.Gif, "gif");
			Add(ImageFormat.Png, "png");
			Add(ImageFormat.Jpeg, "jpeg");
			// Registered after "jpeg", so Jpeg maps back to "jpg" when extensions are generated.
			Add(ImageFormat.Jpeg, "jpg");
			Add(ImageFormat.Tiff, "tiff");
			Add(ImageFormat.Tiff, "tif");
		}

		private void Add(ImageFormat imageFormat, string extension)
		{
			extension = FileUtils.NormalizeExtension(extension);
			extensiontToFormat.Add(extension, imageFormat);
			formatToExtension[imageFormat] = extension;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Compares against the ten well-known ImageFormat values; any other format falls back to
		/// its ToString text inside the "Unknown" label.
		/// </summary>
		public static string VerboseImageFormat(ImageFormat imageFormat)
		{
			if (imageFormat == null)
				return "[Null Image Format]";
			if (imageFormat.Equals(ImageFormat.Bmp))
				return "Bmp";
			if (imageFormat.Equals(ImageFormat.Emf))
				return "Emf";
			if (imageFormat.Equals(ImageFormat.Exif))
				return "Exif";
			if (imageFormat.Equals(ImageFormat.Gif))
				return "Gif";
			if (imageFormat.Equals(ImageFormat.Icon))
				return "Icon";
			if (imageFormat.Equals(ImageFormat.Jpeg))
				return "Jpeg";
			if (imageFormat.Equals(ImageFormat.MemoryBmp))
				return "MemoryBmp";
			if (imageFormat.Equals(ImageFormat.Png))
				return "Png";
			if (imageFormat.Equals(ImageFormat.Tiff))
				return "Tiff";
			if (imageFormat.Equals(ImageFormat.Wmf))
				return "Wmf";
			return "Unknown \"" + imageFormat + "\"";
		}

		/// <summary>
		/// Throws ArgumentException either when the extension is unsupported, via
		/// GetImageFormatByExtension, or when it maps to a different format than the one given.
		/// </summary>
		public void CheckImageFormat(ImageFormat imageFormat, string extension)
		{
			extension = FileUtils.NormalizeExtension(extension);
			ImageFormat expected = GetImageFormatByExtension(extension);
			if (!expected.Equals(imageFormat))
				throw new ArgumentException("Invalid image format \"" + VerboseImageFormat(imageFormat) + "\" for extension \"" + extension + "\"");
		}

		/// <summary>
		/// A format that is not registered, such as Emf or Icon, reads as null from the Hashtable
		/// and becomes an ArgumentException naming the format.
		/// </summary>
		public string GetExtensionByImageFormat(ImageFormat imageFormat)
		{
			string extension = (string)formatToExtension[imageFormat];
			if (extension == null)
				throw new ArgumentException("Unsupported image format \"" + VerboseImageFormat(imageFormat) + "\"");
			return extension;
		}

		public ImageFormat GetImageFormatByExtension(string extension)
		{
			extension = FileUtils.NormalizeExtension(extension);
			// Casting a missing entry gives null, which is then turned into ArgumentException; the
			// lookup is done on the normalized form of the extension.
			ImageFormat imageFormat = (ImageFormat)extensiontToFormat[extension];
			if (imageFormat == null)
				throw new ArgumentException("Unsupported image extension \"" + extension + "\"");
			return imageFormat;
		}
		#endregion
	}
}
