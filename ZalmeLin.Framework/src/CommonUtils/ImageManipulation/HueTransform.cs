/*
 * Converts each fully opaque pixel to HSL, applies ColorUtils.Adjust with adjust scaled by 1/255,
 * and converts the result back. Pixels with alpha below 255 are returned unchanged. An adjust of 0
 * skips all pixel work and returns the plain copy.
 */
using System.Drawing.Imaging;

using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation 
{
	public class HueTransform : AbstractTransform
	{
	    private int adjust;	    

		public HueTransform(int adjust) : base()
		{
		    this.adjust = adjust;
		}
        
        protected override unsafe int ModifyPixel(Quantizer.Color32* color32)
        {
            if (color32->Alpha != 255)
            {
                return color32->ARGB;
            }

            HSL hsl = ColorUtils.Color32_to_HSL(*color32);
            // The division is done in floating point, so adjust 51 gives 0.2 rather than 0.
            ColorUtils.Adjust(hsl, adjust / 255.0);

            Quantizer.Color32 colorDest = new Quantizer.Color32();
            colorDest = ColorUtils.HSL_to_Color32(hsl);

            return colorDest.ARGB;
        }

        protected override bool NeedToContinueTransformation()
        {
            return (this.adjust != 0);
        }
    }// end class
}// end namespace
