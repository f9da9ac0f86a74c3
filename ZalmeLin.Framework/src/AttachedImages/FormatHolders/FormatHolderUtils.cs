/*
 * Looks up an installed GDI+ image encoder either by MIME type or by file extension, returning
 * null when nothing matches.
 */
using System.Drawing.Imaging;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public class FormatHolderUtils
	{
		public FormatHolderUtils()
		{}

		public static ImageCodecInfo GetEncoderInfoByMimeType(string mimeType)
		{
			ImageCodecInfo[] codecInfoEncoders = ImageCodecInfo.GetImageEncoders();

			for(int i = 0; i < codecInfoEncoders.Length; i++) 
			{ 
				// The MIME type must match exactly, including case.
				if(codecInfoEncoders[i].MimeType == mimeType) 
					return codecInfoEncoders[i];
			} 
			return null;
		}
		/// <summary>
		/// Case, surrounding spaces and leading asterisks or dots are ignored, so jpg, .JPG and
		/// *.jpg all match a codec whose pattern list is *.JPG;*.JPEG.
		/// </summary>
		protected static ImageCodecInfo GetEncoderInfoByExtension(string extension)
		{
			extension = extension.ToLower();
			ImageCodecInfo[] codecInfoEncoders = ImageCodecInfo.GetImageEncoders();

			for(int i = 0; i < codecInfoEncoders.Length; i++) 
			{ 
				foreach(string pattern in codecInfoEncoders[i].FilenameExtension.ToLower().Split(';'))
				{
					if(pattern.Trim().TrimStart('*', '.') == extension.Trim().TrimStart('*', '.'))
						return codecInfoEncoders[i];
				}
			} 
			return null;
		}
	}
}
