/*
 * Chooses an image saver from the RawFormat of the format information. GIF gets palette
 * quantization, JPEG an explicit quality setting, PNG its own holder, and any other format the
 * default holder.
 */
using System.Drawing.Imaging;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public class FormatHolderFactory
	{
		public static IFormatHolder Create(IImageFormatInformation imageFormatInformation)
		{
			IFormatHolder newFormatHolder;
			
			ImageFormat format = imageFormatInformation.RawFormat;
			
			// ImageFormat.Equals compares format GUIDs, so a format read from a decoded image
			// matches these static instances.
			if (format.Equals(ImageFormat.Gif)) newFormatHolder= new GifFormatHolder(imageFormatInformation);
			else if (format.Equals(ImageFormat.Jpeg)) newFormatHolder= new JpegFormatHolder(imageFormatInformation);
			else if (format.Equals(ImageFormat.Png)) newFormatHolder= new PngFormatHolder(imageFormatInformation);
			else newFormatHolder = new DefaultFormatHolder(imageFormatInformation); 
			
			return newFormatHolder;
		}
	}
}
