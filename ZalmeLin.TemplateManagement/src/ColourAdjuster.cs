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
            int tor = adjustment;
            HSL hsl = new HSL();
            for (int item = 0; item < scheme.Items.Count; item++)
                for (int attr = 0; attr < scheme.Items[item].Attributes.Count; attr++)
                {
                    if (scheme.Items[item].Attributes[attr].StrictType == typeof(Color))
                    {
                        hsl = ColorUtils.RGB_to_HSL((Color)scheme.Items[item].Attributes[attr].StrictTypeValue);
                        double vv = (double)hsl.H;
                        vv += ((double)tor / 255.0);
                        vv = (vv > 1.0) ? vv - 1.0 : vv;
                        vv = (vv < 0.0) ? vv + 1.0 : vv;
                        hsl.H = vv;
                        scheme.Items[item].Attributes[attr].StrictTypeValue = ColorUtils.HSL_to_RGB(hsl);
                    }
                }

            return scheme;
        }
	}
}
