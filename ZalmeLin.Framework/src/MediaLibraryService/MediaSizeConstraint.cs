/*
 * Scales a size down so that its longer side fits the maximum dimension, keeping the aspect ratio.
 */
using System.Drawing;
using ZalmeLin.Framework.EditFlow.Descriptions;

namespace ZalmeLin.Framework.MediaLibraryService
{
	public class MediaSizeConstraint
	{
		private int maxDimension;
		
		public MediaSizeConstraint(int maxDimension)
		{
			this.maxDimension = maxDimension;
		}

		public int MaxDimension
		{
			get {return maxDimension;}
			set {maxDimension = value;}
		}
		
		public Size ApplySizeConstraint(Size value)
		{
			if (System.Math.Max(value.Width, value.Height) <= MaxDimension)
			{
				return value;
			}

			// With a limit of 2048, 4000x3000 becomes 2048x1536 (3000*2048/4000, truncated by
			// integer division); equal sides take the second branch and become 2048x2048.
			if (value.Width > value.Height)
			{
				return new Size(MaxDimension,
					value.Height * MaxDimension / value.Width);
			}

			return new Size(
				value.Width * MaxDimension / value.Height, 
				MaxDimension);
		}
		
	}
}
