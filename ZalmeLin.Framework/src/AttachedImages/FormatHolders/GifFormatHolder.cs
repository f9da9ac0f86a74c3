/*
 * Saves images as GIF after reducing them to a palette with an octree quantizer sized from the
 * format's palette color count.
 */
using System;
using System.Drawing;
using System.IO;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
	public class GifFormatHolder: AbstractFormatHolder
	{
		public GifFormatHolder(IImageFormatInformation imageInfo)
			:base(imageInfo)
		{
			colorCount=base.FormatInformation.PaletteColorCount;
			if (colorCount<1) colorCount=2;
			if (colorCount>255) colorCount=255;
			// Counts below 1 become 2, and counts above 255 become 255. The depth is the number of
			// bits needed: 16 colors give 4, and 255 colors give ceil(7.99) = 8.
			imageDepth=(int)Math.Ceiling(Math.Log(colorCount,2));
		}
		private int colorCount;
		private int imageDepth;
		
		public override void SaveImage(Image image,System.IO.Stream stream)
		{
			OctreeQuantizer quantizer = new OctreeQuantizer(colorCount,imageDepth);
			using(Bitmap bitmap =  quantizer.Quantize(image))
			{
				bitmap.Save(stream,System.Drawing.Imaging.ImageFormat.Gif);
			}
		}
	}
}
