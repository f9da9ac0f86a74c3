/*
 * Static helpers that run the hue and negate transforms and make 32bpp ARGB copies of images. A
 * copy can keep the same size, be stretched to an exact size, be scaled so its longer side equals
 * a dimension (optionally centred on a transparent square), or be centred on a square filled with
 * a back colour and given a line along its bottom and right edges. Every copy is created by
 * CreateCopyBitmap, so it carries the source's resolution.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;

using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation 
{
	public class ImageTransformUtils
	{
		public ImageTransformUtils() {}

        public static Bitmap HueTransform(Image image, int adjust)
		{
		    AbstractTransform transform = new HueTransform(adjust);
            return transform.Transform(image);
		}

        public static Image NegateTransform(Image image)
		{
            AbstractTransform transform = new NegateTransform();
            return transform.Transform(image);
		}

        public static Bitmap Create32argbCopy(Image image)
		{
			// Copies at the source's own size, which takes the unscaled drawing path.
			return Create32argbCopy(image, image.Size);
		}


        /// <summary>
        /// Creates a 32 bit picture with the given size
        /// </summary>
        /// <param name="image">Image to create a boder for</param>
        /// <param name="dimension">Width, Height</param>
        /// <param name="square">false if no borders are required</param>
        /// <returns>32 bit ARGB image</returns>
		public static Bitmap Create32argbCopy(Image image, int dimension, bool square)
		{
            // Scales the longer side to dimension and keeps the aspect ratio, truncating to int.
            // For example, 400x200 with dimension 100 gives a factor of 0.25 and a size of 100x50,
            // drawn at (0, 25) on a 100x100 square. A dimension of 0 gives a zero size, which the
            // Bitmap constructor rejects.
            double imgFactor = (double)dimension / Math.Max(image.Width, image.Height);
            Size imgSize = new Size((int)(imgFactor * image.Width), (int)(imgFactor * image.Height));

            Bitmap copy = CreateCopyBitmap(image, square ? new Size(dimension, dimension) : imgSize);

            using (Graphics graphics = Graphics.FromImage(copy))
            {
                // SourceCopy replaces destination pixels, alpha included, instead of blending, and
                // the new canvas starts transparent, so the bands beside the image stay
                // transparent.
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                graphics.DrawImage(image, 
                    (copy.Width - imgSize.Width) / 2, (copy.Height - imgSize.Height) / 2, 
                    imgSize.Width, imgSize.Height);
            }
            return copy;
        }

        public static Bitmap Create32CopyWithBorder(Image image, int dimension, Color backColor)
		{
            double imgFactor = (double)dimension / Math.Max(image.Width, image.Height);
            Size imgSize = new Size((int)(imgFactor * image.Width), (int)(imgFactor * image.Height));

            Bitmap copy = CreateCopyBitmap(image, new Size(dimension, dimension));

            using (Graphics graphics = Graphics.FromImage(copy))
            {
                graphics.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceCopy;
                // Fills the whole square with backColor before the image is drawn, so the bands
                // take that colour.
                graphics.Clear(backColor);

                graphics.DrawImage(image, 
                    (copy.Width - imgSize.Width) / 2, (copy.Height - imgSize.Height) / 2, 
                    imgSize.Width, imgSize.Height);
                
                Pen pen = new Pen(Color.FromArgb(114, 152, 189));
                int left = 0;
                int top = 0;
                int right = 0;
                int bottom = 0;

                // These use the same offsets as the DrawImage call. Right and bottom are the last
                // pixel inside the image: for 100x50 on 100 they are left 0, top 25, right 99,
                // bottom 74.
                left = (copy.Width - imgSize.Width) / 2;
                top = (copy.Height - imgSize.Height) / 2;
                right = left + imgSize.Width - 1;
                bottom = top + imgSize.Height - 1;

                // Only the bottom and right edges are drawn, in a fixed colour.
                graphics.DrawLine(pen, left, bottom, right, bottom);
                graphics.DrawLine(pen, right, top, right, bottom);
                pen.Dispose();
            }
            return copy;
        }


        private static Bitmap CreateCopyBitmap(Image originalImage, Size copySize)
        {
            Bitmap newBitmap = new Bitmap(copySize.Width, copySize.Height, PixelFormat.Format32bppArgb);                
                
            // Use the resolution of the original image (an image made in memory under Mono has none)
            if (originalImage.HorizontalResolution > 0 && originalImage.VerticalResolution > 0)
                newBitmap.SetResolution(originalImage.HorizontalResolution, originalImage.VerticalResolution);
            return newBitmap;
        }

        public static Bitmap Create32argbCopy(Image image, Size newSize)
		{
            Bitmap copy = CreateCopyBitmap(image, newSize);

            using (Graphics graphics = Graphics.FromImage(copy))
            {
                // The same size draws unscaled; any other size stretches to newSize without
                // keeping the aspect ratio.
                if (newSize == image.Size)
                {
                    graphics.DrawImageUnscaled(image, 0, 0);
                }
                else
                {
                    graphics.DrawImage(image, 0, 0, 
                                    newSize.Width, newSize.Height);
                }
            }
            return copy;
		}

		/// <summary>
		/// Tells whether the image has transparent pixels, and the colour of the first one
		/// (for an indexed image: of the first palette entry that isn't opaque).
		/// </summary>
		public static void GetAplhaColor(Image image, out bool hasAlpha, out Color alphaColor)
		{
			hasAlpha = false;
			alphaColor = Color.Empty;
			if ((image.PixelFormat & PixelFormat.Indexed) != 0)
			{
				foreach (Color entry in image.Palette.Entries)
				{
					if (entry.A != 255)
					{
						hasAlpha = true;
						alphaColor = entry;
						return;
					}
				}
				return;
			}
			if (!Image.IsAlphaPixelFormat(image.PixelFormat))
			{
				return;
			}
			using (Bitmap copy = Create32argbCopy(image))
			{
				Rectangle bounds = new Rectangle(0, 0, copy.Width, copy.Height);
				BitmapData data = copy.LockBits(bounds, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
				try
				{
					int[] row = new int[copy.Width];
					for (int y = 0; y < copy.Height; y++)
					{
						System.Runtime.InteropServices.Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
						foreach (int argb in row)
						{
							if ((argb >> 24 & 0xFF) != 255)
							{
								hasAlpha = true;
								alphaColor = Color.FromArgb(argb);
								return;
							}
						}
					}
				}
				finally
				{
					copy.UnlockBits(data);
				}
			}
		}
	}// end class
}// end namespace
