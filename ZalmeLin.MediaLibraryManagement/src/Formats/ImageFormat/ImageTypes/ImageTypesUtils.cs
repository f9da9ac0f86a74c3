/*
 * Static helpers that find an installed GDI+ encoder by scanning ImageCodecInfo.GetImageEncoders
 * in order. They return the first match, or null when none matches.
 */
using System;
using System.Drawing.Imaging;
using ZalmeLin.Framework;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework.MediaLibraryService;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes {
	public class ImageTypesUtils {
		private ImageTypesUtils() {
		}

		public static ImageCodecInfo GetEncoderInfoByMimeType(string mimeType) {
			ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
			for(int i = 0; i < imageEncoders.Length; i++) {
				// The MIME type comparison is exact and case-sensitive.
				if(imageEncoders[i].MimeType == mimeType) {
					return imageEncoders[i];
				}
			}
			return null;
		}

		/// <summary>
		/// The lowercased argument must equal the encoder's entire lowercased FilenameExtension
		/// text to match.
		/// </summary>
		protected static ImageCodecInfo GetEncoderInfoByExtension(string extension) {
			extension = extension.ToLower();

			ImageCodecInfo[] imageEncoders = ImageCodecInfo.GetImageEncoders();
			for(int i = 0; i < imageEncoders.Length; i++) {
				if(imageEncoders[i].FilenameExtension.ToLower() == extension) {
					return imageEncoders[i];
				}
			}
			return null;
		}
	}
}
