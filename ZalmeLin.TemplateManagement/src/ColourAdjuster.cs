/*
 * Shifts the hue of every Color-typed attribute in a scheme by a signed amount. Each colour is
 * converted to HSL, its hue is moved, and the result is converted back to RGB. The scheme is
 * modified in place, and the same instance is returned.
 */
using System.Drawing;

using ZalmeLin.Framework.CommonUtils;

using ZalmeLin.TemplateManagement.TemplateScheme;

namespace ZalmeLin.TemplateManagement
{
	/// <summary>
	/// Summary description for ColourAdjuster.
	/// </summary>
	public class ColourAdjuster
	{		
		public ColourAdjuster()
		{
		}

		public void AdjustTemplate(string templateName, int adjustment)
		{
		}
        
		public Scheme AdjustScheme(Scheme scheme, int adjustment)
		{
            // This starting instance is replaced by the conversion result for each colour
            // attribute found.
            HSL hsl = new HSL();
            for (int item = 0; item < scheme.Items.Count; item++)
                for (int attr = 0; attr < scheme.Items[item].Attributes.Count; attr++)
                {
                    if (scheme.Items[item].Attributes[attr].StrictType == typeof(Color))
                    {
                        hsl = ColorUtils.RGB_to_HSL((Color)scheme.Items[item].Attributes[attr].StrictTypeValue);
                        double hue = (double)hsl.H;
                        // The adjustment is scaled by 255 onto the 0..1 hue range; for example, an
                        // adjustment of 51 adds 0.2, so a hue of 0.9 becomes 1.1 and then wraps to
                        // 0.1 on the next line.
                        hue += ((double)adjustment / 255.0);
                        // Each wrap is applied at most once, so the hue stays within 0..1 only
                        // while the adjustment is between -255 and 255.
                        hue = (hue > 1.0) ? hue - 1.0 : hue;
                        hue = (hue < 0.0) ? hue + 1.0 : hue;
                        hsl.H = hue;
                        scheme.Items[item].Attributes[attr].StrictTypeValue = ColorUtils.HSL_to_RGB(hsl);
                    }
                }

            return scheme;
        }
	}
}
