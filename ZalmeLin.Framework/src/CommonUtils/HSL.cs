using System;

namespace ZalmeLin.Framework.CommonUtils
{
	/// <summary>
	/// A colour as hue, saturation and luminance, each from 0 to 1.
	/// </summary>
	public class HSL
	{
		private double h = 0;
		private double s = 0;
		private double l = 0;

		public HSL()
		{
		}

		public HSL(double h, double s, double l)
		{
			H = h;
			S = s;
			L = l;
		}

		public double H
		{
			get { return h; }
			set { h = Clamp(value); }
		}

		public double S
		{
			get { return s; }
			set { s = Clamp(value); }
		}

		public double L
		{
			get { return l; }
			set { l = Clamp(value); }
		}

		private static double Clamp(double value)
		{
			return value < 0 ? 0 : (value > 1 ? 1 : value);
		}
	}
}
