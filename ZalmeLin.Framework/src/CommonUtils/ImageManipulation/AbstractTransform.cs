/*
 * Base for per-pixel colour transforms. Transform first makes a 32bpp ARGB copy of the source, so
 * every input is read in one pixel layout. Unless NeedToContinueTransformation returns false, it
 * locks that copy and passes it to SecondPass. SecondPass writes ModifyPixel's result for each
 * pixel into a new bitmap of the same size. A subclass only supplies ModifyPixel, which reads one
 * 32-bit pixel through a Color32 pointer and returns an ARGB int. The code is unsafe and must be
 * compiled with unsafe code enabled.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ZalmeLin.Framework.CommonUtils.ImageManipulation 
{
	public abstract class AbstractTransform
	{  
        /// <summary>
        /// The pointer points into the locked source buffer, and the returned int is stored
        /// unchanged as the output pixel.
        /// </summary>
        protected abstract unsafe int ModifyPixel(Quantizer.Color32* color32);
        

        public Bitmap Transform(Image source)
		{
			int height = source.Height;
			int width = source.Width;

			// Create a Rectangle structure that is the same size as the image 
			// and that is located at coordinate (0, 0) (the upper-left corner).
			Rectangle bounds = new Rectangle(0, 0, width, height );
      
			// Make a copy of the image.
			Bitmap copy32 = ImageTransformUtils.Create32argbCopy(source);

            // When false, the unmodified 32bpp copy is returned, so the caller always receives a
            // new bitmap and never the source image.
            if (NeedToContinueTransformation() == false)
            {
                return copy32;
            }

            // Create a blank bitmap the same size as original
            Bitmap dest = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			
			// Get a writable image data buffer.
			BitmapData writeData = null;
			try 
			{
				writeData = copy32.LockBits(bounds, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);

				// Process the pixels in the bitmap.
				SecondPass(writeData, dest, width, height, bounds);
			}
			finally 
			{
				// Runs in finally so the copy is unlocked even if SecondPass throws.
				copy32.UnlockBits(writeData);				
				copy32.Dispose();
			}

			return dest;
		}

        protected virtual unsafe void SecondPass(BitmapData sourceData, Bitmap output,
                                                 int width, int height,
                                                 Rectangle bounds)
        {
            BitmapData outputData = null;

            
            try
            {
                // The output is locked write-only with the same bounds and unlocked in the finally
                // below.
                outputData = output.LockBits(bounds, ImageLockMode.WriteOnly,
                                            PixelFormat.Format32bppArgb);

                byte* pSource = (byte*)sourceData.Scan0.ToPointer();
                int* pSourceInt = (int*)pSource;

                byte* pOutput = (byte*)outputData.Scan0.ToPointer();
                int* pOutputInt = (int*)pOutput;

                int newColor32 = ModifyPixel((Quantizer.Color32*)pSourceInt);
                (*pOutputInt) = newColor32;

                for (int y = 0; y < height; y++)
                {
                    // Each row restarts from a byte pointer advanced by Stride, because rows can
                    // be padded beyond width*4 bytes. Inside a row each 32bpp pixel is exactly one
                    // int, so the loop steps int pointers.
                    pSourceInt = (int*)pSource;
                    pOutputInt = (int*)pOutput;
                    for (int x = 0; x < width; x++)
                    {
                        newColor32 = ModifyPixel((Quantizer.Color32*)pSourceInt);
                        (*pOutputInt) = newColor32;
                        ++pOutputInt;
                        ++pSourceInt;
                    }// end for

                    pSource = pSource + sourceData.Stride;
                    pOutput = pOutput + outputData.Stride;
                }// end for
            } 
            finally 
            {
			    // Unlock the dest bits.
			    output.UnlockBits(outputData);				
            }// end try
        }

        /// <summary>
        /// This can be overriden by the transforms that does filling or 
        /// some similar activity which not actually change the pixel
        /// values
        /// </summary>
        /// <returns></returns>
        protected virtual bool NeedToContinueTransformation()
        {
            // By default every pixel is processed.
            return true;
        }
	}// end class
}// end namespace
