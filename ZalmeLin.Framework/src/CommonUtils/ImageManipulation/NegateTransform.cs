/*
 * Inverts the red, green and blue of each fully opaque pixel, so a red value of 200 becomes 55.
 * Color.FromArgb with three arguments makes the result opaque again. Pixels with alpha below 255
 * are returned as they are.
 */
using System.Drawing;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation 
{
	public class NegateTransform : AbstractTransform
	{
        protected override unsafe int ModifyPixel(Quantizer.Color32* color32)
        {
            if (color32->Alpha != 255)
            {
                return color32->ARGB;
            }

            Quantizer.Color32 colorDest = new Quantizer.Color32();
            
            colorDest.Red = (byte)(255 - color32->Red);
            colorDest.Blue = (byte)(255 - color32->Blue);
            colorDest.Green = (byte)(255 - color32->Green);

            return Color.FromArgb(colorDest.Red, 
                                    colorDest.Green, colorDest.Blue).ToArgb();
        }
    }// end class
}// end namespace
