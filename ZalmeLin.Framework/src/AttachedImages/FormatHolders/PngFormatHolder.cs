/*
 * Saves images as PNG through the PNG encoder, always passing an 8-bit ColorDepth encoder
 * parameter. When the captured format information reports alpha, the image is first reduced
 * through OctreeQuantizer, and the quantized bitmap is saved in its place.
 */
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.Framework.AttachedImages.FormatHolders
{
    public class PngFormatHolder : AbstractFormatHolder
	{
		public static readonly string PngMimeType = "image/png";
		
		public PngFormatHolder(IImageFormatInformation imageInfo) : base(imageInfo)
		{
		}

        public override void SaveImage(Image image, System.IO.Stream stream)
        {
            // prepare encoder parameters
            EncoderParameters par = new EncoderParameters(1);
            par.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (byte)8);

            ImageCodecInfo info = FormatHolderUtils.GetEncoderInfoByMimeType(PngMimeType);

            if (FormatInformation.HasAlpha)
            {
                OctreeQuantizer quantizer = new OctreeQuantizer(255, 8);
                // The quantized bitmap is a new object owned here and is disposed right after
                // saving; the caller's image is left untouched.
                using (Bitmap quantized = quantizer.Quantize(image))
                {
                    quantized.Save(stream, info, par);
                }
            }
            else
            {
                image.Save(stream, info, par);
            }
        }
	}
}
