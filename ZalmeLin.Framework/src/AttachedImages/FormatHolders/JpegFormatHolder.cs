/*
 * Saves images as JPEG through the installed encoder with MIME type image/jpeg, passing a quality
 * parameter of 100 to every save.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public class JpegFormatHolder : AbstractFormatHolder
	{
		public static readonly string JpegMimeType = "image/jpeg";
		public static readonly long defaultQuality =100L;
		public JpegFormatHolder(IImageFormatInformation imageInfo):base(imageInfo)
		{
			quality = defaultQuality;
		}
		private long quality;
		public override void SaveImage(Image image,Stream stream)
		{
			EncoderParameters encoderParameters;

			encoderParameters = new EncoderParameters(1);
			// Quality is the only encoder parameter, so the encoder's defaults apply to everything
			// else.
			encoderParameters.Param[0] = new EncoderParameter(Encoder.Quality, quality);
				                
			ImageCodecInfo codecInfo = FormatHolderUtils.GetEncoderInfoByMimeType(JpegMimeType);
			image.Save(stream,codecInfo,encoderParameters);

		}
	}
}
