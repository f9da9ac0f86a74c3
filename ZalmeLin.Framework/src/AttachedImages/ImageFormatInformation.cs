/*
 * Captures, once, the format details of an Image that encoders need: raw format, pixel format,
 * palette size and whether an alpha colour is present. The values are read in the constructor and
 * never change, so later changes to the source image are not reflected. Alpha detection is handed
 * to ImageTransformUtils.GetAplhaColor.
 */
using System.Drawing;
using System.Drawing.Imaging;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;

namespace ZalmeLin.Framework.AttachedImages
{
    public class ImageFormatInformation : IImageFormatInformation
    {
        #region Construction
        /// <summary>
        /// Private, so FromImage is the only way to create an instance.
        /// </summary>
        private ImageFormatInformation(Image image)
        {
            this.rawFormat = image.RawFormat;
            this.pixelFormat = image.PixelFormat;
            // Counts the entries of the image's palette at capture time.
            this.paletteColorCount = image.Palette.Entries.Length;
            // Fills hasAlpha and alphaColor in a single call through out parameters.
            ImageTransformUtils.GetAplhaColor(image, out this.hasAlpha, out this.alphaColor);
        }

        public static ImageFormatInformation FromImage(Image image)
        {
            return new ImageFormatInformation(image);
        }
        #endregion

        #region IImageFormatInformation Members
        private ImageFormat rawFormat;
        private PixelFormat pixelFormat;
        private int paletteColorCount;
        private bool hasAlpha;
        private Color alphaColor;

        public ImageFormat RawFormat
        {
            get 
            {
                return this.rawFormat;
            }
        }

        public PixelFormat PixelFormat
        {
            get 
            {
                return pixelFormat;
            }
        }

        public int PaletteColorCount
        {
            get 
            {
                return this.paletteColorCount;
            }
        }

        public bool HasAlpha
        {
            get 
            { 
                return this.hasAlpha;
            }
        }

        public Color AlphaColor
        {
            get 
            { 
                return this.alphaColor;
            }
        }

        #endregion
    }   
}
