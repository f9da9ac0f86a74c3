/*
 * Holds the blank image id constant, which UsedImageIdCollection.Add skips when recording ids.
 */
using System.Resources;
using ZalmeLin.Framework;
using ZalmeLin.Framework.AttachedImages;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.ImageEditor
{
	public class ImageUtils
	{
		public static readonly string BlankImageId = "blank_image.jpg";

		public ImageUtils()
		{
		}
	}
}
