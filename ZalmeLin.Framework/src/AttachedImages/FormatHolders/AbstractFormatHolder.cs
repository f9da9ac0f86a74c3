/*
 * Base for image savers that each write an Image to a stream in one format, holding the format
 * information that FormatHolderFactory used to choose the subclass.
 */
using System.Drawing;
using System.IO;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public abstract class AbstractFormatHolder: IFormatHolder
	{
		private IImageFormatInformation formatInformation;
		public abstract void SaveImage(Image image,Stream stream);
		public AbstractFormatHolder(IImageFormatInformation imageInfo)
		{
			this.formatInformation = imageInfo;
		}
		public IImageFormatInformation FormatInformation
		{
			get { return formatInformation; }
		}
	}
}
