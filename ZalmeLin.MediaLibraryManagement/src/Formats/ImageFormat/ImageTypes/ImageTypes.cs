/*
 * Image types that encode an Image into a stream. AbstractImageType must get Initialize, with
 * non-null information, before WriteImage. Initialize stores the information and then calls the
 * Initializing hook, which subclasses use to derive settings. WriteImage delegates to the
 * subclass's WriteImageData and flushes the stream afterwards. The default type saves in the
 * information's raw format, GIF reduces the image to a palette first, JPEG sets a quality of 80,
 * and PNG sets an 8-bit colour depth and quantizes images that have alpha.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using ZalmeLin.Framework.EntityFlow;
using ZalmeLin.Framework;
using ZalmeLin.Framework.MediaLibraryService;
using ZalmeLin.Framework.CommonUtils.ImageManipulation;
using ZalmeLin.Framework.CommonUtils;
using ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes;

namespace ZalmeLin.MediaLibraryManagement.Formats.ImageFormat.ImageTypes {

	public abstract class AbstractImageType : EntityObject, IImageType {
		private IImageTypeInformation imageTypeInformation;

		protected abstract void WriteImageData(Image image, Stream stream);

		public IImageTypeInformation ImageTypeInformation {
			get { return imageTypeInformation; }
		}

		public void Initialize(IImageTypeInformation imageTypeInformation) {
			if(imageTypeInformation == null) {
				throw new ArgumentNullException("value");
			}
			this.imageTypeInformation = imageTypeInformation;
			Initializing();
		}

		protected virtual void Initializing() {
		}

		public void WriteImage(Image image, Stream stream) {
			if(imageTypeInformation == null) {
				throw new InvalidOperationException("ImageType not initialized");
			}
			try {
				WriteImageData(image, stream);
			} finally {
				stream.Flush();
			}
		}
	}

	public class DefaultImageType : AbstractImageType {
		protected override void WriteImageData(Image image, Stream stream) {
			image.Save(stream, ImageTypeInformation.RawFormat);
		}
	}

	public class GifImageType : AbstractImageType {
		private int colorCount;
		private int imageDepth;

		protected override void Initializing() {
			base.Initializing();
			colorCount = ImageTypeInformation.PaletteColorCount;
			// Clamps the palette size to between 2 and 255 colours. For example, 0 becomes 2 and
			// 300 becomes 255.
			if(colorCount < 1) {
				colorCount = 2;
			}
			if(colorCount > 255) {
				colorCount = 255;
			}
			// The bit depth is the smallest number of bits that can index the palette. For
			// example, 255 colours give ceil(7.99) = 8, 16 colours give 4 and 2 colours give 1.
			imageDepth = (int) Math.Ceiling(Math.Log(colorCount, 2));
		}

		protected override void WriteImageData(Image image, Stream stream) {
			OctreeQuantizer quantizer = new OctreeQuantizer(colorCount, imageDepth);
			using(Bitmap resultImage = quantizer.Quantize(image)) {
				resultImage.Save(stream, System.Drawing.Imaging.ImageFormat.Gif);
			}
		}
	}

	public class JpegImageType : AbstractImageType {
		public static readonly string JpegMimeType = "image/jpeg";

		public static readonly long defaultQuality = 80;
		/// <summary>
		/// Every instance starts at the shared default of 80, and nothing here changes that value.
		/// </summary>
		private long quality = defaultQuality;

		protected override void WriteImageData(Image image, Stream stream) {
			EncoderParameters encoderParams = new EncoderParameters(1);
			encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, quality);
			// The codec comes from a MIME type lookup that returns null when no installed encoder
			// matches.
			ImageCodecInfo codec = ImageTypesUtils.GetEncoderInfoByMimeType(JpegMimeType);
			image.Save(stream, codec, encoderParams);
		}
	}

	public class PngImageType : AbstractImageType {
		public static readonly string PngMimeType = "image/png";

		protected override void WriteImageData(Image image, Stream stream) {
			EncoderParameters encoderParams = new EncoderParameters(1);
			encoderParams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.ColorDepth, (byte) 8);
			ImageCodecInfo codec = ImageTypesUtils.GetEncoderInfoByMimeType(PngMimeType);

			// With alpha, the image is first reduced to 255 colours at depth 8, and the quantized
			// bitmap is saved. Otherwise the original image is saved directly with the same
			// encoder parameters.
			if(ImageTypeInformation.HasAlpha) {
				OctreeQuantizer quantizer = new OctreeQuantizer(255, 8);
				using(Bitmap resultImage = quantizer.Quantize(image)) {
					resultImage.Save(stream, codec, encoderParams);
				}
			} else {
				image.Save(stream, codec, encoderParams);
			}
		}
	}
}
