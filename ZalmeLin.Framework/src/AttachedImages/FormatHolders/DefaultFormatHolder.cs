/*
 * Saves an image in whatever RawFormat the format information reports, with no encoder parameters,
 * for formats that have no dedicated holder.
 */
using System.Drawing;
using System.IO;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{	
	public class DefaultFormatHolder : AbstractFormatHolder
	{
		public DefaultFormatHolder(IImageFormatInformation imageInfo):base(imageInfo)
		{
		}
		
		public override void SaveImage(Image image,Stream stream)
		{
			image.Save(stream,FormatInformation.RawFormat);
		}
	}
}
