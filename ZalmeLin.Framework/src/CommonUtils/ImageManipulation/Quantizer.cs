using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation
{
	/// <summary>
	/// Reduces an image to an 8 bit indexed one. Unless it is single pass, a first pass shows every
	/// pixel to <see cref="InitialQuantizePixel"/>; then the palette is built and each pixel is
	/// mapped to a palette index by <see cref="QuantizePixel"/>.
	/// </summary>
	public abstract class Quantizer
	{
		#region Color32

		/// <summary>
		/// One 32 bit ARGB pixel, as it lies in memory.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		public struct Color32
		{
			[FieldOffset(0)]
			public byte Blue;
			[FieldOffset(1)]
			public byte Green;
			[FieldOffset(2)]
			public byte Red;
			[FieldOffset(3)]
			public byte Alpha;
			[FieldOffset(0)]
			public int ARGB;

			public Color Color
			{
				get { return Color.FromArgb(Alpha, Red, Green, Blue); }
			}
		}

		#endregion

		private bool singlePass;

		/// <param name="singlePass">true when the palette is known before the pixels are seen.</param>
		public Quantizer(bool singlePass)
		{
			this.singlePass = singlePass;
		}

		/// <summary>
		/// Makes the 8 bit indexed copy of the image.
		/// </summary>
		public Bitmap Quantize(Image source)
		{
			int width = source.Width;
			int height = source.Height;
			Rectangle bounds = new Rectangle(0, 0, width, height);
			using (Bitmap copy = ImageTransformUtils.Create32argbCopy(source))
			{
				Bitmap output = new Bitmap(width, height, PixelFormat.Format8bppIndexed);
				BitmapData sourceData = copy.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					if (!singlePass)
						FirstPass(sourceData, width, height);
					output.Palette = GetPalette(output.Palette);
					SecondPass(sourceData, output, width, height, bounds);
				}
				finally
				{
					copy.UnlockBits(sourceData);
				}
				return output;
			}
		}

		protected virtual unsafe void FirstPass(BitmapData sourceData, int width, int height)
		{
			byte* row = (byte*)sourceData.Scan0.ToPointer();
			for (int y = 0; y < height; y++)
			{
				Color32* pixel = (Color32*)row;
				for (int x = 0; x < width; x++, pixel++)
				{
					InitialQuantizePixel(pixel);
				}
				row += sourceData.Stride;
			}
		}

		protected virtual unsafe void SecondPass(BitmapData sourceData, Bitmap output, int width, int height, Rectangle bounds)
		{
			BitmapData outputData = output.LockBits(bounds, ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
			try
			{
				byte* sourceRow = (byte*)sourceData.Scan0.ToPointer();
				byte* outputRow = (byte*)outputData.Scan0.ToPointer();
				for (int y = 0; y < height; y++)
				{
					Color32* pixel = (Color32*)sourceRow;
					byte* index = outputRow;
					for (int x = 0; x < width; x++, pixel++, index++)
					{
						*index = QuantizePixel(pixel);
					}
					sourceRow += sourceData.Stride;
					outputRow += outputData.Stride;
				}
			}
			finally
			{
				output.UnlockBits(outputData);
			}
		}

		/// <summary>
		/// Sees a pixel in the first pass.
		/// </summary>
		protected virtual unsafe void InitialQuantizePixel(Color32* pixel)
		{
		}

		/// <summary>
		/// The palette index of the pixel.
		/// </summary>
		protected abstract unsafe byte QuantizePixel(Color32* pixel);

		/// <summary>
		/// Fills the palette of the output.
		/// </summary>
		protected abstract ColorPalette GetPalette(ColorPalette original);
	}
}
